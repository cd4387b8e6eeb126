namespace Quasavel.Garsavo.VectorCustomDialogs
{
    #region Namespaces
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO;
    using System.Media;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Threading;

    using AttachedCommandBehavior;
    using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
    using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
    using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogView;
    using Quasavel.Garsavo.VectorCustomDialogs.CustomTheming;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogStatusView;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogStatusView.Controller;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogViews;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain;
    using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions;
    using Quasavel.Garsavo.VectorCustomDialogs.Helper;
    using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
    using Quasavel.Garsavo.VectorCustomDialogs.Helper.ImageHelper;
    using Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels;
    using Quasavel.Garsavo.VectorCustomDialogs.Properties;
    using static Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum.Enums;
    #endregion Namespaces

    [Guid("230F5CFB-D692-42EA-8980-47210EB79DB5")]
    [ProgId("Quasavel.Garsavo.VectorCustomDialogs")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class QuasavelDialogs : IComInterface, IDisposable
    {
        #region Properties and Locals

        /// <summary>
        /// One player is shared by all dialogs of this instance. When two dialogs run at once, they
        /// use the same sound state.
        /// </summary>
        private SoundPlayer _soundPlayer = new SoundPlayer();

        private string _waveFileFullName = string.Empty;

        private DialogLanguage _enmDialogLanguage;

        private bool _playSound;
        /// <summary>
        /// These three fields are one-shot settings. StopSound clears them after the next dialog,
        /// so the sound must be activated again for each dialog.
        /// </summary>
        private bool _soundLooping;

        private GarsavoStatusDialogViewController _statusDialogController;

        /// <summary>
        /// The run level of the worklist dialog
        /// </summary>
        private WorklistRunLevel _worklistRunLevel;

        private ViewConfiguration _worklistDialogViewConfiguration = new ViewConfiguration();

        /// <summary>
        /// The main window of the process which can be added as owner of the dialog boxes.
        /// </summary>
        /// <value>
        /// Main window of the process.
        /// </value>
        private IntPtr _parentWindowHwnd;

        private CustomTheme _customTheme;

        /// <summary>
        /// Indexed by dialog slot. An entry holds a live window only while its dialog thread is
        /// inside ShowWindow.
        /// </summary>
        private CommonDialogWindow[] CurrentCommonDialogWindow { get; set; }

        /// <summary>
        /// Static because the WPF Application object is shared across the whole process. See
        /// InitializeInternal.
        /// </summary>
        private static System.Windows.Application QuasavelDialogsApp { get; set; }

        private Thread[] DialogThreads { get; set; }

        /// <summary>
        /// Holds a slot from GetThreadId until the caller stores its dialog thread there.
        /// </summary>
        private static readonly Thread ReservedThreadSlot = new Thread(() => { });

        /// <summary>
        /// The calling thread that reserved each slot through GetThreadId.
        /// </summary>
        private readonly Dictionary<int, Thread> _threadIdOwners = new Dictionary<int, Thread>();

        /// <summary>
        /// DialogResults[i] is written by the dialog thread in slot i and read by the caller after
        /// Join.
        /// </summary>
        private DialogResult[] DialogResults { get; set; }

        private WorklistViewController ViewController { get; set; }

        private string PathToIconSet { get; set; }

        private bool IsInitialized { get; set; }

        private bool IsDisposed { get; set; }

        private string[] LoadingListColumnHeaders { get; set; }

        private string[] InputDialogColumnHeaders { get; set; }

        private string[] CheckBoxColumnHeaders { get; set; }

        private string[] _doubleInputLabelLocalization;

        private string[] DoubleInputDialogLabelLocalization
        {
            get
            {
                // The getter falls back to the English labels whenever the stored array is missing
                // or does not have exactly two entries.
                if (this._doubleInputLabelLocalization == null || this._doubleInputLabelLocalization.Length != 2)
                {
                    return new[] { "Value", "Value (same again)" };
                }
                else
                {
                    return this._doubleInputLabelLocalization;
                }
            }

            set
            {
                // A value with the wrong length is ignored and the earlier labels stay in place.
                // The login labels behave differently and reset to defaults.
                if (value == null || value.Length != 2)
                {
                    return;
                }

                // A fresh array is allocated, so later changes to the caller's array do not affect
                // the labels.
                this._doubleInputLabelLocalization = new string[2];

                // An empty string is replaced per entry. For example, {"", "Repeat"} becomes
                // {"Value", "Repeat"}.
                if (value[0].Length > 0)
                {
                    this._doubleInputLabelLocalization[0] = value[0];
                }
                else
                {
                    this._doubleInputLabelLocalization[0] = "Value";
                }

                if (value[1].Length > 0)
                {
                    this._doubleInputLabelLocalization[1] = value[1];
                }
                else
                {
                    this._doubleInputLabelLocalization[1] = "Value (same again)";
                }
            }
        }

        private string[] _LoginDialogLabelLocalization;

        private string[] LoginDialogLabelLocalization
        {
            get
            {
                if (this._LoginDialogLabelLocalization == null || this._LoginDialogLabelLocalization.Length != 2)
                {
                    return new[] { "Login", "Password" };
                }
                else
                {
                    return this._LoginDialogLabelLocalization;
                }
            }

            set
            {
                // Unlike the double input labels, an invalid array here resets to the English
                // defaults instead of being ignored.
                if (value == null || value.Length != 2)
                {
                    this._LoginDialogLabelLocalization = new[] { "Login", "Password" };
                    return;
                }

                this._LoginDialogLabelLocalization = new string[2];

                // An empty entry falls back to its default, so {"User", ""} becomes {"User",
                // "Password"}.
                if (value[0].Length > 0)
                {
                    this._LoginDialogLabelLocalization[0] = value[0];
                }
                else
                {
                    this._LoginDialogLabelLocalization[0] = "Login";
                }

                if (value[1].Length > 0)
                {
                    this._LoginDialogLabelLocalization[1] = value[1];
                }
                else
                {
                    this._LoginDialogLabelLocalization[1] = "Password";
                }
            }
        }

        private string _fileBrowserBrowseCaption;

        private string FileBrowserBrowseCaption
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this._fileBrowserBrowseCaption))
                {
                    return "Browse";
                }

                return this._fileBrowserBrowseCaption;
            }

            set
            {
                // Null, empty or whitespace-only text is stored as the default caption, so the
                // getter never returns blank text.
                this._fileBrowserBrowseCaption = string.IsNullOrWhiteSpace(value) ?
                    "Browse" : value;
            }
        }

        private string _fileBrowserDialogTitle;

        private string FileBrowserDialogTitle
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this._fileBrowserDialogTitle))
                {
                    return "Select file ...";
                }

                return this._fileBrowserDialogTitle;
            }

            set
            {
                // The stored default has a trailing space, while the getter's default has none.
                // Both count as non-blank, so whichever is stored is shown.
                this._fileBrowserDialogTitle = string.IsNullOrWhiteSpace(value) ?
                    "Select file ... " : value;
            }
        }

        private string _directoryBrowserBrowseCaption;

        private string DirectoryBrowserBrowseCaption
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this._directoryBrowserBrowseCaption))
                {
                    return "Browse";
                }

                return this._directoryBrowserBrowseCaption;
            }

            set
            {
                this._directoryBrowserBrowseCaption = string.IsNullOrWhiteSpace(value) ?
                    "Browse" : value;
            }
        }

        private string _directoryBrowserDialogTitle;

        private string DirectoryBrowserDialogTitle
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this._directoryBrowserDialogTitle))
                {
                    return "Select folder ...";
                }

                return this._directoryBrowserDialogTitle;
            }

            set
            {
                // The setter stores "Select directory ..." for blank input. The getter returns
                // "Select folder ..." only when the field itself is blank.
                this._directoryBrowserDialogTitle = string.IsNullOrWhiteSpace(value) ?
                    "Select directory ..." : value;
            }
        }

        /// <summary>
        /// The stored worklist captions are exposed so that a fresh worklist controller can be
        /// given them again after each Show.
        /// </summary>
        public ViewConfiguration WorklistDialogViewConfiguration
        {
            get
            {
                return this._worklistDialogViewConfiguration;
            }
        }

        #endregion Properties and Locals

        #region Custom P/Invoke Signatures

        /// <summary>
        /// Trims the working set of a process.
        /// </summary>
        /// <param name="process">Handle of the process.</param>
        /// <param name="minimumWorkingSetSize">Minimum working set size; -1 together with maximum -1 removes as much memory as possible.</param>
        /// <param name="maximumWorkingSetSize">Maximum working set size; -1 together with minimum -1 removes as much memory as possible.</param>
        /// <returns>Returns 0 if the function fails.</returns>
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);

        #endregion Custom P/Invoke Signatures

        #region Public Interface
        /// <summary>
        /// Initializes the internal dialog controller.
        /// </summary>
        /// <param name="_windowOwner">Reference to the main window of the application.</param>
        /// <param name="_numberOfParallelDialogs">Number of dialog which are allowed to open at once.</param>
        /// <returns>
        /// Returns 0 if the function succeeds, or a negative errorcode if failed.
        /// </returns>
        public int Initialize(int _windowOwner, int _numberOfParallelDialogs)
        {
            try
            {
                // A null theme file name goes through CustomThemeHelper.GetCustomTheme. Whether
                // initialization continues depends on that helper returning a non-null theme.
                return this.InitializeInternal(_windowOwner, _numberOfParallelDialogs, null, (string)null, null);
            }
            catch(Exception ex)
            {
                // The full text of the exception, including its stack, is wrapped into a new
                // Exception so that the COM caller receives it as the error message.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Initializes the internal dialog controller.
        /// </summary>
        /// <param name="_windowOwner">Reference to the main window of the application.</param>
        /// <param name="_numberOfParallelDialogs">Number of dialog which are allowed to open at once.</param>
        /// <param name="garsavoIconSetDirectory">Icon set for dialogs which could be updated.</param>
        /// <returns>
        /// Returns 0 if the function succeeds, or a negative errorcode if failed.
        /// </returns>
        public int InitializeWithIconSetDirectory(int _windowOwner, int _numberOfParallelDialogs, string garsavoIconSetDirectory)
        {
            try
            {
                return this.InitializeInternal(_windowOwner, _numberOfParallelDialogs, garsavoIconSetDirectory, (string)null, null);
            }
            catch(Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Initializes the internal dialog controller.
        /// </summary>
        /// <param name="_windowOwner">Reference to the main window of the application.</param>
        /// <param name="_numberOfParallelDialogs">Number of dialog which are allowed to open at once.</param>
        /// <param name="customThemeFullFileName">Path to and contents of a customized theme.</param>
        /// <returns>
        /// Returns 0 if the function succeeds, or a negative errorcode if failed.
        /// </returns>
        public int InitializeWithCustomTheme(int _windowOwner, int _numberOfParallelDialogs, string customThemeFullFileName)
        {
            try
            {
                return this.InitializeInternal(_windowOwner, _numberOfParallelDialogs, null, customThemeFullFileName, null);
            }
            catch(Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Initializes the internal dialog controller.
        /// </summary>
        /// <param name="_windowOwner">Reference to the main window of the application.</param>
        /// <param name="_numberOfParallelDialogs">Number of dialog which are allowed to open at once.</param>
        /// <param name="garsavoIconSetDirectory">icon set for dialogs which could be updated.</param>
        /// <param name="customThemeFullFileName">Path to and contents of a customized theme.</param>
        /// <returns>
        /// Returns 0 if the function succeeds, or a negative errorcode if failed.
        /// </returns>
        public int InitializeWithIconSetDirectoryAndCustomTheme(int _windowOwner, int _numberOfParallelDialogs, string garsavoIconSetDirectory, string customThemeFullFileName)
        {
            try
            {
                return this.InitializeInternal(_windowOwner, _numberOfParallelDialogs, garsavoIconSetDirectory, customThemeFullFileName, null);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }


        /// <summary>
        /// Initializes the internal dialog controller.
        /// </summary>
        /// <param name="_windowOwner">Reference to the main window of the application.</param>
        /// <param name="_numberOfParallelDialogs">Number of dialog which are allowed to open at once.</param>
        /// <param name="customThemeFullFileName">Path to and contents of a customized theme.</param>
        /// <param name="garsavoIconSetDirectory">Path to and the name of the icon set used for dialogs.</param>
        /// <param name="applicationContext">Context in which the dialog should be initialized. If you pass null, the dialog controller will create its own context.</param>
        /// <returns>
        /// Returns 0 if the function succeeds, or a negative errorcode if failed.
        /// </returns>
        public int InitializeInternal(int _windowOwner, int _numberOfParallelDialogs, string garsavoIconSetDirectory, string customThemeFullFileName, System.Windows.Application applicationContext)
        {
            try
            {
                // A theme that cannot be read gives -6, and in that case nothing is initialized.
                CustomTheme customTheme = CustomThemeHelper.GetCustomTheme(customThemeFullFileName);
                if (customTheme == null)
                {
                    return -6;
                }

                return this.InitializeInternal(_windowOwner, _numberOfParallelDialogs, garsavoIconSetDirectory, customTheme, applicationContext);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Initializes the internal dialog controller with the given custom theme.
        /// </summary>
        /// <param name="customTheme">The custom theme.</param>
        public int InitializeInternal(int _windowOwner, int _numberOfParallelDialogs, string garsavoIconSetDirectory, CustomTheme customTheme, System.Windows.Application applicationContext)
        {
            // Creating these objects forces their assemblies and the resource class to load now. A
            // failure here means a dependency is missing, and it is reported as InvalidArgument
            // before any state changes.
            try
            {
                var actionExecutionStrategy = new ActionExecutionStrategy();
                actionExecutionStrategy.GetType();
                var commandBehavior = new CommandBehavior();
                commandBehavior.GetType();
                var resources = new Quasavel.Garsavo.VectorCustomDialogs.Properties.Resources();
                resources.GetType();
            }
            catch (Exception)
            {
                return (int)DialogResult.ErrorCode.InvalidArgument;
            }

            #region Set Icon Set Directory and Check Path
            // A null or empty directory means the application's default icon directory is used.
            if (string.IsNullOrEmpty(garsavoIconSetDirectory))
            {
                this.PathToIconSet = Application.IOManager.ApplicationIconDirectory;
            }
            else
            {
                this.PathToIconSet = garsavoIconSetDirectory;
            }

            // The directory is checked once here, and each dialog checks it again before it opens.
            // IsInitialized stays false when this check fails.
            if(!Directory.Exists(this.PathToIconSet))
            {
                return (int)DialogResult.ErrorCode.InvalidIconSetNotFound;
            }
            #endregion Set Icon Set Directory and Check Path

            // IsDisposed is reset so that an instance that was terminated can be initialized
            // again.
            this.IsInitialized = true;
            this.IsDisposed = false;

            // The COM caller passes the owner window handle as an int, and it is wrapped into an
            // IntPtr unchanged.
            this._parentWindowHwnd = new IntPtr(_windowOwner);

            // Ensure only one to 16 parallel dialogs
            int numberOfDialogs = (_numberOfParallelDialogs < 1) || (_numberOfParallelDialogs > 16) ? 1 : _numberOfParallelDialogs;

            // The application object is static and is created only once per process. Later
            // instances reuse it even if they pass a different applicationContext, because a WPF
            // process can hold only one Application.
            if (QuasavelDialogsApp == null)
            {
                if(applicationContext == null)
                {
                    // When no context is supplied, the library creates its own App so that
                    // resources and themes have an Application to live in.
                    QuasavelDialogsApp = new CommonDialogView.App();
                }
                else
                {
                    QuasavelDialogsApp = applicationContext;
                }
            }

            this._customTheme = customTheme;
            // The theme is applied to the shared application, so it affects dialogs of every
            // instance in the process, not just this one.
            CustomThemeHelper.SetCustomTheme(customTheme, QuasavelDialogsApp);

            // The three arrays always have the same length and are indexed by the same slot
            // number. Replacing them here drops any slot state left over from an earlier
            // initialization.
            this.CurrentCommonDialogWindow = new CommonDialogWindow[numberOfDialogs];
            this.DialogThreads = new Thread[numberOfDialogs];
            this.DialogResults = new DialogResult[numberOfDialogs];

            // Language 0 selects English and loads all localized captions. This overwrites any
            // captions set before initialization.
            this.SetDefaultLanguage(0);

            return 0;
        }

        /// <summary>
        /// Re-applies the stored theme and also closes any open status dialog. It always returns 1.
        /// </summary>
        public int UpdateCustomThemeFromDefaultLocation()
        {
            UpdateCustomTheme(this._customTheme);

            return 1;
        }

        /// <summary>
        /// Updates the CustomTheme wit the new parameters.
        /// </summary>
        /// <param name="customThemeFullFileName">Path to and contents of a customized theme.</param>
        /// <returns>(1) on success or a negative errorcode if failed</returns>
        public int UpdateCustomTheme(string customThemeFullFileName)
        {
            // Returns -6 when the theme file cannot be turned into a theme, the same code that
            // initialization uses.
            CustomTheme customTheme = CustomThemeHelper.GetCustomTheme(customThemeFullFileName);
            if (customTheme == null)
            {
                return -6;
            }

            this.UpdateCustomTheme(customTheme);

            return 1;
        }

        /// <summary>
        /// Updates the CustomTheme wit the new parameters.
        /// </summary>
        /// <param name="customTheme">The custom theme.</param>
        private void UpdateCustomTheme(CustomTheme customTheme)
        {
            // The status dialog is closed before the theme is applied, so the status dialog is not
            // left showing the old theme.
            this.CloseGarsavoStatusDialog();
            CustomThemeHelper.SetCustomTheme(customTheme, QuasavelDialogsApp);
        }

        /// <summary>
        /// Update the handle for the parent window.
        /// </summary>
        /// <param name="windowOwner">Tke ParentWindowWhdn</param>
        public void UpdateParentWindowHandle(int windowOwner)
        {
            // Only later dialogs use the new owner. Dialogs that are already shown keep the handle
            // they were created with.
            this._parentWindowHwnd = new IntPtr(windowOwner);
        }

        /// <summary>
        /// Pops up an error dialog box for the user.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intIconType">Sets the Error Icon.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_intTimeOut">Time (in seconds) for which the user has to answer, otherwise the dialog will interpret an "Cancel" Return-value.</param>
        /// <param name="i_strMainMessage">Sets the Main Message of the Dialog.</param>
        /// <param name="i_strSupplementMessage">Sets the Supplement Message of the Dialog.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int ErrorDialog(string i_strDialogTitle,
                               int i_intIconType,
                               int i_intButtonType,
                               string[] i_arrButtonCaptions,
                               int i_intDialogHeight,
                               int i_intDialogWidth,
                               int i_intFixedSize,
                               int i_intTimeOut,
                               string i_strMainMessage,
                               string i_strSupplementMessage,
                               int i_intWindowType)
        {
            // GetThreadId reserves the slot, so two calls made at the same moment from different
            // threads receive different indexes.
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            // The button type is cast from int without a check. Values outside
            // ButtonFactory.DialogButtons are passed on as they are.
            var errorDialogViewModel = new ErrorDialogViewModel()
            {
                Buttontype = (ButtonFactory.DialogButtons)i_intButtonType,
                MainMessage = i_strMainMessage,
                SupplementMessage = i_strSupplementMessage,
                IconImageSource = ImagesHelper.GetStandardIcon(
                                        this.PathToIconSet,
                                        ImagesHelper.IconResolution.Resolution64x64,
                                        this.ConvertToImageType(i_intIconType))
            };
            // Custom captions are applied only through UpdateLocalization. The language argument
            // supplies the default captions.
            errorDialogViewModel.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = errorDialogViewModel,
                TimeOut = i_intTimeOut,
                ClassName = typeof(ErrorDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                // The thread gets a maximum stack size of 512 bytes. The runtime raises such small
                // requests to its own minimum stack size.
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread, 512);
                // WPF windows require a single-threaded apartment, so the thread must be set to
                // STA before Start.
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                // A foreground thread keeps the process alive until the dialog closes.
                this.DialogThreads[threadId].IsBackground = false;
                this.DialogThreads[threadId].Name = nameof(ErrorDialog);
                this.DialogThreads[threadId].Start(dialogParameters);
                // The COM call blocks until the dialog thread ends. This is what makes these
                // dialogs modal for the caller.
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                // Thread start failures are only logged. The method then reports UnkownReason
                // because no result was stored.
                System.Console.WriteLine(ex.Message);
            }

            // Stopping the sound here covers a dialog that closed through its time-out without any
            // user interaction.
            this.StopSound();

            // UnkownReason is returned when the dialog thread ended without storing a result, for
            // example because it failed while building the view.
            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                retVal = (int)this.DialogResults[threadId].ReturnCode;
                this.DialogResults[threadId].Dispose();
            }

            try
            {
                // Setting the slot back to null makes it free again for GetThreadId.
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            // Every dialog call ends with a full collection and a working-set trim, so each call
            // costs a forced GC.
            FlushMemory();
            return retVal;
        }

        /// <summary>
        /// Pops up a message dialog box for the user.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intIconType">Sets the Error Icon.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_intTimeOut">Time (in seconds) for which the user has to answer, otherwise the dialog will interpret an "Cancel" Return-value.</param>
        /// <param name="i_strMessage">Sets the Message of the Dialog.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int MessageDialog(string i_strDialogTitle,
                                int i_intIconType,
                                int i_intButtonType,
                                string[] i_arrButtonCaptions,
                                int i_intDialogHeight,
                                int i_intDialogWidth,
                                int i_intFixedSize,
                                int i_intTimeOut,
                                string i_strMessage,
                                int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            var messageDialogViewModel = new MessageDialogViewModel()
            {
                Buttontype = (ButtonFactory.DialogButtons)i_intButtonType,
                MessageString = i_strMessage,
                IconImageSource = ImagesHelper.GetStandardIcon(
                                        this.PathToIconSet,
                                        ImagesHelper.IconResolution.Resolution64x64,
                                        this.ConvertToImageType(i_intIconType))
            };
            messageDialogViewModel.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);
            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = messageDialogViewModel,
                TimeOut = i_intTimeOut,
                ClassName = typeof(MessageDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread, 512);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].IsBackground = false;
                this.DialogThreads[threadId].Name = nameof(MessageDialog);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();
            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                retVal = (int)this.DialogResults[threadId].ReturnCode;
                this.DialogResults[threadId].Dispose();
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            FlushMemory();

            return retVal;
        }

        /// <summary>
        /// Pops up a message dialog with a custom image for the user.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intIconType">Sets the Error Icon.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_intTimeOut">Time (in seconds) for which the user has to answer, otherwise the dialog will interpret an "Cancel" Return-value.</param>
        /// <param name="i_strLoadingText">Sets the Message of the Dialog.</param>
        /// <param name="i_strImage">Sets a path for the image included in the Dialog.</param>
        /// <param name="i_intMaxImageWidth">Sets the max width of the image included.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int MessageDialogWithImage(string i_strDialogTitle,
                                            int i_intIconType,
                                            int i_intButtonType,
                                            string[] i_arrButtonCaptions,
                                            int i_intDialogHeight,
                                            int i_intDialogWidth,
                                            int i_intFixedSize,
                                            int i_intTimeOut,
                                            string i_strLoadingText,
                                            string i_strImage,
                                            int i_intMaxImageWidth,
                                            int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!this.IsInitialized)
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            var buttonType = (ButtonFactory.DialogButtons)i_intButtonType;

            var messageWithImageDialogViewModel = new MessageDialogWithImageViewModel()
            {
                Buttontype = buttonType,
                MaxImageWidth = i_intMaxImageWidth,
                TopLeftImageSource = ImagesHelper.GetStandardIcon(
                                        this.PathToIconSet,
                                        ImagesHelper.IconResolution.Resolution64x64,
                                        this.ConvertToImageType(i_intIconType)),
                BottomLeftImageUri = i_strImage,
                LoadingText = i_strLoadingText
            };
            messageWithImageDialogViewModel.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                TimeOut = i_intTimeOut,
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = messageWithImageDialogViewModel,
                ClassName = typeof(MessageDialogWithImageView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                // A default stack size is used and IsBackground is left at its default. Threads
                // created with new Thread are foreground threads.
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                retVal = (int)this.DialogResults[threadId].ReturnCode;
                this.DialogResults[threadId].Dispose();
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            // No FlushMemory runs here, unlike in ErrorDialog.
            return retVal;
        }

        /// <summary>
        /// Pops up a Input dialog box for the user.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intIconType">Sets the Error Icon.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_intTimeOut">Time (in seconds) for which the user has to answer, otherwise the dialog will interpret an "Cancel" Return-value.</param>
        /// <param name="i_strMessage">Sets the Message of the Dialog.</param>
        /// <param name="i_strErrorMessage">If input validation and this message is not empty, error message will appermessage validate your input.</param>
        /// <param name="o_strBlindEntry">Saves the entry recieved from the Input Dialog.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Saved in Entry.</returns>
        [ComVisible(true)]
        public int DoubleInputDialog(string i_strDialogTitle,
                                    int i_intIconType,
                                    int i_intButtonType,
                                    string[] i_arrButtonCaptions,
                                    int i_intDialogHeight,
                                    int i_intDialogWidth,
                                    int i_intFixedSize,
                                    int i_intTimeOut,
                                    string i_strMessage,
                                    string i_strErrorMessage,
                                    ref string o_strBlindEntry,
                                    int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            // The double input dialog never shows an icon. i_intIconType is not used.
            ImageSource imageSource = null;

            var doubleInputDialogViewModel = new DoubleInputDialogViewModel()
            {
                Buttontype = (ButtonFactory.DialogButtons)i_intButtonType,
                MessageString = i_strMessage,
                IconImageSource = imageSource,
                LabelTop = this.DoubleInputDialogLabelLocalization[0],
                LabelBottom = this.DoubleInputDialogLabelLocalization[1],
                ErrorMessage = i_strErrorMessage
            };
            doubleInputDialogViewModel.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);
            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = doubleInputDialogViewModel,
                TimeOut = i_intTimeOut,
                ClassName = typeof(DoubleInputDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread, 512);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].IsBackground = false;
                this.DialogThreads[threadId].Name = nameof(DoubleInputDialog);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                retVal = (int)this.DialogResults[threadId].ReturnCode;
                // The entry is returned only for a positive button. Any other button, or a
                // time-out, gives an empty string.
                if (ButtonFactory.IsPositiveButtonState(this.DialogResults[threadId].ReturnCode))
                {
                    o_strBlindEntry = this.DialogResults[threadId].Message ?? string.Empty;
                }
                else
                {
                    o_strBlindEntry = string.Empty;
                }

                this.DialogResults[threadId].Dispose();
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            FlushMemory();

            return retVal;
        }

        /// <summary>
        /// Pops up a Login dialog box for the user.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intIconType">Sets the Error Icon.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_intTimeOut">Time (in seconds) for which the user has to answer, otherwise the dialog will interpret an "Cancel" Return-value.</param>
        /// <param name="i_strMessage">Sets the Message of the Dialog.</param>
        /// <param name="i_intEncription">Interger that determinite the encryption mode for the password</param>
        /// <param name="i_intEncoding">Interger that determinite the encoding mode for the password</param>
        /// <param name="i_intEncodingCodepage">Value that determinite the encoding codepage for the password</param>
        /// <param name="o_strUserName">Saves the user name recieved from the Login dialog.</param>
        /// <param name="o_strHexUserPassword">Saves the password in hexidecimal.</param>
        /// <param name="o_arrUserPasswordBytes">Saves the password in a byte array.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Saves User Entry Data.</returns>
        [ComVisible(true)]
        public int LoginDialog(string i_strDialogTitle,
                               int i_intIconType,
                               int i_intButtonType,
                               string[] i_arrButtonCaptions,
                               int i_intDialogHeight,
                               int i_intDialogWidth,
                               int i_intFixedSize,
                               int i_intTimeOut,
                               string i_strMessage,
                               int i_intEncription,
                               int i_intEncoding,
                               int i_intEncodingCodepage,
                               out string o_strUserName,
                               out string o_strHexUserPassword,
                               out byte[] o_arrUserPasswordBytes,
                               int i_intWindowType)
        {
            // Initially, nullify our 'out' parameters in case we don't get there
            o_strUserName = string.Empty;
            o_strHexUserPassword = string.Empty;
            o_arrUserPasswordBytes = new byte[0];

            // Setup default 'out' values
            var pwdhashingalgo = Cryptography.None;
            // These values are overwritten by both switch statements below or the method returns
            // first, so the defaults are never shown in the dialog.
            var encoding = DialogViewModels.Encoding.UTF16;

            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            ImageSource imageSource = null;

            // The encoding codes are 1 ASCII, 2 UTF-7, 3 UTF-8, 4 UTF-16, 5 UTF-16 big-endian, 6
            // UTF-32, 7 system default and 8 user code page. Any other value returns
            // InvalidArgument before a dialog opens.
            switch (i_intEncoding)
            {
                case 0x01:
                    encoding = DialogViewModels.Encoding.ASCII;
                    break;
                case 0x02:
                    encoding = DialogViewModels.Encoding.UTF7;
                    break;
                case 0x03:
                    encoding = DialogViewModels.Encoding.UTF8;
                    break;
                case 0x04:
                    encoding = DialogViewModels.Encoding.UTF16;
                    break;
                case 0x05:
                    encoding = DialogViewModels.Encoding.UTF16BigEndian;
                    break;
                case 0x06:
                    encoding = DialogViewModels.Encoding.UTF32;
                    break;
                case 0x07:
                    encoding = DialogViewModels.Encoding.Default;
                    break;
                case 0x08:
                    encoding = DialogViewModels.Encoding.User;
                    try
                    {
                        // Encoding.GetEncoding throws for an unknown code page, so an invalid
                        // i_intEncodingCodepage is rejected here instead of inside the dialog.
                        System.Text.Encoding.GetEncoding(i_intEncodingCodepage);
                    }
                    catch
                    {
                        return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidArgument);
                    }
                    break;
                default:
                    return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidArgument);
            }

            // The hash codes are 1 none, 2 MD5, 3 SHA-1, 4 SHA-256, 5 SHA-384 and 6 SHA-512.
            // Anything else returns InvalidArgument.
            switch (i_intEncription)
            {
                case 0x01:
                    pwdhashingalgo = Cryptography.None;
                    break;
                case 0x02:
                    pwdhashingalgo = Cryptography.MD5;
                    break;
                case 0x03:
                    pwdhashingalgo = Cryptography.SHA1;
                    break;
                case 0x04:
                    pwdhashingalgo = Cryptography.SHA256;
                    break;
                case 0x05:
                    pwdhashingalgo = Cryptography.SHA384;
                    break;
                case 0x06:
                    pwdhashingalgo = Cryptography.SHA512;
                    break;
                default:
                    return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidArgument);
            }

            Console.WriteLine("Encoding: {0}", encoding);
            Console.WriteLine("Encryption: {0}", pwdhashingalgo);
            var loginDialogViewModel = new LoginDialogViewModel()
            {
                Buttontype = (ButtonFactory.DialogButtons)i_intButtonType,
                MessageString = i_strMessage,
                IconImageSource = imageSource,
                LabelTop = this.LoginDialogLabelLocalization[0],
                LabelBottom = this.LoginDialogLabelLocalization[1],
                PasswordEncription = pwdhashingalgo,
                PasswordEncoding = encoding,
                PasswordEncodingCodepage = i_intEncodingCodepage,
            };
            loginDialogViewModel.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = loginDialogViewModel,
                TimeOut = i_intTimeOut,
                ClassName = typeof(LoginDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread, 512);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].IsBackground = false;
                this.DialogThreads[threadId].Name = "LoginInputDialog";
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                // The returned object is expected to be an array of user name, hex password and
                // password bytes, in that order. It is read only for a positive button. Otherwise
                // the empty defaults set at the top remain.
                if (this.DialogResults[threadId].Object != null && ButtonFactory.IsPositiveButtonState(this.DialogResults[threadId].ReturnCode))
                {
                    object[] returnedObjects = this.DialogResults[threadId].Object as object[];
                    o_strUserName = returnedObjects[0] as string;
                    o_strHexUserPassword = returnedObjects[1] as string;
                    o_arrUserPasswordBytes = returnedObjects[2] as byte[];
                }
                
                // The slot is freed before the return code is read. The code is still available
                // because DialogResults is indexed separately.
                this.DialogThreads[threadId] = null; ////fix bug- "crashing the dialog" after OK press.
                FlushMemory();

                retVal = (int)this.DialogResults[threadId].ReturnCode;
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            FlushMemory();

            return retVal;
        }

        /// <summary>
        /// Pops up a List dialog box for the user.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intIconType">Sets the Error Icon.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_intTimeOut">Time (in seconds) for which the user has to answer, otherwise the dialog will interpret an "Cancel" Return-value.</param>
        /// <param name="i_strTopText">Sets a Text for the upper region of the Dialog box.</param>
        /// <param name="i_strBottomText">Sets a Text for the lower region of the Dialog..</param>
        /// <param name="i_arrListValues">Sets a value list for the Dialog box.</param>
        /// <param name="i_intMandatorySelection">Determines if a selection is Mandatory or not.</param>
        /// <param name="i_intListType">Determines if a list is only Optical or has options.</param>
        /// <param name="o_strSelection">Saves the string of items selected.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Saves Selection.</returns>
        [ComVisible(true)]
        public int ListDialog(string i_strDialogTitle,
                              int i_intIconType,
                              int i_intButtonType,
                              string[] i_arrButtonCaptions,
                              int i_intDialogHeight,
                              int i_intDialogWidth,
                              int i_intFixedSize,
                              int i_intTimeOut,
                              string i_strTopText,
                              string i_strBottomText,
                              string[] i_arrListValues,
                              int i_intMandatorySelection,
                              int i_intListType,
                              ref string o_strSelection,
                              int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            // A null or empty list is rejected with -1 before any dialog opens.
            if ((i_arrListValues == null) || (i_arrListValues.Length == 0))
            {
                return this.ReleaseThreadId(threadId, -1);
            }

            var buttons = (ButtonFactory.DialogButtons)i_intButtonType;
            var contextString = new ObservableCollection<ListSelectHelper>();

            foreach (var modeString in i_arrListValues)
            {
                // ID is the position in the input array, starting at 0, so duplicate labels still
                // get distinct IDs.
                contextString.Add(new ListSelectHelper { ID = contextString.Count, Label = modeString });
            }

            ImageSource imageSource = null;
            // An unknown icon code makes ConvertToImageType throw. That is caught here, and the
            // list dialog opens without an icon.
            try
            {
                imageSource = ImagesHelper.GetStandardIcon(
                                                    this.PathToIconSet,
                                                    ImagesHelper.IconResolution.Resolution64x64,
                                                    this.ConvertToImageType(i_intIconType));
            }
            catch (Exception ex)
            {
                //// We use the try catch block only to get rid of the exception. 
                //// The Dialog should be displayed without image anyway
                if (ex.InnerException != null)
                {
                   System.Diagnostics.Trace.WriteLine(ex.InnerException);
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
            }


            var model = new ListDialogViewModel
            {
                Buttontype = buttons,
                IconImageSource = imageSource,
                ListBoxDataContext = contextString,
                TextTop = i_strTopText,
                TextBottom = i_strBottomText,
                HaveToChooseValue = Convert.ToBoolean(i_intMandatorySelection)
            };
            model.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                TimeOut = i_intTimeOut,
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = model,
                ClassName = i_intListType == 0 ? typeof(ListDialogView).FullName : typeof(ListSelectDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Name = nameof(ListDialog);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                // A selection is reported only when a positive button was pressed. In every other
                // case the output is cleared. When a positive result holds no ListSelectHelper,
                // o_strSelection keeps the caller's value.
                if (ButtonFactory.IsPositiveButtonState(this.DialogResults[threadId].ReturnCode))
                {
                    var returnString = this.DialogResults[threadId].Object as ListSelectHelper;
                    if (returnString != null)
                    {
                        o_strSelection = returnString.Label;
                    }
                }
                else
                {
                    o_strSelection = string.Empty;
                }

                retVal = (int)this.DialogResults[threadId].ReturnCode;
                this.DialogResults[threadId].Dispose();
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            return retVal;
        }

        /// <summary>
        /// Pops up a List dialog box for the user.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_intTimeOut">Time (in seconds) for which the user has to answer, otherwise the dialog will interpret an "Cancel" Return-value.</param>
        /// <param name="i_strTopText">Sets a Text for the upper region of the Dialog box.</param>
        /// <param name="i_strBottomText">Sets a Text for the lower region of the Dialog..</param>
        /// <param name="i_arrListValues">Sets a value list for the Dialog box.</param>
        /// <param name="i_intMandatorySelection">Determines if a selection is Mandatory or not.</param>
        /// <param name="i_intListType">Determines if a list is only Optical or has options.</param>
        /// <param name="o_strSelection">Saves the string of items selected.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Saves Selection.</returns>
        [ComVisible(true)]
        public int ListSelectDialog(string i_strDialogTitle,
                                    int i_intButtonType,
                                    string[] i_arrButtonCaptions,
                                    int i_intDialogHeight,
                                    int i_intDialogWidth,
                                    int i_intFixedSize,
                                    int i_intTimeOut,
                                    string i_strTopText,
                                    string i_strBottomText,
                                    string[] i_arrListValues,
                                    int i_intMandatorySelection,
                                    int i_intListType,
                                    ref string o_strSelection,
                                    int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            if ((i_arrListValues == null) || (i_arrListValues.Length == 0))
            {
                return this.ReleaseThreadId(threadId, -1);
            }

            var buttons = (ButtonFactory.DialogButtons)i_intButtonType;
            var contextString = new ObservableCollection<ListSelectHelper>();

            foreach (var modeString in i_arrListValues)
            {
                contextString.Add(new ListSelectHelper { ID = contextString.Count, Label = modeString });
            }

            // This variant never shows an icon.
            ImageSource imageSource = null;

            var model = new ListDialogViewModel
            {
                Buttontype = buttons,
                IconImageSource = imageSource,
                ListBoxDataContext = contextString,
                TextTop = i_strTopText,
                TextBottom = i_strBottomText,
                HaveToChooseValue = Convert.ToBoolean(i_intMandatorySelection)
            };
            model.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                TimeOut = i_intTimeOut,
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = model,
                ClassName = i_intListType == 0 ? typeof(ListDialogView).FullName : typeof(ListSelectDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Name = nameof(ListSelectDialog);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                if (ButtonFactory.IsPositiveButtonState(this.DialogResults[threadId].ReturnCode))
                {
                    var returnString = this.DialogResults[threadId].Object as ListSelectHelper;
                    if (returnString != null)
                    {
                        o_strSelection = returnString.Label;
                    }
                }
                else
                {
                    o_strSelection = string.Empty;
                }

                retVal = (int)this.DialogResults[threadId].ReturnCode;
                this.DialogResults[threadId].Dispose();
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            return retVal;
        }

        /// <summary>
        /// Pops up a Loading Dialog Box.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_intTimeOut">Time (in seconds) for which the user has to answer, otherwise the dialog will interpret an "Cancel" Return-value.</param>
        /// <param name="i_strTopText">Sets a Text for the upper region of the Dialog box.</param>
        /// <param name="i_strBottomText">Sets a Text for the lower region of the Dialog..</param>
        /// <param name="i_strTopLeftImage">Sets the source of the upper image of the Dialog.</param>
        /// <param name="i_strBottomLeftImage">Sets the source of the lower image of the Dialog.</param>
        /// <param name="i_intMaxImageWidth">Sets the max width of the images included.</param>
        /// <param name="i_inputListLabels">Sets a Text for the list boxes.</param>
        /// <param name="i_inputListLiquids">Sets a Text for the list boxes.</param>
        /// <param name="i_inputListUnits">Sets a Text for the list boxes.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int LoadingDialog(string i_strDialogTitle,
                                 int i_intButtonType,
                                 string[] i_arrButtonCaptions,
                                 int i_intDialogHeight,
                                 int i_intDialogWidth,
                                 int i_intFixedSize,
                                 int i_intTimeOut,
                                 string i_strTopText,
                                 string i_strBottomText,
                                 string i_strTopLeftImage,
                                 string i_strBottomLeftImage,
                                 int i_intMaxImageWidth,
                                 string[] i_inputListLabels,
                                 string[] i_inputListLiquids,
                                 string[] i_inputListUnits,
                                 int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            // All three arrays must be non-null and the same length. Otherwise the call returns
            // InstructionsComputationError without opening a dialog. Row j is built from element j
            // of each array.
            int labelCount = i_inputListLabels.Length;
            int liquidCount = i_inputListLiquids.Length;
            int unitCount = i_inputListUnits.Length;
            if ((labelCount != liquidCount) || (labelCount != unitCount) || (liquidCount != unitCount))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InstructionsComputationError);
            }

            var contextString = new ObservableCollection<Helper.ViewModels.InputListHelper.InputListObject>();
            //// Converts the InputListObjects into ObservableCollections
            for (int j = 0; j < labelCount; j++)
            {
                contextString.Add(new Helper.ViewModels.InputListHelper.InputListObject(i_inputListLabels[j], i_inputListLiquids[j], i_inputListUnits[j], null));
            }

            // Headers fall back to English when fewer than three were set.
            if ((this.LoadingListColumnHeaders == null) || (this.LoadingListColumnHeaders.Length < 3))
            {
                this.LoadingListColumnHeaders = new[] { "Position", "Quantity", "Description" };
            }

            var buttonType = (ButtonFactory.DialogButtons)i_intButtonType;

            var loadingDialogViewModel = new LoadingDialogViewModel()
            {
                Buttontype = buttonType,
                MaxImageWidth = i_intMaxImageWidth,
                TopImageUri = i_strTopLeftImage,
                BottomImageUri = i_strBottomLeftImage,
                TopText = i_strTopText,
                BottomText = i_strBottomText,
                ListViewDataContext = contextString,
                HeaderPosition = this.LoadingListColumnHeaders[0],
                HeaderLiquid = this.LoadingListColumnHeaders[1],
                HeaderVolume = this.LoadingListColumnHeaders[2]
            };
            loadingDialogViewModel.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                TimeOut = i_intTimeOut,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = loadingDialogViewModel,
                ClassName = typeof(DialogViews.LoadingDialog).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                // The new thread takes the place of the reservation from GetThreadId; clearing the
                // slot first would let another call take it in between.
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join(); // Waits till the Dialog fully Closed
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            var retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                retVal = (int)this.DialogResults[threadId].ReturnCode;
                this.DialogResults[threadId].Dispose();
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            FlushMemory();

            return retVal;
        }

        /// <summary>
        /// Pops up a CheckBox Dialog.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_strTextTop">Sets a Text for the upper region of the Dialog box.</param>
        /// <param name="i_strTextBottom">Sets a Text for the lower region of the Dialog..</param>
        /// <param name="i_arrLabels">Sets a Text for the list boxes.</param>
        /// <param name="i_arrTooltips">Sets a Text for the tool tips of labels.</param>
        /// <param name="i_arrIsEditable">Sets editable or not.</param>
        /// <param name="io_arrIsSelected">Determines if a selection was make or not.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int CheckBoxDialog(string i_strDialogTitle,
                                int i_intButtonType,
                                string[] i_arrButtonCaptions,
                                int i_intDialogHeight,
                                int i_intDialogWidth,
                                int i_intFixedSize,
                                string i_strTextTop,
                                string i_strTextBottom,
                                string[] i_arrLabels,
                                string[] i_arrTooltips,
                                int[] i_arrIsEditable,
                                ref int[] io_arrIsSelected,
                                int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            // The editable flags are compared with the labels. If their lengths differ from the
            // label count, or the selected flags differ, both flag arrays are dropped and every
            // row uses the defaults: editable and not selected.
            int labelCount = i_arrLabels.Length;
            int toolTipCount = i_arrIsEditable.Length;
            int isSelectedCount = io_arrIsSelected.Length;
            if ((labelCount != toolTipCount) || (isSelectedCount != labelCount))
            {
                i_arrIsEditable = null;
                io_arrIsSelected = null;
                // A count of 0 makes the result copy below allocate a new output array sized to
                // the returned list.
                isSelectedCount = 0;
            }

            var contextString = new ObservableCollection<Helper.ViewModels.CheckBoxListHelper.CheckBoxListObject>();
            for (int j = 0; j < labelCount; j++)
            {
                try
                {
                    // Tooltips may be missing or shorter than the labels. GetArrayMember then
                    // supplies an empty tooltip.
                    contextString.Add(new Helper.ViewModels.CheckBoxListHelper.CheckBoxListObject(
                        j,
                        i_arrLabels[j],
                        QuasavelDialogs.GetArrayMember<string>(i_arrTooltips, j, string.Empty),
                        QuasavelDialogs.GetArrayMember<bool>(i_arrIsEditable, j, true, Convert.ToBoolean),
                        QuasavelDialogs.GetArrayMember<bool>(io_arrIsSelected, j, false, Convert.ToBoolean)));
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);

                    // We get only into an exception if dialog wants to access an index which not exist
                    // because the referred array are incoherent
                    return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidArgument);
                }
            }

            var buttonType = (ButtonFactory.DialogButtons)i_intButtonType;

            var checkBoxInputDialogViewModel = new CheckBoxDialogViewModel()
            {
                Buttontype = buttonType,
                HeaderLocalization = this.CheckBoxColumnHeaders,
                ListViewDataContext = contextString,
                TextTop = i_strTextTop,
                TextBottom = i_strTextBottom
            };
            checkBoxInputDialogViewModel.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = checkBoxInputDialogViewModel,
                ClassName = typeof(CheckBoxDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread, 512);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                if (this.DialogResults[threadId].Object != null && ButtonFactory.IsPositiveButtonState(this.DialogResults[threadId].ReturnCode))
                {
                    var list = (ObservableCollection<Helper.ViewModels.CheckBoxListHelper.CheckBoxListObject>)this.DialogResults[threadId].Object;

                    // The output array is replaced when its size does not match the returned rows.
                    // For three rows and an input of length 3, the caller's array is filled in
                    // place.
                    if ((isSelectedCount <= 0) || (isSelectedCount != list.Count))
                    {
                        io_arrIsSelected = new int[list.Count];
                    }

                    int counter = 0;
                    foreach (var element in list)
                    {
                        if (io_arrIsSelected != null)
                        {
                            if (io_arrIsSelected.Length - 1 < counter)
                            {
                                break;
                            }

                            // Selection flags are written back as 1 or 0 in row order.
                            io_arrIsSelected[counter++] = Convert.ToInt32(element.IsSelected);
                        }
                    }
                }

                this.DialogThreads[threadId] = null; ////fix bug- "crashing the dialog" after OK press.
                FlushMemory();

                retVal = (int)this.DialogResults[threadId].ReturnCode;
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            return retVal;
        }

        /// <summary>
        /// Pops up a RadioButton Dialog.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_strTextTop">Sets a Text for the upper region of the Dialog box.</param>
        /// <param name="i_strTextBottom">Sets a Text for the lower region of the Dialog..</param>
        /// <param name="i_arrLabels">Sets a Text for the list boxes.</param>
        /// <param name="i_arrTooltips">Sets a Text for the tool tips of labels.</param>
        /// <param name="i_arrIsEditable">Sets editable or not.</param>
        /// <param name="io_arrIsSelected">Determines if a selection was make or not.</param>
        /// <param name="i_arrGroupName">Determines which Group.</param>
        /// <param name="i_intWrapOrientation">Determine LayOut.</param>
        /// <param name="i_intSortDirection">Gets Sort Direction.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int RadioButtonDialog(string i_strDialogTitle,
                               int i_intButtonType,
                               string[] i_arrButtonCaptions,
                               int i_intDialogHeight,
                               int i_intDialogWidth,
                               int i_intFixedSize,
                               string i_strTextTop,
                               string i_strTextBottom,
                               string[] i_arrLabels,
                               string[] i_arrTooltips,
                               int[] i_arrIsEditable,
                               ref int[] io_arrIsSelected,
                               string[] i_arrGroupName,
                               int i_intWrapOrientation,
                               int i_intSortDirection,
                               int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            int labelCount = i_arrLabels != null ? i_arrLabels.Length : 0;
            int toolTipCount = i_arrTooltips != null ? i_arrTooltips.Length : 0;
            int isEditableCount = i_arrIsEditable != null ? i_arrIsEditable.Length : 0;
            int isSelectedCount = io_arrIsSelected != null ? io_arrIsSelected.Length : 0;
            int groupNameCount = i_arrGroupName != null ? i_arrGroupName.Length : 0;

            // At least one label is required. Every other array is made to match the label count
            // below.
            if (labelCount <= 0)
            {
                return this.ReleaseThreadId(threadId, -1);
            }

            // Tooltips or editable flags of the wrong length are dropped entirely rather than
            // padded, and the defaults apply per row.
            if (labelCount != toolTipCount)
            {
                i_arrTooltips = null;
            }

            if (labelCount != isEditableCount)
            {
                i_arrIsEditable = null;
            }

            // When the selected flags do not match the label count, a zeroed array replaces them.
            // The one-per-group rule below then selects the first item of each group.
            if (labelCount != isSelectedCount)
            {
                isSelectedCount = labelCount;
                io_arrIsSelected = new int[labelCount];
            }

            // Missing or mismatched group names become one shared default group, so every item
            // ends up in a single radio group.
            if (labelCount != groupNameCount)
            {
                i_arrGroupName = new string[labelCount];
                groupNameCount = labelCount;
            }

            // Blank names join the default group, so {"A", "", " "} becomes {"A", "Group
            // (default)", "Group (default)"}.
            for (int i = 0; i < groupNameCount; i++)
            {
                if (string.IsNullOrWhiteSpace(i_arrGroupName[i]))
                {
                    i_arrGroupName[i] = "Group (default)";
                }
            }

            var groupRegister = new List<string>();

            // Sets only one  option for every distinct groupname within the fiven data  
            for (int i = 0; i < isSelectedCount; i++)
            {
                // if current element is selected and group is not in register 
                // -> add it to register
                if ((io_arrIsSelected[i] == 1) && (groupRegister.IndexOf(i_arrGroupName[i]) < 0))
                {
                    groupRegister.Add(i_arrGroupName[i]);
                }
                else if ((io_arrIsSelected[i] == 1) && (groupRegister.IndexOf(i_arrGroupName[i]) >= 0))
                {
                    // if current element is selected and exist in register 
                    // -> delete the option to select current element
                    io_arrIsSelected[i] = 0;
                }
            }

            // The second pass selects the first item of any group that still has no selection.
            // Continuing the example, {1, 0, 0} becomes {1, 0, 1}. Afterwards each group has
            // exactly one selected item.
            for (int i = 0; i < isSelectedCount; i++)
            {
                // If current option does not exist in register -> add and select it
                if (groupRegister.IndexOf(i_arrGroupName[i]) < 0)
                {
                    groupRegister.Add(i_arrGroupName[i]);
                    io_arrIsSelected[i] = 1;
                }
            }

            // Each item gets a 1-based group number in order of first appearance. Groups {B, A, B}
            // become {1, 2, 2}, so the number counts distinct names seen so far rather than
            // identifying a name.
            int[] sortedGroup = new int[labelCount];
            int groupIndex = 0;
            groupRegister.Clear();
            for (int i = 0; i < groupNameCount; i++)
            {
                if (groupRegister.IndexOf(i_arrGroupName[i]) < 0)
                {
                    groupIndex++;
                    groupRegister.Add(i_arrGroupName[i]);
                }

                sortedGroup[i] = groupIndex;
            }

            var contextString = new ObservableCollection<Helper.ViewModels.RadioButtonListHelper.RadioButtonListObject>();
            for (int i = 0; i < labelCount; i++)
            {
                try
                {
                    contextString.Add(
                        new Helper.ViewModels.RadioButtonListHelper.RadioButtonListObject(
                            i,
                            QuasavelDialogs.GetArrayMember(i_arrLabels, i, string.Empty),
                            QuasavelDialogs.GetArrayMember(i_arrTooltips, i, string.Empty),
                            QuasavelDialogs.GetArrayMember(i_arrIsEditable, i, true, Convert.ToBoolean),
                            QuasavelDialogs.GetArrayMember(io_arrIsSelected, i, false, Convert.ToBoolean),
                            QuasavelDialogs.GetArrayMember(i_arrGroupName, i, "Group (default)"),
                            QuasavelDialogs.GetArrayMember(sortedGroup, i, 0),
                            0));
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);

                    // We get only into an exception if dialog wants to access an index which not exist
                    // because the referred array are incoherent
                    return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidArgument);
                }
            }

            var buttonType = (ButtonFactory.DialogButtons)i_intButtonType;

            var radioButtonInputDialogViewModel =
                new RadioButtonDialogViewModel()
                {
                    Buttontype = buttonType,
                    IconImageSource = null,
                    SortMethod = i_intSortDirection,
                    ListViewDataContext = contextString,
                    TextTop = i_strTextTop,
                    TextBottom = i_strTextBottom,
                    WrapOrientation = i_intWrapOrientation == 0 ? Orientation.Vertical : Orientation.Horizontal
                };

            radioButtonInputDialogViewModel.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = radioButtonInputDialogViewModel,
                ClassName = typeof(RadioButtonDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread, 512);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                if (this.DialogResults[threadId].Object != null && ButtonFactory.IsPositiveButtonState(this.DialogResults[threadId].ReturnCode))
                {
                    var list = (ObservableCollection<Helper.ViewModels.RadioButtonListHelper.RadioButtonListObject>)this.DialogResults[threadId].Object;

                    // When the input flags were replaced above, isSelectedCount already equals the
                    // label count, so the normalized array is filled in place.
                    if ((isSelectedCount <= 0) || (isSelectedCount != list.Count))
                    {
                        io_arrIsSelected = new int[list.Count];
                    }

                    int i = 0;
                    foreach (var element in list)
                    {
                        if (io_arrIsSelected.Length - 1 < i)
                        {
                            break;
                        }

                        io_arrIsSelected[i++] = Convert.ToInt32(element.IsSelected);
                    }
                }

                this.DialogThreads[threadId] = null; ////fix bug- "crashing the dialog" after OK press.
                FlushMemory();

                retVal = (int)this.DialogResults[threadId].ReturnCode;
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            FlushMemory();
            return retVal;
        }

        /// <summary>
        /// Pops up an Image and RadioButton Dialog.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_strTextTop">Sets a Text for the upper region of the Dialog box.</param>
        /// <param name="i_strTextBottom">Sets a Text for the lower region of the Dialog..</param>
        /// <param name="i_arrLabels">Sets a Text for the list boxes.</param>
        /// <param name="i_arrTooltips">Sets a Text for the tool tips of labels.</param>
        /// <param name="i_arrIsEditable">Sets editable or not.</param>
        /// <param name="i_arrImageSource">Determine Sourcelocation of the images aded to the dialog.</param>
        /// <param name="i_arrImageHeight">Sets the images height.</param>
        /// <param name="i_arrImageWidth">Sets the images width.</param>
        /// <param name="io_arrIsSelected">Determines if a selection was make or not.</param>
        /// <param name="i_arrGroupName">Determines which Group.</param>
        /// <param name="i_intWrapOrientation">Determine LayOut.</param>
        /// <param name="i_intSortDirection">Gets Sort Direction.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int ImageRadioButtonDialog(string i_strDialogTitle,
                                  int i_intButtonType,
                                  string[] i_arrButtonCaptions,
                                  int i_intDialogHeight,
                                  int i_intDialogWidth,
                                  int i_intFixedSize,
                                  string i_strTextTop,
                                  string i_strTextBottom,
                                  string[] i_arrLabels,
                                  string[] i_arrTooltips,
                                  int[] i_arrIsEditable,
                                  string[] i_arrImageSource,
                                  int[] i_arrImageHeight,
                                  int[] i_arrImageWidth,
                                  ref int[] io_arrIsSelected,
                                  string[] i_arrGroupName,
                                  int i_intWrapOrientation,
                                  int i_intSortDirection,
                                  int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            // Same normalization as RadioButtonDialog. The image arrays are handled separately
            // below.
            int labelCount = i_arrLabels != null ? i_arrLabels.Length : 0;
            int toolTipCount = i_arrTooltips != null ? i_arrTooltips.Length : 0;
            int isEditableCount = i_arrIsEditable != null ? i_arrIsEditable.Length : 0;
            int isSelectedCount = io_arrIsSelected != null ? io_arrIsSelected.Length : 0;
            int groupNameCount = i_arrGroupName != null ? i_arrGroupName.Length : 0;
            int sourceCount = i_arrImageSource != null ? i_arrImageSource.Length : 0;
            int heightCount = i_arrImageHeight != null ? i_arrImageHeight.Length : 0;
            int widthCount = i_arrImageWidth != null ? i_arrImageWidth.Length : 0;

            if (labelCount <= 0)
            {
                return this.ReleaseThreadId(threadId, -1);
            }

            if (labelCount != toolTipCount)
            {
                i_arrTooltips = null;
            }

            if (labelCount != isEditableCount)
            {
                i_arrIsEditable = null;
            }

            if (labelCount != isSelectedCount)
            {
                isSelectedCount = labelCount;
                io_arrIsSelected = new int[labelCount];
            }

            if (labelCount != groupNameCount)
            {
                i_arrGroupName = new string[labelCount];
                groupNameCount = labelCount;
            }

            for (int i = 0; i < groupNameCount; i++)
            {
                if (string.IsNullOrWhiteSpace(i_arrGroupName[i]))
                {
                    i_arrGroupName[i] = "Group (default)";
                }
            }

            var groupRegister = new List<string>();

            // Sets only one  option for every distinct groupname within the fiven data  
            for (int i = 0; i < isSelectedCount; i++)
            {
                // if current element is selected and group is not in register 
                // -> add it to register
                if ((io_arrIsSelected[i] == 1) && (groupRegister.IndexOf(i_arrGroupName[i]) < 0))
                {
                    groupRegister.Add(i_arrGroupName[i]);
                }
                else if ((io_arrIsSelected[i] == 1) && (groupRegister.IndexOf(i_arrGroupName[i]) >= 0))
                {
                    // if current element is selected and exist in register 
                    // -> delete the option to select current element
                    io_arrIsSelected[i] = 0;
                }
            }

            for (int i = 0; i < isSelectedCount; i++)
            {
                // If current option does not exist in register -> add and select it
                if (groupRegister.IndexOf(i_arrGroupName[i]) < 0)
                {
                    groupRegister.Add(i_arrGroupName[i]);
                    io_arrIsSelected[i] = 1;
                }
            }

            int[] sortedGroup = new int[labelCount];
            int groupIndex = 0;
            groupRegister.Clear();
            for (int i = 0; i < groupNameCount; i++)
            {
                if (groupRegister.IndexOf(i_arrGroupName[i]) < 0)
                {
                    groupIndex++;
                    groupRegister.Add(i_arrGroupName[i]);
                }

                sortedGroup[i] = groupIndex;
            }

            // This loop indexes the image source, width and height arrays directly, so all three
            // must be non-null and at least as long as the source array. Missing or unreadable
            // image paths are replaced with the bundled placeholder image.
            for (int i = 0; i < i_arrImageSource.Length; i++)
            {
                try
                {
                    if (!File.Exists(i_arrImageSource[i]))
                    {
                        i_arrImageSource[i] = "pack://application:,,,/Quasavel.Garsavo.VectorCustomDialogs;component/Images/nullimage.png";
                    }
                }

                catch
                {
                    i_arrImageSource[i] = "pack://application:,,,/Quasavel.Garsavo.VectorCustomDialogs;component/Images/nullimage.png";
                }

                // Sizes are clamped to 40..500 pixels, so 10 becomes 40 and 800 becomes 500. The
                // caller's arrays are changed in place.
                i_arrImageWidth[i] = i_arrImageWidth[i] < 40 ? 40 : i_arrImageWidth[i]; //// Minimum Width
                i_arrImageWidth[i] = i_arrImageWidth[i] > 500 ? 500 : i_arrImageWidth[i]; //// Maximum Width
                i_arrImageHeight[i] = i_arrImageHeight[i] < 40 ? 40 : i_arrImageHeight[i]; //// Minimum Height
                i_arrImageHeight[i] = i_arrImageHeight[i] > 500 ? 500 : i_arrImageHeight[i]; //// Maximum Height
            }

            var contextString = new ObservableCollection<Helper.ViewModels.RadioButtonListHelper.RadioButtonListObject>();
            for (int i = 0; i < labelCount; i++)
            {
                try
                {
                    contextString.Add(
                        new Helper.ViewModels.RadioButtonListHelper.RadioButtonListObject(
                            i,
                            QuasavelDialogs.GetArrayMember(i_arrLabels, i, string.Empty),
                            QuasavelDialogs.GetArrayMember(i_arrTooltips, i, string.Empty),
                            QuasavelDialogs.GetArrayMember(i_arrImageSource, i, string.Empty),
                            QuasavelDialogs.GetArrayMember(i_arrImageHeight, i, 100),
                            QuasavelDialogs.GetArrayMember(i_arrImageWidth, i, 100),
                            QuasavelDialogs.GetArrayMember(i_arrIsEditable, i, true, Convert.ToBoolean),
                            QuasavelDialogs.GetArrayMember(io_arrIsSelected, i, false, Convert.ToBoolean),
                            QuasavelDialogs.GetArrayMember(i_arrGroupName, i, "Group (default)"),
                            QuasavelDialogs.GetArrayMember(sortedGroup, i, 0),
                            0));
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);

                    // We get only into an exception if dialog wants to access an index which not exist
                    // because the referred array are incoherent
                    return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidArgument);
                }
            }

            var buttonType = (ButtonFactory.DialogButtons)i_intButtonType;

            var imageRadioButtonInputDialogViewModel =
                new ImageRadioButtonDialogViewModel()
                {
                    Buttontype = buttonType,
                    IconImageSource = null,
                    SortMethod = i_intSortDirection,
                    ListViewDataContext = contextString,
                    TextTop = i_strTextTop,
                    TextBottom = i_strTextBottom,
                    WrapOrientation = i_intWrapOrientation == 0 ? Orientation.Vertical : Orientation.Horizontal
                };

            imageRadioButtonInputDialogViewModel.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = imageRadioButtonInputDialogViewModel,
                ClassName = typeof(ImageRadioButtonDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread, 512);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                if (this.DialogResults[threadId].Object != null && ButtonFactory.IsPositiveButtonState(this.DialogResults[threadId].ReturnCode))
                {
                    var list = (ObservableCollection<Helper.ViewModels.RadioButtonListHelper.RadioButtonListObject>)this.DialogResults[threadId].Object;

                    if ((isSelectedCount <= 0) || (isSelectedCount != list.Count))
                    {
                        io_arrIsSelected = new int[list.Count];
                    }

                    int i = 0;
                    foreach (var element in list)
                    {
                        if (io_arrIsSelected.Length - 1 < i)
                        {
                            break;
                        }

                        io_arrIsSelected[i++] = Convert.ToInt32(element.IsSelected);
                    }
                }

                this.DialogThreads[threadId] = null; ////fix bug- "crashing the dialog" after OK press.
                FlushMemory();

                retVal = (int)this.DialogResults[threadId].ReturnCode;
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            FlushMemory();
            return retVal;
        }

        /// <summary>
        /// Pops up an Input Dialog.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_strTextTop">Sets a Text for the upper region of the Dialog box.</param>
        /// <param name="i_strTextBottom">Sets a Text for the lower region of the Dialog..</param>
        /// <param name="inputListLabels">Sets a Text for the list boxes.</param>
        /// <param name="inputListValues">Sets the Values for the list boxes.</param>
        /// <param name="inputListUnits">Sets a Text for an extra list box.</param>
        /// <param name="dataTypes">Sets the datatype to input.</param>
        /// <param name="ranges">Sets a range ti input depending on the datatype.</param>
        /// <param name="customToolTip">Sets a text for tool tips.</param>
        /// <param name="result">Showed in Dialog results of inputs.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int InputDialog(
            string i_strDialogTitle,
            int i_intButtonType,
            string[] i_arrButtonCaptions,
            int i_intDialogHeight,
            int i_intDialogWidth,
            int i_intFixedSize,
            string i_strTextTop,
            string i_strTextBottom,
            string[] inputListLabels,
            string[] inputListValues,
            string[] inputListUnits,
            int[] dataTypes,
            string[] ranges,
            string[] customToolTip,
            ref object[] result,
            int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            // All of labels, values, units, ranges and tooltips must be non-null, because their
            // lengths are read here without a check.
            int labelCount = inputListLabels.Length;
            int valueCount = inputListValues.Length;
            int unitCount = inputListUnits.Length;
            int rangesCount = ranges.Length;
            int tooltipCount = customToolTip.Length;

            // Labels, values and units must match in length. Otherwise -1 is returned.
            if ((labelCount != valueCount) || (labelCount != unitCount) || (valueCount != unitCount))
            {
                return this.ReleaseThreadId(threadId, -1);
            }

            // Tooltips of the wrong length are dropped entirely and every row gets an empty
            // tooltip.
            if (labelCount != tooltipCount)
            {
                customToolTip = null;
            }

            // Ranges are padded with empty strings to the value count. Extra ranges would run past
            // the end of the new array and throw here.
            if (rangesCount != valueCount)
            {
                string[] localRanges = new string[valueCount];     ////Checks if there are the same amount of range as input-rows
                localRanges.Initialize();
                for (int z = 0; z < localRanges.Length; z++)
                {
                    localRanges[z] = string.Empty;
                }

                for (int i = 0; i < rangesCount; i++)
                {
                    localRanges[i] = ranges[i];
                }

                ranges = localRanges;
            }

            var contextString = new ObservableCollection<Helper.ViewModels.InputListHelper.InputListObject>();
            for (int j = 0; j < labelCount; j++)
            {
                try
                {
                    // dataTypes is indexed without a length check. A short array makes this throw,
                    // and the call returns InvalidArgument.
                    contextString.Add(new Helper.ViewModels.InputListHelper.InputListObject(inputListLabels[j], inputListValues[j], inputListUnits[j], ranges[j], dataTypes[j], customToolTip != null ? customToolTip[j] : ""));
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);

                    // We get only into an exception if dialog wants to access an index which not exist
                    // because the referred array are incoherent
                    return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidArgument);
                }
            }

            var buttons = (ButtonFactory.DialogButtons)i_intButtonType;

            var inputDialogViewModel = new InputDialogViewModel()
            {
                Buttontype = buttons,
                HeaderLocalization = this.InputDialogColumnHeaders,
                DataTypes = dataTypes,
                Ranges = ranges,
                ListViewDataContext = contextString,
                TextTop = i_strTextTop,
                TextBottom = i_strTextBottom
            };

            inputDialogViewModel.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = inputDialogViewModel,
                ClassName = typeof(InputDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread, 512);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                if (this.DialogResults[threadId].Object != null)
                {
                    // Values are converted back only for Ok, Yes or Accept. For any other button,
                    // result is left as the caller passed it.
                    if ((this.DialogResults[threadId].ReturnCode == ButtonFactory.ButtonReturnValue.Ok)
                        || (this.DialogResults[threadId].ReturnCode == ButtonFactory.ButtonReturnValue.Yes)
                        || (this.DialogResults[threadId].ReturnCode == ButtonFactory.ButtonReturnValue.Accept))
                    {
                        var list = (ObservableCollection<Helper.ViewModels.InputListHelper.InputListObject>)this.DialogResults[threadId].Object;

                        // The output array is reallocated when its length does not match the row
                        // count. Otherwise the caller's array is filled in place.
                        if (result.Length != list.Count) //// check if their are coorelating length
                        {
                            result = new object[list.Count];
                        }

                        int count = 0;
                        foreach (var currentInput in list)
                        {
                            if (result.Length - 1 < count)
                            {
                                break;
                            }

                            // Type codes: 4 bool, 3 floating point, 1 integer. Any other code
                            // returns the text unchanged.
                            int type = dataTypes[count];
                            switch (type)
                            {
                                // Bool
                                case (int)InputFieldType.Boolean:
                                    bool res = false;
                                    if (currentInput.InputField.ToLower().Equals("true") || currentInput.InputField != "0")
                                    {
                                        res = true;
                                    }

                                    if (currentInput.InputField.ToLower().Equals("false") || currentInput.InputField.Equals("0"))
                                    {
                                        res = false;
                                    }

                                    result[count] = res;
                                    break;

                                // Floating point number
                                case (int)InputFieldType.Double:
                                    System.Console.WriteLine(System.Threading.Thread.CurrentThread.CurrentCulture);
                                    System.Console.WriteLine(System.Threading.Thread.CurrentThread.CurrentUICulture);
                                    result[count] = Convert.ToDouble(currentInput.InputField, System.Globalization.CultureInfo.InvariantCulture);
                                    break;

                                // digits 0 - 9
                                case (int)InputFieldType.Integer:
                                    result[count] = Convert.ToInt32(currentInput.InputField);
                                    break;

                                case (int)InputFieldType.Date:
                                    result[count] = currentInput.InputField;
                                    break;
                                case (int)InputFieldType.Time:
                                    result[count] = currentInput.InputField;
                                    break;
                                default:
                                    result[count] = currentInput.InputField;
                                    break;
                            }

                            count++;
                        }
                    }
                }

                retVal = (int)this.DialogResults[threadId].ReturnCode;
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            FlushMemory();

            return retVal;
        }

        /// <summary>
        /// Pops up a FileBrowser Dialog.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_strMessage">Sets the Message of the Dialog.</param>
        /// <param name="i_intFilterIndex">Sets the filtered index of the string content for the file dialog.</param>
        /// <param name="i_strFileFilter">Sets the filter content for the file Dialog.</param>
        /// <param name="i_strInitialFile">Sets the initial file for the dialog.</param>
        /// <param name="i_intFileDialogType">Determines if the Dialog is for opening a file or saving a file.</param>
        /// <param name="o_strSelectedFile">Shows the selected File in the Dialog.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int FileBrowserDialog(string i_strDialogTitle,
                                     int i_intIconType,
                                     int i_intButtonType,
                                     string[] i_arrButtonCaptions,
                                     int i_intDialogHeight,
                                     int i_intDialogWidth,
                                     int i_intFixedSize,
                                     string i_strMessage,
                                     int i_intFileDialogType,
                                     string i_strFileFilter,
                                     int i_intFilterIndex,
                                     string i_strInitialFile,
                                     ref string o_strSelectedFile,
                                     int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            var buttons = (ButtonFactory.DialogButtons)i_intButtonType;

            ImageSource imageSource = null;

            var model = new FileBrowserDialogViewModel
            {
                Buttontype = buttons,
                IconImageSource = imageSource,
                MessageString = i_strMessage,
                CaptionBrowseButton = this.FileBrowserBrowseCaption,
                FileDialogTitle = this.FileBrowserDialogTitle,
                FileFilters = i_strFileFilter,
                FilterIndex = i_intFilterIndex,
                IsValidationMandatory = false,
                InitialFileName = string.IsNullOrEmpty(i_strInitialFile) ? "" : i_strInitialFile,
                FileDialogType = i_intFileDialogType == 0x0000 ? FileDialogType.OpenFileDialog : FileDialogType.SaveFileDialog
            };
            model.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = model,
                ClassName = typeof(FileBrowserDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Name = nameof(FileBrowserDialog);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                // On a positive button, the chosen path is returned. Otherwise the initial file is
                // returned unchanged.
                o_strSelectedFile = ButtonFactory.IsPositiveButtonState(this.DialogResults[threadId].ReturnCode) ?
                    this.DialogResults[threadId].Message ?? string.Empty : i_strInitialFile;
                retVal = (int)this.DialogResults[threadId].ReturnCode;
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            FlushMemory();
            return retVal;
        }

        /// <summary>
        /// Pops up a folder-browser dialog box for the user. The selected directory path to be transferred to a variable/field.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_strMessage">Sets the Message of the Dialog.</param>
        /// <param name="i_strInitialDirectory">Set the location which is set when the dialog is opened.</param>
        /// <param name="o_strSelectedFolder">The selected folder will be returned.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int FolderBrowserDialog(string i_strDialogTitle,
                                       int i_intIconType,
                                       int i_intButtonType,
                                       string[] i_arrButtonCaptions,
                                       int i_intDialogHeight,
                                       int i_intDialogWidth,
                                       int i_intFixedSize,
                                       string i_strMessage,
                                       string i_strInitialDirectory,
                                       ref string o_strSelectedFolder,
                                       int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            var buttons = (ButtonFactory.DialogButtons)i_intButtonType;

            ImageSource imageSource = null;

            var model = new FolderBrowserDialogViewModel
            {
                Buttontype = buttons,
                IconImageSource = imageSource,
                MessageString = i_strMessage,
                CaptionBrowseButton = this.DirectoryBrowserBrowseCaption,
                FolderDialogTitle = this.DirectoryBrowserDialogTitle,
                IsValidationMandatory = false,
                InitialDirectory = i_strInitialDirectory
            };
            model.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = model,
                ClassName = typeof(FolderBrowserDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Name = nameof(FolderBrowserDialog);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                if (ButtonFactory.IsPositiveButtonState(this.DialogResults[threadId].ReturnCode))
                {
                    o_strSelectedFolder =this.DialogResults[threadId].Message ?? string.Empty;
                }
                else
                {
                    // A cancelled selection returns the initial directory, which may be null.
                    o_strSelectedFolder = i_strInitialDirectory;
                }

                retVal = (int)this.DialogResults[threadId].ReturnCode;
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            FlushMemory();
            return retVal;
        }

        /// <summary>
        /// Pops up a directory-browser dialog box for the user.
        /// </summary>
        /// <param name="i_strDialogTitle">Sets the title-text in the header of the Dialog.</param>
        /// <param name="i_intButtonType">Sets the kind of buttons (e.g. yes, no, cancel).</param>
        /// <param name="i_arrButtonCaptions">If the number of entries of this array equals that of i_intButtonType, then the button captions will be set to the values in .</param>
        /// <param name="i_intDialogHeight">Sets the height of the dialog box.</param>
        /// <param name="i_intDialogWidth">Sets the width of the Dialog.</param>
        /// <param name="i_intFixedSize">Allows or disallows resizing of the Dialog.</param>
        /// <param name="i_strMessage">Sets the Message of the Dialog.</param>
        /// <param name="i_strDesktopButtonCaption">Sets the Localization of the Desktop Locations.</param>
        /// <param name="i_strProgramFilesButtonCaption">Sets the Localization of the program Files.</param>
        /// <param name="i_strMyDocumentsButtonCaption">Sets the Localization of the user Documents.</param>
        /// <param name="i_strMyPicturesButtonCaption">Sets the Localization of the user Pictures.</param>
        /// <param name="i_strQuasavelDirButtonCaption">Sets the Shortcut of instrument Vector.</param>
        /// <param name="i_strInitialDirectory">Set the location which is set when the dialog is opened.</param>
        /// <param name="o_strSelectedDirectory">Determined selected Directory.</param>
        /// <param name="i_intWindowType">Gets the kind of Window in which the Dialog will pop up.</param>
        /// <returns>Determines the clicked button.</returns>
        [ComVisible(true)]
        public int DirectoryBrowserDialog(string i_strDialogTitle,
                                          int i_intIconType,
                                          int i_intButtonType,
                                          string[] i_arrButtonCaptions,
                                          int i_intDialogHeight,
                                          int i_intDialogWidth,
                                          int i_intFixedSize,
                                          string i_strMessage,
                                          string i_strDesktopButtonCaption,
                                          string i_strProgramFilesButtonCaption,
                                          string i_strMyDocumentsButtonCaption,
                                          string i_strMyPicturesButtonCaption,
                                          string i_strQuasavelDirButtonCaption,
                                          string i_strInitialDirectory,
                                          ref string o_strSelectedDirectory,
                                          int i_intWindowType)
        {
            int threadId = this.GetThreadId(this.DialogThreads);
            if (threadId < 0)
            {
                return (int)DialogResult.ErrorCode.RetryLater;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return this.ReleaseThreadId(threadId, (int)DialogResult.ErrorCode.InvalidIconSetNotFound);
            }

            var buttons = (ButtonFactory.DialogButtons)i_intButtonType;

            // An initial directory that does not exist is passed as null, leaving the start
            // location to the view model.
            var model = new DirectoryBrowserDialogViewModel(Directory.Exists(i_strInitialDirectory) ? i_strInitialDirectory : null)
            {
                Buttontype = buttons,
                MessageString = i_strMessage,
                DesktopButtonCaption = i_strDesktopButtonCaption,
                ProgramFilesButtonCaption = i_strProgramFilesButtonCaption,
                MyDocumentsButtonCaption = i_strMyDocumentsButtonCaption,
                MyPicturesButtonCaption = i_strMyPicturesButtonCaption,
                QuasavelDirButtonCaption = i_strQuasavelDirButtonCaption,
            };
            model.UpdateLocalization(i_arrButtonCaptions, this._enmDialogLanguage);

            var dialogParameters = new CommonDialogParameters
            {
                Content = null,
                Buttons = i_intButtonType,
                ButtonsLocalization = i_arrButtonCaptions,
                Owner = this._parentWindowHwnd,
                Title = i_strDialogTitle,
                FixedSize = Convert.ToBoolean(i_intFixedSize),
                ShowModal = true, // This dialog does not support non-modal mode
                Width = i_intDialogWidth,
                Height = i_intDialogHeight,
                ViewModel = model,
                ClassName = typeof(DirectoryBrowserDialogView).FullName,
                WindowType = i_intWindowType,
                ThreadId = threadId,
                PathToIconSet = this.PathToIconSet
            };

            this.PlaySound();

            try
            {
                this.DialogThreads[threadId] = new Thread(this.RunDialogThread);
                this.DialogThreads[threadId].SetApartmentState(ApartmentState.STA);
                this.DialogThreads[threadId].Name = nameof(DirectoryBrowserDialog);
                this.DialogThreads[threadId].Start(dialogParameters);
                this.DialogThreads[threadId].Join();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            this.StopSound();

            int retVal = (int)DialogResult.ErrorCode.UnkownReason;
            if (this.DialogResults[threadId] != null)
            {
                // The output is set only when the returned path exists. Otherwise
                // o_strSelectedDirectory keeps the caller's value, whatever button was pressed.
                if (Directory.Exists(this.DialogResults[threadId].Message))
                {
                    o_strSelectedDirectory =this.DialogResults[threadId].Message ?? string.Empty;
                }

                retVal = (int)this.DialogResults[threadId].ReturnCode;
            }

            try
            {
                this.DialogThreads[threadId] = null;
            }
            catch
            {
            }

            FlushMemory();

            return retVal;
        }

        /// <summary>
        /// Initializes the Worklis Dialog
        /// </summary>
        /// <returns>True or False whether the initialisation was successfull</returns>
        private bool WorklistDialogInitialize()
        {
            // Set the internal state of the dialog to no Initialised
            this._worklistRunLevel = WorklistRunLevel.Undefined;

            // Create new viewcontroller
            this.ViewController = new WorklistViewController();

            // Check whether the viewcontroller could be instantiate
            if (this.ViewController != null)
            {
                // Set internal state to connected
                this._worklistRunLevel = WorklistRunLevel.DialogInitialized;

                // Set Resources to the currently stored configuration
                this.WorklistDialogSetResources(this._worklistDialogViewConfiguration.ViewDisplayName,
                                                this._worklistDialogViewConfiguration.SaveAndCloseCaption,
                                                this._worklistDialogViewConfiguration.ResetCaption,
                                                this._worklistDialogViewConfiguration.WorklistViewSelectedRowsDisplayName,
                                                this._worklistDialogViewConfiguration.SampleModeProcessText,
                                                this._worklistDialogViewConfiguration.SampleModeExcludeText,
                                                this._worklistDialogViewConfiguration.SampleModeRemoveText,
                                                this._worklistDialogViewConfiguration.SetAllToProcessButtonText,
                                                this._worklistDialogViewConfiguration.SetAllToExcludeButtonText,
                                                this._worklistDialogViewConfiguration.SetAllToRemoveButtonText,
                                                this._worklistDialogViewConfiguration.LegendRowStatusOK,
                                                this._worklistDialogViewConfiguration.LegendRowStatusWarning,
                                                this._worklistDialogViewConfiguration.LegendRowStatusError,
                                                this._worklistDialogViewConfiguration.LegendProcessingModeProcess,
                                                this._worklistDialogViewConfiguration.LegendProcessingModeExclude,
                                                this._worklistDialogViewConfiguration.LegendProcessingModeRemove);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the language specific resources for the dialog
        /// </summary>
        /// <param name="dialogTitle">Dialogtitle</param>
        /// <param name="saveAndCloseCaption">Save and close caption</param>
        /// <param name="resetCaption">Reset</param>
        /// <param name="captionSelectedRows">Caption selected rows</param>
        /// <param name="sampleModeProcessText">Sample mode process text</param>
        /// <param name="sampleModeExcludeText">Sample mode exclude text</param>
        /// <param name="sampleModeRemoveText">Sample mode remove text</param>
        /// <param name="setAllToProcessButtonText">Set all to process</param>
        /// <param name="setAllToExcludeButtonText">Set all to exclude</param>
        /// <param name="setAllToRemoveButtonText">Set all to remove</param>
        /// <param name="legendRowStatusOK">Legend row status OK</param>
        /// <param name="legendRowStatusWarning">Legend row status warning</param>
        /// <param name="legendRowStatusError">Legend row status error</param>
        /// <param name="legendProcessingModeProcess">Legend processing mode process</param>
        /// <param name="legendProcessingModeExclude">Legend processing mode exclude</param>
        /// <param name="legendProcessingModeRemove">Legend processing mode remove</param>
        /// <returns>String containing exception if there was an exception otherwise empty</returns>
        [ComVisible(true)]
        public string WorklistDialogSetResources(string dialogTitle,
                                                string saveAndCloseCaption,
                                                string resetCaption,
                                                string captionSelectedRows,
                                                string sampleModeProcessText,
                                                string sampleModeExcludeText,
                                                string sampleModeRemoveText,
                                                string setAllToProcessButtonText,
                                                string setAllToExcludeButtonText,
                                                string setAllToRemoveButtonText,
                                                string legendRowStatusOK,
                                                string legendRowStatusWarning,
                                                string legendRowStatusError,
                                                string legendProcessingModeProcess,
                                                string legendProcessingModeExclude,
                                                string legendProcessingModeRemove)
        {
            // Setting resources creates the controller if needed. This happens during Initialize
            // through SetLocalizedTexts.
            if (this._worklistRunLevel == WorklistRunLevel.Undefined)
            {
                this.WorklistDialogInitialize();
            }

            // The controller receives the texts first. They are then stored so that the next
            // controller, created after each Show, starts with the same texts.
            string returnValue = this.ViewController.SetDialogResources(dialogTitle,
                                                                        saveAndCloseCaption,
                                                                        resetCaption,
                                                                        captionSelectedRows,
                                                                        sampleModeProcessText,
                                                                        sampleModeExcludeText,
                                                                        sampleModeRemoveText,
                                                                        setAllToProcessButtonText,
                                                                        setAllToExcludeButtonText,
                                                                        setAllToRemoveButtonText,
                                                                        legendRowStatusOK,
                                                                        legendRowStatusWarning,
                                                                        legendRowStatusError,
                                                                        legendProcessingModeProcess,
                                                                        legendProcessingModeExclude,
                                                                        legendProcessingModeRemove);

            this._worklistDialogViewConfiguration.ViewDisplayName = dialogTitle;
            this._worklistDialogViewConfiguration.SaveAndCloseCaption = saveAndCloseCaption;
            this._worklistDialogViewConfiguration.ResetCaption = resetCaption;
            this._worklistDialogViewConfiguration.WorklistViewSelectedRowsDisplayName = captionSelectedRows;
            this._worklistDialogViewConfiguration.SampleModeProcessText = sampleModeProcessText;
            this._worklistDialogViewConfiguration.SampleModeExcludeText = sampleModeExcludeText;
            this._worklistDialogViewConfiguration.SampleModeRemoveText = sampleModeRemoveText;
            this._worklistDialogViewConfiguration.SetAllToProcessButtonText = setAllToProcessButtonText;
            this._worklistDialogViewConfiguration.SetAllToExcludeButtonText = setAllToExcludeButtonText;
            this._worklistDialogViewConfiguration.SetAllToRemoveButtonText = setAllToRemoveButtonText;
            this._worklistDialogViewConfiguration.LegendRowStatusOK = legendRowStatusOK;
            this._worklistDialogViewConfiguration.LegendRowStatusWarning = legendRowStatusWarning;
            this._worklistDialogViewConfiguration.LegendRowStatusError = legendRowStatusError;
            this._worklistDialogViewConfiguration.LegendProcessingModeProcess = legendProcessingModeProcess;
            this._worklistDialogViewConfiguration.LegendProcessingModeExclude = legendProcessingModeExclude;
            this._worklistDialogViewConfiguration.LegendProcessingModeRemove = legendProcessingModeRemove;

            return returnValue;
        }

        [ComVisible(true)]
        public string WorklistDialogGetErrorMessage(string exceptionID)
        {
            if (this._worklistRunLevel == WorklistRunLevel.Undefined)
            {
                this.WorklistDialogInitialize();
            }

            return this.ViewController.GetErrorMessage(exceptionID);
        }

        /// <summary>
        /// Initialises the columns for the worklist dialog
        /// </summary>
        /// <param name="columnNames">List containing the column names</param>
        [ComVisible(true)]
        public string WorklistDialogInitializeColumns(string[] columnNames)
        {
            if (this._worklistRunLevel == WorklistRunLevel.Undefined)
            {
                this.WorklistDialogInitialize();
            }

            // Only an empty return string means success and moves the state forward. A returned
            // string is an error ID that can be passed to WorklistDialogGetErrorMessage.
            string returnValue = this.ViewController.InitializeColumns(columnNames);
            if (string.IsNullOrEmpty(returnValue))
            {
                this._worklistRunLevel = WorklistRunLevel.ColumnsInitialized;
            }

            return returnValue;
        }

        /// <summary>
        /// Adds a new row to the worklist
        /// </summary>
        /// <param name="id">Unique Id of the row in the worklist liste</param>
        /// <param name="status">Sample status</param>
        /// <param name="isEditable">Is this row editable in the dialog</param>
        /// <param name="processingMode">Sample mode to begin with</param>
        /// <param name="rowDataSet">Content of the row which is flexible</param>
        [ComVisible(true)]
        public string WorklistDialogAddRow(int id, int status, bool isEditable, int processingMode, string[] rowDataSet)
        {
            // Rows may only be added after the columns are initialized. Otherwise an order error
            // ID is returned without calling the controller.
            if (this._worklistRunLevel < WorklistRunLevel.ColumnsInitialized)
            {
                ViewControllerException viewControllerException = new ViewControllerException(ViewControllerError.InvalidFunctionInstantiationOrder);
                return viewControllerException.ExceptionID;
            }

            // Each successful row keeps the state at RowsAdded, so rows can be added repeatedly.
            string returnValue = this.ViewController.AddRow(Convert.ToInt32(id), Convert.ToInt32(status), Convert.ToBoolean(isEditable), Convert.ToInt32(processingMode), rowDataSet);
            if(string.IsNullOrEmpty(returnValue))
            {
                this._worklistRunLevel = WorklistRunLevel.RowsAdded;
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the additional text field under the worklist
        /// </summary>
        /// <param name="textField">Additional text field</param>
        [ComVisible(true)]
        public string WorklistDialogSetTextField(string textField)
        {
            if (this._worklistRunLevel == WorklistRunLevel.Undefined)
            {
                this.WorklistDialogInitialize();
            }

            return this.ViewController.SetTextField(textField);
        }

        /// <summary>
        /// Sets whether the status column should be displayed if so which name should be displayed in the header.
        /// </summary>
        /// <param name="isVisibility">Status column visibility</param>
        /// <param name="columnStatusName">Column status name in the header</param>
        [ComVisible(true)]
        public string WorklistDialogSetStatusColumn(bool isVisibility, string columnStatusName)
        {
            if (this._worklistRunLevel == WorklistRunLevel.Undefined)
            {
                this.WorklistDialogInitialize();
            }

            this.ViewController.SetStatusColumnVisibility(isVisibility);
            return this.ViewController.SetStatusColumnName(columnStatusName);
        }

        /// <summary>
        ///  Sets whether the selected column should be displayed if so which name should be displayed in the header.
        /// </summary>
        /// <param name="isVisibility">Selected column visibility</param>
        /// <param name="columnSelectedName">Column selected name in the header</param>
        [ComVisible(true)]
        public string WorklistDialogSetSelectedColumn(bool isVisibility, string columnSelectedName)
        {
            if (this._worklistRunLevel == WorklistRunLevel.Undefined)
            {
                this.WorklistDialogInitialize();
            }

            this.ViewController.SetSelectedColumnVisibility(isVisibility);
            return this.ViewController.SetSelectedColumnName(columnSelectedName);
        }

        [ComVisible(true)]
        public string WorklistDialogSetLegendVisibility(bool isVisible)
        {
            if (this._worklistRunLevel == WorklistRunLevel.Undefined)
            {
                this.WorklistDialogInitialize();
            }

            return this.ViewController.SetLegendVisibility(isVisible);
        }

        /// <summary>
        /// Sets the edit mode of the dialogs selectable columns (status, processing mode)
        /// </summary>
        /// <param name="editMode">All (0), None (1), Status (2), ProcessingMode (3)</param>
        [ComVisible(true)]
        public string WorklistDialogSetEditMode(int editMode)
        {
            if (this._worklistRunLevel == WorklistRunLevel.Undefined)
            {
                this.WorklistDialogInitialize();
            }

            return this.ViewController.SetEditMode(editMode);
        }

        /// <summary>
        /// Show the dialog
        /// </summary>
        /// <returns>String containing exception if there was an exception otherwise empty</returns>
        [ComVisible(true)]
        public string WorklistDialogShow(int height, int width, ref int[] idsToProcess, ref int[] idsToExclude, ref int[] idsToRemove)
        {
            // Show requires at least one row to have been added.
            if(this._worklistRunLevel != WorklistRunLevel.RowsAdded)
            {
                ViewControllerException viewControllerException = new ViewControllerException(ViewControllerError.InvalidFunctionInstantiationOrder);
                return viewControllerException.ExceptionID;
            }

            this.PlaySound();
            // Unlike the other dialogs, the worklist runs through its controller rather than a
            // slot thread, so it does not count toward the parallel dialog limit.
            string returnValue = this.ViewController.Show(height, width, this._parentWindowHwnd, this.PathToIconSet);
            this.StopSound();

            // On error, the controller and state are kept, so the caller can read the error and
            // try again.
            if(!string.IsNullOrWhiteSpace(returnValue))
            {
                return returnValue;
            }

            returnValue = this.ViewController.GetRows(ref idsToProcess, ref idsToExclude, ref idsToRemove);

            // After a successful Show, the controller is dropped. The next worklist must start
            // again with columns and rows.
            this.ViewController = null;
            this._worklistRunLevel = WorklistRunLevel.Undefined;
            GC.Collect();

            return returnValue;
        }

        #region Status bar control dialog box

        /// <summary>
        /// Initialize the status dialog box messages.
        /// </summary>
        /// <param name="i_strTitleDialogText">Title the Dialog.</param>
        /// <returns> 
        /// -11 Dialog already initialized. Can't initialize another dialog<br />
        /// 1 - OK<br />
        /// </returns>
        public int InitializeGarsavoStatusDialog(string i_strTitleDialogText)
        {
            int returnResult = -11;
            // Only one status dialog can be open per instance. A second initialize returns -11
            // until CloseGarsavoStatusDialog succeeds.
            if (this._statusDialogController != null)
            {
                return returnResult;
            }

            // Prevents possibility of using workstation before or after rest of Quasavel Software has terminated
            if (!Directory.Exists(this.PathToIconSet))
            {
                return (int)DialogResult.ErrorCode.InvalidIconSetNotFound;
            }

            this._statusDialogController = new GarsavoStatusDialogViewController();

            // When the controller fails to initialize, it is still stored, so later initialize
            // calls also return -11 until it is closed.
            if (this._statusDialogController.InitializeGarsavoStatusDialog(i_strTitleDialogText, this._parentWindowHwnd, this.PathToIconSet))
            {
                returnResult = 1;
            }

            return returnResult;
        }

        /// <summary>
        /// Append text to dialog box messages.
        /// </summary>
        /// <param name="i_strTextToAppend">The text to add to dialog.</param>
        /// <returns>
        /// -11 Not initialized<br />
        /// 1 OK<br />
        /// </returns>
        public int AppendTextToStatusDialog(string i_strTextToAppend)
        {
            int returnResult = -11;
            if (this._statusDialogController == null)
            {
                return returnResult;
            }

            if (this._statusDialogController.AppendText(i_strTextToAppend))
            {
                returnResult = 1;
            }

            return returnResult;
        }

        /// <summary>
        /// Set text to status dialog box messages.
        /// </summary>
        /// <param name="i_strStatusDialogText">The text to change status dialog.</param>
        /// <returns>
        /// -11 Not initialized<br />
        /// 1 OK<br />
        /// </returns>
        public int SetTextIntoStatusDialogWindow(string i_strStatusDialogText)
        {
            int returnResult = -11;
            if (this._statusDialogController == null)
            {
                return returnResult;
            }

            if (this._statusDialogController.SetTextIntoStatusDialogWindow(i_strStatusDialogText))
            {
                returnResult = 1;
            }

            return returnResult;
        }

        /// <summary>
        /// Set status dialog box title.
        /// </summary>
        /// <param name="i_strDialogTitle">The the title of the dialog.</param>
        /// <returns>
        /// -11 Not initialized<br />
        /// 1 OK<br />
        /// </returns>
        public int SetDialogTitleIntoStatusDialogWindow(string i_strDialogTitle)
        {
            int returnResult = -11;
            if (this._statusDialogController == null)
            {
                return returnResult;
            }

            if (this._statusDialogController.SetDialogTitleIntoStatusDialogWindow(i_strDialogTitle))
            {
                returnResult = 1;
            }

            return returnResult;
        }

        /// <summary>
        /// Clear text to status dialog box messages.
        /// </summary>
        /// <returns>
        /// -11 Not initialized<br />
        /// 1 OK<br />
        /// </returns>
        public int ClearStatusDialogWindow()
        {
            int returnResult = -11;
            if (this._statusDialogController == null)
            {
                return returnResult;
            }

            if (this._statusDialogController.ClearStatusDialogWindow())
            {
                returnResult = 1;
            }

            return returnResult;
        }

        /// <summary>
        /// Closes the status dialog box.
        /// </summary>
        /// <returns>
        /// -11 process has failed<br />
        /// 1 OK<br />
        /// </returns>
        public int CloseGarsavoStatusDialog()
        {
            int returnResult = -11;

            if (this._statusDialogController == null)
            {
                return returnResult;
            }

            // The controller is released only when closing succeeds. After a failure, the status
            // dialog stays registered.
            if (this._statusDialogController.CloseGarsavoStatusDialog())
            {
                this._statusDialogController = null;
                returnResult = 1;
            }

            // Memory is flushed even when there was nothing to close.
            FlushMemory();

            return returnResult;
        }

        #endregion

        /// <summary>
        /// Activates the playback of a sound for the notification of the next message box.
        /// </summary>
        /// <param name="waveFileFullName">The name of the wav file, incl. its full path.</param>
        /// <param name="soundLooping">
        /// If set TRUE, the sound becomes looping - playback is repeated until it is stopped
        /// by the user clicking any button of the message box; if set FALSE, sound is played
        /// just one time; not looping.
        /// </param>
        /// <returns>
        /// 0		= OK
        /// -11	= Wave file not found
        /// </returns>
        [ComVisible(true)]
        public int ActivateSoundForNextDialog(string waveFileFullName, bool soundLooping)
        {
            // The file must exist when this is called. It returns -11 and leaves the previous
            // sound settings unchanged if it does not.
            if (!File.Exists(waveFileFullName))
            {
                return -11;
            }

            this._waveFileFullName = waveFileFullName;
            this._soundLooping = soundLooping;
            this._playSound = true;

            return 0;
        }

        [ComVisible(true)]
        public int SetDefaultLanguage(int i_intDefaultLanguage)
        {
            // Only codes 0 to 3 are accepted. Any other code returns -1 and leaves the current
            // language unchanged.
            switch (i_intDefaultLanguage)
            {
                case 0:
                    this._enmDialogLanguage = DialogLanguage.English;
                    break;
                case 1:
                    this._enmDialogLanguage = DialogLanguage.German;
                    break;
                case 2:
                    this._enmDialogLanguage = DialogLanguage.Italian;
                    break;
                case 3:
                    this._enmDialogLanguage = DialogLanguage.Spanish;
                    break;
                default:
                    return -1;
            }

            try
            {
                // Changing the language reloads every localized caption, overwriting texts that
                // were set by the resource setters.
                this.SetLocalizedTexts();
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Sets the localized Texts for Loading Dialog.
        /// </summary>
        /// <param name="i_arrColumnHeaders">An Array with the texts.</param>
        /// <returns>0 for Success.</returns>
        [ComVisible(true)]
        public int LoadingDialogSetResources(string[] i_arrColumnHeaders)
        {
            // Exactly three headers are required, in the order position, quantity, description. A
            // null array throws rather than returning -1.
            if (i_arrColumnHeaders.Length != 3)
            {
                return -1;
            }

            this.LoadingListColumnHeaders = i_arrColumnHeaders;
            return 0;
        }

        /// <summary>
        /// Sets the localized Texts for Check Boxes Dialog.
        /// </summary>
        /// <param name="i_arrColumnHeaders">An Array with the texts.</param>
        /// <returns>0 for Success.</returns>
        [ComVisible(true)]
        public int CheckBoxDialogSetResources(string[] i_arrColumnHeaders)
        {
            // Exactly two headers are required. The array is passed on unchanged to each checkbox
            // view model.
            if (i_arrColumnHeaders.Length != 2)
            {
                return -1;
            }

            this.CheckBoxColumnHeaders = i_arrColumnHeaders;
            return 0;
        }

        /// <summary>
        /// Sets the localized Texts for Input Dialog.
        /// </summary>
        /// <param name="i_arrColumnHeaders">An Array with the texts.</param>
        /// <returns>0 for Success.</returns>
        [ComVisible(true)]
        public int InputDialogSetResources(string[] i_arrColumnHeaders)
        {
            if (i_arrColumnHeaders.Length != 3)
            {
                return -1;
            }

            this.InputDialogColumnHeaders = i_arrColumnHeaders;
            return 0;
        }

        /// <summary>
        /// Sets the localized Texts for Double Input Dialog.
        /// </summary>
        /// <param name="i_arrLabels">An Array with two strings.</param>
        /// <returns>0 for Success.</returns>
        [ComVisible(true)]
        public int DoubleInputDialogSetResources(string[] i_arrLabels)
        {
            // A two-element array is handed to the property setter, which replaces empty entries
            // with defaults.
            if (i_arrLabels.Length != 2)
            {
                return -1;
            }

            this.DoubleInputDialogLabelLocalization = i_arrLabels;
            return 0;
        }

        /// <summary>
        /// Sets the localized Texts for the Login Dialog.
        /// </summary>
        /// <param name="i_arrLabels">An Array with two strings for the Login and the Password.</param>
        /// <returns>0 for Success.</returns>
        [ComVisible(true)]
        public int LoginDialogSetResources(string[] i_arrLabels)
        {
            if (i_arrLabels.Length != 2)
            {
                return -1;
            }

            this.LoginDialogLabelLocalization = i_arrLabels;
            return 0;
        }

        /// <summary>
        /// Sets the localized Texts for File Browser Dialog.
        /// </summary>
        /// <param name="i_strCaptionBrowseButton">String for the Browse Button.</param>
        /// <param name="i_strFileDialogTitle">String for the Title of the File Selection.</param>
        /// <returns>0 for Success.</returns>
        [ComVisible(true)]
        public int FileBrowserDialogSetResources(string i_strCaptionBrowseButton, string i_strFileDialogTitle)
        {
            // Blank values are replaced with defaults by the property setters, so this always
            // returns 0.
            this.FileBrowserBrowseCaption = i_strCaptionBrowseButton;
            this.FileBrowserDialogTitle = i_strFileDialogTitle;
            return 0;
        }

        /// <summary>
        /// Sets the localized Texts for Directory Browser Dialog.
        /// </summary>
        /// <param name="i_strCaptionBrowseButton">String for the Browse Button.</param>
        /// <param name="i_strDirectoryDialogTitle">Sting for the Title of the Directory Selection.</param>
        /// <returns>0 for Success.</returns>
        [ComVisible(true)]
        public int DirectoryBrowserDialogSetResources(string i_strCaptionBrowseButton, string i_strDirectoryDialogTitle)
        {
            this.DirectoryBrowserBrowseCaption = i_strCaptionBrowseButton;
            this.DirectoryBrowserDialogTitle = i_strDirectoryDialogTitle;
            return 0;
        }

        #endregion Public Interface

        /// <summary>
        /// Runs on a dedicated STA thread and is the only place that fills DialogResults for a
        /// slot. The calling method blocks in Join until this returns, so the result written here
        /// is ready as soon as Join ends. The slot index comes from dialogParameters.ThreadId,
        /// which the caller picked with GetThreadId. Each running dialog therefore owns one index
        /// in CurrentCommonDialogWindow, DialogThreads and DialogResults.
        /// </summary>
        private void RunDialogThread(object commonDialogParameters)
        {
            // Nothing above this method catches on the dialog thread, so an exception would end the
            // process. It is only logged; no result is stored, so the caller returns UnkownReason.
            try
            {
                // The using block disposes the parameter object when the dialog thread ends. The view
                // model it carries must not be needed after that, which is why each caller reads only
                // DialogResults.
                using (var dialogParameters = (CommonDialogParameters)commonDialogParameters)
                {
                    this.CurrentCommonDialogWindow[dialogParameters.ThreadId] = new CommonDialogWindow();
                    this.CurrentCommonDialogWindow[dialogParameters.ThreadId].DialogLanguage = this._enmDialogLanguage;
                    this.CurrentCommonDialogWindow[dialogParameters.ThreadId].CreateDialog((CommonDialogParameters)commonDialogParameters);

                    // The view is created by reflection from the full type name in ClassName.
                    // Type.GetType is called with throwOnError false, so an unknown name yields null.
                    // That null then fails inside Activator.CreateInstance on this thread rather than
                    // in the caller.
                    UserControl userControl = (UserControl)Activator.CreateInstance(
                        Type.GetType(dialogParameters.ClassName, false));
                    userControl.DataContext = dialogParameters.ViewModel;
                    // The view shares the window's resource dictionary, so the theme applied through
                    // CustomThemeHelper also reaches the hosted control.
                    userControl.Resources = this.CurrentCommonDialogWindow[dialogParameters.ThreadId].Resources;
                    this.CurrentCommonDialogWindow[dialogParameters.ThreadId].SetContent(userControl);
                    // Subscribing only while the window is shown lets the first user interaction stop
                    // a looping notification sound. The handler is removed right after ShowWindow
                    // returns, so this instance is not kept alive by the window.
                    this.CurrentCommonDialogWindow[dialogParameters.ThreadId].UserInteractionStarted += new EventHandler(this.QuasavelDialogs_UserInteractionStarted);
                    // ShowWindow blocks this thread until the dialog closes. Only then are the lines
                    // below run.
                    this.CurrentCommonDialogWindow[dialogParameters.ThreadId].ShowWindow();
                    this.CurrentCommonDialogWindow[dialogParameters.ThreadId].UserInteractionStarted -= new EventHandler(this.QuasavelDialogs_UserInteractionStarted);

                    // The result is copied into the shared array before the window is disposed,
                    // because the caller reads it after Join and the window no longer exists by then.
                    this.DialogResults[dialogParameters.ThreadId] = this.CurrentCommonDialogWindow[dialogParameters.ThreadId].Result;
                    this.CurrentCommonDialogWindow[dialogParameters.ThreadId].Dispose();
                    // Shutting down the dispatcher lets this thread end. Without it, the caller's Join
                    // would not return.
                    this.CurrentCommonDialogWindow[dialogParameters.ThreadId].Dispatcher.InvokeShutdown();
                    // Clearing the slot means a later Dispose finds no live window for this index.
                    this.CurrentCommonDialogWindow[dialogParameters.ThreadId] = null;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        private void QuasavelDialogs_UserInteractionStarted(object sender, EventArgs e)
        {
            this.StopSound();
        }

        /// <summary>
        /// Returns the first free slot, meaning the first null entry, or -1 when all slots are in
        /// use. Callers turn -1 into RetryLater. A slot counts as busy from the moment it is
        /// returned here, reserved under a lock, until the caller sets it back to null after
        /// reading the result, or frees it through ReleaseThreadId when it returns before starting
        /// its dialog. With two slots where slot 0 is busy and slot 1 is null, this returns 1.
        /// </summary>
        private int GetThreadId(IList<Thread> _expectedEmptyThreads)
        {
            lock (_expectedEmptyThreads)
            {
                for (int i = 0; i < _expectedEmptyThreads.Count; ++i)
                {
                    // A reservation whose dialog thread was never stored, because its call threw,
                    // is free again once its caller makes another call or has ended.
                    if (_expectedEmptyThreads[i] == null ||
                        (_expectedEmptyThreads[i] == ReservedThreadSlot && (_threadIdOwners[i] == Thread.CurrentThread || !_threadIdOwners[i].IsAlive)))
                    {
                        _expectedEmptyThreads[i] = ReservedThreadSlot;
                        _threadIdOwners[i] = Thread.CurrentThread;
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Frees the slot reserved by GetThreadId for a call that ends before starting its dialog
        /// thread, and passes the call's return value on.
        /// </summary>
        private int ReleaseThreadId(int threadId, int returnValue)
        {
            this.DialogThreads[threadId] = null;
            return returnValue;
        }

        /// <summary>
        /// Reads one element of an array that may be null, shorter than needed, or hold null at
        /// that index, and falls back to the default in all three cases. The converter turns the
        /// boxed element into T, for example Convert.ToBoolean for int flags: 0 gives false and any
        /// other value gives true. Without a converter, the element is cast directly to T.
        /// </summary>
        private static T GetArrayMember<T>(object _expectedArray, int _expectedIndex, T _defaultReturnValue, Func<object, T> _converterFunction = null)
        {
            // NOTE: All arrays in this class are stored in the base array class, which is abstracted but has no common type. Hence, we just use the object type.
            Array array = _expectedArray as Array;
            // array.Length <= _expectedIndex covers both an index past the end and an empty array,
            // so index 3 of a 3-element array returns the default.
            if (array == null || array.Length <= 0 || array.Length <= _expectedIndex || array.GetValue(_expectedIndex) == null)
            {
                return _defaultReturnValue;
            }

            return _converterFunction == null ? (T)array.GetValue(_expectedIndex) : _converterFunction(array.GetValue(_expectedIndex));
        }

        [ComVisible(true)]
        public int Terminate()
        {
            try
            {
                this.Dispose();
                return 0;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Free up all memory of our Dialog Control.
        /// </summary>
        public void Dispose()
        {
            // Calling Dispose a second time does nothing. Initialize resets IsDisposed so the
            // instance can be reused.
            if (this.IsDisposed)
            {
                return;
            }

            this.IsInitialized = false;

            // Clearing the icon path makes any later dialog call on this instance fail the
            // Directory.Exists check.
            this.PathToIconSet = null;

            if (this.CurrentCommonDialogWindow != null && this.CurrentCommonDialogWindow.Length >= 0)
            {
                // Each open window is closed on its own dispatcher, because a WPF window may only
                // be touched from the thread that created it. Empty slots throw inside the try and
                // are skipped.
                for (int i = 0; i < (this.CurrentCommonDialogWindow == null ? 0 : this.CurrentCommonDialogWindow.Length); ++i)
                {
                    if (this.CurrentCommonDialogWindow == null)
                    {
                        break;
                    }

                    try
                    {
                        this.CurrentCommonDialogWindow[i].Dispatcher.Invoke(
                            DispatcherPriority.Send,
                            new Action(() =>
                            {
                                // The lambda reads the array through the captured loop variable i.
                                // Invoke is synchronous, so i still has the value of the current
                                // iteration.
                                this.CurrentCommonDialogWindow[i].Close();
                            }));
                        this.CurrentCommonDialogWindow[i].Dispatcher.InvokeShutdown();
                    }
                    catch
                    {
                    }
                }
            }

            this.CurrentCommonDialogWindow = null;

            if (this.DialogThreads != null && this.DialogThreads.Length >= 0)
            {
                for (int i = 0; i < this.DialogThreads.Length; ++i)
                {
                    if (this.DialogThreads == null)
                    {
                        break;
                    }

                    try
                    {
                        // Aborting covers dialog threads that are still blocked in ShowWindow.
                        // Exceptions, including those from empty slots, are ignored so that every
                        // slot is visited.
                        this.DialogThreads[i].Abort();
                    }
                    catch
                    {
                    }

                    this.DialogThreads[i] = null;
                }
            }

            this.DialogThreads = null;
            this.DialogResults = null;

            // The status dialog has its own controller and is not tracked in the slot arrays, so
            // it is closed separately.
            this.CloseGarsavoStatusDialog();
            this.FlushMemory();
            this.IsDisposed = true;
        }

        /// <summary>
        /// Flushes all waste memories produced during the dialog operations.
        /// </summary>
        public void FlushMemory()
        {
            // The first collection finds objects that have finalizers and queues them. Waiting
            // lets those finalizers run, and the second, forced full collection then frees what
            // they released.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            // The working-set call exists only on NT-based Windows. Passing -1 for both sizes asks
            // the OS to trim as much of the working set as it can.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        /// <summary>
        /// Prepares all resources of Dialogcontained in a .resx file to be Set in Map.
        /// </summary>
        /// <returns>0 for Success.</returns>
        private int SetLocalizedTexts()
        {
            // "en" is the starting value, so the resources load even if the language has none of
            // the four listed values.
            var ci = System.Globalization.CultureInfo.GetCultureInfo("en");
            // ResourceManager.GetString returns null for a key that has no entry in the chosen
            // culture or in its fallbacks. The setters below replace null or empty strings only
            // where their own checks do so.
            ResourceManager rm = Resources.ResourceManager;
            switch (this._enmDialogLanguage)
            {
                case DialogLanguage.English:
                    ci = System.Globalization.CultureInfo.GetCultureInfo("en");
                    break;
                case DialogLanguage.German:
                    ci = System.Globalization.CultureInfo.GetCultureInfo("de");
                    break;
                case DialogLanguage.Italian:
                    ci = System.Globalization.CultureInfo.GetCultureInfo("it");
                    break;
                case DialogLanguage.Spanish:
                    ci = System.Globalization.CultureInfo.GetCultureInfo("es");
                    break;
            }

            // These calls go through the public setters, so their length checks and defaults also
            // apply to resource strings.
            this.LoadingDialogSetResources(new[] {
                rm.GetString("strLoadingPosition", ci),
                rm.GetString("strLoadingQuantity", ci),
                rm.GetString("strLoadingDescription", ci) });

            this.CheckBoxDialogSetResources(new[] {
                rm.GetString("strCheckboxSelect", ci),
                rm.GetString("strCheckboxDescription", ci) });

            this.InputDialogSetResources(new[] {
                rm.GetString("strInputType", ci),
                rm.GetString("strInputValue", ci),
                rm.GetString("strInputDescription", ci) });

            this.DoubleInputDialogSetResources(new[] {
                rm.GetString("strDoubleInputValue1", ci),
                rm.GetString("strDoubleInputValue2", ci) });

            this.LoginDialogSetResources(new[] {
                rm.GetString("strLoginUserName", ci),
                rm.GetString("strLoginPassword", ci) });

            this.FileBrowserDialogSetResources(
                rm.GetString("strFileBrowserButton", ci), rm.GetString("strFileBrowserSelectFile", ci));

            this.DirectoryBrowserDialogSetResources(
                rm.GetString("strDirectoryBrowserButton", ci),
                rm.GetString("strDirectoryBrowserSelectFolder", ci));

            // This also creates the worklist controller if none exists yet, because
            // WorklistDialogSetResources initializes on demand.
            this.WorklistDialogSetResources(rm.GetString("strWorklistTitle", ci),
                                            rm.GetString("strWorklistConfirm", ci),
                                            rm.GetString("strWorklistReset", ci),
                                            rm.GetString("strWorklistItemToProcess", ci),
                                            rm.GetString("strWorklistProcess", ci),
                                            rm.GetString("strWorklistExclude", ci),
                                            rm.GetString("strWorklistRemove", ci),
                                            rm.GetString("strWorklistProcessAll", ci),
                                            rm.GetString("strWorklistExcludeAll", ci),
                                            rm.GetString("strWorklistRemoveAll", ci),
                                            rm.GetString("strWorklistStatusOk", ci),
                                            rm.GetString("strWorklistStatusWarning", ci),
                                            rm.GetString("strWorklistStatusError", ci),
                                            rm.GetString("strWorklistModusProcess", ci),
                                            rm.GetString("strWorklistModusExclude", ci),
                                            rm.GetString("strWorklistModusRemove", ci));

            return 0;
        }

        /// <summary>
        /// Enables the playback of a sound for the notification of the next message box.
        /// </summary>
        private void PlaySound()
        {
            // Failures in playback, such as an unreadable wave file, are only logged, so a sound
            // problem never stops a dialog from showing.
            try
            {
                if (this._playSound)
                {
                    // The file is checked again because it may have been removed since
                    // ActivateSoundForNextDialog accepted it.
                    if (File.Exists(this._waveFileFullName))
                    {
                        this._soundPlayer.SoundLocation = this._waveFileFullName;
                        if (this._soundLooping)
                        {
                            // Looping playback continues until StopSound runs, either on the first
                            // user interaction or after the dialog closes.
                            this._soundPlayer.PlayLooping();
                        }
                        else
                        {
                            this._soundPlayer.Play();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Cancels playback of the sound.
        /// </summary>
        private void StopSound()
        {
            // After the sound is stopped, the activation is cleared, so each
            // ActivateSoundForNextDialog call covers exactly one dialog.
            if (this._playSound)
            {
                try
                {
                    this._soundPlayer.Stop();
                }
                catch
                {
                }

                this._waveFileFullName = string.Empty;
                this._playSound = false;
            }
        }

        /// <summary>
        /// Maps the COM icon codes 0 to 3 to error, information, question and warning icons. Any
        /// other value throws NotSupportedException. Callers that do not catch it let the exception
        /// reach the COM client.
        /// </summary>
        private ImagesHelper.IconType ConvertToImageType(int iconType)
        {
            switch (iconType)
            {
                case 0:
                    return ImagesHelper.IconType.Messageboxes_DialogError;
                case 1:
                    return ImagesHelper.IconType.Messageboxes_DialogInformation;

                case 2:
                    return ImagesHelper.IconType.Messageboxes_DialogQuestion;

                case 3:
                    return ImagesHelper.IconType.Messageboxes_DialogWarning;
            }

            throw new NotSupportedException(string.Format("IconType {0} not supported", iconType));
        }
    }
}
