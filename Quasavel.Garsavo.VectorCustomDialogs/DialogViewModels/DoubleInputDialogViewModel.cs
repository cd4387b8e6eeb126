using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using AttachedCommandBehavior;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    /// <summary>
    /// This Class is a ViewModel Class for Dobule Input Dialog
    /// </summary>
    public class DoubleInputDialogViewModel : INotifyPropertyChanged, IDisposable, ICommonDialogViewModel, IOk, IOkCancel, IYesNo, IYesNoCancel,
                                              IRetryCancel, IAbortRetryCancel, IAbortRetryIgnore, IAcceptCancel
    {
        #region --- [Private Memebers] ---

        /// <summary>
        /// Positive Button Enable flag
        /// </summary>
        private bool _positiveButtonEnable;
        /// <summary>
        /// Message String
        /// </summary>
        private string _messageString;
        /// <summary>
        /// Top Label
        /// </summary>
        private string _labelTop;
        /// <summary>
        /// Bottom Label
        /// </summary>
        private string _labelBottom;
        /// <summary>
        /// Top Input
        /// </summary>
        private string _inputTop;
        /// <summary>
        /// Bottom Input
        /// </summary>
        private string _inputBottom;
        /// <summary>
        /// ErrorBox visibility 
        /// </summary>
        private Visibility _errorBoxVisibility;
        /// <summary>
        /// Error message when user given inputs different.
        /// </summary>
        private string _errorMessage;
        /// <summary>
        /// Gets Or Sets Time Out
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
                NotifyPropertyChanged(nameof(TimeOut));
            }
        }

        /// <summary>
        /// The iconImageSource.
        /// </summary>
        private ImageSource _iconImageSource;
        /// <summary>
        /// The imageHeight.
        /// </summary>
        private double _imageHeight;
        /// <summary>
        /// The imageWidth.
        /// </summary>
        private double _imageWidth;

        /// <summary>
        /// TimeOut for VCHeader
        /// </summary>
        private int _timeOut;
        /// <summary>
        /// private member used by the IsDisposed Property
        /// </summary>        
        private bool _isDisposed;

        /// <summary>
        /// Private member of the secured top text
        /// </summary>
        private string _securedValueTop;
        /// <summary>
        /// Private member of the secured bottom text
        /// </summary>
        private string _securedValueBottom;
        /// <summary>
        /// Private constant for the hidden charactor wingding font character.
        /// </summary>
        private const char HIDDEN_CHAR = 'l';
        /// <summary>
        /// The number of hidden character which are visible to the user.
        /// </summary>
        private const int HIDDEN_CHARS_LENGTH = 8;
        #endregion

        #region --- [Constructor] ---
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleInputDialogViewModel"/> class.
        /// </summary>
        public DoubleInputDialogViewModel()
        {
            // Ok, Yes and Accept are gated by the validation flag; the other commands are always
            // enabled. DialogClose is invoked without a null check, so it must be set before any
            // button command executes, and it receives the DialogResult as sender.
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute);
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute);
            CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute);
            AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute);
            RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute);
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute);
            NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute);
            IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute);

            // The command parameter must be the TextBox itself. Any other object becomes null
            // through the as-cast, and the setter then throws on value.Text.
            DoBlindEntryValidationTop = new SimpleCommand { ExecuteDelegate = x => BlindEntryValidationTop = x as TextBox };
            DoBlindEntryValidationBottom = new SimpleCommand { ExecuteDelegate = x => BlindEntryValidationBottom = x as TextBox };
            DoTopLostFocus = new SimpleCommand { ExecuteDelegate = x => TopLostFocus = x as TextBox };
            DoBottomLostFocus = new SimpleCommand { ExecuteDelegate = x => BottomLostFocus = x as TextBox };
            DoTopGotFocus = new SimpleCommand { ExecuteDelegate = x => TopGotFocus = x as TextBox };
            DoBottomGotFocus = new SimpleCommand { ExecuteDelegate = x => BottomGotFocus = x as TextBox };

            // Both stored values must be non-null before BlindEntryValidation runs, since it calls
            // Equals and Length on them.
            InputTop = string.Empty;
            _securedValueTop = string.Empty;
            InputBottom = string.Empty;
            _securedValueBottom = string.Empty;
            // With both values empty the else branch runs, so the dialog opens with the error
            // hidden and the positive buttons disabled.
            BlindEntryValidation();
        }
        /// <summary>
        /// Ok Button string
        /// </summary>
        public string OkString { get; set; }
        /// <summary>
        /// Cancel Button string
        /// </summary>
        public string CancelString { get; set; }
        /// <summary>
        /// No Button String
        /// </summary>
        public string NoString { get; set; }
        /// <summary>
        /// Retry button String
        /// </summary>
        public string RetryString { get; set; }
        /// <summary>
        /// Ignore button String
        /// </summary>
        public string IgnoreString { get; set; }
        /// <summary>
        /// Abort button String
        /// </summary>
        public string AbortString { get; set; }
        /// <summary>
        /// Yes Button string
        /// </summary>
        public string YesString { get; set; }

        /// <summary>
        /// Accept Button String.
        /// </summary>
        public string AcceptString { get; set; }
        /// <summary>
        /// Gets or sets the button type.
        /// </summary>
        public ButtonFactory.DialogButtons Buttontype { get; set; }

        /// <summary>
        /// Update the Localization.
        /// </summary>
        /// <param name="l10N">A string array containing the localized strings.</param>
        /// <param name="enmDialogLanguage">Language of the dialog.</param>
        public void UpdateLocalization(string[] l10N, Enums.DialogLanguage enmDialogLanguage)
        {
            //Check if replacement is required for the number of strings passed.
            var buttonFactory = new ButtonFactory();
            // Buttontype must be set before this call, since it decides both the expected count
            // and which captions are assigned below.
            l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(Buttontype, l10N, enmDialogLanguage);

            // Captions are taken by position in button order, up to index 2, without a length
            // check, so l10N needs one entry per button of the chosen set.
            switch (Buttontype)
            {
                case ButtonFactory.DialogButtons.Ok:
                    {
                        OkString = l10N[0];
                        break;
                    }
                case ButtonFactory.DialogButtons.OkCancel:
                    {
                        OkString = l10N[0];
                        CancelString = l10N[1];
                        break;
                    }
                case ButtonFactory.DialogButtons.YesNo:
                    {
                        YesString = l10N[0];
                        NoString = l10N[1];
                        break;
                    }
                case ButtonFactory.DialogButtons.RetryCancel:
                    {
                        RetryString = l10N[0];
                        CancelString = l10N[1];
                        break;
                    }
                case ButtonFactory.DialogButtons.YesNoCancel:
                    {
                        YesString = l10N[0];
                        NoString = l10N[1];
                        CancelString = l10N[2];
                        break;
                    }
                case ButtonFactory.DialogButtons.AbortRetryCancel:
                    {
                        AbortString = l10N[0];
                        RetryString = l10N[1];
                        CancelString = l10N[2];
                        break;

                    }
                case ButtonFactory.DialogButtons.AcceptCancel:
                    {
                        AcceptString = l10N[0];
                        CancelString = l10N[1];
                        break;
                    }
                case ButtonFactory.DialogButtons.AbortRetryIgnore:
                    {
                        AbortString = l10N[0];
                        RetryString = l10N[1];
                        IgnoreString = l10N[2];
                        break;
                    }
                // Any other button type is filled as OkCancel.
                default:
                    {
                        OkString = l10N[0];
                        CancelString = l10N[1];
                        break;
                    }
            }
        }

        /// <summary>
        /// Property Change Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method notifies the target
        /// </summary>
        /// <param name="info">string info</param>
        private void NotifyPropertyChanged(string info)
        {
            // Without subscribers the notification is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #region --- [Commands] ---
        /// <summary>
        /// Attached behaviour to call entry validation
        /// </summary>
        public ICommand DoBlindEntryValidationTop { get; set; }

        /// <summary>
        /// Attached behaviour to call entry validation
        /// </summary>
        public ICommand DoBlindEntryValidationBottom { get; set; }

        /// <summary>
        /// Do this when Lost focus
        /// </summary>
        public ICommand DoTopLostFocus { get; set; }

        /// <summary>
        /// Do this when Lost focus
        /// </summary>
        public ICommand DoBottomLostFocus { get; set; }

        /// <summary>
        /// Do this when gets focus
        /// </summary>
        public ICommand DoTopGotFocus { get; set; }
        /// <summary>
        /// Do this when gets focus
        /// </summary>
        public ICommand DoBottomGotFocus { get; set; }

        /// <summary>
        /// Accept.
        /// </summary>
        public ICommand AcceptCommand { get; private set; }

        /// <summary>
        /// Yes.
        /// </summary>
        public ICommand YesCommand { get; private set; }

        /// <summary>
        /// No.
        /// </summary>
        public ICommand NoCommand { get; private set; }

        /// <summary>
        /// Ok.
        /// </summary>
        public ICommand OkCommand { get; private set; }

        /// <summary>
        /// Cancel Command.
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Abort Command.
        /// </summary>
        public ICommand AbortCommand { get; private set; }

        /// <summary>
        /// Retry Command.
        /// </summary>
        public ICommand RetryCommand { get; private set; }

        /// <summary>
        /// Ignore Command.
        /// </summary>
        public ICommand IgnoreCommand { get; private set; }


        /// <summary>
        /// Command to implement the Accept button functionality
        /// </summary>
        /// <param name="parameter"></param>
        private void AcceptCommand_Execute(object parameter)
        {
            // Close the dialog and return back the results
            DialogClose(new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Accept,
                Message = _securedValueTop
            },
                        null);
        }
        /// <summary>
        /// Can Execute for Positive Button
        /// </summary>
        /// <param name="parameter">Input param</param>
        /// <returns>bool - positive button enable flag</returns>
        private bool AcceptCommand_CanExecute(object parameter)
        {
            // Ok, Yes and Accept share this flag and return the top stored value as Message. The
            // flag is only true when both values match, so the top value stands for both.
            return _positiveButtonEnable;
        }

        /// <summary>
        /// Cancel Command Execute
        /// </summary>
        /// <param name="parameter"></param>
        private void CancelCommand_Execute(object parameter)
        {
            // Close the dialog and return back the results
            DialogClose(new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Cancel,
                Message = "Cancel"
            },
                        null);
        }
        /// <summary>
        /// Can Execute for Negative button on dialog
        /// </summary>
        /// <param name="parameter">Input Param</param>
        /// <returns>bool - true as negative button always enable</returns>
        private bool CancelCommand_CanExecute(object parameter)
        {
            // Cancel, Abort, Ignore, Retry and No stay enabled while the inputs are invalid, so
            // the dialog can always be left. They return a fixed word as Message, never the
            // entered value.
            return true;
        }

        /// <summary>
        /// Abort Command Execute
        /// </summary>
        /// <param name="parameter">Input Param</param>
        private void AbortCommand_Execute(object parameter)
        {
            // Close the dialog and return back the results
            DialogClose(new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Abort,
                Message = "Abort"
            },
                        null);
        }

        /// <summary>
        /// Can Execute for Negative button on dialog
        /// </summary>
        /// <param name="parameter">Input Param</param>
        /// <returns>bool - true as negative button always enable</returns>
        private bool AbortCommand_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Ignore Command Execute
        /// </summary>
        /// <param name="parameter">Input Param</param>
        private void IgnoreCommand_Execute(object parameter)
        {
            // Close the dialog and return back the results
            DialogClose(new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ignore,
                Message = "Ignore"
            },
                        null);
        }

        /// <summary>
        /// Can Execute for Negative button on dialog
        /// </summary>
        /// <param name="parameter">Input Param</param>
        /// <returns>bool - true as negative button always enable</returns>
        private bool IgnoreCommand_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Retry Command Execute
        /// </summary>
        /// <param name="parameter">Input Param</param>
        private void RetryCommand_Execute(object parameter)
        {
            // Close the dialog and return back the results
            DialogClose(new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Retry,
                Message = "Retry"
            },
                        null);
        }

        /// <summary>
        /// Can Execute for Retry Button
        /// </summary>
        /// <param name="parameter">Input param</param>
        /// <returns>bool - true as retry button always enable</returns>
        private bool RetryCommand_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Yes Command Execute
        /// </summary>
        /// <param name="parameter">Input Parameter</param>
        private void YesCommand_Execute(object parameter)
        {
            // Close the dialog and return back the results
            DialogClose(new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Yes,
                Message = _securedValueTop
            },
                        null);
        }

        /// <summary>
        /// Can Execute for Positive Button
        /// </summary>
        /// <param name="parameter">Input param</param>
        /// <returns>bool - positive button enable flag</returns>
        private bool YesCommand_CanExecute(object parameter)
        {
            return _positiveButtonEnable;
        }

        /// <summary>
        /// No Command Execute
        /// </summary>
        /// <param name="parameter">Input Ojbect</param>
        private void NoCommand_Execute(object parameter)
        {
            // Close the dialog and return back the results
            DialogClose(new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.No,
                Message = "No"
            },
                        null);
        }

        /// <summary>
        /// Can Execute for Negative Button
        /// </summary>
        /// <param name="parameter">Input Param</param>
        /// <returns>bool - true as negative button always enable</returns>
        private bool NoCommand_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// OK Command Execute
        /// </summary>
        /// <param name="parameter">Input Param</param>
        private void OkCommand_Execute(object parameter)
        {
            // Close the dialog and return back the results
            DialogClose(new DialogResult()
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ok,
                Message = _securedValueTop
            },
                        null);
        }
        /// <summary>
        /// Can Execute for Positive Button
        /// </summary>
        /// <param name="parameter">Input param</param>
        /// <returns>bool - positive button enable flag</returns>
        private bool OkCommand_CanExecute(object parameter)
        {
            return _positiveButtonEnable;
        }
        /// <summary>
        /// Gets Or Set the DialogClose EventHandler 
        /// </summary>
        public EventHandler DialogClose { get; set; }

        /// <summary>
        /// This method set the dialog into visible chars for
        /// the input text boxes.
        /// </summary>
        /// <param name="_text">The text inside the target textbox</param>
        /// <param name="_textBox">Target textbox</param>
        private void SetToVisibleChars(string _text, TextBox _textBox)
        {
            // After masking, the box stays in Wingdings, so the font has to be switched back or
            // the restored text would show as symbols.
            _textBox.FontFamily = new FontFamily("Tahoma");
            _textBox.Text = _text;
        }

        /// <summary>
        /// This method sets the dialog into wingding based hidden chars so others can't see the input.
        /// </summary>
        /// <param name="_charactor">Hidden Charactor to show on the wingding symbol.</param>
        /// <param name="_length">Number of times we shoud repeat target charactoe.</param>
        /// <param name="_textBox">The Target textbox which we going to push text inside.</param>
        private void SetHiddenChars(char _charactor, int _length, TextBox _textBox)
        {
            // An empty or whitespace-only box is left as it is, in its current font, so an empty
            // field never shows the mask and still reads as empty to validation.
            if (string.IsNullOrWhiteSpace(_textBox.Text))
            {
                return;
            }

            string _visibleChars = string.Empty;

            // The loop bound is inclusive, so a length of 8 writes 9 characters. GetHiddenChars
            // uses the same bound, and the two strings must stay identical or the mask check in
            // the BlindEntryValidation setters will no longer recognise the mask.
            for (int i = 0; i <= _length; ++i)
            {
                _visibleChars += _charactor.ToString();
            }

            _textBox.FontFamily = new FontFamily("Wingdings");
            _textBox.Text = _visibleChars;
        }

        /// <summary>
        /// This method gets the hidden representation of the target string
        /// </summary>
        /// <param name="_charactor">Charactor to be repeate in the string.</param>
        /// <param name="_length">number of times to repeate the target charactoe.</param>
        /// <returns>The hidden representation of the string Or target charactor string.</returns>
        private string GetHiddenChars(char _charactor, int _length)
        {
            string _visibleChars = string.Empty;

            // Same inclusive bound as SetHiddenChars: a length of 8 gives 9 characters.
            for (int i = 0; i <= _length; ++i)
            {
                _visibleChars += _charactor.ToString();
            }

            return _visibleChars;
        }

        /// <summary>
        /// Bottom text box got focus.
        /// </summary>
        protected TextBox BottomGotFocus
        {
            // Shows the stored bottom value rather than the mask, so editing starts from the real
            // text.
            set
            {
                //Make things visible to the user.
                SetToVisibleChars(_securedValueBottom, value);
            }
        }
        /// <summary>
        /// Bottom text box lost focus.
        /// </summary>
        protected TextBox BottomLostFocus
        {
            // The text is saved before masking. In the other order the mask would overwrite the
            // stored value.
            set
            {
                // Save the typed text
                _securedValueBottom = value.Text;

                //Hide it from the user and show something else.
                SetHiddenChars(HIDDEN_CHAR, HIDDEN_CHARS_LENGTH, value);
            }
        }
        /// <summary>
        /// Top text box got the focus.
        /// </summary>
        protected TextBox TopGotFocus
        {
            // Mirrors BottomGotFocus for the top box.
            set
            {
                //Make it visible
                SetToVisibleChars(_securedValueTop, value);
            }
        }
        /// <summary>
        /// Top text box lost focus
        /// </summary>
        protected TextBox TopLostFocus
        {
            // Same order as BottomLostFocus: save first, then mask.
            set
            {
                //Save the text.
                _securedValueTop = value.Text;

                //Hide it from the user and show something else.
                SetHiddenChars(HIDDEN_CHAR, HIDDEN_CHARS_LENGTH, value);
            }
        }

        /// <summary>
        /// Bottom textbox property for blind entry validation
        /// </summary>
        protected TextBox BlindEntryValidationBottom
        {
            // Text equal to the mask string is taken for the mask and is neither stored nor
            // validated, so a typed value identical to the mask is not saved either.
            set
            {
                // Check whether target text is the hidden representation, since we do not want to save that text.
                if (value.Text.Equals(GetHiddenChars(HIDDEN_CHAR, HIDDEN_CHARS_LENGTH)))
                {
                    // Do not save in these situations.
                    return;
                }

                // Meaning we are safe to save the typed text.
                _securedValueBottom = value.Text;

                // Call the actual blind entry validation method.
                BlindEntryValidation();
            }
        }
        /// <summary>
        /// Top text box property 
        /// </summary>
        protected TextBox BlindEntryValidationTop
        {
            // Mirrors BlindEntryValidationBottom for the top box.
            set
            {
                // Check whether target text is the hidden representation, since we do not want to save that text.
                if (value.Text.Equals(GetHiddenChars(HIDDEN_CHAR, HIDDEN_CHARS_LENGTH)))
                {
                    // Do not save in these situations.
                    return;
                }

                // Meaning we are safe to save the typed text.
                _securedValueTop = value.Text;

                // Call the actual blind entry validation method.
                BlindEntryValidation();
            }
        }

        /// <summary>
        /// Blind entry validation on input.
        /// </summary>
        public void BlindEntryValidation(object o = null)
        {
            // Check whether two inputs differ and whether, in that case, we need to enable the error message.
            if (!_securedValueTop.Equals(_securedValueBottom) &&
                ((_securedValueTop.Length > 0 && _securedValueBottom.Length > 0) || (_securedValueTop.Length == 0 && _securedValueBottom.Length == 0)))
            {
                //enable the error message.
                ErrorBoxVisibility = Visibility.Visible;
                // The error shows only for two non-empty values that differ, e.g. "abc" and "abd".
                _positiveButtonEnable = false;
            }
            else
            {
                // Make the error message label invisible.            
                ErrorBoxVisibility = Visibility.Hidden;
                // disable button functionality to ensure that user doesn't bypass validations and allow input details to be typed
                _positiveButtonEnable = false;

                // This branch is reached when the values match or exactly one is empty. With one
                // empty value, e.g. "abc" and "", the error is hidden but the buttons stay
                // disabled. Only equal non-empty values, e.g. "abc" and "abc", enable them, and
                // the comparison is ordinal and case-sensitive.
                if (_securedValueTop.Equals(_securedValueBottom) && _securedValueTop.Length > 0)
                {
                    _positiveButtonEnable = true;
                }
            }

            // Set the Ok button states based on error validation            
            SetButtonStates();
        }
        /// <summary>
        /// Gets or sets the IconImageSource.
        /// </summary>
        public ImageSource IconImageSource
        {
            get { return _iconImageSource; }
            set
            {
                // Null only zeroes the size and returns before notifying; the field keeps its
                // previous image.
                if (value == null)
                {
                    ImageHeight = ImageWidth = 0.0;
                    return;
                }
                // The stored image is a frozen copy, which WPF allows other threads to read. The
                // caller's instance is not frozen by this line.
                _iconImageSource = (ImageSource)value.GetAsFrozen();
                // Only the height is tested, but both sides become 64. An image 128 wide and 256
                // high shows as 64x64, while one 300 wide and 40 high keeps 300x40.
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

                // Add Freeze() to fix cross-thread exception
                IconImageSource.Freeze();
                NotifyPropertyChanged("IconImageSource");
            }
        }

        /// <summary>
        /// Gets or sets the imageHeight.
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
        /// Gets or sets the imageWidth.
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

        /// <summary>
        /// Gets or sets the Top Label
        /// </summary>
        public string LabelTop
        {
            get { return _labelTop; }
            set
            {
                _labelTop = value;
                NotifyPropertyChanged("LabelTop");
            }
        }

        /// <summary>
        /// Gets or sets the Bottom Label
        /// </summary>
        public string LabelBottom
        {
            get { return _labelBottom; }
            set
            {
                _labelBottom = value;
                NotifyPropertyChanged("LabelBottom");
            }
        }

        /// <summary>
        /// Gets or sets the Message String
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
        /// <summary>
        /// Gets or sets the InputTop String
        /// </summary>
        public string InputTop
        {
            get
            {
                return _inputTop;
            }
            set
            {
                _inputTop = value;
                NotifyPropertyChanged("InputTop");
            }

        }
        /// <summary>
        /// Gets or sets the InputBottom String
        /// </summary>
        public string InputBottom
        {
            get
            {
                return _inputBottom;
            }
            set
            {
                _inputBottom = value;
                NotifyPropertyChanged("InputBottom");
            }

        }

        /// <summary>
        /// The ErrorMessage string which describes the error that user typed using the inputs.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }

            set
            {
                _errorMessage = value;
                NotifyPropertyChanged(nameof(ErrorMessage));
            }
        }
        /// <summary>
        /// This property performs the binding to determine the visibility of the Error Message box.
        /// </summary>
        public Visibility ErrorBoxVisibility
        {
            get
            {
                return _errorBoxVisibility;
            }

            set
            {
                _errorBoxVisibility = value;
                NotifyPropertyChanged("ErrorBoxVisibility");
            }
        }


        #endregion

        /// <summary>
        /// Set button states based on customer changes.
        /// </summary>
        private void SetButtonStates()
        {
            //Refresh Ok button states
            OkCommand = null;
            // Assigning a new instance and announcing it makes bound buttons re-read CanExecute
            // with the updated flag. The always-enabled commands need no refresh.
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute);
            NotifyPropertyChanged(nameof(OkCommand));

            //Refresh Yes button states
            YesCommand = null;
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute);
            NotifyPropertyChanged(nameof(YesCommand));

            //Refresh Accept button states
            AcceptCommand = null;
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute);
            NotifyPropertyChanged(nameof(AcceptCommand));
        }

        #region --- [Dispose] ---
        /// <summary>
        /// Destructor of the DoubleInputDialogViewModel
        /// </summary>
        ~DoubleInputDialogViewModel()
        {
            // No bound listener is called from the finalizer thread.
            PropertyChanged = null;
            Dispose();
        }

        /// <summary>
        /// Dispose Method
        /// </summary>
        public void Dispose()
        {
            // If Disposed do not again dispose the object
            if (_isDisposed)
            {
                // Repeat calls, including the one from the finalizer after an explicit Dispose, do
                // nothing.
                return;
            }

            // Dispose for each command buttons on the dialog.
            AcceptCommand = null;
            OkCommand = null;
            CancelCommand = null;
            AbortCommand = null;
            RetryCommand = null;
            YesCommand = null;
            NoCommand = null;
            IgnoreCommand = null;

            // Dispose icon image source.
            _iconImageSource = null;

            // Set the dialog message string to null.
            _messageString = null;
            // The setter also raises PropertyChanged, so subscribers see the message cleared.
            MessageString = null;

            // We have dispose the dialog.
            _isDisposed = true;
        }

        #endregion

    }
}
