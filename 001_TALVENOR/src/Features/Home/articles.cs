using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Home
{
  public class Articles
  {
    /// <summary>
    /// JSON key "Slides" maps here; renaming the property keeps the wire name.
    /// </summary>
    [JsonPropertyName("Slides")]
    public List<Article> ArticleCollection { get; set; }

    /// <summary>
    /// Stays null when the JSON has no "QuatezoCupSettings" key.
    /// </summary>
    [JsonPropertyName("QuatezoCupSettings")] public QuatezoCupSettings QuatezoCupData { get; set; }
  }
}
