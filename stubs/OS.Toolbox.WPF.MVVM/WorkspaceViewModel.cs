// Stand-in for OS.Toolbox.WPF.MVVM, which no registry serves: the base of a view model shown in
// its own window. CloseCommand raises RequestClose, which the window's owner answers by closing
// it; RequestDragMove is the owner's hook for moving the window.
using System;
using System.ComponentModel;
using System.Windows.Input;
using AttachedCommandBehavior;

namespace OS.Toolbox.WPF.MVVM
{
    public abstract class WorkspaceViewModel : INotifyPropertyChanged
    {
        private string _displayName;

        protected WorkspaceViewModel()
        {
            CloseCommand = new SimpleCommand { ExecuteDelegate = parameter => RequestClose?.Invoke(this, EventArgs.Empty) };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler RequestClose;

        // The window's owner subscribes; no view model of the dialogs asks to be dragged.
#pragma warning disable CS0067
        public event EventHandler RequestDragMove;
#pragma warning restore CS0067

        public ICommand CloseCommand { get; }

        public string DisplayName
        {
            get => _displayName;
            set
            {
                _displayName = value;
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
