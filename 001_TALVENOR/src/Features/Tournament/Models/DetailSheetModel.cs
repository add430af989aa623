/*
 * Pairs a Content payload with an untyped Data value; when System.Text.Json fills it, Data becomes
 * a JsonElement.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Xamarin.Forms;

namespace TALVENOR.Features.Tournament.Models
{
    public class DetailSheetModel
    {
        public Content Content { get; set; }
        public object Data { get; set; }
    }
}
