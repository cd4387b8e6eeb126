using System;
using System.Threading;
using Quasavel.Garsavo.VectorCustomDialogs.Validation;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels
{
    /// <summary>
    /// Contains input List objects
    /// </summary>
	public class InputListHelper
	{
		public class InputListObject
		{
            private static int _lastRowId;

            /// <summary>
            /// input list object constructor
            /// </summary>
            public InputListObject(string label, string input, string unit, string range, int datatype, string customToolTip)
            {
                // throws exception if something is wrong
                if (!ValidationHelper.CheckRange(range, datatype))
                {
                    // The check runs before any field is set, so a bad range or data type leaves
                    // no half-filled object.
                    throw new Exception("bad range [" + range + "] in combination with data type [" + datatype + "] or bad data type");
                }

                LabelField = label;
                InputField = input;
                UnitField = unit;

			    // Range and data type are joined into one string, e.g. "0-10" with 2 gives
			    // "0-102", and "Volume" with 1 gives "Volume_ISCUSTOM1".
			    InputFieldToolTip = string.IsNullOrEmpty(customToolTip) 
					? (range + datatype)								// ToolTip
					: (customToolTip + "_ISCUSTOM" + datatype);			// Custom Validation Code

                Range = range;
                Datatype = datatype;
                // A shared counter, so rows made in a quick loop never share an id, as rows from
                // time-seeded random generators could.
                RowId = Interlocked.Increment(ref _lastRowId);
            }

            /// <summary>
            /// input list object constructor
            /// </summary>
            public InputListObject(string label, string liquid, string unit, string dummy)
            {
                // This constructor skips range validation and leaves Range, Datatype and RowId at
                // their defaults.
                LabelField = label;
                LiquidField = liquid;
                UnitField = unit;
            }

			public string LabelField { get; set; }

		    private string _inputField;

		    public string InputField
		    {
		        // Decimal commas are read out as points, e.g. "1,5" reads "1.5"; the stored text
		        // keeps the comma.
		        get { return _inputField.Replace(',','.'); }
		        set { _inputField = value; }
		    }

            /// <summary>
            /// custom tool tip
            /// </summary>
			public string InputFieldToolTip { get; set; }

            /// <summary>
            /// is using custom tooltip
            /// </summary>
            public bool IsCustomToolTip { get; set; }

			public string UnitField { get; set; }

			public string LiquidField { get; set; }

            /// <summary>
            /// plausibility range
            /// </summary>
			public string Range { get; set; }

            /// <summary>
            /// plausibility data type
            /// </summary>
			public int Datatype { get; set; }

            /// <summary>
            /// rowid in list (needed by data template)
            /// </summary>
			public int RowId { get; set; }
		}
	}
}
