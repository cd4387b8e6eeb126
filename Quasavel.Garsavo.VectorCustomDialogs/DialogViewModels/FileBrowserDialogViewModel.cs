namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    #region NameSpace

    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using CommonDialogControl;
    using ButtonContracts;
    using ButtonControl;
    using CommonDialogContracts;
    using DialogControl;
    using Helper;
    using Helper.Enum;
    using Helper.OpenFileDialog;
    using System.Windows.Controls;

    #endregion NameSpace

    /// <summary>
    /// Class for FileBrowserDialogViewModel
    /// </summary>
    public class FileBrowserDialogViewModel : INotifyPropertyChanged, IDisposable, ICommonDialogViewModel, IOk, IOkCancel, IYesNo, IYesNoCancel, IRetryCancel, IAbortRetryCancel, IAbortRetryIgnore, IAcceptCancel
    {
        private string _fileFilters;

        private string _messageString;

        private string _captionBrowseButton;

        private string _fileDialogTitle;

        private string _selectedFile;

        private string _initialDirectory;

        private ImageSource _iconImageSource;

        private double _imageHeight;

        private double _imageWidth;

        private int _timeOut;

        private int _preselectedFilterIndex;

        private bool _isDisposed;

        private Visibility _saveDialogVisibility;

        private Visibility _openDialogVisibility;

        private string _initialFileName;

        private Enums.FileDialogType _fileDialogType;

        /// <summary>
        /// Constructor for FileBrowserDialogViewModel
        /// </summary>
        public FileBrowserDialogViewModel()
        {
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
            CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
            AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
            RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
            IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);

            // Simulate (by pressing a keyboard button)
            DoCheckSelectedFile = new AttachedCommandBehavior.SimpleCommand
            {
                ExecuteDelegate = x =>
                {
                    // The command parameter is cast with "as". Anything other than a TextBox
                    // becomes null and reaches the setter, which then throws on Text.
                    CheckTextBoxSelectedFile = x as TextBox;
                },
            };

            // Simulate (by pressing a keyboard button)
            DoCheckFileToSave = new AttachedCommandBehavior.SimpleCommand
            {
                ExecuteDelegate = x =>
                {
                    // Same cast as above. A parameter that is not a TextBox arrives as null at
                    // CheckTextBoxWithFileToSave.
                    CheckTextBoxWithFileToSave = x as TextBox;
                },
            };
        }

        #region Properties FileBrowserDialogViewModel

        /// <summary>
        /// Get or sets the ok string.
        /// </summary>
        /// <value>
        /// The ok string.
        /// </value>
        public string OkString { get; set; }

        /// <summary>
        /// Get or sets the cancel string.
        /// </summary>
        /// <value>
        /// The cancel string.
        /// </value>
        public string CancelString { get; set; }

        /// <summary>
        /// Get or sets the no string.
        /// </summary>
        /// <value>
        /// The no string.
        /// </value>
        public string NoString { get; set; }

        /// <summary>
        /// Get or sets the retry string.
        /// </summary>
        /// <value>
        /// The retry string.
        /// </value>
        public string RetryString { get; set; }

        /// <summary>
        /// Get or sets the ignore string.
        /// </summary>
        /// <value>
        /// The ignore string.
        /// </value>
        public string IgnoreString { get; set; }

        /// <summary>
        /// Get or sets the abort string.
        /// </summary>
        /// <value>
        /// The abort string.
        /// </value>
        public string AbortString { get; set; }

        /// <summary>
        /// Get or sets the yes string.
        /// </summary>
        /// <value>
        /// The yes string.
        /// </value>
        public string YesString { get; set; }

        /// <summary>
        /// Get or sets the accept string.
        /// </summary>
        /// <value>
        /// The accept string.
        /// </value>
        public string AcceptString { get; set; }

        /// <summary>
        /// Get or sets the buttontype.
        /// </summary>
        /// <value>
        /// The buttontype.
        /// </value>
        public ButtonFactory.DialogButtons Buttontype { get; set; }

        /// <summary>
        /// Updates the localization.
        /// </summary>
        /// <param name="l10N">Array with all languages supported.</param>
        /// <param name="enmDialogLanguage">String with current language.</param>
        public void UpdateLocalization(string[] l10N, Enums.DialogLanguage enmDialogLanguage)
        {
            ButtonFactory buttonFactory = new ButtonFactory();
            // The indexing below relies on the returned array holding at least as many entries as
            // the chosen button set has buttons, in the order used by each case.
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

                // Any button type not listed here gets Ok and Cancel captions from the first two
                // entries.
                default:
                    OkString = l10N[0];
                    CancelString = l10N[1];
                    break;
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="info">The information.</param>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion Properties FileBrowserDialogViewModel

        #region Features to Implement

        // Using MVVM: we need a reference to our attached property

        /// <summary>
        /// Gets or sets the do check selected file.
        /// </summary>
        /// <value>
        /// The do check selected file.
        /// </value>
        public ICommand DoCheckSelectedFile { get; set; }

        /// <summary>
        /// Gets or sets the do check file to save.
        /// </summary>
        /// <value>
        /// The do check file to save.
        /// </value>
        public ICommand DoCheckFileToSave { get; set; }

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
        /// Gets the process file command.
        /// </summary>
        /// <value>
        /// The process file command.
        /// </value>
        public ICommand processFileCommand { get; private set; }

        #endregion Features to Implement

        #region Commands and Implementation

        #region accept buttondefinition

        /// <summary>
        /// Gets executed when the accept button is pressed.
        /// </summary>
        /// <param name="parameter">Передаваемый параметр</param>
        private void AcceptCommand_Execute(object parameter)
        {
            // DialogClose receives the DialogResult as the sender and null as the event args. The
            // confirming buttons (Ok, Yes, Accept) put the selected path in Message, while the
            // other buttons return a fixed word. DialogClose must be assigned before any button
            // runs, otherwise invoking it throws.
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Accept, Message = _selectedFile }, null);
        }

        /// <summary>
        /// Determines whether this instance can execute the command.
        /// </summary>
        /// <param name="parameter">Параметр для передачи</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute] the object otherwise, <c>false</c>.
        /// </returns>
        private bool AcceptCommand_CanExecute(object parameter)
        {
            // IsFileToChoose returns false for null, empty or malformed paths. With mandatory
            // validation, Accept is therefore disabled until a file that can be chosen is selected.
            return CanExecuteValidation(_selectedFile, IsFileToChoose, IsValidationMandatory);
        }

        #endregion accept buttondefinition

        #region cancel buttondefinition

        /// <summary>
        /// Gets executed when the cancel button is pressed.
        /// </summary>
        /// <param name="parameter">Передаваемый параметр</param>
        private void CancelCommand_Execute(object parameter)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Cancel, Message = "Cancel" }, null);
        }

        /// <summary>
        /// Determines whether this instance [can execute cancel command] the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute cancel command] the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }

        #endregion cancel buttondefinition

        #region abort button definition
        /// <summary>
        /// Abort commands the execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void AbortCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Abort, Message = "Abort" }, null);
        }

        /// <summary>
        /// Determines whether this instance can execute abort command the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute abort command] the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }
        #endregion abort button definition

        #region ignore button definition
        /// <summary>
        /// Ignore command executes.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void IgnoreCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ignore, Message = "Ignore" }, null);
        }

        /// <summary>
        /// Determines whether this instance  can execute ignore command the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance  can execute ignore command the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }
        #endregion ignore button definition

        #region retry button definition

        /// <summary>
        /// Retries the command execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void RetryCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Retry, Message = "Retry" }, null);
        }

        /// <summary>
        /// Determines whether this instance can execute retry command the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute retry command] the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }
        #endregion retry button definition

        #region yes button definition
        /// <summary>
        /// Yes commands the execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void YesCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Yes, Message = _selectedFile }, null);
        }

        /// <summary>
        /// Determines whether this instance can execute yes command the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute yes command] the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool YesCommand_CanExecute(object obj)
        {
            return CanExecuteValidation(_selectedFile, IsFileToChoose, IsValidationMandatory);
        }
        #endregion yes button definition

        #region no button definition
        /// <summary>
        /// Nos the command execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void NoCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.No, Message = "No" }, null);
        }

        /// <summary>
        /// Determines whether this instance can execute a no command.
        /// </summary>
        /// <param name="obj">Is not used</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute no command] the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }
        #endregion no button definition

        #region ok button definition
        /// <summary>
        /// Oks the command execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OkCommand_Execute(object obj)
        {
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ok, Message = _selectedFile }, null);
        }

        /// <summary>
        /// Determines whether this instance can execute an okay command.
        /// </summary>
        /// <param name="obj">Is not used</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute ok command] the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool OkCommand_CanExecute(object obj)
        {
            return CanExecuteValidation(_selectedFile, IsFileToChoose, IsValidationMandatory);
        }
        #endregion ok button definition

        /// <summary>
        /// Handles the event when the open file command is activated.
        /// </summary>
        /// <returns>An ICommand for process file</returns>
        public ICommand OpenFileCommand
        {
            get
            {
                // Open and Save share the single processFileCommand field. Whichever getter runs
                // first creates it, and both then return that same instance, which routes the
                // chosen path into ProcessedFile.
                return processFileCommand ?? (processFileCommand = new DelegateCommand<string>(ProcessFile));
            }
        }

        /// <summary>
        /// Handles the event when the save file command is activated.
        /// </summary>
        /// <returns>An ICommand for process file</returns>
        public ICommand SaveFileCommand
        {
            get
            {
                // Returns the same command instance as OpenFileCommand, so open and save go
                // through the same ProcessFile path.
                return processFileCommand ?? (processFileCommand = new DelegateCommand<string>(ProcessFile));
            }
        }
        #endregion Commands and Implementation

        /// <summary>
        /// Gets or sets the close action.
        /// </summary>
        /// <value>
        /// The close action.
        /// </value>
        public EventHandler DialogClose { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is validation mandatory.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is validation mandatory; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidationMandatory { get; set; }

        /// <summary>
        /// An open dialog needs an existing file; a save dialog also takes a new file in an
        /// existing folder.
        /// </summary>
        private bool IsFileToChoose(string path)
        {
            return File.Exists(path) ||
                   (_fileDialogType == Enums.FileDialogType.SaveFileDialog && !string.IsNullOrEmpty(path) && Directory.Exists(Path.GetDirectoryName(path)));
        }

        /// <summary>
        /// Determines whether can execute.
        /// </summary>
        /// <param name="valueToVerify">The value to verify.</param>
        /// <param name="function">The function.</param>
        /// <param name="validationIsMandatory">if set to <c>true</c> [validation is mandatory].</param>
        /// <returns>Whether the command can be executed</returns>
        private bool CanExecuteValidation(string valueToVerify, Func<string, bool> function, bool validationIsMandatory)
        {
            bool valueVerifyResult = function(valueToVerify);
            // If the check passes, the button is enabled. If it fails, the button is enabled only
            // when validation is not mandatory. So with IsValidationMandatory false, Ok, Yes and
            // Accept stay usable even for a path that does not exist.
            return valueVerifyResult ? true : !validationIsMandatory;
        }

        /// <summary>
        /// Gets or sets the icon image source.
        /// </summary>
        /// <value>
        /// The icon image source.
        /// </value>
        public ImageSource IconImageSource
        {
            get
            {
                return _iconImageSource;
            }

            set
            {
                // For null, the size is set to 0 by 0 and the method returns without storing the
                // value or raising an IconImageSource change.
                if (value is null)
                {
                    ImageHeight = ImageWidth = 0;
                    return;
                }

                // A frozen copy is stored, so later changes to the caller's object do not reach
                // the dialog, and the stored image can be read from other threads.
                _iconImageSource = (ImageSource)value.GetAsFrozen();

                // Only the height is tested. An image taller than 64 is shown at 64 by 64 whatever
                // its width, so 128 x 32 becomes 64 x 64. A narrower but wider image keeps its own
                // size, so 32 x 128 stays 32 x 128.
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
        /// Gets or sets the time out.
        /// </summary>
        /// <value>
        /// The time out.
        /// </value>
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

        /// <summary>
        /// Gets or sets the height of the image.
        /// </summary>
        /// <value>
        /// The height of the image.
        /// </value>
        public double ImageHeight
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
        /// Gets or sets the width of the image.
        /// </summary>
        /// <value>
        /// The width of the image.
        /// </value>
        public double ImageWidth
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
        /// Gets or sets the message string.
        /// </summary>
        /// <value>The message string.</value>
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
        /// Gets or sets the save dialog visibility.
        /// </summary>
        /// <value>
        /// The save dialog visibility.
        /// </value>
        public Visibility SaveDialogVisibility
        {
            get
            {
                return _saveDialogVisibility;
            }

            set
            {
                _saveDialogVisibility = value;
                NotifyPropertyChanged("SaveDialogVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the open dialog visibility.
        /// </summary>
        /// <value>
        /// The open dialog visibility.
        /// </value>
        public Visibility OpenDialogVisibility
        {
            get
            {
                return _openDialogVisibility;
            }

            set
            {
                _openDialogVisibility = value;
                NotifyPropertyChanged("OpenDialogVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the type of the file dialog.
        /// </summary>
        /// <value>
        /// The type of the file dialog.
        /// </value>
        public Enums.FileDialogType FileDialogType
        {
            get
            {
                return _fileDialogType;
            }

            set
            {
                _fileDialogType = value;
                // Open and save visibility are always set as a complementary pair. Any other enum
                // value leaves both unchanged. Because Visibility defaults to Visible, both are
                // visible until this property is first set to OpenFileDialog or SaveFileDialog.
                if (value == Enums.FileDialogType.OpenFileDialog)
                {
                    OpenDialogVisibility = Visibility.Visible;
                    SaveDialogVisibility = Visibility.Collapsed;
                    return;
                }

                if (value == Enums.FileDialogType.SaveFileDialog)
                {
                    OpenDialogVisibility = Visibility.Collapsed;
                    SaveDialogVisibility = Visibility.Visible;
                    return;
                }
            }
        }

        /// <summary>
        /// Gets or sets the initial file name.
        /// </summary>
        /// <value>
        /// The initial file name.
        /// </value>
        public string InitialFileName
        {
            get
            {
                return _initialFileName;
            }

            set
            {
                try
                {
                    // Whether the value counts as a file or a directory is decided only by the
                    // presence of an extension. "C:\data\report.txt" gives the directory "C:\data"
                    // and preselects the file. "C:\data" is used whole as the directory and clears
                    // the file. A null value has no extension, so it takes the directory branch.
                    if (Path.HasExtension(value))
                    {
                        // If a Path call throws on invalid characters, the catch below swallows
                        // it. Any assignments already made stay in place, and the rest are
                        // skipped.
                        InitialDirectory = Path.GetDirectoryName(value);
                        _initialFileName = value;
                        // The value is assigned through ProcessedFile rather than the field, so
                        // the new selection is announced and the button states are rebuilt.
                        ProcessedFile = InitialFileName;
                    }
                    else
                    {
                        InitialDirectory = value;
                        _initialFileName = string.Empty;
                        ProcessedFile = string.Empty;
                    }
                }
                catch (Exception) // ignore all, done to avoid exceptions caused by non readable paths
                {
                }
            }
        }

        /// <summary>
        /// Gets or sets the file dialog title.
        /// </summary>
        /// <value>
        /// The file dialog title.
        /// </value>
        public string FileDialogTitle
        {
            get
            {
                return _fileDialogTitle;
            }

            set
            {
                _fileDialogTitle = value;
                NotifyPropertyChanged("FileDialogTitle");
            }
        }

        /// <summary>
        /// Gets or sets the caption browse button.
        /// </summary>
        /// <value>
        /// The caption browse button.
        /// </value>
        public string CaptionBrowseButton
        {
            get
            {
                return _captionBrowseButton;
            }

            set
            {
                _captionBrowseButton = value;
                NotifyPropertyChanged("CaptionBrowseButton");
            }
        }

        /// <summary>
        /// Processes the file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        private void ProcessFile(string filename)
        {
            // The path goes through ProcessedFile so that the change is announced and the
            // confirming buttons are re-evaluated.
            ProcessedFile = filename;
        }

        /// <summary>
        /// Gets or sets the selected file.
        /// </summary>
        public string ProcessedFile
        {
            get
            {
                return _selectedFile;
            }

            set
            {
                // The value must be stored before SetButtonStates runs, because the rebuilt
                // commands read _selectedFile when they are evaluated.
                _selectedFile = value;
                NotifyPropertyChanged("ProcessedFile");
                SetButtonStates();
            }
        }

        /// <summary>
        /// Setter for FileName
        /// </summary>
        public TextBox CheckTextBoxWithFileToSave
        {
            set
            {
                // This writes the field directly rather than going through ProcessedFile. The
                // buttons are refreshed, but no ProcessedFile change is raised, so a binding on
                // ProcessedFile does not see the typed text. The value must be a TextBox: a null
                // value throws when Text is read.
                _selectedFile = value.Text;
                SetButtonStates();
            }
        }

        /// <summary>
        /// Setter for File
        /// </summary>
        public TextBox CheckTextBoxSelectedFile
        {
            set
            {
                // Same rule as the save variant. The field is updated silently and the buttons are
                // re-evaluated, and a null TextBox throws.
                _selectedFile = value.Text;
                SetButtonStates();
            }
        }

        /// <summary>
        /// Gets and sets the Filters
        /// </summary>
        public string FileFilters
        {
            get
            {
                return _fileFilters;
            }

            set
            {
                // A null or empty value falls back to three default filters (all, text and xml
                // files), so the string is never empty after this setter.
                _fileFilters = string.IsNullOrEmpty(value) ? "All files (*.*)|*.*|Text files (*.txt)|*.txt|Xml files (*.xml)|*.xml" : value;
                NotifyPropertyChanged("FileFilters");
            }
        }

        /// <summary>
        /// Gets and sets the initial directory.
        /// </summary>
        /// <value>
        /// The initial directory.
        /// </value>
        public string InitialDirectory
        {
            get
            {
                return _initialDirectory;
            }

            set
            {
                _initialDirectory = value;
                NotifyPropertyChanged("InitialDirectory");
            }
        }

        /// <summary>
        /// Gets and sets the FilterIndex
        /// </summary>
        public int FilterIndex
        {
            get
            {
                return _preselectedFilterIndex;
            }

            set
            {
                // The upper bound is the number of filters, one for each description and pattern
                // pair between the '|'. With the default filter string there are 6 parts, so 3
                // filters and indices 0 to 2 are kept. With "Text|*.txt" only index 0 is kept.
                // Anything out of range becomes 0. FileFilters must be assigned before this setter
                // runs, because Split on a null string throws.
                _preselectedFilterIndex = value < 0 || value > _fileFilters.Split('|').Length / 2 - 1 ? 0 : value;
                NotifyPropertyChanged("FilterIndex");
            }
        }

        /// <summary>
        /// Recreates the commands whose state depends on the selected file.
        /// </summary>
        private void SetButtonStates()
        {
            // The commands are replaced, not re-queried, so that every binding to them picks up a
            // new instance through the notification below. The new instance then evaluates
            // CanExecute against the current _selectedFile. Ok, Yes and Accept are the only
            // buttons whose state depends on the file. The others always return true.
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
        /// Finalizes an instance of the <see cref="FileBrowserDialogViewModel"/> class.
        /// </summary>
        ~FileBrowserDialogViewModel()
        {
            // The finalizer reuses Dispose, which only drops managed references. There are no
            // unmanaged resources here to release.
            // No bound listener is called from the finalizer thread.
            PropertyChanged = null;
            Dispose();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls return at once. The flag is set only after all references are
            // cleared.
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
            // Assigning through the property, in addition to clearing the field, also raises a
            // MessageString change for any remaining listeners.
            MessageString = null;

            _isDisposed = true;
        }
    }
}
