using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain
{
    [Serializable]
    public class WorklistRow
    {
        #region public constructors

        /// <summary>
        /// The default row has ID 0, a default condition (Error, not editable, Remove) and an empty
        /// values list, never null.
        /// </summary>
        public WorklistRow()
        {
            this.RowID = 0;
            this.RowCondition = new WorklistRowCondition();
            this.Values = new List<string>();
        }

        /// <summary>
        /// Chains to this(), so Values starts as an empty list instead of null.
        /// </summary>
        public WorklistRow(int rowID, WorklistRowCondition rowCondition)
            : this()
        {
            // The condition passed in is stored as given, so a null argument leaves RowCondition
            // null.
            this.RowID = rowID;
            this.RowCondition = rowCondition;
        }

        public WorklistRow(int rowID, WorklistRowCondition rowCondition, List<String> values)
            : this()
        {
            this.RowID = rowID;
            this.RowCondition = rowCondition;
            // The list passed in is stored by reference, so later changes to it show up in the
            // row. A null argument replaces the empty default with null.
            this.Values = values;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Get or set the id of row.
        /// </summary>
        public int RowID { get; set; }

        /// <summary>
        /// Get or set the row condition.
        /// </summary>
        public WorklistRowCondition RowCondition { get; set; }

        /// <summary>
        /// Get or set the values of row.
        /// </summary>
        public List<String> Values { get; set; }

        #endregion
    }
}
