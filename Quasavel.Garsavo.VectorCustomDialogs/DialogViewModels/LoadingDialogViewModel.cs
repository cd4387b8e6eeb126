namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    #region Using Directives

    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Windows.Media;
    using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
    using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
    using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
    using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
    using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
    using Quasavel.Garsavo.VectorCustomDialogs.Helper.ImageHelper;
    using static Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels.InputListHelper;
    using System.Windows;

    #endregion Using Directives

    /// <summary>
    /// The viewmodel for the displaying a liquid info as a text.
    /// </summary>
    public class LoadingDialogViewModel : INotifyPropertyChanged, ICommonDialogViewModel, IOk, IOkCancel, IYesNo, IYesNoCancel, IRetryCancel, IAbortRetryCancel, IAbortRetryIgnore, IAcceptCancel, IDisposable
    {
        #region Private Attributes

        /// <summary>
        /// The list view column span
        /// </summary>
        private int _listViewColSpan;

        /// <summary>
        /// The list view column
        /// </summary>
        private int _listViewColumn;

        /// <summary>
        /// The image column width
        /// </summary>
        private double _imageColumnWidth;

        /// <summary>
        /// The list
        /// </summary>
        private ObservableCollection<InputListObject> _list;

        /// <summary>
        /// The top text
        /// </summary>
        private string _topText;

        /// <summary>
        /// The bottom text
        /// </summary>
        private string _bottomText;

        /// <summary>
        /// The top left image source
        /// </summary>
        private ImageSource _topLeftImageSource;

        /// <summary>
        /// The bottom left image source
        /// </summary>
        private ImageSource _bottomLeftImageSource;

        /// <summary>
        /// The maximum width of the image
        /// </summary>
        private int _maxImageWidth;

        /// <summary>
        /// The list box selected item
        /// </summary>
        private string _listBoxSelectedItem;

        /// <summary>
        /// The header position
        /// </summary>
        private string _headerPosition;

        /// <summary>
        /// The header liquid
        /// </summary>
        private string _headerLiquid;

        /// <summary>
        /// The header volume
        /// </summary>
        private string _headerVolume;

        /// <summary>
        /// The table column width
        /// </summary>
        private double _tableColumnWidth;

        /// <summary>
        /// The top left image height
        /// </summary>
        private double _topLeftImageHeight;

        /// <summary>
        /// The top left image width
        /// </summary>
        private double _topLeftImageWidth;

        /// <summary>
        /// The bottom left image width
        /// </summary>
        private double _bottomLeftImageWidth;

        /// <summary>
        /// The bottom left image height
        /// </summary>
        private double _bottomLeftImageHeight;

        /// <summary>
        /// The bottom image border
        /// </summary>
        private Visibility _bottomImageBorder;

        /// <summary>
        /// The top image border
        /// </summary>
        private Visibility _topImageBorder;

        /// <summary>
        /// The is disposed
        /// </summary>
        private bool _isDisposed;

        #endregion Private Attributes

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingDialogViewModel"/> class.
        /// </summary>
        public LoadingDialogViewModel()
        {
            // Every CanExecute below always returns true, so none of these commands ever disables
            // its button.
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute);
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute);
            CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute);
            AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute);
            RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute);
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute);
            NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute);
            IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute);
        }

        #endregion Constructor

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members

        #region Public Method

        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="info">The info.</param>
        private void NotifyPropertyChanged(string info)
        {
            // Every setter passes its property name as a string literal. A renamed property needs
            // its literal changed too; a name that matches no public property updates nothing in
            // the view.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion Public Method

        #region Public Eventhandler

        #region Command Eventhandler

        /// <summary>
        /// Gets the accept command.
        /// </summary>
        /// <value>
        /// The accept command.
        /// </value>
        public ICommand AcceptCommand { get; private set; }

        /// <summary>
        /// Gets the yes command.
        /// </summary>
        /// <value>
        /// The yes command.
        /// </value>
        public ICommand YesCommand { get; private set; }

        /// <summary>
        /// Gets the no command.
        /// </summary>
        /// <value>
        /// The no command.
        /// </value>
        public ICommand NoCommand { get; private set; }

        /// <summary>
        /// Gets the ok command.
        /// </summary>
        /// <value>
        /// The ok command.
        /// </value>
        public ICommand OkCommand { get; private set; }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>
        /// The cancel command.
        /// </value>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets the abort command.
        /// </summary>
        /// <value>
        /// The abort command.
        /// </value>
        public ICommand AbortCommand { get; private set; }

        /// <summary>
        /// Gets the retry command.
        /// </summary>
        /// <value>
        /// The retry command.
        /// </value>
        public ICommand RetryCommand { get; private set; }

        /// <summary>
        /// Gets the ignore command.
        /// </summary>
        /// <value>
        /// The ignore command.
        /// </value>
        public ICommand IgnoreCommand { get; private set; }

        /// <summary>
        /// Gets or sets the ok string.
        /// </summary>
        /// <value>
        /// The ok string.
        /// </value>
        public string OkString { get; set; }

        /// <summary>
        /// Gets or sets the cancel string.
        /// </summary>
        /// <value>
        /// The cancel string.
        /// </value>
        public string CancelString { get; set; }

        /// <summary>
        /// Gets or sets the no string.
        /// </summary>
        /// <value>
        /// The no string.
        /// </value>
        public string NoString { get; set; }

        /// <summary>
        /// Gets or sets the retry string.
        /// </summary>
        /// <value>
        /// The retry string.
        /// </value>
        public string RetryString { get; set; }

        /// <summary>
        /// Gets or sets the ignore string.
        /// </summary>
        /// <value>
        /// The ignore string.
        /// </value>
        public string IgnoreString { get; set; }

        /// <summary>
        /// Gets or sets the abort string.
        /// </summary>
        /// <value>
        /// The abort string.
        /// </value>
        public string AbortString { get; set; }

        /// <summary>
        /// Gets or sets the yes string.
        /// </summary>
        /// <value>
        /// The yes string.
        /// </value>
        public string YesString { get; set; }

        /// <summary>
        /// Gets or sets the accept string.
        /// </summary>
        /// <value>
        /// The accept string.
        /// </value>
        public string AcceptString { get; set; }

        /// <summary>
        /// Gets or sets the buttontype.
        /// </summary>
        /// <value>
        /// The buttontype.
        /// </value>
        public ButtonFactory.DialogButtons Buttontype { get; set; }

        /// <summary>
        /// Updates the localization.
        /// </summary>
        /// <param name="l10N">The l10 n.</param>
        /// <param name="enmDialogLanguage">The enm dialog language.</param>
        public void UpdateLocalization(string[] l10N, Enums.DialogLanguage enmDialogLanguage)
        {
            // The label properties raise no PropertyChanged, so this has to run before the view
            // reads OkString and the others. A label assigned after a binding has read it does not
            // reach the screen.
            var buttonFactory = new ButtonFactory();

            // Buttontype has to be set before this call, since it drives both the check and the
            // switch below. Each case reads l10N by fixed index, in the order the buttons appear
            // in the type's name. For YesNoCancel, [0] is Yes, [1] is No and [2] is Cancel.
            l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(Buttontype, l10N, enmDialogLanguage);
            switch (Buttontype)
            {
                case ButtonFactory.DialogButtons.Ok:

                    // The Ok-only type reads a single entry, so a one-element array is enough
                    // here.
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

                    // Three-button types read three entries; a YesNoCancel array with only two
                    // entries would fail at index 2.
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
                    // Same two-entry layout as OkCancel, with the Accept label at [0].
                    AcceptString = l10N[0];
                    CancelString = l10N[1];

                    break;

                case ButtonFactory.DialogButtons.AbortRetryIgnore:

                    AbortString = l10N[0];
                    RetryString = l10N[1];
                    IgnoreString = l10N[2];

                    break;

                // Any button type not listed above falls back to the Ok/Cancel labels and reads
                // two entries, [0] for Ok and [1] for Cancel.
                default:

                    OkString = l10N[0];
                    CancelString = l10N[1];

                    break;
            }
        }

        /// <summary>
        /// Gets or sets the dialog close.
        /// </summary>
        /// <value>
        /// The dialog close.
        /// </value>
        public EventHandler DialogClose { get; set; }

        /// <summary>
        /// Gets or sets the do something.
        /// </summary>
        /// <value>
        /// The do something.
        /// </value>
        public ICommand DoSomething { get; set; }

        /// <summary>
        /// Cancels the command execute.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void CancelCommand_Execute(object parameter)
        {
            // DialogClose is invoked without a check, so it has to be assigned before any button
            // can run. The DialogResult travels in the sender argument and the event args are
            // null, so a handler has to cast the sender to read ReturnCode and Message.
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Cancel, Message = "Cancel" }, null);
        }

        /// <summary>
        /// Cancels the command can execute.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Ok command execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OkCommand_Execute(object obj)
        {
            // Ok, Accept and Yes are the only results that put ListViewDataContext into Object;
            // Cancel, Abort, Ignore, Retry and No leave it empty. The caller receives the same
            // collection reference that is current at the click, so changes made to its items
            // before then are visible through it.
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ok, Message = "Ok", Object = ListViewDataContext }, null);
        }

        /// <summary>
        /// Ok command can execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        private bool OkCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Accept command execute.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void AcceptCommand_Execute(object parameter)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Accept, Message = "Accept", Object = ListViewDataContext }, null);
        }

        /// <summary>
        /// Accept command can execute.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        private bool AcceptCommand_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Abort command execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void AbortCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Abort, Message = "Abort" }, null);
        }

        /// <summary>
        /// Abort command can execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Ignore command execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void IgnoreCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ignore, Message = "Ignore" }, null);
        }

        /// <summary>
        /// Ignore command can execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Retry command execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RetryCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Retry, Message = "Retry" }, null);
        }

        /// <summary>
        /// Retry commandd can execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Yes command execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void YesCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Yes, Message = "Yes", Object = ListViewDataContext }, null);
        }

        /// <summary>
        /// Yes command can execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        private bool YesCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// No command execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void NoCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.No, Message = "No" }, null);
        }

        /// <summary>
        /// No command can execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion Command Eventhandler

        #region IDataContext Eventhandler

        /// <summary>
        /// Gets or sets the have to choose value.
        /// </summary>
        /// <value>
        /// The have to choose value.
        /// </value>
        public bool HaveToChooseValue { get; set; }

        /// <summary>
        /// Gets or sets the list box selected item.
        /// </summary>
        /// <value>
        /// The list box selected item.
        /// </value>
        public string ListBoxSelectedItem
        {
            get
            {
                return _listBoxSelectedItem;
            }
            set
            {
                // Storing the selection raises no change notice for ListBoxSelectedItem itself,
                // and no command result in this class reads the value.
                _listBoxSelectedItem = value;
                // Only the three commands whose results carry ListViewDataContext (Ok, Yes and
                // Accept) are replaced here. Each gets a fresh RelayCommand followed by a change
                // notice, so bound buttons pick up the new instance. The other five commands keep
                // the instances made in the constructor.
                OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute);
                NotifyPropertyChanged("OkCommand");

                // Yes is refreshed because its result carries ListViewDataContext, like Ok and
                // Accept.
                YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute);
                NotifyPropertyChanged("YesCommand");

                // Accept is the third command replaced on every selection change, for the same
                // reason as Ok and Yes.
                AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute);
                NotifyPropertyChanged("AcceptCommand");
            }
        }

        /// <summary>
        /// Gets or sets the table data context.
        /// </summary>
        /// <value>
        /// The table data context.
        /// </value>
        public ObservableCollection<InputListObject> ListViewDataContext
        {
            get { return _list; }
            set
            {
                _list = null;
                _list = value;
                // The setter announces only the replacement of the whole collection. Additions and
                // removals inside an existing collection are reported by the ObservableCollection
                // itself, without passing through this setter.
                NotifyPropertyChanged("ListViewDataContext");
            }
        }

        /// <summary>
        /// Gets or sets the top text.
        /// </summary>
        /// <value>
        /// The top text.
        /// </value>
        public string TopText
        {
            get { return _topText; }
            set
            {
                _topText = value;
                NotifyPropertyChanged("TopText");
            }
        }

        /// <summary>
        /// Gets or sets the bottom text.
        /// </summary>
        /// <value>
        /// The bottom text.
        /// </value>
        public string BottomText
        {
            get { return _bottomText; }
            set
            {
                _bottomText = value;
                NotifyPropertyChanged("BottomText");
            }
        }

        /// <summary>
        /// Gets or sets the top left image source.
        /// </summary>
        /// <value>
        /// The top left image source.
        /// </value>
        public ImageSource TopLeftImageSource
        {
            get { return _topLeftImageSource; }
            set
            {
                _topLeftImageSource = value;
                NotifyPropertyChanged("TopLeftImageSource");
            }
        }

        /// <summary>
        /// Gets or sets the bottom left image source.
        /// </summary>
        /// <value>
        /// The bottom left image source.
        /// </value>
        public ImageSource BottomLeftImageSource
        {
            get { return _bottomLeftImageSource; }
            set
            {
                _bottomLeftImageSource = value;
                NotifyPropertyChanged("BottomLeftImageSource");
            }
        }

        /// <summary>
        /// Gets or sets the bottom image border visibility.
        /// </summary>
        /// <value>
        /// The bottom image border visibility.
        /// </value>
        public Visibility BottomImageBorderVisibility
        {
            get { return _bottomImageBorder; }
            set
            {
                _bottomImageBorder = value;
                NotifyPropertyChanged("BottomImageBorderVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the top image border visibility.
        /// </summary>
        /// <value>
        /// The top image border visibility.
        /// </value>
        public Visibility TopImageBorderVisibility
        {
            get { return _topImageBorder; }
            set
            {
                _topImageBorder = value;
                NotifyPropertyChanged("TopImageBorderVisibility");
            }
        }

        /// <summary>
        /// Sets the top image URI.
        /// </summary>
        /// <value>
        /// The top image URI.
        /// </value>
        public string TopImageUri
        {
            // There is no getter, so the change notice below gives a binding nothing to read back.
            // The resulting image state lives in TopLeftImageSource, TopLeftImageWidth,
            // TopLeftImageHeight and TopImageBorderVisibility.
            set
            {
                // MaxImageWidth is read at the moment the URI is assigned, so it has to be set
                // first. Changing MaxImageWidth afterwards does not resize an image that is
                // already loaded. Visibility, width, height and source all come from the one
                // helper, so they always describe the same URI.
                var imageSizeHelper = new ImageSizeHelper(null, MaxImageWidth, value);
                TopImageBorderVisibility = imageSizeHelper.ImageVisibility;
                TopLeftImageWidth = imageSizeHelper.ImageWidth;
                TopLeftImageHeight = imageSizeHelper.ImageHeight;
                TopLeftImageSource = imageSizeHelper.ImageSource;
                // The notice for TopImageUri follows the four property updates above, so by the
                // time it is raised, visibility, size and source already match the new URI.
                NotifyPropertyChanged("TopImageUri");
            }
        }

        /// <summary>
        /// Sets the bottom image URI.
        /// </summary>
        /// <value>
        /// The bottom image URI.
        /// </value>
        public string BottomImageUri
        {
            set
            {
                // Same sizing rule as TopImageUri: MaxImageWidth has to be set before this
                // property.
                var imageSizeHelper = new ImageSizeHelper(null, MaxImageWidth, value);

                // An empty or unresolvable URI is turned into visibility, size and source by the
                // helper alone. The layout choice below depends only on whether the resulting
                // source is null.
                BottomImageBorderVisibility = imageSizeHelper.ImageVisibility;
                BottomLeftImageWidth = imageSizeHelper.ImageWidth;
                BottomLeftImageHeight = imageSizeHelper.ImageHeight;
                BottomLeftImageSource = imageSizeHelper.ImageSource;
                // As with TopImageUri, the notice comes after the image properties are set. The
                // table layout below is updated after it, so a listener reacting to this notice
                // still sees the previous column and span.
                NotifyPropertyChanged("BottomImageUri");

                // Only the bottom image moves the table. With a bottom image, the table sits in
                // column 1 with a span of 1, beside the image. Without one, it starts at column 0
                // and spans 2, taking the space the image would have used. TopImageUri leaves
                // these two values untouched.
                if (imageSizeHelper.ImageSource != null)
                {
                    ListViewColSpan = 1;
                    ListViewColumn = 1;
                }
                else
                {
                    ListViewColSpan = 2;
                    ListViewColumn = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the table column.
        /// </summary>
        /// <value>
        /// The width of the table column.
        /// </value>
        public double TableColumnWidth
        {
            get { return _tableColumnWidth; }
            set
            {
                _tableColumnWidth = value;
                NotifyPropertyChanged("TableColumnWidth");
            }
        }

        /// <summary>
        /// Gets or sets the list view col span.
        /// </summary>
        /// <value>
        /// The list view col span.
        /// </value>
        public int ListViewColSpan
        {
            get { return _listViewColSpan; }
            set
            {
                _listViewColSpan = value;
                NotifyPropertyChanged("ListViewColSpan");
            }
        }

        /// <summary>
        /// Gets or sets the list view column.
        /// </summary>
        /// <value>
        /// The list view column.
        /// </value>
        public int ListViewColumn
        {
            get { return _listViewColumn; }
            set
            {
                _listViewColumn = value;
                NotifyPropertyChanged("ListViewColumn");
            }
        }

        /// <summary>
        /// Gets or sets the height of the bottom left image.
        /// </summary>
        /// <value>
        /// The height of the bottom left image.
        /// </value>
        public double BottomLeftImageHeight
        {
            get { return _bottomLeftImageHeight; }
            set
            {
                _bottomLeftImageHeight = value;
                NotifyPropertyChanged("BottomLeftImageHeight");
            }
        }

        /// <summary>
        /// Gets or sets the height of the top left image.
        /// </summary>
        /// <value>
        /// The height of the top left image.
        /// </value>
        public double TopLeftImageHeight
        {
            get { return _topLeftImageHeight; }
            set
            {
                _topLeftImageHeight = value;
                NotifyPropertyChanged("TopLeftImageHeight");
            }
        }

        /// <summary>
        /// Gets or sets the width of the top left image.
        /// </summary>
        /// <value>
        /// The width of the top left image.
        /// </value>
        public double TopLeftImageWidth
        {
            get { return _topLeftImageWidth; }
            set
            {
                _topLeftImageWidth = value;
                NotifyPropertyChanged("TopLeftImageWidth");
            }
        }

        /// <summary>
        /// Gets or sets the width of the bottom left image.
        /// </summary>
        /// <value>
        /// The width of the bottom left image.
        /// </value>
        public double BottomLeftImageWidth
        {
            get { return _bottomLeftImageWidth; }
            set
            {
                _bottomLeftImageWidth = value;
                NotifyPropertyChanged("BottomLeftImageWidth");
            }
        }

        /// <summary>
        /// Gets or sets the width of the maximum image.
        /// </summary>
        /// <value>
        /// The width of the maximum image.
        /// </value>
        public int MaxImageWidth
        {
            get { return _maxImageWidth; }
            set
            {
                _maxImageWidth = value;
                NotifyPropertyChanged("MaxImageWidth");
            }
        }

        /// <summary>
        /// Gets or sets the header position.
        /// </summary>
        /// <value>
        /// The header position.
        /// </value>
        public string HeaderPosition
        {
            get { return _headerPosition; }
            set
            {
                _headerPosition = value;
                NotifyPropertyChanged("HeaderPosition");
            }
        }

        /// <summary>
        /// Gets or sets the header liquid.
        /// </summary>
        /// <value>
        /// The header liquid.
        /// </value>
        public string HeaderLiquid
        {
            get { return _headerLiquid; }
            set
            {
                _headerLiquid = value;
                NotifyPropertyChanged("HeaderLiquid");
            }
        }

        /// <summary>
        /// Gets or sets the header volume.
        /// </summary>
        /// <value>
        /// The header volume.
        /// </value>
        public string HeaderVolume
        {
            get { return _headerVolume; }
            set
            {
                _headerVolume = value;
                NotifyPropertyChanged("HeaderVolume");
            }
        }

        /// <summary>
        /// Gets or sets the width of the image column.
        /// </summary>
        /// <value>
        /// The width of the image column.
        /// </value>
        public double ImageColumnWidth
        {
            get { return _imageColumnWidth; }
            set
            {
                _imageColumnWidth = value;
                NotifyPropertyChanged("ImageColumnWidth");
            }
        }

        #endregion IDataContext Eventhandler

        #endregion Public Eventhandler

        #region Destructor and IDisposable

        /// <summary>
        /// Finalizes an instance of the <see cref="LoadingDialogViewModel"/> class.
        /// </summary>
        ~LoadingDialogViewModel()
        {
            // Runs the same clearing as Dispose when the object is collected without an explicit
            // call.
            Dispose();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls return here. The finalizer's call after an explicit Dispose therefore
            // does nothing.
            if (_isDisposed)
            {
                return;
            }

            // Only references held by this class are dropped here. The commands, the button
            // labels, DialogClose and any PropertyChanged subscribers stay attached. No change
            // notice is raised, so a view that is still bound keeps showing the old values until
            // it reads them again.
            _list = null;
            _listBoxSelectedItem = null;
            _headerPosition = null;
            _headerLiquid = null;
            _headerVolume = null;
            _bottomText = null;
            _topLeftImageSource = null;
            _bottomLeftImageSource = null;

            _isDisposed = true;
        }

        #endregion Destructor and IDisposable
    }
}
