using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Quasavel.Garsavo.StandardGuiResources.Base
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for the calling property unless a name is
    /// given.
    /// </summary>
    public class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
