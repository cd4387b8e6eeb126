/*
 * View model for a folder-picker dialog. It lists the ready fixed drives as tree roots, tracks one
 * selected folder path, and exposes one command per dialog button. The special-folder commands,
 * the text-box hook and InitialDirectory all set SelectedFolder or rebuild commands, so Ok, Yes
 * and Accept re-check whether the path exists. Every button command ends by invoking DialogClose
 * with a DialogResult that holds a return code and either the selected path or the button's name.
 * DialogClose must be assigned before any button runs, and Buttontype must be set before
 * UpdateLocalization.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AttachedCommandBehavior;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.OpenDirectoryDialog;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.OpenFileDialog;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    /// <summary>
    /// Implements every button-set contract, so one instance can back whichever button layout
    /// Buttontype picks. All eight commands exist whichever layout is shown.
    /// </summary>
    public class DirectoryBrowserDialogViewModel : INotifyPropertyChanged, IDisposable,
        ICommonDialogViewModel, IOk, IOkCancel, IYesNo, IYesNoCancel, IRetryCancel,
        IAbortRetryCancel, IAbortRetryIgnore, IAcceptCancel

    {
        #region ctor

        /// <summary>
        /// The order of steps matters here. Commands are built first. InitialDirectory is assigned
        /// before the drive loop, because the loop reads _initialDirectory to decide which root to
        /// expand.
        /// </summary>
        public DirectoryBrowserDialogViewModel(string initialDirectory)

        {
            #region Button Commands

            // Ok, Yes and Accept built here are replaced as soon as InitialDirectory assigns
            // SelectedFolder, so their path check runs against the initial directory.
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
            CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
            AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
            RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
            IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);

            #endregion Button Commands

            // Any parameter reaches the CheckSelectedDirectory setter; a non-TextBox becomes null
            // through the as-cast, and the setter ignores the value either way.
            DoCheckSelectedDirectory = new SimpleCommand
            {
                ExecuteDelegate = x => CheckSelectedDirectory = x as TextBox
            };

            #region Define main tree

            Folders = new ObservableCollection<FolderViewModel>();

            InitialDirectory = initialDirectory;

            // Only drives that are fixed and ready become roots, so removable, optical and network
            // drives are never listed. IsReady is checked before VolumeLabel is read, since
            // reading the label of a drive that is not ready throws.
            foreach (DriveInfo drives in
            DriveInfo.GetDrives().
                Where(drives => drives.DriveType == DriveType.Fixed).
                Where(drives => drives.IsReady))
            {
                // Example: with initial directory "d:\work" and drives "C:\" and "D:\", only "D:\"
                // gets IsExpanded true, because the prefix test ignores case. With a null or empty
                // initial directory, every root gets a null InitialDirectory and none expands.
                Folders.Add(new FolderViewModel
                {
                    Root = this,
                    FolderPath = drives.Name,
                    FolderName = drives.Name,
                    VolumeName = drives.VolumeLabel,
                    FolderIcon = GetDriveIcon(drives.Name),
                    InitialDirectory = String.IsNullOrEmpty(_initialDirectory) ? null : _initialDirectory,
                    IsExpanded = !string.IsNullOrEmpty(_initialDirectory) && _initialDirectory.StartsWith(drives.Name, StringComparison.OrdinalIgnoreCase)
                });
            }

            #endregion Define main tree

        }

        #endregion ctor

        #region Methods

        /// <summary>
        /// Fills the caption strings for the current Buttontype by position, in the order the
        /// buttons are named. For example, YesNoCancel takes entries 0, 1 and 2 as Yes, No and
        /// Cancel. The array is first passed through ButtonFactory, and the returned array is the
        /// one indexed.
        /// </summary>
        public void UpdateLocalization(string[] l10N, Enums.DialogLanguage enmDialogLanguage)
        {
            #region Sets the localized strings

            ButtonFactory buttonFactory = new ButtonFactory();
            l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(Buttontype, l10N, enmDialogLanguage);

            // Unlisted button types fall to the default, which fills Ok and Cancel like OkCancel.
            // These caption properties raise no change notification, so values set after the view
            // has bound are not picked up.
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

                default:
                    OkString = l10N[0];
                    CancelString = l10N[1];
                    break;
            }

            #endregion Sets the localized strings
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check covers the time before any view subscribes, and the finalizer, which
        /// clears the handler first.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public ICommand DoCheckSelectedDirectory { get; set; }
        public ICommand DoSetSpecialFolder { get; set; }

        #region Button Commands

        #region Accept Button

        public ICommand AcceptCommand { get; private set; }

        /// <summary>
        /// Accept returns the selected path as the message, so the caller reads the chosen folder
        /// from DialogResult.Message.
        /// </summary>
        private void AcceptCommand_Execute(object parameter)
        {
            DialogClose(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Accept,
                Message = _selectedFolder
            }, null);
        }

        /// <summary>
        /// Directory.Exists is false for a null, empty or missing path, so Accept stays disabled
        /// until an existing folder is selected.
        /// </summary>
        private bool AcceptCommand_CanExecute(object parameter)
        {
            return (Directory.Exists(_selectedFolder));
        }

        #endregion Accept Button

        #region Yes Button

        public ICommand YesCommand { get; private set; }

        /// <summary>
        /// Yes behaves like Ok and Accept: it returns the path and is enabled only for an existing
        /// folder.
        /// </summary>
        private void YesCommand_Execute(object obj)
        {
            DialogClose(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Yes,
                Message = _selectedFolder
            }, null);
        }

        private bool YesCommand_CanExecute(object obj)
        {
            return (Directory.Exists(_selectedFolder));
        }

        #endregion Yes Button

        #region No Button

        public ICommand NoCommand { get; private set; }

        /// <summary>
        /// No, Cancel, Abort, Retry and Ignore are always enabled and return their own button name
        /// as the message, never the path.
        /// </summary>
        private void NoCommand_Execute(object obj)
        {
            DialogClose(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.No,
                Message = "No"
            }, null);
        }

        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion No Button

        #region Ok Button

        public ICommand OkCommand { get; private set; }

        private void OkCommand_Execute(object obj)
        {
            DialogClose(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ok,
                Message = _selectedFolder
            }, null);
        }

        private bool OkCommand_CanExecute(object obj)
        {
            return (Directory.Exists(_selectedFolder));
        }

        #endregion Ok Button

        #region Cancel Button

        public ICommand CancelCommand { get; private set; }

        private void CancelCommand_Execute(object parameter)
        {
            DialogClose(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Cancel,
                Message = "Cancel"
            }, null);
        }

        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }

        #endregion Cancel Button

        #region Abort Button

        public ICommand AbortCommand { get; private set; }

        private void AbortCommand_Execute(object obj)
        {
            DialogClose(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Abort,
                Message = "Abort"
            }, null);
        }

        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion Abort Button

        #region Retry Button

        public ICommand RetryCommand { get; private set; }

        private void RetryCommand_Execute(object obj)
        {
            DialogClose(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Retry,
                Message = "Retry"
            }, null);
        }

        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion Retry Button

        #region Ignore Button

        public ICommand IgnoreCommand { get; private set; }

        private void IgnoreCommand_Execute(object obj)
        {
            DialogClose(new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ignore,
                Message = "Ignore"
            }, null);
        }

        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }

        #endregion Ignore Button

        #endregion Button Commands

        #endregion Methods

        #region Properties

        /// <summary>
        /// Invoked directly by every button command with the DialogResult as sender and null event
        /// args; it must be assigned before any button can execute.
        /// </summary>
        public EventHandler DialogClose { get; set; }

        public ImageSource IconImageSource
        {
            get
            {
                return _iconImageSource;
            }

            // A null value only sets both image sizes to 0. It returns before the stored image is
            // replaced and before IconImageSource is announced.
            set
            {
                //Has the image been emptied?
                if (value == null)
                {
                    ImageHeight = ImageWidth = 0;
                    return;
                }

                // A frozen copy is stored, so the image can be read from other threads.
                _iconImageSource = (ImageSource)value.GetAsFrozen();

                // Only the height is tested. A 128x32 image shows at 64x64, while a 48x96 image
                // keeps 48x96.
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

                //avoid cross reference from different threads
                IconImageSource.Freeze();

                NotifyPropertyChanged("IconImageSource");
            }
        }

        public double MaxMainContainerHeight
        {
            get
            {
                // Recomputed on every read from the primary screen. On a 1080-pixel-high screen it
                // gives 780; it raises no change notification.
                return (SystemParameters.PrimaryScreenHeight - 300);
            }
        }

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

        public string OkString { get; set; }
        public string CancelString { get; set; }
        public string NoString { get; set; }
        public string RetryString { get; set; }
        public string IgnoreString { get; set; }
        public string AbortString { get; set; }
        public string YesString { get; set; }
        public string AcceptString { get; set; }
        /// <summary>
        /// Chooses which captions UpdateLocalization fills; set it before calling that method.
        /// </summary>
        public ButtonFactory.DialogButtons Buttontype { get; set; }

        /// <summary>
        /// Each caption setter stores its value and raises its own notification, so captions can
        /// change while the dialog is shown.
        /// </summary>
        public string MyPicturesButtonCaption
        {
            get
            {
                return _myPicturesButtonCaption;
            }
            set
            {
                _myPicturesButtonCaption = value;
                NotifyPropertyChanged("MyPicturesButtonCaption");
            }
        }

        public string MyDocumentsButtonCaption
        {
            get
            {
                return _myDocumentsButtonCaption;
            }
            set
            {
                _myDocumentsButtonCaption = value;
                NotifyPropertyChanged("MyDocumentsButtonCaption");
            }
        }

        public string ProgramFilesButtonCaption
        {
            get
            {
                return _programFilesButtonCaption;
            }
            set
            {
                _programFilesButtonCaption = value;
                NotifyPropertyChanged("ProgramFilesButtonCaption");
            }
        }
        public string QuasavelDirButtonCaption
        {
            get
            {
                return _quasavelDirButtonCaption;
            }
            set
            {
                _quasavelDirButtonCaption = value;
                NotifyPropertyChanged("QuasavelDirButtonCaption");
            }
        }
        public string DesktopButtonCaption
        {
            get
            {
                return _desktopButtonCaption;
            }
            set
            {
                _desktopButtonCaption = value;
                NotifyPropertyChanged("DesktopButtonCaption");
            }
        }

        #endregion Properties

        #region Variables

        string _messageString;
        private string _captionBrowseButton;
        private string _initialDirectory;
        /// <summary>
        /// Shared by the CanExecute checks of Ok, Yes and Accept and by their results; written only
        /// through the SelectedFolder setter in this class.
        /// </summary>
        private string _selectedFolder;

        private ImageSource _iconImageSource;
        private double _imageHeight;
        private double _imageWidth;
        private int _timeOut;
        private bool _isDisposed;
        private string _myPicturesButtonCaption;
        private string _myDocumentsButtonCaption;
        private string _programFilesButtonCaption;
        private string _quasavelDirButtonCaption;
        private string _desktopButtonCaption;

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
        ///     MessageString
        /// </summary>
        public string MessageString
        {
            get { return _messageString; }
            set
            {
                _messageString = value;
                NotifyPropertyChanged("MessageString");
            }
        }

        public string CaptionBrowseButton
        {
            get { return _captionBrowseButton; }
            set
            {
                _captionBrowseButton = value;
                NotifyPropertyChanged("CaptionBrowseButton");
            }
        }

        /// <summary>
        /// Write-only trigger. The value is ignored; each set swaps in new Ok, Yes and Accept
        /// commands and announces them, so bound buttons take the new instances and re-run the
        /// Directory.Exists check. A folder created after the last selection change is therefore
        /// picked up without changing SelectedFolder.
        /// </summary>
        public TextBox CheckSelectedDirectory
        {
            set
            {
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
        }

        /// <summary>
        /// Setting the initial directory also makes it the selection. Buttons start enabled only if
        /// that path exists when it is assigned.
        /// </summary>
        public string InitialDirectory
        {
            get { return _initialDirectory; }
            set
            {
                _initialDirectory = value;
                SelectedFolder = _initialDirectory;
                NotifyPropertyChanged("InitialDirectory");
            }
        }

        /// <summary>
        /// Every assignment, even of the same value, rebuilds the three path-dependent commands.
        /// The commands whose CanExecute always returns true are left as they are.
        /// </summary>
        public string SelectedFolder
        {
            get
            {
                return _selectedFolder;
            }

            set
            {
                _selectedFolder = value;
                NotifyPropertyChanged("SelectedFolder");

                //Refresh the buttons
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
        }

        /// <summary>
        ///     First folder shown in the main directory tree.
        /// </summary>
        public ObservableCollection<FolderViewModel> Folders { set; get; }

        /// <summary>
        ///     When <see cref="SelectedFolder"/> update with the selected special folder.
        /// </summary>
        public DelegateCommand<object> SpecialFolderSelectedCommand
        {
            // Each read returns a new command. Its parameter must unbox to
            // Environment.SpecialFolder, or the cast throws. A folder with no path on this system
            // yields an empty string, which keeps Ok, Yes and Accept disabled.
            get
            {
                return new DelegateCommand<object>(it =>
                {
                    SelectedFolder = Environment.GetFolderPath((Environment.SpecialFolder)it);
                });
            }
        }

        /// <summary>
        ///     When <see cref="SelectedFolder"/> update with the selected special folder and sub folder "Quasavel".
        /// </summary>
        public DelegateCommand<object> FolderSelectedCommand
        {
            // Each read returns a new command. The parameter rules are the same as for
            // SpecialFolderSelectedCommand, and the selection always ends with the added subfolder
            // name.
            get
            {
                return new DelegateCommand<object>(it =>
                {
                    // Gives the special folder path plus a "Quasavel" subfolder, for example
                    // "<folder>\Quasavel". That folder is not created here, so Ok, Yes and Accept
                    // stay disabled until it exists.
                    string modifiedPath = Environment.GetFolderPath((Environment.SpecialFolder)it);
                    modifiedPath += Path.DirectorySeparatorChar + "Quasavel";
                    SelectedFolder = modifiedPath;
                });
            }
        }

        #endregion Variables

        #region Setter and getter

        /// <summary>
        /// Takes the first ready drive whose name begins with deviceName and maps its type to a
        /// packed icon URI. Drive types not listed get the unknown icon. If no ready drive matches,
        /// the loop never runs and null is returned.
        /// </summary>
        public static string GetDriveIcon(string deviceName)
        {
            // StartsWith here uses the default case-sensitive comparison, unlike the prefix test
            // in the constructor. Passing the full drive name, as the constructor does, matches
            // that drive.
            foreach (DriveInfo drives in from drives in DriveInfo.GetDrives()
                                         where drives.IsReady
                                         where drives.Name.StartsWith(deviceName)
                                         select drives)
            {
                switch (drives.DriveType)

                {
                    case DriveType.Fixed:
                        return "pack://application:,,,/Quasavel.Garsavo.VectorCustomDialogs;component/Images/DirectoryBrowser/DriveTypes/hdd.ico";


                    case DriveType.CDRom:
                        return "pack://application:,,,/Quasavel.Garsavo.VectorCustomDialogs;component/Images/DirectoryBrowser/DriveTypes/cdrom.ico";


                    case DriveType.Network:
                        return "pack://application:,,,/Quasavel.Garsavo.VectorCustomDialogs;component/Images/DirectoryBrowser/DriveTypes/networkdrive.ico";


                    case DriveType.Removable:
                        return "pack://application:,,,/Quasavel.Garsavo.VectorCustomDialogs;component/Images/DirectoryBrowser/DriveTypes/usb.ico";


                    default:
                        return "pack://application:,,,/Quasavel.Garsavo.VectorCustomDialogs;component/Images/DirectoryBrowser/DriveTypes/unknown.ico";


                }
            }


            return null;
        }

        #endregion Setter and getter

        #region Dispose

        ~DirectoryBrowserDialogViewModel()
        {
            // No bound listener is called from the finalizer thread.
            PropertyChanged = null;
            // On the finalizer thread Dispose only clears fields, and with PropertyChanged already
            // cleared, its MessageString assignment notifies no one.
            Dispose();
        }

        /// <summary>
        /// The _isDisposed flag makes later calls return at once. The commands are cleared through
        /// their private setters without notification, so a bound button keeps its old command
        /// object.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            #region Commands

            AcceptCommand = null;
            OkCommand = null;
            CancelCommand = null;
            AbortCommand = null;
            RetryCommand = null;
            YesCommand = null;
            NoCommand = null;
            IgnoreCommand = null;

            #endregion Commands

            _iconImageSource = null;
            _messageString = null;

            // Going through the property rather than the field raises MessageString's
            // notification, so a bound view sees the cleared message when Dispose is called
            // directly.
            MessageString = null;
            _isDisposed = true;
        }

        #endregion Dispose
    }
}
