using System;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain
{
    /// <summary>
    /// Describes the configuration of the worklist view.
    /// </summary>
    [Serializable]
    public class ViewConfiguration
    {
        #region public constructor

        /// <summary>
        /// Every caption, tooltip and legend text gets a default here, so a configuration created
        /// without further setup still shows a fully labelled dialog. DialogHeight and DialogWidth
        /// are not set and stay 0, and Owner stays IntPtr.Zero.
        /// </summary>
        public ViewConfiguration()
        {
            #region set default values

            // visibility of columns
            this.SetStatusColumnVisibility = true;
            // By default both the status column and the selected column are shown.
            this.SetSelectedColumnVisibility = true;

            // visibility of legend
            this.IsLegendVisible = true;

            // set the default view display name
            this.ViewDisplayName = "Worklist";

            // set the default SAVE_CLOSE caption
            this.SaveAndCloseCaption = "Confirm";

            // set the default RESET caption
            this.ResetCaption = "Reset";

            // set the default WorklistViewSelectedRowsDisplayName 
            this.WorklistViewSelectedRowsDisplayName = "Items to process";

            // set the default ToolTip texts for the SampleMode (assigned to button ComboBox)
            this.SampleModeProcessText = "Process";
            // These three texts belong to the same combo box as SampleModeProcessText and are
            // expected to follow the ProcessingMode order Process, Exclude, Remove.
            this.SampleModeExcludeText = "Exclude";
            this.SampleModeRemoveText = "Remove";

            // set the default text of the SetAllToButtons
            this.SetAllToProcessButtonText = "Process all";
            // The set-all button captions follow the same Process, Exclude, Remove order.
            this.SetAllToExcludeButtonText = "Exclude all";
            this.SetAllToRemoveButtonText = "Remove all";

            // texts for legend of the status
            this.LegendRowStatusOK = "Sample status: OK";
            // The legend texts cover each RowStatus the comparers order by: OK, Warning and Error.
            this.LegendRowStatusWarning = "Sample status: Warning";
            this.LegendRowStatusError = "Sample status: Error";

            // texts for legend of the selected/processing mode
            this.LegendProcessingModeProcess = "Process sample";
            // Exclude and Remove differ only in loading. An excluded sample is still loaded, while
            // a removed one is not.
            this.LegendProcessingModeExclude = "Do not process sample but load anyway";
            this.LegendProcessingModeRemove = "Do not process sample and also do not load";

            // Set the default WorklistEditMode
            this.EditMode = WorklistEditMode.ProcessExcludeRemove;

            #endregion
        }

        #endregion

        #region public properties

        /// <summary>
        /// DisplayName of the worklist view.
        /// </summary>
        public String ViewDisplayName { get; set; }

        /// <summary>
        /// Get or set the caption of the SAVE_CLOSE button.
        /// </summary>
        public String SaveAndCloseCaption { get; set; }

        /// <summary>
        /// Get or set the caption of the RESET button.
        /// </summary>
        public String ResetCaption { get; set; }

        /// <summary>
        /// Displayname of the worklist view's selected rows.
        /// e.g. Selected data objects
        /// </summary>
        public string WorklistViewSelectedRowsDisplayName { get; set; }

        /// <summary>
        /// Get or set whether the status colum is visible or not.
        /// </summary>
        public bool SetStatusColumnVisibility { get; set; }

        /// <summary>
        /// Get or set whether the selected colum is visible or not.
        /// </summary>
        public bool SetSelectedColumnVisibility { get; set; }

        /// <summary>
        /// Get or set whether the legend is visible or not.
        /// </summary>
        public bool IsLegendVisible { get; set; }

        /// <summary>
        /// Get or set the tool tip for option 'Process' in the comboBox of worklist view. (Process)
        /// </summary>
        public string SampleModeProcessText { get; set; }

        /// <summary>
        /// Get or set the tool tip for option 'Exclude' in the comboBox of worklist view. (Exclude)
        /// </summary>
        public string SampleModeExcludeText { get; set; }

        /// <summary>
        /// Get or set the tool tip for option 'Remove' in the comboBox of worklist view. (Remove)
        /// </summary>
        public string SampleModeRemoveText { get; set; }

        /// <summary>
        /// Get or set the caption of the SetAllToProcess button.
        /// </summary>
        public string SetAllToProcessButtonText { get; set; }

        /// <summary>
        /// Get or set the caption of the SetAllToExclude button.
        /// </summary>
        public string SetAllToExcludeButtonText { get; set; }

        /// <summary>
        /// Get or set the caption of the SetAllToRemove button.
        /// </summary>
        public string SetAllToRemoveButtonText { get; set; }

        /// <summary>
        /// Get or set the tool tip for legend of the LegendRowStatusOk (OK)
        /// </summary>
        public string LegendRowStatusOK { get; set; }

        /// <summary>
        /// Get or set the tool tip for legend of the LegendRowStatusWarning (Warning)
        /// </summary>
        public string LegendRowStatusWarning { get; set; }

        /// <summary>
        /// Get or set the tool tip for legend of the LegendRowStatusError (Error)
        /// </summary>
        public string LegendRowStatusError { get; set; }

        /// <summary>
        /// Get or set the tool tip for legend of the LegendProcessingModeProcess (Process)
        /// </summary>
        public string LegendProcessingModeProcess { get; set; }

        /// <summary>
        /// Get or set the tool tip for legend of the LegendProcessingModeExclude (Exclude)
        /// </summary>
        public string LegendProcessingModeExclude { get; set; }

        /// <summary>
        /// Get or set the tool tip for legend of the LegendProcessingModeRemove (Remove)
        /// </summary>
        public string LegendProcessingModeRemove { get; set; }


        /// <summary>
        /// Get or set the The edit sample mode that is used.
        /// </summary>
        public WorklistEditMode EditMode { get; set; }

        /// <summary>
        /// Custom dialog height
        /// </summary>
        public int DialogHeight { get; set; }

        /// <summary>
        /// Custom dialog width
        /// </summary>
        public int DialogWidth { get; set; }

        /// <summary>
        /// Owner of the Parent Dialog
        /// </summary>
        public IntPtr Owner { get; set; }

        #endregion
    }
}
