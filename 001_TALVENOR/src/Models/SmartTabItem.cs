/*
 * Describes one tab with an id, icon, title and slot. Only IsActive is stored through the base
 * SetProperty.
 */
using TALVENOR.Framework;
using Xamarin.Forms;

namespace TALVENOR.Models
{
    public class SmartTabItem : ObservableObject
    {
        public int Id { get; set; }

        public string Icon { get; set; }

        public string Title { get; set; }

        public int Slot { get; set; }

        bool isActive;
        public bool IsActive
        {
            get => isActive;
            set => SetProperty(ref isActive, value);
        }
    }
}
