/*
 * Backs an input dialog whose rows each hold an input field checked against a range and a data
 * type, and turns button presses into a DialogResult raised through DialogClose. The view passes
 * TextBoxes in through the attached commands. A focused box starts a 200 ms Windows Forms timer
 * that keeps defocusing it. A box passed for checking stops that timer, recolors its border by
 * validity and recomputes whether every row is valid. After each check or list change the Accept,
 * Ok and Yes commands are recreated and announced, so their CanExecute, which needs every row
 * valid, is read again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels;
using Quasavel.Garsavo.VectorCustomDialogs.Validation;
using AttachedCommandBehavior;
using Timer = System.Windows.Forms.Timer;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.UIHelper;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    /// <summary>
    /// Implements every button-set interface so one instance serves any ButtonFactory.DialogButtons
    /// layout; Buttontype decides which labels UpdateLocalization fills.
    /// </summary>
    public class InputDialogViewModel : INotifyPropertyChanged, IDisposable, ICommonDialogViewModel, IOk, IOkCancel,
        IYesNo, IYesNoCancel, IRetryCancel, IAbortRetryCancel, IAbortRetryIgnore, IAcceptCancel
    {
        #region Class fields

        #region Binding fields

        private ObservableCollection<InputListHelper.InputListObject> _list;
        private string _textTop;
        private string _textBottom;
        private ImageSource _iconImageSource;
        private int _imageHeight;
        private int _imageWidth;
        /// <summary>
        /// Parallel to the list rows: entry n gives the data type of row n in the whole-list check.
        /// </summary>
        private int[] _dataTypes;
        /// <summary>
        /// Parallel to the list rows: entry n gives the range of row n in the whole-list check.
        /// </summary>
        private string[] _ranges;
        private string[] _headerLocalization;
        private string _headerType;
        private string _headerValue;
        private string _headerUnit;

        #endregion Binding fields

        #region Fields

        private bool _isDisposed;
        /// <summary>
        /// Exists only while a focus loop runs; created by HandleFocusTimedValidation and torn down
        /// by CheckInputField or Dispose.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Box the timer keeps defocusing; each tick reads this field, so a later focus just
        /// retargets the running loop.
        /// </summary>
        private TextBox _timedTextBox;
        /// <summary>
        /// Last box handed in for checking.
        /// </summary>
        private TextBox _textBox;

        #endregion Fields

        #endregion Class fields

        #region ctors & dtors

        public InputDialogViewModel()
        {
            // Accept and Ok are gated on all rows being valid; SetButtonStates rebuilds these and
            // Yes with the same delegates.
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);

            // Cancel, Abort, Retry, No and Ignore can always execute and close without validating.
            CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
            AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
            RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);

            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
            IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);

            //commands
            DoCheckInputField = new SimpleCommand
            {
                ExecuteDelegate = x =>
                {
                    // A parameter that is not a TextBox also ends up as null through the as cast,
                    // so CheckInputField then receives null.
                    if (x != null)
                    {
                        CheckInputField = x as TextBox;
                    }
                    else
                    {
                        CheckInputField = null;
                    }
                }
            };

            // Runs when a box gets focus; starts or retargets the timed defocus loop.
            DoHandleGotFocus = new SimpleCommand
            {
                ExecuteDelegate = x =>
                {
                    if (x != null)
                    {
                        HandleFocusTimedValidation = x as TextBox;
                    }
                    else
                    {
                        HandleFocusTimedValidation = null;
                    }
                }
            };

            // Same effect as DoCheckInputField, so a row whose data context changes is rechecked
            // too.
            DoDataContextChanged = new SimpleCommand
            {
                ExecuteDelegate = x =>
                {
                    if (x != null)
                    {
                        CheckInputField = x as TextBox;
                    }
                    else
                    {
                        CheckInputField = null;
                    }
                }
            };
        }

        #endregion ctors & dtors

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            // The handler is invoked only when something subscribed; with no bindings, property
            // changes go unheard.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion INotifyPropertyChanged Implementation

        #region Commands

        #region Attached commands

        public ICommand DoCheckInputField { get; set; }

        public ICommand DoHandleGotFocus { get; set; }

        public ICommand DoDataContextChanged { get; set; }

        #endregion Attached commands

        #region Dialog Buttons

        // Accept, Yes, Cancel, Abort, Retry, Ok

        public ICommand AcceptCommand { get; private set; }

        public ICommand YesCommand { get; private set; }
        public ICommand NoCommand { get; private set; }

        public ICommand OkCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public ICommand AbortCommand { get; private set; }
        public ICommand RetryCommand { get; private set; }
        public ICommand IgnoreCommand { get; private set; }

        #endregion Dialog Buttons

        #endregion Commands

        #region InterfaceProperties

        #region Button Labels

        public string OkString { get; set; }
        public string CancelString { get; set; }
        public string NoString { get; set; }
        public string RetryString { get; set; }
        public string IgnoreString { get; set; }
        public string AbortString { get; set; }
        public string YesString { get; set; }
        public string AcceptString { get; set; }

        #endregion Button Labels

        /// <summary>
        /// Must be set before UpdateLocalization, which picks the label slots from it.
        /// </summary>
        public ButtonFactory.DialogButtons Buttontype { get; set; }

        /// <summary>
        /// The array is first passed through
        /// ButtonFactory.CheckLocalizationCardinalityWithButtonType and its result replaces l10N;
        /// labels are then taken by position in the order the button names read, e.g. YesNoCancel
        /// with three entries sets Yes from [0], No from [1] and Cancel from [2]. Labels of buttons
        /// outside the chosen layout keep their previous values.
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

                // Any other layout gets Ok and Cancel labels from the first two entries.
                default:
                    OkString = l10N[0];
                    CancelString = l10N[1];
                    break;
            }
        }

        #region Event declaration

        /// <summary>
        /// Invoked directly by every button command, so it must be assigned before any button runs;
        /// the DialogResult travels as the sender and the event args are null.
        /// </summary>
        public EventHandler DialogClose { get; set; }

        #endregion Event declaration

        #region Canexecutes & Executes

        private void CancelCommand_Execute(object parameter)
        {
            // Closes without checking the rows and carries no Object.
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Cancel, Message = "Cancel" }, null);
        }

        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }

        private void OkCommand_Execute(object obj)
        {
            // Rechecks the rows at execution, so a press while any row is invalid does nothing; on
            // success the list itself is returned in Object.
            if (CheckCurrentListDataContext(_list))
            {
                DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ok, Message = "Ok", Object = ListViewDataContext }, null);
            }
        }

        private bool OkCommand_CanExecute(object obj)
        {
            // Uses the same all-rows check as Execute.
            return CheckCurrentListDataContext(_list);
        }

        private void AcceptCommand_Execute(object parameter)
        {
            if (CheckCurrentListDataContext(_list))
            {
                DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Accept, Message = "Accept", Object = ListViewDataContext }, null);
            }
        }

        private bool AcceptCommand_CanExecute(object parameter)
        {
            return CheckCurrentListDataContext(_list);
        }

        private void AbortCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Abort, Message = "Abort" }, null);
        }

        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }

        private void IgnoreCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ignore, Message = "Ignore" }, null);
        }

        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }

        private void RetryCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Retry, Message = "Retry" }, null);
        }

        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }

        private void YesCommand_Execute(object obj)
        {
            if (CheckCurrentListDataContext(_list))
            {
                DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Yes, Message = "Yes", Object = ListViewDataContext }, null);
            }
        }

        private bool YesCommand_CanExecute(object obj)
        {
            return CheckCurrentListDataContext(_list);
        }

        private void NoCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.No, Message = "No" }, null);
        }

        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion Canexecutes & Executes

        /// <summary>
        /// The first set creates a single timer; while it exists, further sets only replace the
        /// target box, and a null target is handed as-is to the next tick.
        /// </summary>
        public TextBox HandleFocusTimedValidation
        {
            get { return _timedTextBox; }

            set
            {
                _timedTextBox = value;
                if (_timer == null)
                {
                    // A Windows Forms timer raises Tick through the message loop of the thread
                    // that created it, so Defocus runs on the UI thread.
                    _timer = new Timer { Interval = 200 };

                    // Enabled = true already starts the timer; the later Start call leaves it
                    // running.
                    _timer.Enabled = true;

                    // Hook up timer's tick event handler.
                    _timer.Tick += HandleTimerTick;

                    // Start the timer.
                    _timer.Start();
                }
            }
        }

        /// <summary>
        /// Stops before defocusing and restarts after, so the next 200 ms begin only once Defocus
        /// has returned and ticks cannot pile up.
        /// </summary>
        private void HandleTimerTick(object sender, EventArgs eventArgs)
        {
            _timer.Stop();
            UIChildFinder.Defocus(_timedTextBox);
            _timer.Start();
        }

        /// <summary>
        /// Setting ends any focus loop first, then validates the new box; this is the path by which
        /// the view reports edits.
        /// </summary>
        public TextBox CheckInputField
        {
            get { return _textBox; }

            set
            {
                if (_timer != null)
                {
                    _timer.Stop();
                    _timer.Dispose();
                    _timer = null;
                }

                _textBox = value;
                ValidateGivenTextBox(_textBox);
            }
        }

        /// <summary>
        /// Walks up from the box with UIChildFinder.FindVisualTreeRoot(textBox, 2) to its row
        /// presenter and validates that row's own Range, Datatype and InputField; this single-row
        /// check uses the row object's values, whereas CheckCurrentListDataContext uses the Ranges
        /// and DataTypes arrays.
        /// </summary>
        private void ValidateGivenTextBox(TextBox textBox)
        {
            var item = UIChildFinder.FindVisualTreeRoot(textBox, 2) as GridViewRowPresenterBase;
            if (item != null)
            {
                var rowObj = item.DataContext as InputListHelper.InputListObject;

                if (rowObj != null)
                {
                    var isValid = ValidationHelper.CheckRange(rowObj.Range, rowObj.Datatype, rowObj.InputField);

                    if (!isValid)
                    {
                        // FindResource throws when the key cannot be found from the box, so both
                        // color keys must be reachable from the dialog; both states use the same
                        // thickness, so only the color changes.
                        textBox.BorderBrush =
                            new SolidColorBrush((Color)textBox.FindResource("QuasavelColorR1"));
                        textBox.BorderThickness = new Thickness(1.5);
                    }
                    else
                    {
                        textBox.BorderBrush =
                            new SolidColorBrush((Color)textBox.FindResource("QuasavelColorN1"));
                        textBox.BorderThickness = new Thickness(1.5);
                    }
                }

                // Refreshed only when a row presenter was found; otherwise AllValuesValid keeps
                // its previous value.
                AllValuesValid = CheckCurrentListDataContext(ListViewDataContext);
            }

            // Runs even when no row presenter was found, so the gated buttons are re-evaluated
            // after every check.
            SetButtonStates();
        }

        /// <summary>
        /// Pairs rows with the arrays by position through the local counter i, which restarts at 0
        /// each call: Ranges[i] is read first, then DataTypes[i++] uses the same index and advances
        /// it, so row 0 uses Ranges[0] and DataTypes[0], and row 1 uses index 1. All stops at the
        /// first failing row and returns true for an empty list. Both arrays must be at least as
        /// long as the list, and a null list makes All throw ArgumentNullException.
        /// </summary>
        private bool CheckCurrentListDataContext(IEnumerable<InputListHelper.InputListObject> list)
        {
            int i = 0;
            return list.All(dataRow => ValidationHelper.CheckRange(Ranges[i], DataTypes[i++], dataRow.InputField));
        }

        /// <summary>
        /// New command instances plus PropertyChanged make the bindings fetch fresh commands and
        /// ask CanExecute again, which reflects the latest validity.
        /// </summary>
        private void SetButtonStates()
        {
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            NotifyPropertyChanged("AcceptCommand");

            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
            NotifyPropertyChanged("OkCommand");

            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NotifyPropertyChanged("YesCommand");
        }

        /// <summary>
        /// Set from the all-rows check on list assignment and on each row check that finds a row
        /// presenter.
        /// </summary>
        public bool AllValuesValid { get; set; }

        public ObservableCollection<InputListHelper.InputListObject> ListViewDataContext
        {
            get { return _list; }

            set
            {
                _list = null;
                _list = value;
                // Validity is computed before the change is announced, so Ranges and DataTypes
                // must already cover the new rows.
                AllValuesValid = CheckCurrentListDataContext(_list);
                NotifyPropertyChanged("ListViewDataContext");
                SetButtonStates();
            }
        }

        /// <summary>
        /// Also announces TextTopVisibility, which is computed from this text.
        /// </summary>
        public string TextTop
        {
            get { return _textTop; }

            set
            {
                _textTop = value;
                NotifyPropertyChanged("TextTop");
                NotifyPropertyChanged("TextTopVisibility");
            }
        }

        /// <summary>
        /// Also announces TextBottomVisibility, which is computed from this text.
        /// </summary>
        public string TextBottom
        {
            get { return _textBottom; }

            set
            {
                _textBottom = value;
                NotifyPropertyChanged("TextBottom");
                NotifyPropertyChanged("TextBottomVisibility");
            }
        }

        public ImageSource IconImageSource
        {
            get { return _iconImageSource; }

            set
            {
                // A null image is ignored, so the previous icon stays shown.
                if (value == null)
                {
                    return;
                }

                _iconImageSource = value;

                NotifyPropertyChanged("IconImageSource");
            }
        }

        public int ImageHeight
        {
            get { return _imageHeight; }

            set
            {
                _imageHeight = value;
                NotifyPropertyChanged("ImageHeight");
            }
        }

        public int ImageWidth
        {
            get { return _imageWidth; }

            set
            {
                _imageWidth = value;
                NotifyPropertyChanged("ImageWidth");
            }
        }

        public int[] DataTypes
        {
            get { return _dataTypes; }

            set
            {
                _dataTypes = value;
                NotifyPropertyChanged("DataTypes");
            }
        }

        public string[] Ranges
        {
            get { return _ranges; }

            set
            {
                _ranges = value;
                NotifyPropertyChanged("Ranges");
            }
        }

        public string[] HeaderLocalization
        {
            get { return _headerLocalization; }

            set
            {
                _headerLocalization = value;
                // A null array or fewer than three entries falls back to the built-in English
                // headers; entries past the third are ignored.
                if (_headerLocalization == null || _headerLocalization.Length < 3)
                {
                    HeaderType = "Type";
                    HeaderValue = "Value";
                    HeaderUnit = "Description";
                }
                else
                {
                    HeaderType = _headerLocalization[0];
                    HeaderValue = _headerLocalization[1];
                    HeaderUnit = _headerLocalization[2];
                }
            }
        }

        public string HeaderType
        {
            get { return _headerType; }

            set
            {
                _headerType = value;
                NotifyPropertyChanged("HeaderType");
            }
        }

        public string HeaderValue
        {
            get { return _headerValue; }

            set
            {
                _headerValue = value;
                NotifyPropertyChanged("HeaderValue");
            }
        }

        public string HeaderUnit
        {
            get { return _headerUnit; }

            set
            {
                _headerUnit = value;
                NotifyPropertyChanged("HeaderUnit");
            }
        }

        /// <summary>
        /// Collapsed for null or empty text, so the block takes no space.
        /// </summary>
        public Visibility TextTopVisibility
        {
            get
            {
                if (!string.IsNullOrEmpty(_textTop))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        public Visibility TextBottomVisibility
        {
            get
            {
                if (!string.IsNullOrEmpty(_textBottom))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        #endregion InterfaceProperties

        #region Public destructor

        /// <summary>
        /// The finalizer routes to Dispose, which stops the timer and clears references if Dispose
        /// was not called earlier.
        /// </summary>
        ~InputDialogViewModel()
        {
            Dispose();
        }

        #endregion Public destructor

        #region IDisposable implementation

        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            // Repeated calls return here, so disposal runs once.
            if (_isDisposed)
            {
                return;
            }

            // The timed defocus loop ends with the dialog.
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }

            // Clears bound data, so after disposal the getters return null.
            _list = null;
            _textTop = null;
            _textBottom = null;
            _iconImageSource = null;
            _dataTypes = null;
            _ranges = null;
            _headerLocalization = null;
            _headerValue = null;
            _headerType = null;
            _headerUnit = null;

            _isDisposed = true;
        }

        #endregion IDisposable implementation
    }
}
