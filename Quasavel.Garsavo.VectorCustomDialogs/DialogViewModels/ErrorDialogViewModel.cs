/*
 * View model behind an error dialog. It holds a main message, a supplementary message, an icon
 * capped at 64 units high, a timeout value and the caption text for each kind of button.
 * UpdateLocalization fills only the captions that belong to the current Buttontype, so Buttontype
 * has to be set before it is called. Each button command wraps a return code in a DialogResult and
 * raises DialogClose. The host must assign DialogClose before any button is pressed, because it is
 * invoked without a null check. Dispose runs at most once and clears the commands, the icon and
 * the messages.
 */
using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    /// <summary>
    /// The class implements the dialog contract and every button-set interface together, so one set
    /// of caption properties and commands serves all of those button layouts.
    /// </summary>
    public class ErrorDialogViewModel : INotifyPropertyChanged,
                                        IDisposable,
                                        ICommonDialogViewModel,
                                        IOk,
                                        IOkCancel,
                                        IYesNo,
                                        IYesNoCancel,
                                        IRetryCancel,
                                        IAbortRetryCancel,
                                        IAbortRetryIgnore,
                                        IAcceptCancel
    {
        #region These Properties are different for every derived Dialog ViewModel, coming from the derived Configuration

        /// <summary>
        /// The caption properties start as null. A caption not used by the current Buttontype keeps
        /// whatever value it had before.
        /// </summary>
        public string OkString { get; set; }
        public string CancelString { get; set; }
        public string NoString { get; set; }
        public string RetryString { get; set; }
        public string IgnoreString { get; set; }
        public string AbortString { get; set; }
        public string YesString { get; set; }
        public string AcceptString { get; set; }
        /// <summary>
        /// Buttontype picks which branch of UpdateLocalization runs and how many caption entries it
        /// reads, from one up to three.
        /// </summary>
        public ButtonFactory.DialogButtons Buttontype { get; set; }

        public void UpdateLocalization(string[] l10N,
                                       Enums.DialogLanguage enmDialogLanguage)
        {
            var buttonFactory = new ButtonFactory();
            // The factory checks the array against the button type and the language and returns
            // the array to use. The switch reads up to three entries from it, so it must hold at
            // least as many entries as the button type has buttons.
            l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(Buttontype, l10N, enmDialogLanguage);

            // Entries map to captions in the order the buttons appear in the enum name. For
            // example, YesNoCancel with ["Yes", "No", "Cancel"] sets YesString, NoString and
            // CancelString from indexes 0, 1 and 2.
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

                // Any other button type falls back to Ok/Cancel captions, which reads two entries.
                default:
                    OkString = l10N[0];
                    CancelString = l10N[1];
                    break;
            }
        }

        #endregion These Properties are different for every derived Dialog ViewModel, coming from the derived Configuration

        /// <summary>
        /// All eight commands are created here, each with a CanExecute that always returns true, so
        /// every button stays enabled.
        /// </summary>
        public ErrorDialogViewModel()
        {
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
            CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
            AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
            RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
            IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);
        }

        #region Interface PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Listeners only hear about a change if the name passed here matches the property's actual
        /// name; the setters below pass their own names as literal strings.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion Interface PropertyChanged

        #region Commands

        public ICommand AcceptCommand { get; private set; }

        public ICommand YesCommand { get; private set; }

        public ICommand NoCommand { get; private set; }

        public ICommand OkCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public ICommand AbortCommand { get; private set; }

        public ICommand RetryCommand { get; private set; }

        public ICommand IgnoreCommand { get; private set; }

        /// <summary>
        /// Accept is the only command whose result carries the main message text; every other
        /// command returns a fixed word.
        /// </summary>
        private void AcceptCommand_Execute(object parameter)
        {
            var result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Accept,
                Message = _mainMessage
            };

            // The result is passed as the sender argument, with no event args.
            DialogClose.Invoke(result, null);
        }

        private bool AcceptCommand_CanExecute(object parameter)
        {
            return true;
        }

        private void CancelCommand_Execute(object parameter)
        {
            var result = new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Cancel,
                Message = "Cancel"
            };

            DialogClose.Invoke(result, null);
        }

        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }


        private void AbortCommand_Execute(object obj)
        {
            var result = new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Abort,
                Message = "Abort"
            };

            DialogClose.Invoke(result, null);
        }

        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }

        private void IgnoreCommand_Execute(object obj)
        {
            var result = new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ignore,
                Message = "Ignore"
            };

            DialogClose.Invoke(result, null);
        }

        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }

        private void RetryCommand_Execute(object obj)
        {
            var result = new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Retry,
                Message = "Retry"
            };

            DialogClose.Invoke(result, null);
        }

        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }

        private void YesCommand_Execute(object obj)
        {
            var result = new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Yes,
                Message = "Yes"
            };

            DialogClose.Invoke(result, null);
        }

        private bool YesCommand_CanExecute(object obj)
        {
            return true;
        }

        private void NoCommand_Execute(object obj)
        {
            var result = new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.No,
                Message = "No"
            };

            DialogClose.Invoke(result, null);
        }

        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }

        private void OkCommand_Execute(object obj)
        {
            var result = new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ok,
                Message = "Ok"
            };

            DialogClose.Invoke(result, null);

            // After Ok closes the dialog, OkCommand reads null from then on. The other commands
            // stay in place until Dispose.
            OkCommand = null;
        }

        private bool OkCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion Commands

        #region Properties of the ViewModel (Also has to be initialized by the Service!)

        /// <summary>
        /// Every button command invokes this handler, passing its DialogResult as the sender.
        /// </summary>
        public EventHandler DialogClose { get; set; }


        private ImageSource _iconImageSource = null;

        public ImageSource IconImageSource
        {
            get { return _iconImageSource; }
            set
            {
                // A null value only zeroes both size properties. The stored image stays as it was,
                // and no change notification is raised for IconImageSource.
                if (value == null)
                {
                    ImageHeight = ImageWidth = 0;
                    return;
                }

                // A frozen copy is stored. Frozen WPF objects can be read from threads other than
                // the one that created them.
                this._iconImageSource = (ImageSource)value.GetAsFrozen();


                // Only the height is checked. A 128×96 source becomes 64×64, a 48×32 source stays
                // 48×32, and a 200 wide by 50 high source keeps 200×50.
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

                NotifyPropertyChanged("IconImageSource");
            }
        }

        /// <summary>
        /// Nothing in this class reads TimeOut apart from its own getter.
        /// </summary>
        private int _timeOut = 0;
        public int TimeOut
        {
            get { return _timeOut; }
            set
            {
                _timeOut = value;
                NotifyPropertyChanged("TimeOut");
            }
        }

        /// <summary>
        /// The IconImageSource setter sets this value to the icon height, capped at 64, or to 0 for
        /// a null icon.
        /// </summary>
        private double _imageHeight = 0; public double ImageHeight
        {
            get
            {
                return _imageHeight;
            }
            set
            {
                _imageHeight = value;
                NotifyPropertyChanged("ImageHeight");
            }
        }

        /// <summary>
        /// Width is taken from the icon unchanged unless the icon is taller than 64, in which case
        /// it is also forced to 64.
        /// </summary>
        private double _imageWidth = 0; public double ImageWidth
        {
            get
            {
                return _imageWidth;
            }
            set
            {
                _imageWidth = value;
                NotifyPropertyChanged("ImageWidth");
            }
        }


        /// <summary>
        /// The Accept command returns this field as its Message.
        /// </summary>
        private string _mainMessage = null;

        public string MainMessage
        {
            get
            {
                return _mainMessage;
            }
            set
            {
                _mainMessage = value;
                NotifyPropertyChanged("MainMessage");
            }
        }

        private string _supplementMessage = null;

        public string SupplementMessage
        {
            get
            {
                return _supplementMessage;
            }
            set
            {
                _supplementMessage = value;
                NotifyPropertyChanged("SupplementMessage");
            }
        }

        #endregion Properties of the ViewModel (Also has to be initialized by the Service!)

        #region IDisposable Support

        /// <summary>
        /// This flag makes a second call to Dispose return straight away.
        /// </summary>
        private bool _isDisposed;

        ~ErrorDialogViewModel()
        {
            // No bound listener is called from the finalizer thread.
            PropertyChanged = null;
            Dispose();
        }

        /// <summary>
        /// MainMessage and SupplementMessage are cleared through their setters, so subscribers
        /// receive change notifications for them. When Dispose runs from the finalizer,
        /// PropertyChanged is already null and no notification is raised. DialogClose, TimeOut and
        /// the captions are left unchanged.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            AcceptCommand = null;
            OkCommand = null;
            CancelCommand = null;
            AbortCommand = null;
            RetryCommand = null;
            YesCommand = null;
            NoCommand = null;
            IgnoreCommand = null;
            // The field is cleared directly rather than through the property, so the image sizes
            // keep their values and no notification is raised.
            _iconImageSource = null;
            _mainMessage = null;
            MainMessage = null;
            SupplementMessage = null;

            _isDisposed = true;
        }

        #endregion IDisposable Support
    }
}
