/*
 * Backs a WPF worklist dialog. It sizes and places the given window from a ViewConfiguration,
 * takes a working list of rows from a WorklistManager, and exposes those rows as sortable
 * WorklistItemViewModel objects, along with captions, icons, legend visibilities and commands for
 * binding. Clicking a header rebuilds the row view models from the working list in a new order,
 * toggling between ascending and descending for the same column. A processing-mode change reported
 * through ProcessingModeChanged is written into the working rows, so it survives a re-sort, and
 * the selected-rows counter is recomputed. Reset fetches the rows again from the manager, while
 * Save and Close pushes each row's mode back to the manager and then closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Diagnostics;
using OS.Toolbox.WPF.MVVM;
using Quasavel.Garsavo.VectorCustomDialogs.Helper;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.ImageHelper;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller;
using Quasavel.Garsavo.VectorCustomDialogs.Application;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.ViewModel
{
    /// <summary>
    /// Derives from WorkspaceViewModel, from which this class uses DisplayName, OnPropertyChanged
    /// and CloseCommand. The constructor fully prepares it: by the time it returns, commands exist
    /// and a first row collection, sorted by column 1 ascending, is bound.
    /// </summary>
    internal class WorklistViewModel : WorkspaceViewModel
    {
        #region Fields

        /// <summary>
        /// Folder used for every icon lookup. WindowIconImageSource appends a backslash and a file
        /// name to it, and the standard status and processing-mode icons are resolved relative to
        /// it.
        /// </summary>
        private string _pathToIconSet = String.Empty;
        private string _viewModelName;

        /// <summary>
        /// Window whose size, native owner and start position the constructor sets directly. It is
        /// readonly and reached elsewhere only through the private View property.
        /// </summary>
        private readonly Window _view;

        /// <summary>
        /// Holds the window state that ViewState reads and writes. The constructor creates it, so
        /// ViewState never sees a null object.
        /// </summary>
        private WindowSettings _windowSettings;
        private ViewConfiguration _viewConfiguration;

        /// <summary>
        /// Source of rows and header names. It is read at construction and on reset, and it
        /// receives the processing modes on Save and Close.
        /// </summary>
        private WorklistManager _worklistManager;
        /// <summary>
        /// Working row list that the dialog edits. CreateWorklistItemViewModels sorts it in place
        /// and StoreProcessingMode updates modes in it, so view models rebuilt after a sort start
        /// from the latest modes. Reset replaces it with a fresh CloneAllRows result.
        /// </summary>
        private List<WorklistRow> _worklistRows;
        private SizeToContent _sizeToContent;

        double _viewHeight;
        double _viewWidth;
        private double _viewMinHeight;
        private double _viewMinWidth;
        private double _viewMaxHeight;
        private double _viewMaxWidth;

        /// <summary>
        /// Filled by CreateCommands during construction. The public ICommand properties hand out
        /// the Command member of these objects, so they must exist before any binding reads a
        /// command.
        /// </summary>
        private CommandViewModel _resetDialogCommand = null;
        private CommandViewModel _saveAndCloseDialogCommand = null;
        private CommandViewModel _columnHeaderClickedCommand = null;
        private CommandViewModel _setAllToProcessCommand = null;
        private CommandViewModel _setAllToExcludeCommand = null;
        private CommandViewModel _setAllToRemoveCommand = null;

        /// <summary>
        /// One ascending and one descending value for each sortable column: Status, the
        /// processing-mode column (header string "Selected") and columns 1 to 15.
        /// ExecuteColumnHeaderClickedCommand maps header strings to these values, and
        /// CreateWorklistItemViewModels maps each value to one comparer.
        /// </summary>
        private enum SortParameter { 
            StatusAscending, StatusDescending,
            ProcessingModeAscending, ProcessingModeDescending,
            Column01Ascending, Column01Descending,
            Column02Ascending, Column02Descending,
            Column03Ascending, Column03Descending,
            Column04Ascending, Column04Descending,
            Column05Ascending, Column05Descending,
            Column06Ascending, Column06Descending,
            Column07Ascending, Column07Descending,
            Column08Ascending, Column08Descending,
            Column09Ascending, Column09Descending,
            Column10Ascending, Column10Descending,
            Column11Ascending, Column11Descending,
            Column12Ascending, Column12Descending,
            Column13Ascending, Column13Descending,
            Column14Ascending, Column14Descending,
            Column15Ascending, Column15Descending
        };

        /// <summary>
        /// Last sort order applied. It decides whether the next click on the same header flips that
        /// column to descending. Every rebuild overwrites it, including the one run by the
        /// constructor.
        /// </summary>
        private SortParameter _actualSortParameter = SortParameter.Column01Ascending;

        //informs about the number of selected rows
        private int _selectedRowsNumber;

        /// <summary>
        /// Rows currently bound to the grid, in display order. The whole collection is replaced on
        /// every sort or reset rather than edited in place.
        /// </summary>
        private ReadOnlyCollection<WorklistItemViewModel> _worklistItemViewModels = null;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// The constructor dereferences worklistManager and viewConfiguration directly, so neither
        /// may be null. The order of steps matters: the manager is stored before CloneAllRows fills
        /// _worklistRows, and the row view models are built last because that step reads
        /// _worklistRows and _viewConfiguration and sets the counter.
        /// </summary>
        public WorklistViewModel(
            Window view,
            string viewModelName,
            ViewConfiguration viewConfiguration,
            WorklistManager worklistManager,
            string pathToIconSet
            ) {
            //Cache input parameters
            _pathToIconSet = pathToIconSet;
            _viewModelName = viewModelName;
            _view = view;
            _viewConfiguration = viewConfiguration;
            _worklistManager = worklistManager;
            // The working list comes from the manager, and every sort or edit the dialog makes
            // goes through this list until Save and Close or Reset.
            _worklistRows = _worklistManager.CloneAllRows();

            //Dialog name
            DisplayName = _viewConfiguration.ViewDisplayName;

            if (_windowSettings == null)
                _windowSettings = new WindowSettings();

            //Update the window size according to the received parameters
            CommonDialogScreenParameter commonDialogScreenParameter = new CommonDialogScreenParameter(
                viewConfiguration.DialogHeight,
                viewConfiguration.DialogWidth,
                false);   //Not considered here

            // SizeToContent and each dimension are copied from the parameter object built from
            // DialogHeight and DialogWidth. Height and Width are set first, then the Max and Min
            // limits.
            view.SizeToContent = commonDialogScreenParameter.SizeToContent;
            view.Height = commonDialogScreenParameter.Height;
            view.Width = commonDialogScreenParameter.Width;
            view.MaxHeight = commonDialogScreenParameter.MaxHeight;
            view.MaxWidth = commonDialogScreenParameter.MaxWidth;
            view.MinHeight = commonDialogScreenParameter.MinHeight;
            view.MinWidth = commonDialogScreenParameter.MinWidth;

            //Window settings for modeless window
            if (viewConfiguration.Owner != IntPtr.Zero)
            {
                // Configure modeless window
                WindowInteropHelper windowHelper = new WindowInteropHelper(view);
                // With a nonzero native owner handle, the WPF window is attached to that Win32
                // window through WindowInteropHelper, which gives CenterOwner an owner to center
                // on.
                windowHelper.Owner = viewConfiguration.Owner;
                view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                // Configure modal window
                view.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

                //Create commands
                CreateCommands();

            //Create worklist item view models
            CreateWorklistItemViewModels(SortParameter.Column01Ascending);
        }

        #endregion Constructor

        #region Properties

        //------------------------
        private Window View
        {
            get
            {
                return _view;
            }
        }

        public double ViewMaxHeight
        {
            get { return _viewMaxHeight; }
            // Like the other size setters below, this raises PropertyChanged only when the value
            // actually differs, so assigning the same value again notifies nobody.
            set
            {
                if (value != _viewMaxHeight)
                {
                    _viewMaxHeight = value;
                    OnPropertyChanged("ViewMaxHeight");
                }
            }
        }

        public double ViewMaxWidth
        {
            get { return _viewMaxWidth; }
            set
            {
                if (value != _viewMaxWidth)
                {
                    _viewMaxWidth = value;
                    OnPropertyChanged("ViewMaxWidth");
                }
            }
        }

        public double ViewMinHeight
        {
            get { return _viewMinHeight; }
            set
            {
                if (value != _viewMinHeight)
                {
                    _viewMinHeight = value;
                    OnPropertyChanged("ViewMinHeight");
                }
            }
        }

        public double ViewMinWidth
        {
            get { return _viewMinWidth; }
            set
            {
                if (value != _viewMinWidth)
                {
                    _viewMinWidth = value;
                    OnPropertyChanged("ViewMinWidth");
                }
            }
        }

        public double ViewHeight
        {
            get { return _viewHeight; }
            set
            {
                if (value != _viewHeight)
                {
                    _viewHeight = value;
                    OnPropertyChanged("ViewHeight");
                }
            }
        }

        public double ViewWidth
        {
            get { return _viewWidth; }
            set
            {
                if (value != _viewWidth)
                {
                    _viewWidth = value;
                    OnPropertyChanged("ViewWidth");
                }
            }
        }

        public SizeToContent SetSizeToContent
        {
            get { return _sizeToContent; }
            // Unlike the size setters, this raises PropertyChanged on every assignment, even when
            // the value is unchanged.
            set
            {
                _sizeToContent = value;

                OnPropertyChanged("SetSizeToContent");
            }
        }

        public WindowState ViewState
        {
            // Reads and writes the State of the WindowSettings object the constructor created, and
            // notifies only on a real change.
            get { return _windowSettings.State; }
            set
            {
                // Only Clone and process if there is a change of state
                if (value != _windowSettings.State)
                {
                    _windowSettings.State = value;
                    OnPropertyChanged("ViewState");
                }
            }
        }


        public ImageSource WindowIconImageSource
        {
            get
            {
                string errorMessage;
                string fileName;
                // Builds the path by plain concatenation with a backslash; for example, a folder
                // "Icons" gives "Icons\quasavel.png". The helper's error message is discarded, so
                // whatever the helper returns for a missing file is what the binding gets.
                fileName = _pathToIconSet + "\\quasavel.png";

                return OS.Toolbox.WPF.Images.ImagesHelper.TryGetImageSource(
                    fileName,
                    out errorMessage
                   );
            }
        }

        public ImageSource RowStatusOKImageSource
        {
            get
            {
                string errorMessage;

                // Each read does a fresh lookup by resolution and icon type under _pathToIconSet,
                // and the error text is dropped. The three row-status icons use the 22x22 set.
                return ImageManager.TryGetStandardIcon(
                    _pathToIconSet,
                    ImagesHelper.IconResolution.Resolution22x22,
                    ImagesHelper.IconType.StatusLED_StatusGreen,
                    out errorMessage
                   );
            }
        }

        public ImageSource RowStatusWarningImageSource
        {
            get
            {
                string errorMessage;

                return ImageManager.TryGetStandardIcon(
                    _pathToIconSet,
                    ImagesHelper.IconResolution.Resolution22x22,
                    ImagesHelper.IconType.StatusLED_StatusYellow,
                    out errorMessage
                   );
            }
        }

        public ImageSource RowStatusErrorImageSource
        {
            get
            {
                string errorMessage;

                return ImageManager.TryGetStandardIcon(
                    _pathToIconSet,
                    ImagesHelper.IconResolution.Resolution22x22,
                    ImagesHelper.IconType.StatusLED_StatusRed,
                    out errorMessage
                   );
            }
        }

        public ImageSource ProcessingModeProcessImageSource
        {
            get
            {
                string errorMessage;

                // The processing-mode icons use the 32x32 set. As with the status icons, each read
                // looks the icon up again and ignores the error text.
                return ImageManager.TryGetStandardIcon(
                    _pathToIconSet,
                    ImagesHelper.IconResolution.Resolution32x32,
                    ImagesHelper.IconType.Liquidhandling_MLStarDispense,
                    out errorMessage
                   );
            }
        }

        public ImageSource ProcessingModeExcludeImageSource
        {
            get
            {
                string errorMessage;

                return ImageManager.TryGetStandardIcon(
                    _pathToIconSet,
                    ImagesHelper.IconResolution.Resolution32x32,
                    ImagesHelper.IconType.Actions_DialogCancelDiscard,
                    out errorMessage
                   );
            }
        }

        public ImageSource ProcessingModeRemoveImageSource
        {
            get
            {
                string errorMessage;

                return ImageManager.TryGetStandardIcon(
                    _pathToIconSet,
                    ImagesHelper.IconResolution.Resolution32x32,
                    ImagesHelper.IconType.Actions_Remove,
                    out errorMessage
                   );
            }
        }

        /// <summary>
        /// This caption and the other captions and legend texts below are read straight from the
        /// ViewConfiguration on each get. None of them raises change notification, so a later
        /// configuration change shows only if something reads them again.
        /// </summary>
        public string SaveAndCloseCaption
        {
            get
            {
                return _viewConfiguration.SaveAndCloseCaption;
            }
        }

        public string ResetCaption
        {
            get
            {
                return _viewConfiguration.ResetCaption;
            }
        }      

        public string WorklistViewSelectedRowsDisplayName
        {
            get
            {
                // Label placed next to the selected-rows counter; the count itself comes from
                // SelectedRowsNumber.
                return _viewConfiguration.WorklistViewSelectedRowsDisplayName;
            }
        }

        public string WorklistViewSetAllToProcessDisplayName
        {
            get
            {
                return _viewConfiguration.SetAllToProcessButtonText;
            }
        }

        public string WorklistViewSetAllToExcludeDisplayName
        {
            get
            {
                return _viewConfiguration.SetAllToExcludeButtonText;
            }
        }

        public string WorklistViewSetAllToRemoveDisplayName
        {
            get
            {
                return _viewConfiguration.SetAllToRemoveButtonText;
            }
        }

        public string LegendRowStatusOKDisplayName
        {
            get
            {
                return _viewConfiguration.LegendRowStatusOK;
            }
        }

        public string LegendRowStatusWarningDisplayName
        {
            get
            {
                return _viewConfiguration.LegendRowStatusWarning;
            }
        }

        public string LegendRowStatusErrorDisplayName
        {
            get
            {
                return _viewConfiguration.LegendRowStatusError;
            }
        }

        public string LegendProcessingModeProcessDisplayName
        {
            get
            {
                return _viewConfiguration.LegendProcessingModeProcess;
            }
        }

        public string LegendProcessingModeExcludeDisplayName
        {
            get
            {
                return _viewConfiguration.LegendProcessingModeExclude;
            }
        }

        public string LegendProcessingModeRemoveDisplayName
        {
            get
            {
                return _viewConfiguration.LegendProcessingModeRemove;
            }
        }

        //--------------------------------------------------
        public string TextField
        {
            get
            {
                // Asked of the manager on each get. TextFieldVisibility makes the same call again
                // to decide whether the text area is shown.
                return _worklistManager.GetTextField();
            }
        }

        public Visibility TextFieldVisibility
        {
            get
            {
                // Null or empty text collapses the text area so it takes no layout space. Any
                // other text makes it visible.
                if (string.IsNullOrEmpty(_worklistManager.GetTextField()))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public Visibility LegendVisibility
        {
            get
            {
                // The legend shows only when it is enabled in the configuration and at least one
                // of the status or selected columns is visible. For example, IsLegendVisible true
                // with both columns hidden still collapses it.
                if (
                    _viewConfiguration.IsLegendVisible && 
                    (_viewConfiguration.SetStatusColumnVisibility || _viewConfiguration.SetSelectedColumnVisibility )
                  )
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility LegendRowStatusVisibility
        {
            get
            {
                // The status legend entries follow the status column flag alone.
                if (_viewConfiguration.SetStatusColumnVisibility)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility LegendProcessingModeProcessVisibility
        {
            get
            {
                // The Process legend entry depends only on the selected column flag, with no check
                // of the edit mode.
                if (_viewConfiguration.SetSelectedColumnVisibility)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility LegendProcessingModeExcludeVisibility
        {
            get
            {
                // The Exclude legend entry needs the selected column to be visible and an edit
                // mode that includes Exclude, which is checked through IsExcludeModeEnabled.
                if ( 
                    _viewConfiguration.SetSelectedColumnVisibility &&
                    IsExcludeModeEnabled
                   )
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility LegendProcessingModeRemoveVisibility
        {
            get
            {
                // The Remove legend entry appears only when the selected column is visible and the
                // edit mode is ProcessExcludeRemove or ProcessRemove.
                if (
                    _viewConfiguration.SetSelectedColumnVisibility &&
                    IsRemoveModeEnabled
                   )
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        
        public string SelectedRowsNumber
        {
            get
            {
                // Formats the counter as "selected / total"; for example, 3 Process rows among 10
                // give "3 / 10". The total is the size of the current row collection, which the
                // constructor builds before any binding can read this.
                return _selectedRowsNumber.ToString() + " / " + _worklistItemViewModels.Count.ToString();
            }
        }

        public bool IsExcludeModeEnabled {
            get {
                // True only when the selected column is visible and EditMode is
                // ProcessExcludeRemove or ProcessExclude. With the column hidden, the result is
                // false in every edit mode.
                bool ret = false;
                if (_viewConfiguration.SetSelectedColumnVisibility)
                {
                    if (
                        _viewConfiguration.EditMode == WorklistEditMode.ProcessExcludeRemove ||
                        _viewConfiguration.EditMode == WorklistEditMode.ProcessExclude)
                        {
                            ret = true;
                        }
                }
                return ret;
            }
        }

        public bool IsRemoveModeEnabled
        {
            get
            {
                // Same pattern as IsExcludeModeEnabled, but the accepted edit modes are
                // ProcessExcludeRemove and ProcessRemove.
                bool ret = false;
                if (_viewConfiguration.SetSelectedColumnVisibility)
                {
                    if (
                        _viewConfiguration.EditMode == WorklistEditMode.ProcessExcludeRemove || 
                        _viewConfiguration.EditMode == WorklistEditMode.ProcessRemove)
                    {
                        ret = true;
                    }
                }
                return ret;
            }
        }

        public ReadOnlyCollection<WorklistItemViewModel> WorklistItemViewModels
        {
            get
            {
                return _worklistItemViewModels;
            }
            set
            {
                // Setting this replaces the whole collection and notifies the grid, which then
                // rebinds all rows. CreateWorklistItemViewModels assigns through this setter for
                // that reason.
                _worklistItemViewModels = value;
                OnPropertyChanged("WorklistItemViewModels");
            }
        }
                      
        public string WorklistColumnHeader01
        {
            get
            {
                // Column numbers run from 1 to 15 and are passed unchanged to the manager. The
                // sort header strings "Column01" to "Column15" use the same numbering.
                return GetColumnHeader(1);
            }
        }

        public string WorklistColumnHeader02
        {
            get
            {
                return GetColumnHeader(2);
            }
        }

        public string WorklistColumnHeader03
        {
            get
            {
                return GetColumnHeader(3);
            }
        }

        public string WorklistColumnHeader04
        {
            get
            {
                return GetColumnHeader(4);
            }
        }

        public string WorklistColumnHeader05
        {
            get
            {
                return GetColumnHeader(5);
            }
        }

        public string WorklistColumnHeader06
        {
            get
            {
                return GetColumnHeader(6);
            }
        }

        public string WorklistColumnHeader07
        {
            get
            {
                return GetColumnHeader(7);
            }
        }

        public string WorklistColumnHeader08
        {
            get
            {
                return GetColumnHeader(8);
            }
        }

        public string WorklistColumnHeader09
        {
            get
            {
                return GetColumnHeader(9);
            }
        }

        public string WorklistColumnHeader10
        {
            get
            {
                return GetColumnHeader(10);
            }
        }

        public string WorklistColumnHeader11
        {
            get
            {
                return GetColumnHeader(11);
            }
        }

        public string WorklistColumnHeader12
        {
            get
            {
                return GetColumnHeader(12);
            }
        }

        public string WorklistColumnHeader13
        {
            get
            {
                return GetColumnHeader(13);
            }
        }

        public string WorklistColumnHeader14
        {
            get
            {
                return GetColumnHeader(14);
            }
        }

        public string WorklistColumnHeader15
        {
            get
            {
                return GetColumnHeader(15);
            }
        }

        public string WorklistStatusHeader
        {
            get
            {
                // The Status and Selected headers come from the manager like the numbered ones,
                // with the same empty-string fallback.
                return GetStatusHeader();
            }
        }

        public string WorklistSelectedHeader
        {
            get
            {
                return GetSelectedHeader();
            }
        }
        
        private string GetColumnHeader(int columnNumber) {
            // Returns an empty header when no manager is set; otherwise it returns the manager's
            // name for that column.
            if (_worklistManager != null)
            {
                return _worklistManager.GetColumnName(columnNumber);
            }
            else
            {
                return "";
            }
        }

        private string GetStatusHeader()
        {
            if (_worklistManager != null)
            {
                return _worklistManager.GetStatusName();
            }
            else
            {
                return "";
            }
        }

        private string GetSelectedHeader()
        {
            if (_worklistManager != null)
            {
                return _worklistManager.GetSelectedName();
            }
            else
            {
                return "";
            }
        }

        public Boolean SetStatusColumnVisibility
        {
            get
            {
                // Passes the configuration flag through for the column bindings. The legend
                // visibilities above are derived from this flag and the one below.
                return _viewConfiguration.SetStatusColumnVisibility;
            }
        }

        public Boolean SetSelectedColumnVisibility
        {
            get
            {
                return _viewConfiguration.SetSelectedColumnVisibility;
            }
        }

        //--------------------------------------------------
        private void CreateCommands()
        {
            //Create commands
            _resetDialogCommand =
                new CommandViewModel(
                    "Reset",
                    new RelayCommand(
                        param =>
                        {
                            // The command parameter is ignored; reset always rebuilds the rows
                            // from the manager.
                            this.ExecuteResetDialogCommand();
                        },
                        parm =>
                        {
                            return this.CanExecuteResetDialogCommand;
                        }
                    )
                );

            _saveAndCloseDialogCommand =
                new CommandViewModel(
                    "SaveAndClose",
                    new RelayCommand(
                        param =>
                        {
                            this.ExecuteSaveAndCloseDialogCommand();
                        },
                        parm =>
                        {
                            return this.CanExecuteSaveAndCloseDialogCommand;
                        }
                    )
                );

            _columnHeaderClickedCommand =
                new CommandViewModel(
                    "Column header",
                    new RelayCommand(
                        param =>
                        {
                            // Only this command forwards its parameter, which carries the
                            // identifier string of the clicked header.
                            this.ExecuteColumnHeaderClickedCommand(param);
                        },
                        parm =>
                        {
                            return this.CanExecuteColumnHeaderClickedCommand;
                        }
                    )
                );

            // The three set-all commands are created with an empty name. Their can-execute checks
            // depend on the configured edit mode, except for Process, which is always allowed.
            _setAllToProcessCommand =
                new CommandViewModel(
                    "",
                    new RelayCommand(
                        param =>
                        {
                            this.ExecuteSetAllToProcessCommand();
                        },
                        parm =>
                        {
                            return this.CanExecuteSetAllToProcessCommand ;
                        }
                    )
                );

            _setAllToExcludeCommand =
                new CommandViewModel(
                    "",
                    new RelayCommand(
                        param =>
                        {
                            this.ExecuteSetAllToExcludeCommand();
                        },
                        parm =>
                        {
                            return this.CanExecuteSetAllToExcludeCommand;
                        }
                    )
                );

            _setAllToRemoveCommand =
                new CommandViewModel(
                    "",
                    new RelayCommand(
                        param =>
                        {
                            this.ExecuteSetAllToRemoveCommand();
                        },
                        parm =>
                        {
                            return this.CanExecuteSetAllToRemoveCommand;
                        }
                    )
                );
        }

        //----- Commands ------------------
        public ICommand ResetDialogCommand
        {
            get
            {
                // Dereferences the CommandViewModel built in CreateCommands, which the constructor
                // runs before it returns.
                return _resetDialogCommand.Command;
            }
        }

        private bool CanExecuteResetDialogCommand
        {
            get
            {
                // Always true, so reset is available whatever edits have been made.
                return true;                
            }
        }
        
        /// <summary>
        /// Entry point for one row's mode change. The mode is written into the working row first,
        /// and then Process rows are counted over the bound view models rather than the rows. For
        /// example, 10 items with 4 in Process mode set the counter to "4 / 10".
        /// </summary>
        public void ProcessingModeChanged(int rowID, ProcessingMode processingMode)
        {
            StoreProcessingMode(rowID, processingMode);
            int i = 0;
            // With no row collection yet, the count stays 0.
            if (_worklistItemViewModels != null)
            {
                foreach (WorklistItemViewModel item in _worklistItemViewModels)
                {
                    if (item.IsProcessingModeProcess)
                    {
                        i++;
                    }
                }
            }

            // The field is overwritten with a full recount rather than adjusted by one, so
            // repeated or out-of-order notifications cannot make the count drift.
            _selectedRowsNumber = i;
            OnPropertyChanged("SelectedRowsNumber");

        }

        private void ExecuteResetDialogCommand()
        {
            // Discards every edit in the working list by taking a new list from the manager. It
            // then rebuilds the rows sorted by column 1 ascending, so the previous sort order and
            // toggle state are lost.
            _worklistRows = _worklistManager.CloneAllRows();
            CreateWorklistItemViewModels(SortParameter.Column01Ascending);
        }

        public ICommand SaveAndCloseDialogCommand
        {
            get
            {
                return _saveAndCloseDialogCommand.Command;
            }
        }

        private bool CanExecuteSaveAndCloseDialogCommand
        {
            get
            {
                return true;
            }
        }

        private void ExecuteSaveAndCloseDialogCommand()
        {            
            // Writes each row's mode back to the manager by IDRow, whether or not it changed, in
            // the current display order. Only after all updates does it run the base CloseCommand.
            foreach (WorklistItemViewModel worklistItemViewModel in _worklistItemViewModels)
            {
                _worklistManager.UpdateProcessingMode(
                    worklistItemViewModel.IDRow,  //RowID
                    worklistItemViewModel.SampleProcessingMode);  //SampleProcessingMode
            }
            CloseCommand.Execute(null);
        }

        public ICommand ColumnHeaderClickedCommand
        {
            get
            {
                return _columnHeaderClickedCommand.Command;
            }
        }

        private bool CanExecuteColumnHeaderClickedCommand
        {
            get
            {
                return true;
            }
        }

        private void ExecuteColumnHeaderClickedCommand(object sender)
        {
            // Only a string parameter is handled; a parameter of any other type does nothing.
            // Header strings are matched with CompareTo, which is a culture-sensitive comparison,
            // and a string that matches no branch does nothing.
            if (sender.GetType() == typeof(String))
            {
                string p = sender as String;

                if (p.CompareTo("Status") == 0)
                {
                    // A click on the column that is already sorted ascending sorts it descending;
                    // any other state sorts it ascending. For example, with Column01Ascending
                    // active, clicking "Column03" gives Column03Ascending, a second click gives
                    // Column03Descending, and a third click gives Column03Ascending again.
                    if (_actualSortParameter == SortParameter.StatusAscending)
                    {
                        CreateWorklistItemViewModels(SortParameter.StatusDescending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.StatusAscending);
                    }
                }
                else if (p.CompareTo("Selected") == 0)
                {
                    // The "Selected" header sorts by processing mode, using the same toggle rule
                    // as Status.
                    if (_actualSortParameter == SortParameter.ProcessingModeAscending)
                    {
                        CreateWorklistItemViewModels(SortParameter.ProcessingModeDescending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.ProcessingModeAscending);
                    }
                }
                else if (p.CompareTo("Column01") == 0)
                {
                    // Every ColumnNN branch repeats the same toggle rule. Adding a column needs a
                    // header string here, two SortParameter values and two cases in
                    // CreateWorklistItemViewModels.
                    if (_actualSortParameter == SortParameter.Column01Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column01Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column01Ascending);
                    }
                }
                else if (p.CompareTo("Column02") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column02Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column02Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column02Ascending);
                    }
                }
                else if (p.CompareTo("Column03") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column03Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column03Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column03Ascending);
                    }
                }
                else if (p.CompareTo("Column04") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column04Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column04Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column04Ascending);
                    }
                }
                else if (p.CompareTo("Column05") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column05Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column05Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column05Ascending);
                    }
                }
                else if (p.CompareTo("Column06") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column06Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column06Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column06Ascending);
                    }
                }
                else if (p.CompareTo("Column07") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column07Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column07Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column07Ascending);
                    }
                }
                else if (p.CompareTo("Column08") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column08Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column08Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column08Ascending);
                    }
                }
                else if (p.CompareTo("Column09") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column09Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column09Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column09Ascending);
                    }
                }
                else if (p.CompareTo("Column10") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column10Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column10Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column10Ascending);
                    }
                }
                else if (p.CompareTo("Column11") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column11Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column11Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column11Ascending);
                    }
                }
                else if (p.CompareTo("Column12") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column12Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column12Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column12Ascending);
                    }
                }
                else if (p.CompareTo("Column13") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column13Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column13Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column13Ascending);
                    }
                }
                else if (p.CompareTo("Column14") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column14Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column14Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column14Ascending);
                    }
                }
                else if (p.CompareTo("Column15") == 0)
                {
                    if (_actualSortParameter == SortParameter.Column15Ascending)
                    {
                        CreateWorklistItemViewModels(SortParameter.Column15Descending);
                    }
                    else
                    {
                        CreateWorklistItemViewModels(SortParameter.Column15Ascending);
                    }
                }
            }
        }
        //----------------------------------------------
        public ICommand SetAllToProcessCommand
        {
            get
            {
                return _setAllToProcessCommand.Command;
            }
        }

        private bool CanExecuteSetAllToProcessCommand
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only editable rows change, and locked rows keep their mode. This method does not recount
        /// the selected rows itself.
        /// </summary>
        private void ExecuteSetAllToProcessCommand()
        {
            if (_worklistItemViewModels != null)
            {
                foreach (WorklistItemViewModel item in _worklistItemViewModels)
                {
                    // The check uses the item's own IsEditable flag, which the item received from
                    // its row's RowCondition when it was built.
                    if (item.IsEditable) {
                        item.IsProcessingModeProcess = true;
                    }
                }
            }
        }

        //----------------------------------------------
        public ICommand SetAllToExcludeCommand
        {
            get
            {
                return _setAllToExcludeCommand.Command;
            }
        }

        private bool CanExecuteSetAllToExcludeCommand
        {
            get
            {
                // Exclude is offered only in edit modes that include it. Unlike
                // IsExcludeModeEnabled, this check does not look at whether the selected column is
                // visible.
                if (
                  _viewConfiguration.EditMode == WorklistEditMode.ProcessExcludeRemove ||
                  _viewConfiguration.EditMode == WorklistEditMode.ProcessExclude
                   )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void ExecuteSetAllToExcludeCommand()
        {
            if (_worklistItemViewModels != null)
            {
                foreach (WorklistItemViewModel item in _worklistItemViewModels)
                {
                    if (item.IsEditable)
                    {
                        // As with Process, only editable rows are switched to Exclude.
                        item.IsProcessingModeExclude = true;
                    }
                }
            }
        }

        //----------------------------------------------
        public ICommand SetAllToRemoveCommand
        {
            get
            {
                return _setAllToRemoveCommand.Command;
            }
        }

        private bool CanExecuteSetAllToRemoveCommand
        {
            get
            {
                // Remove is offered only in ProcessExcludeRemove or ProcessRemove mode, again
                // without checking whether the selected column is visible.
                if (
                  _viewConfiguration.EditMode == WorklistEditMode.ProcessExcludeRemove ||
                  _viewConfiguration.EditMode == WorklistEditMode.ProcessRemove
                   )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void ExecuteSetAllToRemoveCommand()
        {
            if (_worklistItemViewModels != null)
            {
                foreach (WorklistItemViewModel item in _worklistItemViewModels)
                {
                    if (item.IsEditable)
                    {
                        // As with the other set-all commands, only editable rows are switched to
                        // Remove.
                        item.IsProcessingModeRemove = true;
                    }
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sorts the working list in place with the comparer for the requested order, records that
        /// order, and then wraps each row in a new view model. List.Sort is not stable, so rows
        /// that the comparer treats as equal may change their relative order between sorts.
        /// </summary>
        private void CreateWorklistItemViewModels(SortParameter sortParameter)
        {
            List<WorklistRow> worklistRows;
            List<WorklistItemViewModel> list;
            WorklistItemViewModel worklistItemViewModel;
            int i = 0;

            list = new List<WorklistItemViewModel>();

            // This is the same list instance as _worklistRows, not a copy, so the sort reorders
            // the working list itself.
            worklistRows = _worklistRows;

            // Each value selects exactly one comparer from Controller.Comparer. There is no
            // default case, so a value outside the enum would leave the list order unchanged while
            // still being recorded as the current sort.
            switch (sortParameter)
            {
                case SortParameter.StatusAscending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByStatusAscending);
                    break;
                case SortParameter.StatusDescending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByStatusDescending);
                    break;
                case SortParameter.ProcessingModeAscending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByProcessingModeAscending);
                    break;
                case SortParameter.ProcessingModeDescending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByProcessingModeDescending);
                    break;
                case SortParameter.Column01Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue01Ascending);
                    break;
                case SortParameter.Column01Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue01Descending);
                    break;
                case SortParameter.Column02Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue02Ascending);
                    break;
                case SortParameter.Column02Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue02Descending);
                    break;
                case SortParameter.Column03Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue03Ascending);
                    break;
                case SortParameter.Column03Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue03Descending);
                    break;
                case SortParameter.Column04Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue04Ascending);
                    break;
                case SortParameter.Column04Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue04Descending);
                    break;
                case SortParameter.Column05Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue05Ascending);
                    break;
                case SortParameter.Column05Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue05Descending);
                    break;
                case SortParameter.Column06Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue06Ascending);
                    break;
                case SortParameter.Column06Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue06Descending);
                    break;
                case SortParameter.Column07Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue07Ascending);
                    break;
                case SortParameter.Column07Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue07Descending);
                    break;
                case SortParameter.Column08Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue08Ascending);
                    break;
                case SortParameter.Column08Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue08Descending);
                    break;
                case SortParameter.Column09Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue09Ascending);
                    break;
                case SortParameter.Column09Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue09Descending);
                    break;
                case SortParameter.Column10Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue10Ascending);
                    break;
                case SortParameter.Column10Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue10Descending);
                    break;
                case SortParameter.Column11Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue11Ascending);
                    break;
                case SortParameter.Column11Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue11Descending);
                    break;
                case SortParameter.Column12Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue12Ascending);
                    break;
                case SortParameter.Column12Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue12Descending);
                    break;
                case SortParameter.Column13Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue13Ascending);
                    break;
                case SortParameter.Column13Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue13Descending);
                    break;
                case SortParameter.Column14Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue14Ascending);
                    break;
                case SortParameter.Column14Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue14Descending);
                    break;
                case SortParameter.Column15Ascending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue15Ascending);
                    break;
                case SortParameter.Column15Descending:
                    worklistRows.Sort(Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller.Comparer.CompareByColumnValue15Descending);
                    break;

            }
            // Recorded after sorting so that the next header click toggles against this order.
            _actualSortParameter = sortParameter;

            foreach (WorklistRow worklistRow in worklistRows)
            {
                // Each row gets a fresh view model with a reference back to this view model, the
                // configuration, and the row's ID, status, editability, current mode and cell
                // values. The animation flag is passed as false.
                worklistItemViewModel = new WorklistItemViewModel(
                    this,
                    _viewConfiguration,
                    false, //If true, animation goes active!!
                    worklistRow.RowID,
                    worklistRow.RowCondition.Status,
                    worklistRow.RowCondition.IsEditable,
                    worklistRow.RowCondition.SampleProcessingMode,
                    worklistRow.Values
                   );
                list.Add(worklistItemViewModel);
                // Here the counter is taken from the row data, whereas ProcessingModeChanged
                // counts from the view models.
                if (worklistRow.RowCondition.SampleProcessingMode == ProcessingMode.Process) {
                    i++;
                }
            }

            // Assigning through the property raises the WorklistItemViewModels notification. The
            // counter is then set and announced, so the text picks up the new total.
            WorklistItemViewModels = new ReadOnlyCollection<WorklistItemViewModel>(list);
            _selectedRowsNumber = i;
            OnPropertyChanged("SelectedRowsNumber");
        }

        /// <summary>
        /// Searches linearly for the first row with the matching ID and sets its mode. An unknown
        /// ID changes nothing, and a duplicated ID updates only the first matching row.
        /// </summary>
        private void StoreProcessingMode(int rowID, ProcessingMode processingMode)
        {
            foreach (WorklistRow row in _worklistRows)
            {
                if (row.RowID == rowID)
                {
                    row.RowCondition.SampleProcessingMode = processingMode;
                    break;
                }
            }
        }

        #endregion Methods
        
        #region Interface IWorkspaceViewModel

        /// <summary>
        /// Virtual with an empty body, so calling it on this class has no effect.
        /// </summary>
        public virtual void OnExitApplication()
        {
          //Should be overriden
        }
        #endregion Interface IWorkspaceViewModel
    }
}
