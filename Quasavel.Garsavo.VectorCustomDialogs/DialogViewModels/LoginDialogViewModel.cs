using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Input;
using System.Windows.Media;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    /// <summary>
    /// Login view model
    /// </summary>
    public class LoginDialogViewModel : INotifyPropertyChanged, IDisposable,
                                        ICommonDialogViewModel,
                                        IOk, IOkCancel, IYesNo, IYesNoCancel,
                                        IRetryCancel, IAbortRetryCancel, IAbortRetryIgnore, IAcceptCancel
    {
        private string _messageString;
        private string _labelTop;
        private string _labelBottom;
        private string _userName;
        private string _userPassword;

        private ImageSource _iconImageSource;

        private double _imageHeight;
        private double _imageWidth;

        private int _timeOut;

        private bool _isDisposed;

        /// <summary>
        ///     Login dialog constructor
        /// </summary>
        public LoginDialogViewModel()
        {
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
            CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
            AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
            RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
            IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);

            // Defaults are no hashing and little-endian UTF16, which System.Text.Encoding.Unicode
            // supplies below.
            PasswordEncription = Cryptography.None;
            PasswordEncoding = Encoding.UTF16;

            // Starting at empty rather than null keeps the required check false and gives GetBytes
            // a non-null string. Each assignment also runs SetButtonStates.
            UserName = String.Empty;
            UserPassword = String.Empty;

            // Disable as default all buttons except the cancels ones
            SetButtonStates(false);
        }

        #region Localization strings

        /// <summary>
        ///     Stores the OK string of the used language
        /// </summary>
        public String OkString { get; set; }

        /// <summary>
        ///     Stores the Cancel string of the used language
        /// </summary>
        public String CancelString { get; set; }

        /// <summary>
        ///     Stores the No string of the used language
        /// </summary>
        public String NoString { get; set; }

        /// <summary>
        ///     Stores the Retry string of the used language
        /// </summary>
        public String RetryString { get; set; }

        /// <summary>
        ///     Stores the Ignore string of the used language
        /// </summary>
        public String IgnoreString { get; set; }

        /// <summary>
        ///     Stores the Abort string of the used language
        /// </summary>
        public String AbortString { get; set; }

        /// <summary>
        ///     Stores the Yes string of the used language
        /// </summary>
        public String YesString { get; set; }

        /// <summary>
        ///     Stores the Accept string of the used language
        /// </summary>
        public String AcceptString { get; set; }

        /// <summary>
        ///     Stores the button type of the dialog
        /// </summary>
        public ButtonFactory.DialogButtons Buttontype { get; set; }

        /// <summary>
        /// Update of the translation of the UserInterface Localization corresponding to the type of buttons
        /// </summary>
        /// <param name="l10N"> Actual strings used for the localization of the UserInterface</param>
        /// <param name="enmDialogLanguage"> Language in use</param>
        public void UpdateLocalization(String[] l10N, Enums.DialogLanguage enmDialogLanguage)
        {
            // Captions are assigned by position, in the order the buttons appear in the type name.
            // For example, YesNoCancel reads index 0 as Yes, 1 as No and 2 as Cancel, so the array
            // needs at least that many entries.
            ButtonFactory buttonFactory = new ButtonFactory();

            // Update missing strings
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

                // Any other button type is treated as OK and Cancel and needs two entries.
                default:
                    OkString = l10N[0];
                    CancelString = l10N[1];
                    break;
            }
        }

        #endregion

        #region IDescriptionChangedView implementation

        /// <summary>
        ///     Property change action
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Property change notification method
        /// </summary>
        /// <param name="info">Source of the notification</param>
        private void NotifyPropertyChanged(string info)
        {
            // The null-conditional operator reads the handler once, so no exception is raised when
            // nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
        #endregion

        #region IButtonViewEventSupport implementation

        /// <summary>
        ///     Stores the accept command
        /// </summary>
        public ICommand AcceptCommand { get; private set; }

        /// <summary>
        ///     Stores the yes command
        /// </summary>
        public ICommand YesCommand { get; private set; }

        /// <summary>
        ///     Stores the no command
        /// </summary>
        public ICommand NoCommand { get; private set; }

        /// <summary>
        ///     Stores the ok command
        /// </summary>
        public ICommand OkCommand { get; private set; }

        /// <summary>
        ///     Stores the cancel command
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        ///     Stores the abort command
        /// </summary>
        public ICommand AbortCommand { get; private set; }

        /// <summary>
        ///     Stores the retry command
        /// </summary>
        public ICommand RetryCommand { get; private set; }

        /// <summary>
        ///     Stores the ignore command
        /// </summary>
        public ICommand IgnoreCommand { get; private set; }

        /// <summary>
        ///     Defines the Accept command handler
        /// </summary>
        /// <param name="parameter"></param>
        private void AcceptCommand_Execute(object parameter)
        {
            // DialogClose must be assigned before any button runs, because Invoke on a null
            // delegate throws. Accept, Yes and Ok are the only results that carry credentials.
            DialogClose.Invoke(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Accept, 
                Message = "Accept", 
                Object = CreateEncryptedData()
            }, default(EventArgs));
        }

        /// <summary>
        ///     Defines the check which is necessary to evaluate if the command associated to the Accept button can be executed
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool AcceptCommand_CanExecute(object parameter)
        {
            // Accept, Yes and Ok share this gate: both fields need non-whitespace text.
            return IsRequiredCheckSuccessful;
        }

        /// <summary>
        ///     Defines the Cancel command handler
        /// </summary>
        /// <param name="parameter"></param>
        private void CancelCommand_Execute(object parameter)
        {
            // Cancel and the other non-confirming buttons close without credentials and are always
            // enabled.
            DialogClose.Invoke(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Cancel,
                Message = "Cancel"
            }, default(EventArgs));
        }

        /// <summary>
        ///     Defines the check which is necessary to evaluate if the command associated to the Cancel button can be executed
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        ///     Defines the Abort command handler
        /// </summary>
        /// <param name="obj"></param>
        private void AbortCommand_Execute(object obj)
        {
            DialogClose.Invoke(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Abort,
                Message = "Abort"
            }, default(EventArgs));
        }

        /// <summary>
        ///     Defines the check which is necessary to evaluate if the command associated to the Abort button can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        ///     Defines the Ignore command handler
        /// </summary>
        /// <param name="obj"></param>
        private void IgnoreCommand_Execute(object obj)
        {
            DialogClose.Invoke(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ignore,
                Message = "Ignore"
            }, default(EventArgs));
        }

        /// <summary>
        ///     Defines the check which is necessary to evaluate if the command associated to the Ignore button can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        ///     Defines the Retry command handler
        /// </summary>
        /// <param name="obj"></param>
        private void RetryCommand_Execute(object obj)
        {
            DialogClose.Invoke(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Retry,
                Message = "Retry"
            }, default(EventArgs));
        }

        /// <summary>
        ///     Defines the check which is necessary to evaluate if the command associated to the Retry button can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        ///     Defines the Yes command handler
        /// </summary>
        /// <param name="obj"></param>
        private void YesCommand_Execute(object obj)
        {
            DialogClose.Invoke(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Yes,
                Message = "Yes",
                Object = CreateEncryptedData()
            }, default(EventArgs));
        }

        /// <summary>
        ///     Defines the check which is necessary to evaluate if the command associated to the Yes button can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool YesCommand_CanExecute(object obj)
        {
            return IsRequiredCheckSuccessful;
        }

        /// <summary>
        ///     Defines the No command handler
        /// </summary>
        /// <param name="obj"></param>
        private void NoCommand_Execute(object obj)
        {
            DialogClose.Invoke(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.No,
                Message = "No"
            }, default(EventArgs));
        }

        /// <summary>
        ///     Defines the check which is necessary to evaluate if the command associated to the No button can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        ///     Defines the Ok command handler
        /// </summary>
        /// <param name="obj"></param>
        private void OkCommand_Execute(object obj)
        {
            DialogClose.Invoke(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ok, 
                Message = "Ok", 
                Object = CreateEncryptedData()
            }, default(EventArgs));

            OkCommand = null;
        }

        /// <summary>
        ///     Defines the check which is necessary to evaluate if the command associated to the Ok button can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool OkCommand_CanExecute(object obj)
        {
            return IsRequiredCheckSuccessful;
        }

        #endregion

        #region Dialog close

        /// <summary>
        ///     Defines the dialog close
        /// </summary>
        public EventHandler DialogClose { get; set; }

        #endregion

        #region ILoginData

        /// <summary>
        /// Stores the encryption of the password
        /// </summary>
        public Cryptography PasswordEncription { get; set; }

        /// <summary>
        /// Stores the encoding of the password
        /// </summary>
        public Encoding PasswordEncoding { get; set; }

        /// <summary>
        /// Stores the codepage of the encoding
        /// </summary>
        public int PasswordEncodingCodepage { get; set; }

        #endregion

        #region ICommonDialogViewModel

        /// <summary>
        ///     Stores the Icon image
        /// </summary>
        public ImageSource IconImageSource
        {
            get { return _iconImageSource; }
            set
            {
                if (value == null)
                {
                    // A null image only zeroes the displayed size.
                    ImageHeight = ImageWidth = 0.0;
                }
                else
                {
                    // A frozen copy is stored so the image can no longer change and can be read
                    // from other threads.
                    _iconImageSource = (ImageSource)value.GetAsFrozen();

                    // Just for support reasons it is limited
                    if (value.Height > 64)
                    {
                        // When the height is over 64, both sides are set to 64 whatever the width,
                        // so a 200x100 image is shown as 64x64. Smaller images keep their own
                        // size.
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
        }

        /// <summary>
        ///     Stores the TimeOut of the dialog
        /// </summary>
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
        ///     Stores the image height
        /// </summary>
        public double ImageHeight
        {
            get { return _imageHeight; }
            set
            {
                _imageHeight = value;
                NotifyPropertyChanged("ImageHeight");
            }
        }

        /// <summary>
        ///     Stores the image width
        /// </summary>
        public double ImageWidth
        {
            get { return _imageWidth; }
            set
            {
                _imageWidth = value;
                NotifyPropertyChanged("ImageWidth");
            }
        }

        #endregion

        #region ILogin

        /// <summary>
        ///     Stores the top label string (required in login dialog)
        /// </summary>
        public String LabelTop
        {
            get { return _labelTop; }
            set
            {
                _labelTop = value;
                NotifyPropertyChanged("LabelTop");
            }
        }

        /// <summary>
        ///     Stores the bottom label string (required in login dialog)
        /// </summary>
        public String LabelBottom
        {
            get { return _labelBottom; }
            set
            {
                _labelBottom = value;
                NotifyPropertyChanged("LabelBottom");
            }
        }

        /// <summary>
        ///     Stores the error message string (required in login dialog)
        /// </summary>
        public String MessageString

        {
            get { return _messageString; }
            set
            {
                _messageString = value;
                NotifyPropertyChanged("MessageString");
            }
        }

        /// <summary>
        ///     String with the username for the login
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                NotifyPropertyChanged("UserName");
                // Each edit rebuilds the confirm commands so their enabled state follows what has
                // been typed.
                SetButtonStates(false);
            }
        }

        /// <summary>
        ///     String with the userpassword for the login
        /// </summary>
        public string UserPassword
        {
            get { return _userPassword; }
            set
            {
                _userPassword = value;
                NotifyPropertyChanged("UserPassword");
                // Each edit rebuilds the confirm commands so their enabled state follows what has
                // been typed.
                SetButtonStates(false);
            }
        }

       /// <summary>
        /// Sets the statos of the buttons
        /// </summary>
        /// <param name="withErrorMessage">flag determining if the error message should be show</param>
        private void SetButtonStates(bool withErrorMessage)
        {
            // A new command instance is raised through PropertyChanged so WPF rebinds the button
            // and asks CanExecute again. This is how Ok, Yes and Accept turn on or off as the
            // fields change.
            OkCommand = null;
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
            NotifyPropertyChanged("OkCommand");

            YesCommand = null;
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NotifyPropertyChanged("YesCommand");

            AcceptCommand = null;
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            NotifyPropertyChanged("AcceptCommand");
        }

        /// <summary>
        /// Determined if all the requitred check are performed successfully.
        /// </summary>
        private bool IsRequiredCheckSuccessful
        {
            get
            {
                // Whitespace counts as empty, so a user name of "   " keeps the confirm buttons
                // disabled just as an empty one does.
                if (String.IsNullOrWhiteSpace(UserName))
                {
                    return false;
                }

                if (String.IsNullOrWhiteSpace(UserPassword))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Create an descriptible public array with username and password (and maybe the encrypted data)
        /// </summary>
        private object[] CreateEncryptedData()
        {
            String userName;
            String userPassword;

            byte[] shaByteArray;

            // Convert password to byte array related to the encoding
            byte[] byteArray;
            // Encoding here is the enum from the project's own namespace, since case labels must
            // be constants; the library encodings are written fully qualified. The chosen encoding
            // changes the hashed bytes: "abc" becomes 3 bytes in UTF8 but 6 in UTF16, so the two
            // digests differ and whoever checks the hash must encode the same way.
            switch (PasswordEncoding)
            {
                case Encoding.ASCII:
                    byteArray = System.Text.Encoding.ASCII.GetBytes(_userPassword);
                    break;
                case Encoding.UTF7:
                    byteArray = System.Text.Encoding.UTF7.GetBytes(_userPassword);
                    break;
                case Encoding.UTF8:
                    byteArray = System.Text.Encoding.UTF8.GetBytes(_userPassword);
                    break;
                case Encoding.UTF16:
                    byteArray = System.Text.Encoding.Unicode.GetBytes(_userPassword);
                    break;
                case Encoding.UTF16BigEndian:
                    byteArray = System.Text.Encoding.BigEndianUnicode.GetBytes(_userPassword);
                    break;
                case Encoding.UTF32:
                    byteArray = System.Text.Encoding.UTF32.GetBytes(_userPassword);
                    break;
                case Encoding.Default:
                    byteArray = System.Text.Encoding.Default.GetBytes(_userPassword);
                    break;
                case Encoding.User:
                    // Only the User choice reads PasswordEncodingCodepage; GetEncoding throws for
                    // a codepage it does not support.
                    byteArray = System.Text.Encoding.GetEncoding(PasswordEncodingCodepage).GetBytes(_userPassword);
                    break;

                default:
                    // An encoding value not listed here yields null, so the dialog result carries
                    // no credentials at all.
                    return null;
            }

            // Every branch returns the same three-element shape: user name, then the password text
            // or its hex digest, then the bytes behind that text. Receivers read the array by
            // position, so keep this order.
            switch (PasswordEncription)
            {
                case Cryptography.None:
                    userName = _userName;
                    userPassword = _userPassword;
                    // With no hashing, the plain password and its encoded bytes are returned, not
                    // a digest.
                    return new object[] { userName, userPassword, byteArray };

                case Cryptography.MD5:
                    userName = _userName;
                    
                    // MD5 gives 16 bytes, which ConvertByteToHex turns into 32 hex characters.
                    shaByteArray = System.Security.Cryptography.MD5.Create().ComputeHash(byteArray);
                    userPassword = ConvertByteToHex(shaByteArray);
                    return new object[] { userName, userPassword, shaByteArray };

                case Cryptography.SHA1:
                    userName = _userName;

                    shaByteArray = System.Security.Cryptography.SHA1.Create().ComputeHash(byteArray);
                    userPassword = ConvertByteToHex(shaByteArray);
                    return new object[] { userName, userPassword, shaByteArray };

                case Cryptography.SHA256:
                    userName = _userName;

                    shaByteArray = System.Security.Cryptography.SHA256.Create().ComputeHash(byteArray);
                    // SHA256 gives 32 bytes, which ConvertByteToHex turns into 64 hex characters.
                    userPassword = ConvertByteToHex(shaByteArray);
                    return new object[] { userName, userPassword, shaByteArray };

                case Cryptography.SHA384:
                    userName = _userName;

                    shaByteArray = System.Security.Cryptography.SHA384.Create().ComputeHash(byteArray);
                    userPassword = ConvertByteToHex(shaByteArray);
                    return new object[] { userName, userPassword, shaByteArray };

                case Cryptography.SHA512:
                    userName = _userName;

                    shaByteArray = System.Security.Cryptography.SHA512.Create().ComputeHash(byteArray);
                    userPassword = ConvertByteToHex(shaByteArray);
                    return new object[] { userName, userPassword, shaByteArray };

                default:
                    // A hash value not listed here yields null in place of the credential array.
                    return null;
            }
        }

        /// <summary>
        /// Convert a byte array in human reable hex string
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private string ConvertByteToHex(byte[] bytes)
        {
            // Each byte becomes two upper-case, zero-padded hex digits, so 0x0A gives "0A" and the
            // result is twice the byte count.
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < bytes.Length; i++)
            {
                // convert the byte to a string and add to the stringbuilder
                builder.Append(bytes[i].ToString("X2"));
            }

            return builder.ToString();
        }

        #endregion

        #region IDisposable

        /// <summary>
        ///     Dispose manager
        /// </summary>
        ~LoginDialogViewModel()
        {
            // No bound listener is called from the finalizer thread.
            PropertyChanged = null;
            Dispose();
        }

        /// <summary>
        ///     Dispose method
        /// </summary>
        public void Dispose()
        {
            // The guard makes a second call, including the one from the finalizer after an
            // explicit Dispose, return without doing anything.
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

            _iconImageSource = null;

            _messageString = null;
            MessageString = null;

            _isDisposed = true;
        }

        #endregion
    }
}
