/*
 * Backs a WPF message dialog that shows MessageString with an optional icon and one of several
 * button layouts chosen by Buttontype. Each button command packs its return code into a
 * DialogResult and hands it to DialogClose as the sender, so DialogClose must be assigned before
 * the dialog is answered. UpdateLocalization fills the button captions by position.
 * IconImageSource stores a frozen image and derives its display size. Dispose, also reached from
 * the finalizer, clears the commands, text and image, and after it every command property is null.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using System.Windows;
using System.Windows.Interop;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    /// <summary>
    /// Implements each button-layout contract so one instance fits any Buttontype, and IDisposable
    /// so the owner can release the commands, text and image early.
    /// </summary>
    public class MessageDialogViewModel : INotifyPropertyChanged, IDisposable, ICommonDialogViewModel, IOk, IOkCancel, IYesNo, IYesNoCancel, IRetryCancel, IAbortRetryCancel, IAbortRetryIgnore, IAcceptCancel
    {
        public string OkString { get; set; }
        public string CancelString { get; set; }
        public string NoString { get; set; }
        public string RetryString { get; set; }
        public string IgnoreString { get; set; }
        public string AbortString { get; set; }
        public string YesString { get; set; }
        public string AcceptString { get; set; }

        public ButtonFactory.DialogButtons Buttontype { get; set; }

        private string _messageString;
        private ImageSource _iconImageSource;
        private double _imageHeight;
        private double _imageWidth;
        private int _timeOut;
        /// <summary>
        /// Set at the end of Dispose, so any later call, including the one from the finalizer,
        /// returns at once.
        /// </summary>
        private bool _isDisposed;

        public MessageDialogViewModel()
        {
            // Created eagerly so every binding resolves to a command. No setter replaces them;
            // only OkCommand_Execute and Dispose set any of them to null.
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
            CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
            AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
            RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
            IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);
        }

        /// <summary>
        /// Passes l10N and the language to the ButtonFactory check, then assigns the returned
        /// entries by index to the captions of the current Buttontype. For example,
        /// AbortRetryIgnore with {a, b, c} gives AbortString=a, RetryString=b and IgnoreString=c.
        /// The captions are auto-properties without notification, so values set after the view has
        /// read them are not pushed to it.
        /// </summary>
        public void UpdateLocalization(string[] l10N, Enums.DialogLanguage enmDialogLanguage)
        {
            var buttonFactory = new ButtonFactory();

            l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(Buttontype, l10N, enmDialogLanguage);
            
            switch (Buttontype)
            {
                case ButtonFactory.DialogButtons.Ok:
                    OkString = l10N[0];
                    break;
                case ButtonFactory.DialogButtons.OkCancel:
                    OkString = l10N[0];
                    CancelString = l10N[1];
                    break;
                case ButtonFactory.DialogButtons.YesNo:
                    YesString = l10N[0];
                    NoString = l10N[1];
                    break;
                case ButtonFactory.DialogButtons.RetryCancel:
                    RetryString = l10N[0];
                    CancelString = l10N[1];
                    break;
                case ButtonFactory.DialogButtons.YesNoCancel:
                    YesString = l10N[0];
                    NoString = l10N[1];
                    CancelString = l10N[2];
                    break;
                case ButtonFactory.DialogButtons.AbortRetryCancel:
                    AbortString = l10N[0];
                    RetryString = l10N[1];
                    CancelString = l10N[2];
                    break;
                case ButtonFactory.DialogButtons.AcceptCancel:
                    AcceptString = l10N[0];
                    CancelString = l10N[1];
                    break;
                case ButtonFactory.DialogButtons.AbortRetryIgnore:
                    AbortString = l10N[0];
                    RetryString = l10N[1];
                    IgnoreString = l10N[2];
                    break;
                // Unlisted Buttontype values fall back to the Ok/Cancel captions and read two
                // entries.
                default:
                    OkString = l10N[0];
                    CancelString = l10N[1];
                    break;
            }
        }


        #region Interface implementations

        /// <summary>
        /// Used to notify listener (typically a view acting on a view model)
        /// that some property has changed, and that the UI should be updated. 
        /// It is typically used by data bound UI control. Then the underlying 
        /// control will update the many UI properties (e.g. text foreground/ 
        /// background) in function of the new values of the bindings (text etc...)
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }


        public ICommand AcceptCommand { get; private set; }

        public ICommand YesCommand { get; private set; }

        public ICommand NoCommand { get; private set; }

        public ICommand OkCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public ICommand AbortCommand { get; private set; }

        public ICommand RetryCommand { get; private set; }

        public ICommand IgnoreCommand { get; private set; }

        private void AcceptCommand_Execute(object parameter)
        {
            // Accept returns the current message text as Message, while every other button returns
            // its own fixed label.
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Accept,
                Message = _messageString
            };
            DialogClose(result, null);
        }

        private bool AcceptCommand_CanExecute(object parameter)
        {
            return true;
        }

        private void CancelCommand_Execute(object parameter)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Cancel,
                Message = "Cancel"
            };
            DialogClose(result, null);
        }

        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }

        private void AbortCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Abort,
                Message = "Abort"
            };
            DialogClose(result, null);
        }

        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }

        private void IgnoreCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ignore,
                Message = "Ignore"
            };
            DialogClose(result, null);
        }

        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }

        private void RetryCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Retry,
                Message = "Retry"
            };
            DialogClose(result, null);
        }

        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }

        private void YesCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Yes,
                Message = "Yes"
            };
            DialogClose(result, null);
        }

        private bool YesCommand_CanExecute(object obj)
        {
            return true;
        }

        private void NoCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.No,
                Message = "No"
            };
            DialogClose(result, null);
        }

        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }

        private void OkCommand_Execute(object obj)
        { 
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ok,
                Message = "Ok"
            };
            DialogClose(result, null);
            // Cleared only after DialogClose has returned. No PropertyChanged is raised, so bound
            // views keep the command instance they already hold.
            OkCommand = null;
        }

        private bool OkCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion
        
        /// <summary>
        /// Invoked without a null check by every command, with the DialogResult as the sender and
        /// null as the event args.
        /// </summary>
        public EventHandler DialogClose { get; set; }

        public ImageSource IconImageSource
        {
            get
            {
                return _iconImageSource;
            }

            set
            {
                // A null value zeroes the display size but keeps the previously stored image and
                // raises no IconImageSource change.
                if (value == null)
                {
                    ImageHeight = ImageWidth = 0;
                    return;
                }

                // Stores the result of GetAsFrozen, so the held image is frozen and cannot be
                // modified; WPF lets a frozen Freezable be read from threads other than the one
                // that created it. The sizes below are read from the caller's value.
                _iconImageSource = (ImageSource)value.GetAsFrozen();

                // Only the height is tested. An image 100 high by 40 wide is shown at 64x64, while
                // one 30 high by 300 wide keeps 30x300.
                if (value.Height > 64)
                {
                    ImageHeight = 64;
                    ImageWidth = 64;
                }
                else
                {
                    ImageHeight = value.Height;
                    ImageWidth = value.Width;
                }

                IconImageSource.Freeze();
                // Raised after ImageHeight and ImageWidth have notified, so the size updates reach
                // the view first.
                NotifyPropertyChanged("IconImageSource");
            }
        }

        /// <summary>
        /// Raises PropertyChanged so a bound view picks up the new value; nothing else in this
        /// class reads it.
        /// </summary>
        public int TimeOut
        {
            get
            {
                return _timeOut;
            }
            set
            {
                _timeOut = value;
                NotifyPropertyChanged("TimeOut");
            }
        }

        public double ImageHeight
        {
            get { return _imageHeight; }
            set 
            { 
                _imageHeight = value;
                NotifyPropertyChanged("ImageHeight");
            }
        }

        public double ImageWidth
        {
            get { return _imageWidth; }
            set 
            { 
                _imageWidth = value;
                NotifyPropertyChanged("ImageWidth");
            }
        }

        /// <summary>
        /// The text shown in the dialog, and also the Message returned by the Accept command.
        /// </summary>
        public string MessageString 
        {
            get
            {
                return _messageString;
            }
            set
            {
                _messageString = value;
                NotifyPropertyChanged("MessageString");
            }
        }

        #region Memory Management

        ~MessageDialogViewModel()
        {
            // No bound listener is called from the finalizer thread.
            PropertyChanged = null;
            // If the owner has already disposed, Dispose returns immediately, so in that case the
            // finalizer only clears the event.
            Dispose();
        }

        /// <summary>
        /// Nulls all eight commands, the text and the image without notifying for the commands.
        /// Setting MessageString does raise PropertyChanged, so a live view sees the message
        /// cleared. GC.SuppressFinalize is not called, so the finalizer still runs later and
        /// reaches the early return.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed) return;

            AcceptCommand = null; 
            OkCommand = null; 
            CancelCommand = null; 
            AbortCommand = null;
            RetryCommand = null;
            YesCommand = null;
            NoCommand = null;
            IgnoreCommand = null;
            _iconImageSource= null;
            _messageString = null;
            MessageString = null;
            _isDisposed = true;
        } 
        #endregion
    }
}
