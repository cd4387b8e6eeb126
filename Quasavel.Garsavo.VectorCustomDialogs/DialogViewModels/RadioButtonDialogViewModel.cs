/*
 * Backs a WPF dialog that lists radio-button choices grouped by GroupName, with optional text
 * above and below, an icon and one of several button sets. The caller sets SortMethod and then
 * ListViewDataContext, and that assignment builds a grouped, optionally sorted collection view for
 * the view to bind. When the view passes a clicked RadioButton through
 * DoSetRadioButtonValueInList, the item flags are updated so that only the clicked item in its
 * group is selected. OK, Accept and Yes return the list through DialogClose so the caller can read
 * the selections; the other buttons return no object.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using AttachedCommandBehavior;
    using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
    using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
    using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
    using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
    using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
    using static Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels.RadioButtonListHelper;

    /// <summary>
    /// All eight button commands exist whatever Buttontype is; the view decides which ones appear.
    /// </summary>
    public class RadioButtonDialogViewModel :
        INotifyPropertyChanged,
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
        private Orientation _wrapOrientation;

        /// <summary>
        /// This is the caller's collection; its items are shared with the collection view, so
        /// selection flags set here are visible through both.
        /// </summary>
        private ObservableCollection<RadioButtonListObject> _list;

        private string _textTop;

        private string _textBottom;

        private ImageSource _iconImageSource;

        private int _imageHeight;

        private int _imageWidth;

        private bool _isDisposed;

        /// <summary>
        /// Rebuilt each time ListViewDataContext is assigned; it wraps a copy of _list rather than
        /// _list itself.
        /// </summary>
        private ICollectionView _listCollectionView;

        public RadioButtonDialogViewModel()
        {
            AcceptCommand = new RelayCommand(this.AcceptCommand_Execute, this.AcceptCommand_CanExecute, true);
            OkCommand = new RelayCommand(this.OkCommand_Execute, this.OkCommand_CanExecute, true);
            CancelCommand = new RelayCommand(this.CancelCommand_Execute, this.CancelCommand_CanExecute, true);
            AbortCommand = new RelayCommand(this.AbortCommand_Execute, this.AbortCommand_CanExecute, true);
            RetryCommand = new RelayCommand(this.RetryCommand_Execute, this.RetryCommand_CanExecute, true);
            YesCommand = new RelayCommand(this.YesCommand_Execute, this.YesCommand_CanExecute, true);
            NoCommand = new RelayCommand(this.NoCommand_Execute, this.NoCommand_CanExecute, true);
            IgnoreCommand = new RelayCommand(this.IgnoreCommand_Execute, this.IgnoreCommand_CanExecute, true);
            // The parameter is converted with as, so anything that is not a RadioButton reaches
            // SetRadioToList as null; SetRadioToList dereferences it, so the view must pass the
            // clicked RadioButton.
            DoSetRadioButtonValueInList = new SimpleCommand
            {
                ExecuteDelegate = x => this.SetRadioToList = x as RadioButton
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// Bound by the view through the attached command behavior to hand over the RadioButton
        /// that was checked.
        /// </summary>
        public ICommand DoSetRadioButtonValueInList { get; set; }

        public ICommand AcceptCommand { get; private set; }

        public ICommand YesCommand { get; private set; }

        public ICommand NoCommand { get; private set; }

        public ICommand OkCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public ICommand AbortCommand { get; private set; }

        public ICommand RetryCommand { get; private set; }

        public ICommand IgnoreCommand { get; private set; }

        /// <summary>
        /// Caption strings raise no PropertyChanged, so UpdateLocalization must fill them before
        /// the view reads them.
        /// </summary>
        public string OkString { get; set; }

        public string CancelString { get; set; }

        public string NoString { get; set; }

        public string RetryString { get; set; }

        public string IgnoreString { get; set; }

        public string AbortString { get; set; }

        public string YesString { get; set; }

        public string AcceptString { get; set; }

        public ButtonFactory.DialogButtons Buttontype { get; set; }

        /// <summary>
        /// Takes captions by position from the returned array: AbortRetryIgnore, for example, reads
        /// entries 0, 1 and 2 into Abort, Retry and Ignore. Unlisted button types fall back to OK
        /// and Cancel.
        /// </summary>
        public void UpdateLocalization(
            string[] l10N,
            Enums.DialogLanguage enmDialogLanguage)
        {
            var buttonFactory = new ButtonFactory();
            // The indexing below expects the returned array to hold at least one entry per button
            // of the chosen set.
            l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(
                this.Buttontype,
                l10N,
                enmDialogLanguage);
            switch (this.Buttontype)
            {
                case ButtonFactory.DialogButtons.Ok:
                    this.OkString = l10N[0];
                    break;

                case ButtonFactory.DialogButtons.OkCancel:
                    this.OkString = l10N[0];
                    this.CancelString = l10N[1];
                    break;

                case ButtonFactory.DialogButtons.YesNo:
                    this.YesString = l10N[0];
                    this.NoString = l10N[1];
                    break;

                case ButtonFactory.DialogButtons.RetryCancel:
                    this.RetryString = l10N[0];
                    this.CancelString = l10N[1];
                    break;

                case ButtonFactory.DialogButtons.YesNoCancel:
                    this.YesString = l10N[0];
                    this.NoString = l10N[1];
                    this.CancelString = l10N[2];
                    break;

                case ButtonFactory.DialogButtons.AbortRetryCancel:
                    this.AbortString = l10N[0];
                    this.RetryString = l10N[1];
                    this.CancelString = l10N[2];
                    break;

                case ButtonFactory.DialogButtons.AcceptCancel:
                    this.AcceptString = l10N[0];
                    this.CancelString = l10N[1];
                    break;

                case ButtonFactory.DialogButtons.AbortRetryIgnore:
                    this.AbortString = l10N[0];
                    this.RetryString = l10N[1];
                    this.IgnoreString = l10N[2];
                    break;

                default:
                    this.OkString = l10N[0];
                    this.CancelString = l10N[1];
                    break;
            }
        }

        /// <summary>
        /// Every command calls this without a null check, passing the DialogResult as sender and
        /// null event args, so the owner must set it before the dialog is usable.
        /// </summary>
        public EventHandler DialogClose { get; set; }

        #region Cancel

        private void CancelCommand_Execute(object parameter)
        {
            this.DialogClose(
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Cancel, Message = "Cancel" },
                null);
        }

        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }

        #endregion Cancel

        #region OK

        private void OkCommand_Execute(object obj)
        {
            // The result carries the live list, so the caller reads IsSelected on its own items to
            // learn the choice.
            this.DialogClose(
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ok, Message = "Ok", Object = this.ListViewDataContext },
                null);
        }

        private bool OkCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion OK

        #region Accept

        private void AcceptCommand_Execute(object parameter)
        {
            this.DialogClose(
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Accept, Message = "Accept", Object = this.ListViewDataContext },
                null);
        }

        private bool AcceptCommand_CanExecute(object parameter)
        {
            return true;
        }

        #endregion Accept

        #region Abort

        private void AbortCommand_Execute(object obj)
        {
            // Abort, Ignore, Retry, No and Cancel close without attaching the list.
            this.DialogClose(
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Abort, Message = "Abort" },
                null);
        }

        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion Abort

        #region Ignore

        private void IgnoreCommand_Execute(object obj)
        {
            this.DialogClose(
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ignore, Message = "Ignore" },
                null);
        }

        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion Ignore

        #region Retry

        private void RetryCommand_Execute(object obj)
        {
            this.DialogClose(
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Retry, Message = "Retry" },
                null);
        }

        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion Retry

        #region Yes

        private void YesCommand_Execute(object obj)
        {
            this.DialogClose(
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Yes, Message = "Yes", Object = this.ListViewDataContext },
                null);
        }

        private bool YesCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion Yes

        #region No

        private void NoCommand_Execute(object obj)
        {
            this.DialogClose(
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.No, Message = "No" },
                null);
        }

        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion No

        #region Listview DataContext

        /// <summary>
        /// Copies a sequence into a new ObservableCollection; null input throws
        /// ArgumentNullException instead of yielding an empty collection.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(IEnumerable<T> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return new ObservableCollection<T>(source);
        }

        /// <summary>
        /// Assigning a list rebuilds the collection view through the CollectionViewAsDataContext
        /// setter, which ignores the value passed to it.
        /// </summary>
        public ObservableCollection<RadioButtonListObject> ListViewDataContext
        {
            get
            {
                return this._list;
            }

            // The value must not be null, because the rebuild copies the list into a new
            // ObservableCollection, which throws on null. SortMethod has to be set beforehand,
            // since the rebuild reads it.
            set
            {
                this._list = null;
                this._list = value;
                this.CollectionViewAsDataContext = null;
            }
        }

        /// <summary>
        /// 1 sorts labels ascending and 2 sorts them descending within group order; 0 and any other
        /// value leave the items unsorted.
        /// </summary>
        public int SortMethod { get; set; }

        public ICollectionView CollectionViewAsDataContext
        {
            get
            {
                return this._listCollectionView;
            }

            // Builds the view from a copy of _list, so items later added to or removed from _list
            // do not reach the view until ListViewDataContext is assigned again. Groups come from
            // each item's GroupName.
            set
            {
                this._listCollectionView =
                    CollectionViewSource.GetDefaultView(new ObservableCollection<RadioButtonListObject>(this._list));

                var groupDescription = new PropertyGroupDescription("GroupName");
                this._listCollectionView.GroupDescriptions.Clear();
                this._listCollectionView.GroupDescriptions.Add(groupDescription);
                // DeferRefresh batches the sort changes into a single refresh when the using block
                // ends.
                using (this._listCollectionView.DeferRefresh())
                {
                    this._listCollectionView.SortDescriptions.Clear();
                    // SortMethod minus one becomes the ListSortDirection: 1 gives 0 (Ascending)
                    // and 2 gives 1 (Descending). Items are ordered first by GroupSortingOrder,
                    // then by label within each group.
                    if (this.SortMethod > 0 && this.SortMethod < 3)
                    {
                        this._listCollectionView.SortDescriptions.Add(
                            new SortDescription("GroupSortingOrder", ListSortDirection.Ascending));
                        this._listCollectionView.SortDescriptions.Add(
                            new SortDescription("LabelContent", (ListSortDirection)this.SortMethod - 1));
                    }
                }

                this._listCollectionView = CollectionViewSource.GetDefaultView(this._listCollectionView);
                // Notified so a view bound to this property picks up the rebuilt view.
                this.NotifyPropertyChanged("CollectionViewAsDataContext");
            }
        }

        /// <summary>
        /// This write-only property is the entry point for the clicked radio button. The label is
        /// taken from a TextBlock inside ContentControl content when there is one, and otherwise
        /// from Content.ToString(). The button's GroupName picks the group, and both the button and
        /// its Content must be non-null.
        /// </summary>
        public RadioButton SetRadioToList
        {
            set
            {
                if (value.Content is ContentControl)
                {
                    var content = value.Content as ContentControl;
                    if (content.Content is TextBlock)
                    {
                        var checkedListItem = content.Content as TextBlock;
                        this.UpdateObservableCollection(this._list, checkedListItem.Text, value.GroupName);
                    }
                    else
                    {
                        // A ContentControl whose content is not a TextBlock falls back to the
                        // ContentControl's own ToString().
                        this.UpdateObservableCollection(this._list, value.Content.ToString(), value.GroupName);
                    }
                }
                else
                {
                    this.UpdateObservableCollection(this._list, value.Content.ToString(), value.GroupName);
                }
            }
        }

        public string TextTop
        {
            get
            {
                return this._textTop;
            }

            // TextTopVisibility is derived from this text, so both names are notified.
            set
            {
                this._textTop = value;
                this.NotifyPropertyChanged("TextTop");
                this.NotifyPropertyChanged("TextTopVisibility");
            }
        }

        public string TextBottom
        {
            get
            {
                return this._textBottom;
            }

            set
            {
                this._textBottom = value;
                this.NotifyPropertyChanged("TextBottom");
                this.NotifyPropertyChanged("TextBottomVisibility");
            }
        }

        public ImageSource IconImageSource
        {
            get
            {
                return this._iconImageSource;
            }

            set
            {
                this._iconImageSource = value;
                this.NotifyPropertyChanged("IconImageSource");
            }
        }

        public int ImageHeight
        {
            get
            {
                return this._imageHeight;
            }

            set
            {
                this._imageHeight = value;
                this.NotifyPropertyChanged("ImageHeight");
            }
        }

        public int ImageWidth
        {
            get
            {
                return this._imageWidth;
            }

            set
            {
                this._imageWidth = value;
                this.NotifyPropertyChanged("ImageWidth");
            }
        }

        public Orientation WrapOrientation
        {
            get
            {
                return this._wrapOrientation;
            }

            set
            {
                this._wrapOrientation = value;
                this.NotifyPropertyChanged("WrapOrientation");
            }
        }

        /// <summary>
        /// Returns Visible for any non-empty text and Collapsed for null or empty; it has no setter
        /// and changes only through the TextTop notification.
        /// </summary>
        public Visibility TextTopVisibility
        {
            get
            {
                if (!string.IsNullOrEmpty(this._textTop))
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        public Visibility TextBottomVisibility
        {
            get
            {
                if (!string.IsNullOrEmpty(this._textBottom))
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        #endregion Listview DataContext

        #region UpdateObservableCollection

        /// <summary>
        /// Applies single selection within one group. Items in other groups are untouched,
        /// non-editable items of the group are always cleared, and an editable item is selected
        /// only if its LabelContent equals the label exactly. Example: in group A with editable Red
        /// and Blue, clicking Blue sets Red to false and Blue to true. If labels repeat in a group,
        /// every editable match is selected.
        /// </summary>
        private void UpdateObservableCollection(IEnumerable<RadioButtonListObject> list, string label, string group)
        {
            foreach (var item in list)
            {
                // Each item's GroupName, and LabelContent for editable items, must be non-null,
                // since Equals is called on them.
                if (item.GroupName.Equals(group))
                {
                    if (!item.IsEditable)
                    {
                        item.IsSelected = false;
                    }
                    else
                    {
                        if (item.LabelContent.Equals(label))
                            item.IsSelected = true;
                        else
                            item.IsSelected = false;
                    }                    
                }
            }
        }

        #endregion UpdateObservableCollection

        /// <summary>
        /// The _isDisposed flag makes this a no-op when Dispose already ran.
        /// </summary>
        ~RadioButtonDialogViewModel()
        {
            this.Dispose();
        }
        
        /// <summary>
        /// Drops the references to the list, both texts and the icon once; the collection view, the
        /// commands and the image sizes are kept.
        /// </summary>
        public void Dispose()
        {
            if (this._isDisposed)
            {
                return;
            }

            this._list = null;
            this._textTop = null;
            this._textBottom = null;
            this._iconImageSource = null;
            this._isDisposed = true;
        }
    }
}
