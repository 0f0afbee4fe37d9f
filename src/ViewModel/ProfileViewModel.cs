/*
 * Exposes Server and Location as bindable strings kept in MAUI Preferences, so their values
 * persist between app runs; each setter stores the value and then raises PropertyChanged.
 */
using Microsoft.Maui.Storage;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FakturaMobile.ViewModel
{
    class ProfileViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Server
        {
            get
            {
                // An unset key returns an empty string, not null.
                return Preferences.Get("Server", "");
            }
            set
            {
                Preferences.Set("Server", value);
                OnPropertyChanged();
            }
        }

        public string Location
        {
            get
            {
                return Preferences.Get("Location", "");
            }
            set
            {
                Preferences.Set("Location", value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters pass no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
    }
}
