using System;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain
{
    /// <summary>
    /// Per-row state shown in the dialog: the status, whether the row may be edited, and how the
    /// sample is handled.
    /// </summary>
    [Serializable]
    public class WorklistRowCondition
    {
        #region constructors

        /// <summary>
        /// The defaults are the most restrictive: Error status, not editable, and Remove, so the
        /// sample is neither processed nor loaded.
        /// </summary>
        public WorklistRowCondition()
        {
            this.Status = RowStatus.Error;
            this.IsEditable = false;
            this.SampleProcessingMode = ProcessingMode.Remove;
        }

        /// <summary>
        /// No validation is done here; any enum value passed in is stored as given.
        /// </summary>
        public WorklistRowCondition(RowStatus status,
            bool isEditable, 
            ProcessingMode sampleProcessingMode)
        {
            this.Status = status;
            this.IsEditable = isEditable;
            this.SampleProcessingMode = sampleProcessingMode;
        }
        
        #endregion

        #region properties

        /// <summary>
        /// Get or set the status of the row.
        /// </summary>
        public RowStatus Status { get; set; }

        /// <summary>
        /// Get or set whether the row is editable or not.
        /// </summary>
        public bool IsEditable { get; set; }

        /// <summary>
        /// Get or set the processing mode of row.
        /// </summary>
        public ProcessingMode SampleProcessingMode { get; set; }

        #endregion
    }
}
