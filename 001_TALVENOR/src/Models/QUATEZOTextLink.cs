namespace TALVENOR.Models
{
    /// <summary>
    /// Base for QUATEZOMenuItem, which inherits its Icon and Title from here.
    /// </summary>
    public class QUATEZOTextLink
    {
        public string Icon { get; set; }

        public string Title { get; set; }
    }
}
