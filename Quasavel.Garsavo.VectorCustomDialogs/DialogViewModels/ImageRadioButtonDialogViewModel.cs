using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    /// <summary>
    /// The viewmodel.
    /// </summary>
    public class ImageRadioButtonDialogViewModel : INotifyPropertyChanged, IDisposable, ICommonDialogViewModel, ButtonContracts.IOk, ButtonContracts.IOkCancel,
                                           ButtonContracts.IYesNo, ButtonContracts.IYesNoCancel, ButtonContracts.IRetryCancel, ButtonContracts.IAbortRetryCancel,
                                           ButtonContracts.IAbortRetryIgnore, ButtonContracts.IAcceptCancel                        
    {
       #region Fields
        private System.Windows.Controls.Orientation _wrapOrientation;

        /// <summary>
        /// This holds the items the selection logic updates and that Ok, Accept and Yes return. The
        /// collection view shows a separate collection that holds the same items.
        /// </summary>
        private ObservableCollection<RadioButtonListHelper.RadioButtonListObject> _list;
        private string _textTop;
        private string _textBottom;

        private ImageSource _iconImageSource;

        private int _imageHeight;

        private int _imageWidth;
        
        private bool _isDisposed;
        /// <summary>
        /// This view is rebuilt on every assignment of ListViewDataContext or
        /// CollectionViewAsDataContext.
        /// </summary>
        ICollectionView _listCollectionView;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageRadioButtonDialogViewModel"/> class.
        /// </summary>
        public ImageRadioButtonDialogViewModel()
        {
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
            CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
            AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
            RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
            IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);

            // The bound command passes the clicked RadioButton to SetRadioToList, which updates
            // the selection in _list.
            DoSetRadioButtonValueInList = new AttachedCommandBehavior.SimpleCommand()
            {
                ExecuteDelegate = x => SetRadioToList = x == null ? null : x as RadioButton
            };
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method raises the PropertyChanged event.
        /// </summary>
        /// <param name="info">Name of the property which value changed.</param>
        private void NotifyPropertyChanged(string info)
        {
            // With no subscribers PropertyChanged is null, so the event is only raised when
            // someone is listening.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Gets or sets the command, which passes the checked RadioButton to the list.
        /// </summary>
        public ICommand DoSetRadioButtonValueInList { get; set; }

        /// <summary>
        /// Gets command, which can be bound to accept button
        /// </summary>
        public ICommand AcceptCommand { get; private set; }

        /// <summary>
        /// Gets command, which can be bound to yes button
        /// </summary>
        public ICommand YesCommand { get; private set; }

        /// <summary>
        /// Gets command, which can be bound to no button
        /// </summary>
        public ICommand NoCommand { get; private set; }

        /// <summary>
        /// Gets command, which can be bound to ok button
        /// </summary>
        public ICommand OkCommand { get; private set; }

        /// <summary>
        /// Gets command, which can be bound to cancel button
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets command, which can be bound to abort button
        /// </summary>
        public ICommand AbortCommand { get; private set; }

        /// <summary>
        /// Gets command, which can be bound to retry button
        /// </summary>
        public ICommand RetryCommand { get; private set; }

        /// <summary>
        /// Gets command, which can be bound to ignore button
        /// </summary>
        public ICommand IgnoreCommand { get; private set; }

        /// <summary>
        /// Gets or sets the OK string
        /// </summary>
        public string OkString { get; set; }

        /// <summary>
        /// Gets or sets the cancel string
        /// </summary>
        public string CancelString { get; set; }

        /// <summary>
        /// Gets or sets the no string
        /// </summary>
        public string NoString { get; set; }

        /// <summary>
        /// Gets or sets the retry string
        /// </summary>
        public string RetryString { get; set; }

        /// <summary>
        /// Gets or sets the ignore string
        /// </summary>
        public string IgnoreString { get; set; }

        /// <summary>
        /// Gets or sets the abort string
        /// </summary>
        public string AbortString { get; set; }

        /// <summary>
        /// Gets or sets the yes string
        /// </summary>
        public string YesString { get; set; }

        /// <summary>
        /// Gets or sets the accept string
        /// </summary>
        public string AcceptString { get; set; }

        /// <summary>
        /// Gets or sets the visibility type
        /// </summary>
        public ButtonFactory.DialogButtons Buttontype { get; set; }
        #endregion

        #region Localization
        /// <summary>
        /// Updates localization of the buttons
        /// </summary>
        /// <param name="l10N">Buttons localization</param>
        /// <param name="enmDialogLanguage">Dialog language</param>
        public void UpdateLocalization(string[] l10N, Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum.Enums.DialogLanguage enmDialogLanguage)
        {
            ButtonFactory buttonFactory = new ButtonFactory();
            // The returned array is indexed by button position, so its first entry is the leftmost
            // caption of the chosen button set. Every case expects at least as many entries as it
            // has buttons, e.g. three for YesNoCancel.
            l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(this.Buttontype, l10N, enmDialogLanguage);

            switch (this.Buttontype)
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
                default:
                    // Any button type without its own case gets OK and Cancel captions.
                    OkString = l10N[0];
                    CancelString = l10N[1];
                    break;
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Gets or sets the dialog close event handler for external communications
        /// </summary>
        public EventHandler DialogClose { get; set; }

        /// <summary>
        /// Cancel command.
        /// </summary>
        /// <param name="parameter">Parameter ignored.</param>
        private void CancelCommand_Execute(object parameter)
        {
            // DialogClose must be assigned before any button command runs, otherwise this call
            // throws. The DialogResult is passed as the sender and the event args are null.
            DialogClose(
                new DialogResult
                {
                    ReturnCode = ButtonFactory.ButtonReturnValue.Cancel,
                    Message = "Cancel"
                },
                null);
        }

        /// <summary>
        /// Cancel can execute.
        /// </summary>
        /// <param name="parameter">Parameter ignored.</param>
        /// <returns>Returns true always.</returns>
        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Ok command.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        private void OkCommand_Execute(object obj)
        {
            // Only Ok, Accept and Yes pass the list with the chosen options. Cancel, Abort, Retry,
            // Ignore and No return no list.
            DialogClose(
                new DialogResult
                {
                    ReturnCode = ButtonFactory.ButtonReturnValue.Ok,
                    Message = "Ok",
                    Object = ListViewDataContext
                },
                null);
        }

        /// <summary>
        /// Ok can execute.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        /// <returns>Returns true always.</returns>
        private bool OkCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Accept command.
        /// </summary>
        /// <param name="parameter">Parameter ignored.</param>
        private void AcceptCommand_Execute(object parameter)
        {
            DialogClose(
                new DialogResult
                {
                    ReturnCode = ButtonFactory.ButtonReturnValue.Accept,
                    Message = "Accept",
                    Object = ListViewDataContext
                },
                null);
        }

        /// <summary>
        /// Accept can execute.
        /// </summary>
        /// <param name="parameter">Parameter ignored.</param>
        /// <returns>Returns true always.</returns>
        private bool AcceptCommand_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Abort command.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        private void AbortCommand_Execute(object obj)
        {
            DialogClose(
                new DialogResult
                {
                    ReturnCode = ButtonFactory.ButtonReturnValue.Abort,
                    Message = "Abort"
                },
                null);
        }

        /// <summary>
        /// Abort can execute.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        /// <returns>Returns true always.</returns>
        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Ignore command.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        private void IgnoreCommand_Execute(object obj)
        {
            DialogClose(
                new DialogResult
                {
                    ReturnCode = ButtonFactory.ButtonReturnValue.Ignore,
                    Message = "Ignore"
                },
                null);
        }

        /// <summary>
        /// Ignore can execute.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        /// <returns>Returns true always.</returns>
        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Retry command.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        private void RetryCommand_Execute(object obj)
        {
            DialogClose(
                new DialogResult
                {
                    ReturnCode = ButtonFactory.ButtonReturnValue.Retry,
                    Message = "Retry"
                },
                null);
        }

        /// <summary>
        /// Retry can execute.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        /// <returns>Returns true always.</returns>
        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Yes command.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        private void YesCommand_Execute(object obj)
        {
            DialogClose(
                new DialogResult
                {
                    ReturnCode = ButtonFactory.ButtonReturnValue.Yes,
                    Message = "Yes",
                    Object = ListViewDataContext
                },
                null);
        }

        /// <summary>
        /// Yes can execute.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        /// <returns>Returns true always.</returns>
        private bool YesCommand_CanExecute(object obj)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// No command.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        private void NoCommand_Execute(object obj)
        {
            DialogClose(
                new DialogResult
                {
                    ReturnCode = ButtonFactory.ButtonReturnValue.No,
                    Message = "No"
                },
                null);
        }

        /// <summary>
        /// No can execute.
        /// </summary>
        /// <param name="obj">Object ignored.</param>
        /// <returns>Returns true always.</returns>
        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }

        #region ContextData and other Content

        /// <summary>
        /// ObservableCollection Helper-Method
        /// </summary>
        /// <typeparam name="T">Element type.</typeparam>
        /// <param name="source">Source elements.</param>
        /// <returns>A new collection holding the source elements.</returns>
        public static ObservableCollection<T> ToObservableCollection<T>(IEnumerable<T> source)
        {
            // Preconditions
            if (source == null)
                throw new ArgumentNullException("source");

            // Main part
            return new ObservableCollection<T>(source);
        }
        /// <summary>
        /// Gets Or Sets the list View DataContext
        /// </summary>
        public ObservableCollection<RadioButtonListHelper.RadioButtonListObject> ListViewDataContext
        {
            get { return _list; }

            set
            {
                // The null assignment has no effect of its own; _list ends up holding value either
                // way.
                _list = null;
                _list = value;

                // Assigning anything to CollectionViewAsDataContext rebuilds the grouped and
                // sorted view from the new list, so SortMethod must be set before this list is
                // assigned. Changing SortMethod later has no effect until the list is assigned
                // again.
                CollectionViewAsDataContext = null;
            }
        }

        /// <summary>
        /// Gets Or Sets the sorting method for the list
        /// </summary> 
        public int SortMethod
        { 
            // 1 sorts labels ascending, 2 sorts them descending, and any other value leaves them
            // unsorted. It is read only while the view is being rebuilt.
            get; 
            set;
        }

        /// <summary>
        /// Gets Or Sets the collection view of given list 
        /// </summary> 
        public ICollectionView CollectionViewAsDataContext
        {
            get { return _listCollectionView; }

            set
            {
                _listCollectionView = null;
                // The assigned value is ignored; this setter always rebuilds the view from _list.
                // The view wraps a new collection built from _list, so items added to or removed
                // from _list afterwards do not reach the view. Selection changes made on those
                // items by UpdateObservableCollection do show through it, because both collections
                // hold the same item objects. _list must not be null here, since the
                // ObservableCollection constructor throws ArgumentNullException on a null source.
                _listCollectionView = CollectionViewSource.GetDefaultView(new ObservableCollection<RadioButtonListHelper.RadioButtonListObject>(_list));

                // Grouping by GroupName is what the view uses to show the options as separate
                // radio groups. The old descriptions are cleared first so a rebuild never stacks a
                // second grouping level.
                PropertyGroupDescription groupDescription = new PropertyGroupDescription("GroupName");
                _listCollectionView.GroupDescriptions.Clear();
                _listCollectionView.GroupDescriptions.Add(groupDescription);

                // Defer refreshes
                using (_listCollectionView.DeferRefresh())
                {
                    // Remove any existing sort order
                    _listCollectionView.SortDescriptions.Clear();

                    //1 Ascending or 2 Descending
                    if (SortMethod > 0 && SortMethod < 3)
                    {
                        // apply group sorting order
                        _listCollectionView.SortDescriptions.Add(new SortDescription("GroupSortingOrder", ListSortDirection.Ascending));

                        // apply sorting by label content
                        _listCollectionView.SortDescriptions.Add(new SortDescription("LabelContent", SortMethod == 1 ? ListSortDirection.Ascending : ListSortDirection.Descending));
                    }
                }

                _listCollectionView = CollectionViewSource.GetDefaultView(_listCollectionView);
                // Bindings to the view are only refreshed through this notification, because the
                // value is replaced rather than modified.
                NotifyPropertyChanged("CollectionViewAsDataContext");
            }
        }

       /// <summary>
        /// Set the given Radiobutton to list
        /// </summary>
        public RadioButton SetRadioToList
        {
            set
            {
                // This expects the RadioButton's Content to be a Grid whose second child is the
                // TextBlock carrying the label. That text is then matched against LabelContent. A
                // null value, or any other content layout, throws here.
                TextBlock label = (value.Content as Grid).Children[1] as TextBlock;

                UpdateObservableCollection(_list, label.Text, value.GroupName);
            }
        }

        /// <summary>
        /// Gets Or Sets the text for the top area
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
        /// Gets Or Sets the text for the bottom area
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

        /// <summary>
        /// Gets Or Sets the image for the icon area
        /// </summary>
        public ImageSource IconImageSource
        {
            get { return _iconImageSource; }

            set
            {
                _iconImageSource = value;
                NotifyPropertyChanged("IconImageSource");
            }
        }

        /// <summary>
        /// Gets Or Sets the image control height
        /// </summary>
        public int ImageHeight
        {
            get { return _imageHeight; }
            
            set
            {
                _imageHeight = value;
                NotifyPropertyChanged("ImageHeight");
            }
        }

        /// <summary>
        /// Gets Or Sets the image control width
        /// </summary>
        public int ImageWidth
        {
            get { return _imageWidth; }
            
            set
            {
                _imageWidth = value;
                NotifyPropertyChanged("ImageWidth");
            }
        }

        /// <summary>
        /// Gets Or Sets the list element  orientation
        /// </summary>
        public System.Windows.Controls.Orientation WrapOrientation
        {
            get { return _wrapOrientation; }

            set
            {
                _wrapOrientation = value;
                NotifyPropertyChanged("WrapOrientation");
            }
        }

        /// <summary>
        /// visibility property for the TopText
        /// </summary>
        public System.Windows.Visibility TextTopVisibility
        {
            get
            {
                // The top text area is visible only for non-empty text; null and "" both collapse
                // it.
                if (!string.IsNullOrEmpty(_textTop))
                {
                    return System.Windows.Visibility.Visible;
                }
                return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// visibility property for the BottomText
        /// </summary>
        public System.Windows.Visibility TextBottomVisibility
        {
            get
            {
                // The bottom text area is visible only for non-empty text; null and "" both
                // collapse it.
                if (!string.IsNullOrEmpty(_textBottom))
                {
                    return System.Windows.Visibility.Visible;
                }
                return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Keeps at most one selection per group, and only in the group of the clicked button;
        /// items in other groups are left untouched. Items with IsEditable false are always
        /// cleared, so they can never end up selected this way. Matching is by label text, so two
        /// editable items in the same group with equal LabelContent would both be selected.
        /// GroupName and LabelContent must be non-null for every item in the list, because Equals
        /// is called on them.
        /// </summary>
        private void UpdateObservableCollection(IEnumerable<RadioButtonListHelper.RadioButtonListObject> list, string label, string group)
        {
            foreach (RadioButtonListHelper.RadioButtonListObject item in list)
            {
                // Check if current group is the one of interest
                if (item.GroupName.Equals(group))
                {
                    if (item.IsEditable == false)
                    {
                        item.IsSelected = false;
                    }
                    // Mark as set true/false
                    // true if it is the right content 
                    else
                    {
                        if (item.LabelContent.Equals(label))
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            item.IsSelected = false;
                        }
                    }
                }
            }
        }

         /// <summary>
        /// Destructor.
        /// </summary>
        ~ImageRadioButtonDialogViewModel()
        {
            // The finalizer runs the same reference clearing as an explicit Dispose.
            Dispose();
        }

        /// <summary>
        /// Implements the Dispose method of the IDisposable interface.
        /// </summary>
        public void Dispose()
        {
            // A repeated call, whether made directly or by the finalizer after an explicit
            // Dispose, does nothing.
            if (_isDisposed)
                return;

            // Dispose only drops references held by this object; the collection view and the
            // commands are kept.
            _list = null;
            _textTop = null;
            _textBottom = null;
            _iconImageSource = null;

            _isDisposed = true;
        }

        #endregion
   }
}
