/*
 * Backs a WPF message dialog that shows text, a small top-left image and a scalable bottom-left
 * image above one of several button sets. The constructor wires eight relay commands. Each command
 * builds a DialogResult and passes it to the DialogClose delegate, which the owning dialog
 * supplies. UpdateLocalization fills the caption strings for the button set chosen in Buttontype,
 * and the image properties raise PropertyChanged so a bound view follows them. Dispose releases
 * the stored text and images once, and the finalizer also calls it.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
    using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
    using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
    using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
    using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
    using Quasavel.Garsavo.VectorCustomDialogs.Helper.ImageHelper;

    /// <summary>
    /// Implements one interface per supported button layout so the same view model can serve any
    /// DialogButtons choice; all eight commands are created whichever set the view shows.
    /// </summary>
    public class MessageDialogWithImageViewModel :
        INotifyPropertyChanged,
        ICommonDialogViewModel,
        IOk,
        IOkCancel,
        IDisposable,
        IYesNo,
        IYesNoCancel,
        IRetryCancel,
        IAbortRetryCancel,
        IAbortRetryIgnore,
        IAcceptCancel
    {
        /// <summary>
        /// Written only through ImageBorderVisibility, which BottomLeftImageUri sets from the image
        /// helper's result.
        /// </summary>
        private Visibility _imageBorderVisibility;

        private string _loadingText;

        private ImageSource _topLeftImageSource;

        private ImageSource _bottomLeftImageSource;

        /// <summary>
        /// Set to 64 when a top-left image is assigned and to 0 when null is assigned; see
        /// TopLeftImageSource.
        /// </summary>
        private double _topLeftImageHeight;

        private double _topLeftImageWidth;

        private double _imageWidth;

        private double _imageHeight;
        
        /// <summary>
        /// Width bound handed to ImageSizeHelper when BottomLeftImageUri is set, so it must be
        /// assigned before the URI to take effect.
        /// </summary>
        private int _maxImageWidth;
        
        /// <summary>
        /// Lets Dispose run its cleanup once, whether it is reached from the finalizer or from an
        /// explicit call.
        /// </summary>
        private bool _isDisposed;

        public MessageDialogWithImageViewModel()
        {
            // The third argument is passed through to RelayCommand unchanged; every CanExecute
            // handler here returns true, so each button stays enabled.
            this.AcceptCommand = new RelayCommand(this.AcceptCommand_Execute, this.AcceptCommand_CanExecute, true);
            this.OkCommand = new RelayCommand(this.OkCommand_Execute, this.OkCommand_CanExecute, true);
            this.CancelCommand = new RelayCommand(this.CancelCommand_Execute, this.CancelCommand_CanExecute, true);
            this.AbortCommand = new RelayCommand(this.AbortCommand_Execute, this.AbortCommand_CanExecute, true);
            this.RetryCommand = new RelayCommand(this.RetryCommand_Execute, this.RetryCommand_CanExecute, true);
            this.YesCommand = new RelayCommand(this.YesCommand_Execute, this.YesCommand_CanExecute, true);
            this.NoCommand = new RelayCommand(this.NoCommand_Execute, this.NoCommand_CanExecute, true);
            this.IgnoreCommand = new RelayCommand(this.IgnoreCommand_Execute, this.IgnoreCommand_CanExecute, true);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name must match the bound property's name exactly or the view will not refresh; with
        /// no subscribers nothing is raised.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        public ICommand AcceptCommand { get; private set; }

        public ICommand YesCommand { get; private set; }

        public ICommand NoCommand { get; private set; }

        public ICommand OkCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public ICommand AbortCommand { get; private set; }

        public ICommand RetryCommand { get; private set; }

        public ICommand IgnoreCommand { get; private set; }

        /// <summary>
        /// The caption strings are plain auto-properties with no change notification, so a view
        /// sees only the values present when it reads them; UpdateLocalization needs to run before
        /// the view binds.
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
        /// Selects which captions UpdateLocalization fills, so it has to be set before that method
        /// is called.
        /// </summary>
        public ButtonFactory.DialogButtons Buttontype { get; set; }

        /// <summary>
        /// Maps localized captions onto the string properties by position in the array returned by
        /// CheckLocalizationCardinalityWithButtonType: for YesNoCancel, entries 0, 1 and 2 become
        /// Yes, No and Cancel. Captions of buttons outside the chosen set keep their previous
        /// values.
        /// </summary>
        public void UpdateLocalization(
            string[] l10N,
            Enums.DialogLanguage enmDialogLanguage)
        {
            var buttonFactory = new ButtonFactory();
            // The incoming array is replaced by whatever the factory returns for this button type
            // and language; the indexing below needs at least as many entries as the set has
            // buttons, or an IndexOutOfRangeException is thrown.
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

                // Any other DialogButtons value is treated like OkCancel and reads two entries.
                default:
                    this.OkString = l10N[0];
                    this.CancelString = l10N[1];
                    break;
            }
        }

        /// <summary>
        /// Every command invokes this without a null check, so the owner must assign it before any
        /// button is used; the DialogResult is passed as the sender and the event args are always
        /// null.
        /// </summary>
        public EventHandler DialogClose { get; set; }

        #region Accept

        private void AcceptCommand_Execute(object parameter)
        {
            // Cancel, Abort, Ignore, Retry, Yes and OK follow this pattern, differing only in
            // ReturnCode and Message.
            this.DialogClose(
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Accept, Message = "Accept" },
                null);
        }

        private bool AcceptCommand_CanExecute(object parameter)
        {
            return true;
        }

        #endregion Accept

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

        #region Abort

        private void AbortCommand_Execute(object obj)
        {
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
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Yes, Message = "Yes" },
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

        #region  OK

        private void OkCommand_Execute(object obj)
        {
            this.DialogClose(
                new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ok, Message = "Ok" },
                null);
            // The property is cleared after the result is reported; no PropertyChanged is raised
            // for it, so a bound button keeps the command instance it already holds.
            this.OkCommand = null;
        }

        private bool OkCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion OK

        public string LoadingText
        {
            get
            {
                return this._loadingText;
            }

            set
            {
                this._loadingText = value;
                this.NotifyPropertyChanged("LoadingText");
            }
        }

        public ImageSource TopLeftImageSource
        {
            get
            {
                return this._topLeftImageSource;
            }

            // A non-null image is stored and sized to a fixed 64 by 64. A null value only sets
            // height and width to 0, which collapses the image in a size-bound view; the previous
            // source stays stored and no TopLeftImageSource notification is raised.
            set
            {
                if (value == null)
                {
                    this.TopLeftImageHeight = this.TopLeftImageWidth = 0;
                    return;
                }

                this._topLeftImageSource = value;
                this.TopLeftImageHeight = 64;
                this.TopLeftImageWidth = 64;
                this.NotifyPropertyChanged("TopLeftImageSource");
            }
        }

        public Visibility ImageBorderVisibility
        {
            get
            {
                return this._imageBorderVisibility;
            }

            set
            {
                this._imageBorderVisibility = value;
                this.NotifyPropertyChanged("ImageBorderVisibility");
            }
        }

        public ImageSource BottomLeftImageSource
        {
            get
            {
                return this._bottomLeftImageSource;
            }

            set
            {
                this._bottomLeftImageSource = value;
                this.NotifyPropertyChanged("BottomLeftImageSource");
                this.NotifyPropertyChanged("BottomLeftImageSource");
            }
        }

        public double TopLeftImageHeight
        {
            get
            {
                return this._topLeftImageHeight;
            }

            set
            {
                this._topLeftImageHeight = value;
                this.NotifyPropertyChanged("TopLeftImageHeight");
            }
        }

        public double TopLeftImageWidth
        {
            get
            {
                return this._topLeftImageWidth;
            }

            set
            {
                this._topLeftImageWidth = value;
                this.NotifyPropertyChanged("TopLeftImageWidth");
            }
        }

        public double ImageWidth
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

        public double ImageHeight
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

        public int MaxImageWidth
        {
            get
            {
                return this._maxImageWidth;
            }

            set
            {
                this._maxImageWidth = value;
                this.NotifyPropertyChanged("MaxImageWidth");
            }
        }

        /// <summary>
        /// This property is write-only and turns an image location into the displayed bottom-left
        /// image. ImageSizeHelper receives the location and MaxImageWidth as it stands at this
        /// moment. Its source, visibility, width and height are then copied into the bound
        /// properties, and each raises its own notification.
        /// </summary>
        public string BottomLeftImageUri
        {
            set
            {
                var imageHelper = new ImageSizeHelper(null, this.MaxImageWidth, value);

                this.BottomLeftImageSource = imageHelper.ImageSource;
                this.ImageBorderVisibility = imageHelper.ImageVisibility;
                this.ImageWidth = imageHelper.ImageWidth;
                this.ImageHeight = imageHelper.ImageHeight;
                this.NotifyPropertyChanged("BottomLeftImageUri");
            }
        }

        /// <summary>
        /// Reached when the object is collected; the _isDisposed flag makes this a no-op if Dispose
        /// already ran.
        /// </summary>
        ~MessageDialogWithImageViewModel()
        {
            this.Dispose();
        }

        /// <summary>
        /// Clears the OK and Cancel commands, the loading text and both image sources, then sets
        /// the flag; the other commands, the strings and the sizes are kept. A second call returns
        /// at once.
        /// </summary>
        public void Dispose()
        {
            if (this._isDisposed)
            {
                return;
            }

            this.OkCommand = null;
            this.CancelCommand = null;
            this._loadingText = null;
            this._topLeftImageSource = null;
            this._bottomLeftImageSource = null;
            this._isDisposed = true;
        }
    }
}
