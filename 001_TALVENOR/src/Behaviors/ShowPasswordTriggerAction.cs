using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace TALVENOR.Behaviors
{
    /// <summary>
    /// Each time the button's trigger fires, flips HidePassword, which an Entry's IsPassword binds
    /// to. The password starts hidden.
    /// </summary>
    public class ShowPasswordTriggerAction : TriggerAction<ImageButton>, INotifyPropertyChanged
    {
        private bool _hidePassword = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool HidePassword
        {
            get => _hidePassword;
            set
            {
                _hidePassword = value;
                OnPropertyChanged();
            }
        }

        protected override void Invoke(ImageButton sender)
        {
            HidePassword = !HidePassword;
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
