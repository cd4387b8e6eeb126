/*
 * Holds the data for one check box row: an id, a label, a tooltip, and editable and selected
 * flags, all set together by one constructor and freely settable afterwards.
 */
using System.Collections.Generic;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels
{
    /// <summary>
    /// Contains check box List objects
    /// </summary>
    public class CheckBoxListHelper
    {
        /// <summary>
        /// Nested in CheckBoxListHelper, so outside code refers to it as
        /// CheckBoxListHelper.CheckBoxListObject.
        /// </summary>
        public class CheckBoxListObject
        {
            /// <summary>
            /// check box list object contructor
            /// </summary>
            public CheckBoxListObject(int id, string labelContent, string toolTipText, bool isEditable, bool isSelected)
            {
                Id = id;
                LabelContent = labelContent;
                ToolTipText = toolTipText;
                IsEditable = isEditable;
                IsSelected = isSelected;
            }

            public int Id { get; set; }

            public string LabelContent { get; set; }

            public string ToolTipText { get; set; }

            public bool IsEditable { get; set; }

            public bool IsSelected { get; set; }
        }
    }
}
