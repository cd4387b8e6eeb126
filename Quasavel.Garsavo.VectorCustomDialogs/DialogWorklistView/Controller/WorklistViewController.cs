using System;
using System.Collections.Generic;
using System.Threading;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.View;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.ViewModel;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller
{
    /// <summary>
    /// WorklistViewController
    /// Use to control the WorklistView. 
    /// Provides functions to fill in worklist view data and open (show) or close (hide) it.
    /// </summary>
    public class WorklistViewController : IComInterface,
                                          IDisposable
    {
        #region Member Fields
        /// <summary>
        /// Show creates a new STA thread for each call and keeps only the most recent one; Dispose
        /// clears the reference but does not stop the thread.
        /// </summary>
        private Thread                 _worklistViewThread;
        /// <summary>
        /// Configuration and row calls are refused while this is true, and GetRows is refused while
        /// it is false. GetRows therefore only works while the dialog is open, for example from
        /// code running during the modal session.
        /// </summary>
        private bool                   _isWorklistViewVisible;
        private WorklistManager        _worklistManager;
        private ViewConfiguration      _viewConfiguration;

        /// <summary>
        /// Every public method returns this empty string on success. On failure it returns an
        /// exception ID, which GetErrorMessage turns back into a message.
        /// </summary>
        private const string           NoError = "";
        private string                 _pathToIconSet = "";
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new instance of the WorklistViewController class.
        /// </summary>
        public WorklistViewController()
        {
            _isWorklistViewVisible = false;
            _worklistManager       = new WorklistManager();
            _viewConfiguration     = new ViewConfiguration();
        }
        #endregion

        #region Member Functions
        #region IComInterface Members

        #region Configuring

        /// <summary>
        /// WorklistViewController.SetDialogResources
        /// set all language dependent resources in one go
        /// </summary>
        /// <param name="dialogTitle">the title of the view - display name (e.g. "Task list")</param>
        /// <param name="saveAndCloseCaption">caption of the save and close button</param>
        /// <param name="resetCaption">caption of the reset button</param>
        /// <param name="selectedRowsDisplayName">the caption on the top right (eg "Sample ID List:")</param>
        /// <param name="sampleModeProcessText">the caption of processing mode 'Process'</param>
        /// <param name="sampleModeExcludeText">the caption of processing mode 'Exclude'</param>
        /// <param name="sampleModeRemoveText">the caption of processing mode 'Remove'</param>
        /// <param name="setAllToProcessButtonText">the caption of the 'selecting all' button</param>
        /// <param name="setAllToExcludeButtonText">the caption of the 'excluding all' button</param>
        /// <param name="setAllToRemoveButtonText">the caption of the 'removing all' button</param>
        /// <param name="legendRowStatusOK">text displayed in legend for green</param>
        /// <param name="legendRowStatusWarning">text displayed in legend for orange warning</param>
        /// <param name="legendRowStatusError">text displayed in legend for red warning</param>
        /// <param name="legendProcessingModeProcess">text displayed in legend for process</param>
        /// <param name="legendProcessingModeExclude">text displayed in legend for exclude</param>
        /// <param name="legendProcessingModeRemove">text displayed in legend for remove</param>
        /// <returns>error ID (empty string if no error occurred)</returns>
        public string SetDialogResources(string dialogTitle,
                                         string saveAndCloseCaption,
                                         string resetCaption,
                                         string selectedRowsDisplayName,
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
            // All configuration calls must be made before Show. Once the dialog thread is running
            // it reads _viewConfiguration and _worklistManager, so changing them from the host
            // thread would race with the view.
            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return exception.ExceptionID;
            }

            try
            {
                _viewConfiguration.ViewDisplayName = dialogTitle;
                _viewConfiguration.WorklistViewSelectedRowsDisplayName = selectedRowsDisplayName;
                _viewConfiguration.SaveAndCloseCaption = saveAndCloseCaption;
                _viewConfiguration.ResetCaption = resetCaption;
                _viewConfiguration.SampleModeProcessText = sampleModeProcessText;
                _viewConfiguration.SampleModeExcludeText = sampleModeExcludeText;
                _viewConfiguration.SampleModeRemoveText = sampleModeRemoveText;
                _viewConfiguration.SetAllToProcessButtonText = setAllToProcessButtonText;
                _viewConfiguration.SetAllToExcludeButtonText = setAllToExcludeButtonText;
                _viewConfiguration.SetAllToRemoveButtonText = setAllToRemoveButtonText;
                _viewConfiguration.LegendRowStatusOK = legendRowStatusOK;
                _viewConfiguration.LegendRowStatusWarning = legendRowStatusWarning;
                _viewConfiguration.LegendRowStatusError = legendRowStatusError;
                _viewConfiguration.LegendProcessingModeProcess = legendProcessingModeProcess;
                _viewConfiguration.LegendProcessingModeExclude = legendProcessingModeExclude;
                _viewConfiguration.LegendProcessingModeRemove = legendProcessingModeRemove;

                // The captions are only stored at this point. The view reads them when it is built
                // in RunWorklistViewThread, so any change made after Show has no effect on a
                // window that is already open.
                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        /// <summary>
        /// WorklistViewController.InitializeColumns
        /// Initialize columns in the worklist view.
        /// The columns will be displayed in the specified order. 
        /// Overwrites existing columns. 
        /// After this operation, all rows will be removed.
        /// NOTE: WorklistViewController.InitializeColumns need to be called once
        ///       after all other initialize functions and before you are
        ///       starting to use the worklist.
        /// </summary>
        /// <param name="columnNames">column names</param>
        /// <returns>error ID (empty string if no error occurred)</returns>
        public string InitializeColumns(string[] columnNames)
        {
            // If columnNames is null, null is passed on rather than an empty list. How null is
            // handled is left to WorklistManager.InitializeColumns.
            List<string> list = null;

            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            try
            {
                if (columnNames != null)
                {
                    list = new List<string>();

                    // The array is copied element by element, so the manager never holds a
                    // reference to the caller's array and later changes to that array do not reach
                    // the worklist.
                    for (int index = 0; index < columnNames.Length; index++)
                    {
                        list.Add(columnNames[index]);
                    }
                }

                // The method summary says this call clears all existing rows. Rows added before it
                // are lost, which is why it has to come before the AddRow calls.
                _worklistManager.InitializeColumns(list);

                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        /// <summary>
        /// Identifies the name of the column containing the status.
        /// </summary>
        /// <param name="columnStatusName">Column name</param>
        /// <returns>error ID (empty string if no error occurred)</returns>
        public string SetStatusColumnName(string columnStatusName)
        {
            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            try
            {
                _worklistManager.SetStatusColumnName(columnStatusName);

                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        /// <summary>
        /// Identifies the name of the column containing the selected rows.
        /// </summary>
        /// <param name="columnSelectedName">Column name</param>
        /// <returns>error ID (empty string if no error occurred)</returns>
        public string SetSelectedColumnName(string columnSelectedName)
        {
            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            try
            {
                _worklistManager.SetSelectedColumnName(columnSelectedName);

                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        /// <summary>
        /// Identifies the name of the SearchItem to search for.
        /// </summary>
        /// <param name="textField">Column name</param>
        /// <returns>error ID (empty string if no error occurred)</returns>
        public string SetTextField(string textField)
        {
            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            try
            {
                _worklistManager.SetTextField(textField);

                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// WorklistViewController.GetRows
        /// Allows you to read rows which are added to the worklist view.
        /// The following example shows how to read all ids which the user has selected to process, exclude or remove.
        /// </summary>
        /// e.g. 
        ///     string       error = "";
        ///     int[]        idsToProcess = null;
        ///     int[]        idsToExclude = null;
        ///     int[]        idsToRemove  = null;
        ///     error = worklistView.GetRows(ref idsToProcess, ref idsToExclude, ref idsToRemove);
        /// <returns>error ID (empty string if no error occurred)</returns>
        public string GetRows(ref int[] idsToProcess,
                              ref int[] idsToExclude,
                              ref int[] idsToRemove)
        {
            // The outputs are set to null before any check, so on any error return the caller sees
            // null arrays rather than values left over from an earlier call.
            idsToProcess = null;
            idsToExclude = null;
            idsToRemove  = null;

            List<WorklistRow> worklistRows = null;
            int updateIndex = 0;
            // This is the reverse of the guard in the other methods: reading the rows is only
            // allowed while the view is visible. The error ID reused here names the opposite
            // condition.
            if (_isWorklistViewVisible == false)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            try
            {
                // Each mode is queried separately and copied into an array of exactly the returned
                // count. A mode with no rows gives a zero-length array, not null.
                worklistRows     = _worklistManager.GetRows(ProcessingMode.Process);
                idsToProcess    = new int[worklistRows.Count];
                updateIndex     = 0;
                foreach(WorklistRow tempRow in worklistRows)
                {
                    idsToProcess[updateIndex] = tempRow.RowID;
                    ++updateIndex;
                }

                worklistRows = _worklistManager.GetRows(ProcessingMode.Exclude);
                idsToExclude = new int[worklistRows.Count];
                updateIndex = 0;
                foreach (WorklistRow tempRow in worklistRows)
                {
                    idsToExclude[updateIndex] = tempRow.RowID;
                    ++updateIndex;
                }

                worklistRows = _worklistManager.GetRows(ProcessingMode.Remove);
                idsToRemove = new int[worklistRows.Count];
                updateIndex = 0;
                foreach (WorklistRow tempRow in worklistRows)
                {
                    idsToRemove[updateIndex] = tempRow.RowID;
                    ++updateIndex;
                }
                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        #endregion

        #region Worklist
        /// <summary>
        /// WorklistViewController.AddRow
        /// Add a row to the worklist view
        /// </summary>
        /// <returns>error ID (empty string if no error occurred)</returns>
        public string AddRow(int id,
                             int status,
                             bool isEditable,
                             int processingMode,
                             string[] values)
        {
            List<string> list = null;
            int parameterIndex;
            WorklistRow worklistRow = null;

            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            // Enum.IsDefined rejects any int that is not a declared member of the enum. For
            // example, if RowStatus declares 0 to 2, then a status of 3 or -1 returns the
            // out-of-range ID before anything is built.
            if (Enum.IsDefined(typeof(RowStatus), status) == false)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionParamaterIsOutOfRange);
                return (exception.ExceptionID);
            }

            if (Enum.IsDefined(typeof(ProcessingMode), processingMode) == false)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionParamaterIsOutOfRange);
                return (exception.ExceptionID);
            }
            
            try
            {
                if (values != null)
                {
                    list = new List<string>();

                    for (parameterIndex = 0; parameterIndex < values.Length; parameterIndex++)
                    {
                        list.Add(values[parameterIndex]);
                    }
                }


                // The row keeps the list copy made above, or null when values was null. Whether
                // the number of values matches the number of columns is not checked here.
                worklistRow = new WorklistRow(id,
                                              new WorklistRowCondition((RowStatus)status, 
                                                                       isEditable, 
                                                                       (ProcessingMode)processingMode), 
                                              list);
                _worklistManager.AddRow(worklistRow);
                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        #endregion

        #region Common
        /// <summary>
        /// WorklistViewController.GetErrorMessage
        /// Convert error from hexadecimal representation into standard error message (unicode) string.
        /// </summary>
        /// <returns>std error message string</returns>
        public string GetErrorMessage(string exceptionID)
        {
            int sourceID;
            int errorID;

            // An empty or whitespace ID is the success value, so it maps to an empty message
            // instead of being parsed.
            if (string.IsNullOrWhiteSpace(exceptionID))
            {
                return (String.Empty);
            }

            try
            {
                // Any ID that cannot be parsed or looked up falls through to the fixed text below,
                // so this method never throws to the host.
                ExceptionManager.ConvertToErrorID(exceptionID,
                                                  out sourceID, out errorID);
                return (ExceptionManager.GetStandardErrorMessage(sourceID, errorID));
            }
            catch (ViewControllerExceptionBase)
            {
                return ("Undefined error.");
            }
            catch (Exception)
            {
                return ("Undefined error.");
            }
        }

        #endregion
        #endregion

        #region AdvancedFunctions

        /// <summary>
        /// Set the visibility of the status column.
        /// </summary>
        /// <param name="isVisibility">Column visiable</param>
        /// <returns>error ID (empty string if no error occurred)</returns>
        public string SetStatusColumnVisibility(bool isVisibility)
        {
            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            try
            {
                _viewConfiguration.SetStatusColumnVisibility = isVisibility;
                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        /// <summary>
        /// Set the visibility of the selected column.
        /// </summary>
        /// <param name="isVisibility">Column visiable</param>
        /// <returns>error ID (empty string if no error occurred)</returns>
        public string SetSelectedColumnVisibility(bool isVisibility)
        {
            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            try
            {
                _viewConfiguration.SetSelectedColumnVisibility = isVisibility;
                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        /// <summary>
        /// Set the visibility of the legend.
        /// </summary>
        /// <param name="isVisible">Legend Visibile</param>
        public string SetLegendVisibility(bool isVisible)
        {
            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            try
            {
                _viewConfiguration.IsLegendVisible = isVisible;
                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        /// <summary>
        /// Set the worklist editing mode.
        /// </summary>
        /// <param name="editMode">worklist editing mode</param>
        public string SetEditMode(int editMode)
        {
            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            // The same range rule as in AddRow applies: only ints that are declared
            // WorklistEditMode members are accepted.
            if (Enum.IsDefined(typeof(WorklistEditMode), editMode) == false)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionParamaterIsOutOfRange);
                return (exception.ExceptionID);
            }

            try
            {
                _viewConfiguration.EditMode = (WorklistEditMode)editMode;
                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        #endregion

        #region Main

        /// <summary>
        /// WorklistViewController.Show
        /// Opens the Worklist View
        /// </summary>
        /// <param name="height">Height</param>
        /// <param name="width">Width</param>
        /// <param name="owner">Handle of the owner window</param>
        /// <param name="pathToIconSet">Folder with image files</param>
        /// <returns>error ID (empty string if no error occurred)</returns>
        public string Show(int height,
                           int width,
                           IntPtr owner, 
                           string pathToIconSet)
        {
            if (_isWorklistViewVisible == true)
            {
                ViewControllerException exception = new ViewControllerException(ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible);
                return (exception.ExceptionID);
            }

            try
            {
                // The visible flag is set before the thread starts, so calls that come back in
                // while the dialog is open are refused. Both catch blocks reset the flag, so a
                // failure does not leave the controller locked.
                _pathToIconSet = pathToIconSet;
                 
                _isWorklistViewVisible = true;
                _viewConfiguration.DialogHeight = height;
                _viewConfiguration.DialogWidth = width;
                _viewConfiguration.Owner = owner;

                // WPF windows need an STA thread. A dedicated thread gives the window one whatever
                // the apartment of the calling thread.
                // An exception on that thread would end the process. It is kept and raised again
                // after Join, where the catch blocks below turn it into an error ID.
                Exception threadException = null;
                _worklistViewThread = new Thread(() =>
                {
                    try
                    {
                        RunWorklistViewThread();
                    }
                    catch (Exception exception)
                    {
                        threadException = exception;
                    }
                });
                _worklistViewThread.SetApartmentState(ApartmentState.STA);
                _worklistViewThread.Start();
                // Join blocks the caller until the dialog closes, which makes Show modal for the
                // host.
                _worklistViewThread.Join();

                if (threadException != null)
                {
                    throw threadException;
                }

                // The visible flag is not cleared after a normal close, so later configuration
                // calls stay refused and GetRows stays allowed until Dispose resets it.
                return (NoError);
            }
            catch (ViewControllerExceptionBase exception)
            {
                _isWorklistViewVisible = false;
                return (exception.ExceptionID);
            }
            catch (Exception)
            {
                _isWorklistViewVisible = false;
                ViewControllerException exception = new ViewControllerException(ViewControllerError.SystemError);
                return (exception.ExceptionID);
            }
        }

        /// <summary>
        /// Display Worklist View
        /// </summary>
        private void RunWorklistViewThread()
        {
            WorklistView      worklistView = null;
            WorklistViewModel worklistViewModel = null;
             
            //Create a View
            worklistView = new WorklistView(_viewConfiguration.ViewDisplayName);

            // The view model shares the same configuration and manager instances. User changes to
            // the rows are made on those shared objects, and GetRows reads them from there.
            worklistViewModel = new WorklistViewModel(worklistView,
                                                      "WorklistView",
                                                      _viewConfiguration,
                                                      _worklistManager,
                                                      _pathToIconSet);

            //Let the Window Know About the View Model
            worklistView.DataContext = worklistViewModel;


            EventHandler handlerClose   = null;
            // CLOSE EVENT By ViewModel ... ViewModel tells to close window.
            handlerClose = delegate(object d, EventArgs e)
            {
                // The handler removes itself before closing, so a repeated RequestClose cannot
                // call Close on a window that has already closed.
                worklistViewModel.RequestClose -= handlerClose;
                worklistView.Close();
            };

            worklistViewModel.RequestClose += handlerClose;


            EventHandler handlerDragMove = null;
            //Drag EVENT
            handlerDragMove = delegate(object d, EventArgs e)
            {
                worklistView.DragMove();
            };
            worklistViewModel.RequestDragMove += handlerDragMove;




            // ShowDialog runs the message loop of this thread until the window closes. The two
            // calls after it run only after that.
            worklistView.ShowDialog();
            worklistViewModel.OnExitApplication();
            // Shutting down the dispatcher ends the WPF message processing of this thread, so the
            // thread can exit and Join in Show returns.
            worklistView.Dispatcher.InvokeShutdown();
        }

        /// <summary>
        /// Dispose of all the resources for the WorklistViewController
        /// </summary>
        public void Dispose()
        {
            // This only drops references. Calling any method afterwards will hit null fields and
            // return the SystemError ID from the catch block.
            _worklistViewThread = null;

            _isWorklistViewVisible = false;

            _worklistManager = null;

            _viewConfiguration = null;
        }

        #endregion
        #endregion
    }  // End class
}  // End namespace
