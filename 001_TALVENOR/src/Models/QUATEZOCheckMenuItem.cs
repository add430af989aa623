/*
 * Describes one selectable menu entry. IsSelected and IsLastItem store their values through the
 * base SetProperty. Key, Id, EventYear, Icon and Title are plain auto-properties that bypass it.
 */
using TALVENOR.Framework;

namespace TALVENOR.Models
{
    public class QUATEZOCheckMenuItem : ObservableObject
    {
        public string Key { get; set; }
        public int Id { get; set; }

        public int EventYear { get; set; }

        public string Icon { get; set; }

        public string Title { get; set; }

        bool isSelected;
        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }

        bool isLastItem;
        public bool IsLastItem
        {
            get => isLastItem;
            set => SetProperty(ref isLastItem, value);
        }
    }
}
