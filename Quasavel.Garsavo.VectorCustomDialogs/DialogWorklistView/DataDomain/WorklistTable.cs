using System;
using System.Collections.Generic;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain
{
    /// <summary>
    /// The whole worklist: column headers plus rows. Each row's Values are expected to line up with
    /// ColumnNames.
    /// </summary>
    [Serializable]
    public class WorklistTable
    {
        #region public constructors

        /// <summary>
        /// The collections start empty, never null. TextField starts as an empty string, and the
        /// status and selected columns get the default headers "Status" and "Selected".
        /// </summary>
        public WorklistTable()
        {
            this.ColumnNames = new List<String>();
            this.Rows = new List<WorklistRow>();
            this.TextField = "";
            this.StatusName = "Status";
            this.SelectedName = "Selected";
        }

        #endregion

        #region properties

        /// <summary>
        /// Get or set the names of the columns.
        /// </summary>
        public List<string> ColumnNames { get; set; }

        /// <summary>
        /// Get or set the rows.
        /// </summary>
        public List<WorklistRow> Rows { get; set; }

        /// <summary>
        /// Get or set the name of the Status column.
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// Get or set the name of the Selected column.
        /// </summary>
        public string SelectedName { get; set; }

        /// <summary>
        /// Get or set the text which is shown in a TextBox control within the WorklistView
        /// i.e. WorklistViewSelectedRowsDisplayName "10 of 19 data objects are selected".
        /// </summary>
        public string TextField { get; set; }

        #endregion
    }
}
