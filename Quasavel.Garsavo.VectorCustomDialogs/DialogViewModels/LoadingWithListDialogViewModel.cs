using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    /// <summary> 
    /// View Model for the ListDialog.
    /// </summary> 
    public class LoadingWithListDialogViewModel : System.ComponentModel.INotifyPropertyChanged, IDisposable, ICommonDialogViewModel, IOk, IOkCancel, IYesNo, IYesNoCancel, IRetryCancel, IAbortRetryCancel, IAbortRetryIgnore, IAcceptCancel
    {
        private ObservableCollection<string> _list;
        private ImageSource _imageSourceLeftImage;
        private ImageSource _imageSourceRightImage;
        private double _leftImageHeight;
        private double _leftImageWidth;
        private double _rightImageHeight;
        private double _rightImageWidth;
        private string _listBoxSelectedItem;
        private bool _isDisposed;

        /// <summary>
        /// Constructor of the ListDialog ViewModel class.
        /// </summary>
        public LoadingWithListDialogViewModel()
        {          
            // All eight button commands are created whatever Buttontype is, so a view binding any
            // of them always finds a command.
            AcceptCommand = new CommonDialogControl.RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            OkCommand = new CommonDialogControl.RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
            CancelCommand = new CommonDialogControl.RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
            AbortCommand = new CommonDialogControl.RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
            RetryCommand = new CommonDialogControl.RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);
            YesCommand = new CommonDialogControl.RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NoCommand = new CommonDialogControl.RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
            IgnoreCommand = new CommonDialogControl.RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);
            // A double-click stores the clicked item's text as the selection. A null command
            // parameter makes x.ToString() throw.
            DoSelectListItem = new AttachedCommandBehavior.SimpleCommand { ExecuteDelegate = x => ListBoxSelectedItem = x.ToString() };
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to notify when property has changed.
        /// </summary>
        /// <param name="info">Name of the property</param>
        private void NotifyPropertyChanged(string info)
        {
            // With no subscribers this does nothing. The handler is read once, so one that
            // unsubscribes between the check and the call does no harm.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// Gets or sets the accept command
        /// </summary>
        public System.Windows.Input.ICommand AcceptCommand { get; private set; }

        /// <summary>
        /// Gets or sets the yes command
        /// </summary>
        public System.Windows.Input.ICommand YesCommand { get; private set; }

        /// <summary>
        /// Gets or sets the no command
        /// </summary>
        public System.Windows.Input.ICommand NoCommand { get; private set; }

        /// <summary>
        /// Gets or sets the ok command
        /// </summary>
        public System.Windows.Input.ICommand OkCommand { get; private set; }

        /// <summary>
        /// Gets or sets the cancel command
        /// </summary>
        public System.Windows.Input.ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets or sets the abort command
        /// </summary>
        public System.Windows.Input.ICommand AbortCommand { get; private set; }

        /// <summary>
        /// Gets or sets the retry command
        /// </summary>
        public System.Windows.Input.ICommand RetryCommand { get; private set; }

        /// <summary>
        /// Gets or sets the ignore command
        /// </summary>
        public System.Windows.Input.ICommand IgnoreCommand { get; private set; }


        /// <summary>
        /// Member of Localization (View binds to this property)
        /// </summary>
        public string OkString { get; set; }

        /// <summary>
        /// Member of Localization (View binds to this property)
        /// </summary>
        public string CancelString { get; set; }

        /// <summary>
        /// Member of Localization (View binds to this property)
        /// </summary>
        public string NoString { get; set; }

        /// <summary>
        /// Member of Localization (View binds to this property)
        /// </summary>
        public string RetryString { get; set; }

        /// <summary>
        /// Member of Localization (View binds to this property)
        /// </summary>
        public string IgnoreString { get; set; }

        /// <summary>
        /// Member of Localization (View binds to this property)
        /// </summary>
        public string AbortString { get; set; }

        /// <summary>
        /// Member of Localization (View binds to this property)
        /// </summary>
        public string YesString { get; set; }

        /// <summary>
        /// Member of Localization (View binds to this property)
        /// </summary>
        public string AcceptString { get; set; }

        /// <summary>
        /// Gets or sets the Button Type
        /// </summary>
        public ButtonControl.ButtonFactory.DialogButtons Buttontype { get; set; }

        /// <summary>
        /// Method to set the Localized strings to bind in the view
        /// </summary>
        /// <param name="l10N">string[] l10N</param>
        /// <param name="enmDialogLanguage">Dialoglanguage</param>
        public void UpdateLocalization(string[] l10N, Enums.DialogLanguage enmDialogLanguage)
        {
            // Indexing below relies on the returned array having one entry per button of
            // Buttontype: one for Ok, two for the pair layouts, three for the triple layouts.
            ButtonControl.ButtonFactory buttonFactory = new ButtonControl.ButtonFactory();
            l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(Buttontype, l10N, enmDialogLanguage);
        
            // Entries are read in the order the button names spell, so YesNoCancel uses [0] Yes,
            // [1] No, [2] Cancel. Only the strings of the current layout are written. The others
            // keep their earlier value, which is null if never set.
            switch (Buttontype)
            {
                case ButtonControl.ButtonFactory.DialogButtons.Ok:
                    OkString = l10N[0];
                    break;
                case ButtonControl.ButtonFactory.DialogButtons.OkCancel:
                    OkString = l10N[0];
                    CancelString = l10N[1];
                    break;
                case ButtonControl.ButtonFactory.DialogButtons.YesNo:
                    YesString = l10N[0];
                    NoString = l10N[1];
                    break;
                case ButtonControl.ButtonFactory.DialogButtons.RetryCancel:
                    RetryString = l10N[0];
                    CancelString = l10N[1];
                    break;
                case ButtonControl.ButtonFactory.DialogButtons.YesNoCancel:
                    YesString = l10N[0];
                    NoString = l10N[1];
                    CancelString = l10N[2];
                    break;
                case ButtonControl.ButtonFactory.DialogButtons.AbortRetryCancel:
                    AbortString = l10N[0];
                    RetryString = l10N[1];
                    CancelString = l10N[2];
                    break;
                case ButtonControl.ButtonFactory.DialogButtons.AcceptCancel:
                    AcceptString = l10N[0];
                    CancelString = l10N[1];
                    break;
                case ButtonControl.ButtonFactory.DialogButtons.AbortRetryIgnore:
                    AbortString = l10N[0];
                    RetryString = l10N[1];
                    IgnoreString = l10N[2];
                    break;
                // Any other Buttontype falls back to the OkCancel mapping and so needs two
                // entries.
                default:
                    OkString = l10N[0];
                    CancelString = l10N[1];
                    break;
            }
        }

        /// <summary>
        /// Used for AttachedProperty in MouseDoubleClickBehavior
        /// </summary>
        public System.Windows.Input.ICommand DoSelectListItem { get; set; }

        /// <summary>
        /// This method is bound to the OK button
        /// </summary>
        /// <param name="obj">Command parameter</param>
        private void OkCommand_Execute(object obj)
        {
            Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult result;
            // Without a required choice the message is the fixed text "Ok". Otherwise it carries
            // the selected item, so the caller receives the chosen value.
            if (!HaveToChooseValue)
            {
                result = new Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult()
                {
                    ReturnCode = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory.ButtonReturnValue.Ok,
                    Message = "Ok"
                };
            }
            else
            {
                result = new Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult()
                {
                    ReturnCode = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory.ButtonReturnValue.Ok,
                    Message = this.ListBoxSelectedItem
                };
            }

            // DialogClose is invoked without a null check, so it must be assigned before any
            // button command runs. The result travels as the sender, and the event args are null.
            DialogClose(result, null);
        }

        /// <summary>
        /// Method to query if OK button can be pressed
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        /// <returns>bool</returns>
        private bool OkCommand_CanExecute(object obj) // NOSONAR
        {
            // While a choice is required, OK stays disabled until an item has been selected.
            if (HaveToChooseValue)
            {
                return ListBoxSelectedItem != null;
            }

            return true;
        }

        /// <summary>
        /// This method is bound to the ListBoxItem Doubleclick
        /// </summary>
        /// <param name="parameter">CommandParameter</param>
        private void AcceptCommand_Execute(object parameter) // NOSONAR
        {
            Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult result;
            // Same rule as OK: the message is "Accept" unless a choice is required, in which case
            // it is the selected item.
            if (!HaveToChooseValue)
            {
                result = new Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult()
                {
                    ReturnCode = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory.ButtonReturnValue.Accept,
                    Message = "Accept"
                };
            }
            else
            {
                result = new Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult()
                {
                    ReturnCode = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory.ButtonReturnValue.Accept,
                    Message = this.ListBoxSelectedItem
                };
            }

            // DialogClose must be assigned here too. The result is passed as the sender.
            DialogClose(result, null);
        }

        /// <summary>
        /// Method to query if Accept can be pressed (used for doubleclick event in list)
        /// </summary>
        /// <param name="parameter">CommandParameter</param>
        /// <returns>bool</returns>
        private bool AcceptCommand_CanExecute(object parameter)
        {
            // A double-click accept is refused while a required choice is still missing.
            if (HaveToChooseValue)
            {
                return ListBoxSelectedItem != null;
            }

            return true;
        }

        /// <summary>
        /// This method is bound to the Cancel button
        /// </summary>
        /// <param name="parameter">CommandParameter</param>
        private void CancelCommand_Execute(object parameter) // NOSONAR
        {
            // Cancel always closes the dialog, and its message never carries the selection.
            DialogClose(
                new Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult()
                {
                    ReturnCode = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory.ButtonReturnValue.Cancel,
                    Message = "Cancel"
                },
                null);
        }

        /// <summary>
        /// Method to query if Cancel button can be pressed
        /// </summary>
        /// <param name="parameter"> CommandParameter</param>
        /// <returns>bool</returns>
        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// This method is bound to the Abort Button
        /// </summary>
        /// <param name="obj">Command Parameter</param>
        private void AbortCommand_Execute(object obj) // NOSONAR
        {
            DialogClose(
                new Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult()
                {
                    ReturnCode = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory.ButtonReturnValue.Abort, Message = "Abort"
                },
                null);
        }

        /// <summary>
        /// Method to query if Abort button can be pressed
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        /// <returns>bool</returns>
        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// This method is bound to the Ignore Button
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        private void IgnoreCommand_Execute(object obj) // NOSONAR
        {
            DialogClose(
                new Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult()
                    {
                        ReturnCode = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory.ButtonReturnValue.Ignore,
                        Message = "Ignore"
                    },
                null);
        }

        /// <summary>
        /// Method to query if Ignore button can be pressed
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        /// <returns>bool</returns>
        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// This method is bound to the Retry Button
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        private void RetryCommand_Execute(object obj) // NOSONAR
        {
            DialogClose(
                new Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult()
                    {
                        ReturnCode = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory.ButtonReturnValue.Retry,
                        Message = "Retry"
                    },
                null);
        }

        /// <summary>
        /// Method to query if Retry button can be pressed
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        /// <returns>bool</returns>
        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// This method is bound to the Yes Button
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        private void YesCommand_Execute(object obj) // NOSONAR
        {
            DialogClose(
                new Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult()
                    {
                        ReturnCode = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory.ButtonReturnValue.Yes,
                        Message = "Yes"
                    },
                null);
        }

        /// <summary>
        /// Method to query if Yes button can be pressed
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        /// <returns>bool</returns>
        private bool YesCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// This method is bound to the No button
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        private void NoCommand_Execute(object obj) // NOSONAR
        {
            DialogClose(
                new Quasavel.Garsavo.VectorCustomDialogs.DialogControl.DialogResult()
                    {
                        ReturnCode = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory.ButtonReturnValue.No,
                        Message = "No"
                    },
                null);
        }

        /// <summary>
        /// Method to query if No button can be pressed
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        /// <returns>bool</returns>
        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Gets or sets the DialogClose EventHandler
        /// </summary>
        public EventHandler DialogClose { get; set; }

        /// <summary>
        /// Specifies whether the user has to select a value of the listbox to confirm the selection. 
        /// </summary>
        public bool HaveToChooseValue { get; set; }

        /// <summary>
        ///  Gets or sets the ListBoxDataContext
        /// </summary>
        public string ListBoxSelectedItem 
        {
            get
            {
                return this._listBoxSelectedItem;
            }

            set
            {
                this._listBoxSelectedItem = value;
                // Building a new OkCommand and announcing it makes bound buttons ask
                // OkCommand_CanExecute again with the new selection. ListBoxSelectedItem itself
                // raises no change notification.
                OkCommand = new CommonDialogControl.RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
                NotifyPropertyChanged("OkCommand");
            }
        }

        /// <summary>
        /// Gets or sets the ListBoxDataContext
        /// </summary>
        public ObservableCollection<string> ListBoxDataContext
        {
            get
            {
                return this._list;
            }

            set
            {
                this._list = null;
                this._list = value;
                // The view sees the new collection object through this notification. Changes
                // inside the collection are reported by ObservableCollection itself.
                NotifyPropertyChanged("ListBoxDataContext");
            }
        }

        /// <summary>
        /// Gets or sets the left image source
        /// </summary>
        public ImageSource LeftImageSource 
        {
            get
            {
                return this._imageSourceLeftImage;
            }

            set
            {
                this._imageSourceLeftImage = value;
                // A null image sets both sizes to 0 so it takes no space. Otherwise the image's
                // own Height and Width are used. The sizes are announced before the source.
                if (value == null)
                {
                    LeftImageHeight = 0;
                    LeftImageWidth = 0;
                }
                else
                {
                    // ImageSource.Height and Width are in device-independent units, not pixels.
                    LeftImageHeight = value.Height;
                    LeftImageWidth = value.Width;
                }

                this.NotifyPropertyChanged("LeftImageSource");
            }
        }

        /// <summary>
        /// Gets or sets the right image source
        /// </summary>
        public ImageSource RightImageSource
        {
            get
            {
                return this._imageSourceRightImage;
            }

            set
            {
                this._imageSourceRightImage = value;
                if (value == null)
                {
                    RightImageHeight = 0;
                    RightImageWidth = 0;
                }
                else
                {
                    RightImageHeight = value.Height;
                    RightImageWidth = value.Width;
                }

                this.NotifyPropertyChanged("RightImageSource");
            }
        }

        /// <summary>
        /// Gets or sets the left image height
        /// </summary>
        public double LeftImageHeight
        {
            get
            {
                return this._leftImageHeight;
            }

            set
            {
                this._leftImageHeight = value;

                this.NotifyPropertyChanged("LeftImageHeight");
            }    
        }

        /// <summary>
        /// Gets or sets the left image width
        /// </summary>
        public double LeftImageWidth
        {
            get
            {
                return this._leftImageWidth;
            }

            set
            {
                this._leftImageWidth = value;

                this.NotifyPropertyChanged("LeftImageWidth");
            }
        }

        /// <summary>
        /// Gets or sets the right image height
        /// </summary>
        public double RightImageHeight
        {
            get
            {
                return this._rightImageHeight;
            }

            set
            {
                this._rightImageHeight = value;

                this.NotifyPropertyChanged("RightImageHeight");
            }
        }

        /// <summary>
        /// Gets or sets the right image width
        /// </summary>
        public double RightImageWidth
        {
            get
            {
                return this._rightImageWidth;
            }

            set
            {
                this._rightImageWidth = value;

                this.NotifyPropertyChanged("RightImageWidth");
            }
        }

        /// <summary>
        /// Destructor, it is called by the garbage colelctor
        /// </summary>
        ~LoadingWithListDialogViewModel()
        {
            // No bound listener is called from the finalizer thread.
            PropertyChanged = null;
            this.Dispose();
        }

        public void Dispose()
        {
            // Repeated calls return at once, so both the finalizer and explicit callers may call
            // this.
            if (this._isDisposed)
            {
                return;
            }

            this._imageSourceLeftImage = null;
            this._imageSourceRightImage = null;
            // Cleared through the property so bindings get a ListBoxDataContext change and show an
            // empty list.
            ListBoxDataContext = null;
            _listBoxSelectedItem = null;
            this._list = null;

            this._isDisposed = true;
        }
    }
}
