using System;
using System.Collections.Generic;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller
{
    /// <summary>
    /// Comparison delegates for List&lt;WorklistRow&gt;.Sort. Each column and direction has its own
    /// fixed method, so a delegate can be picked without capturing a column index.
    /// </summary>
    public static class Comparer
    {
        public static int CompareByStatusAscending(WorklistRow x, WorklistRow y)
        {

            //if status of x is same as status of y return 0
            //if x status is "OK" and (y status is "Warning" or "Error") return -1
            //if x status is "Warning" and y status is "Error" return -1
            //else return 1


            if (x.RowCondition.Status == y.RowCondition.Status) return 0;
            // Ascending status order is OK, then Warning, then Error. Any other pair returns 1.
            if ((x.RowCondition.Status == RowStatus.OK && y.RowCondition.Status == RowStatus.Warning) ||
                (x.RowCondition.Status == RowStatus.OK && y.RowCondition.Status == RowStatus.Error) ||
                (x.RowCondition.Status == RowStatus.Warning && y.RowCondition.Status == RowStatus.Error)) return -1;
            return 1;
        }

        public static int CompareByStatusDescending(WorklistRow x, WorklistRow y)
        {
            //if status of x is same as status of y return 0
            //if y status is "OK" and (x status is "Warning" or "Error") return -1
            //if y status is "Warning" and x status is "Error" return -1
            //else return 1
            if (x.RowCondition.Status == y.RowCondition.Status) return 0;
            // This mirrors the ascending case with x and y swapped, so the order is Error, then
            // Warning, then OK.
            if ((y.RowCondition.Status == RowStatus.OK && x.RowCondition.Status == RowStatus.Warning) ||
                (y.RowCondition.Status == RowStatus.OK && x.RowCondition.Status == RowStatus.Error) ||
                (y.RowCondition.Status == RowStatus.Warning && x.RowCondition.Status == RowStatus.Error)) return -1;
            return 1;
        }

        public static int CompareByProcessingModeAscending(WorklistRow x, WorklistRow y)
        {

            //if processing mode of x is same as processing mode of y return 0
            //if processing mode of x is process return -1
            //if processing mode of x is exclude and processing mode of y is remove return -1
            //else return 1

            if (x.RowCondition.SampleProcessingMode == y.RowCondition.SampleProcessingMode) return 0;
            // Ascending mode order is Process, then Exclude, then Remove. Equal modes were handled
            // above, so x being Process means x comes first.
            if (x.RowCondition.SampleProcessingMode == ProcessingMode.Process ||
                (x.RowCondition.SampleProcessingMode == ProcessingMode.Exclude && y.RowCondition.SampleProcessingMode == ProcessingMode.Remove)) return -1;
            return 1;
        }

        public static int CompareByProcessingModeDescending(WorklistRow x, WorklistRow y)
        {
            //if processing mode of x is same as processing mode of y return 0
            //if processing mode of y is process return -1
            //if processing mode of y is exclude and processing mode of x is remove return -1
            //else return 1

            if (x.RowCondition.SampleProcessingMode == y.RowCondition.SampleProcessingMode) return 0;
            // This mirrors the ascending case with x and y swapped, so the order is Remove, then
            // Exclude, then Process.
            if (y.RowCondition.SampleProcessingMode == ProcessingMode.Process ||
                (y.RowCondition.SampleProcessingMode == ProcessingMode.Exclude && x.RowCondition.SampleProcessingMode == ProcessingMode.Remove)) return -1;
            return 1;
        }

        /// <summary>
        /// Positions run from 1 to 15 and are 1-based. For example, position 1 reads Values[0].
        /// </summary>
        public static int CompareByColumnValue01Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(1, x.Values, y.Values);
        }

        public static int CompareByColumnValue01Descending(WorklistRow x, WorklistRow y)
        {
            // Descending order swaps the lists instead of negating the result.
            return CompareByColumnValue(1, y.Values, x.Values);
        }

        public static int CompareByColumnValue02Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(2, x.Values, y.Values);
        }

        public static int CompareByColumnValue02Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(2, y.Values, x.Values);
        }

        public static int CompareByColumnValue03Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(3, x.Values, y.Values);
        }

        public static int CompareByColumnValue03Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(3, y.Values, x.Values);
        }

        public static int CompareByColumnValue04Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(4, x.Values, y.Values);
        }

        public static int CompareByColumnValue04Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(4, y.Values, x.Values);
        }

        public static int CompareByColumnValue05Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(5, x.Values, y.Values);
        }

        public static int CompareByColumnValue05Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(5, y.Values, x.Values);
        }

        public static int CompareByColumnValue06Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(6, x.Values, y.Values);
        }

        public static int CompareByColumnValue06Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(6, y.Values, x.Values);
        }

        public static int CompareByColumnValue07Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(7, x.Values, y.Values);
        }

        public static int CompareByColumnValue07Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(7, y.Values, x.Values);
        }

        public static int CompareByColumnValue08Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(8, x.Values, y.Values);
        }

        public static int CompareByColumnValue08Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(8, y.Values, x.Values);
        }

        public static int CompareByColumnValue09Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(9, x.Values, y.Values);
        }

        public static int CompareByColumnValue09Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(9, y.Values, x.Values);
        }

        public static int CompareByColumnValue10Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(10, x.Values, y.Values);
        }

        public static int CompareByColumnValue10Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(10, y.Values, x.Values);
        }

        public static int CompareByColumnValue11Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(11, x.Values, y.Values);
        }

        public static int CompareByColumnValue11Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(11, y.Values, x.Values);
        }

        public static int CompareByColumnValue12Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(12, x.Values, y.Values);
        }

        public static int CompareByColumnValue12Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(12, y.Values, x.Values);
        }

        public static int CompareByColumnValue13Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(13, x.Values, y.Values);
        }

        public static int CompareByColumnValue13Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(13, y.Values, x.Values);
        }

        public static int CompareByColumnValue14Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(14, x.Values, y.Values);
        }

        public static int CompareByColumnValue14Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(14, y.Values, x.Values);
        }

        public static int CompareByColumnValue15Ascending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(15, x.Values, y.Values);
        }

        public static int CompareByColumnValue15Descending(WorklistRow x, WorklistRow y)
        {
            return CompareByColumnValue(15, y.Values, x.Values);
        }

        #region private methods

        /// <summary>
        /// Compares the values of two WorklistRows at a given index
        /// </summary>
        /// <param name="positionNumber">The position number of column. (1 = first column containing 'selected' check boxes, 
        /// x is not less than 0 and less than or equal to 15)</param>
        /// <param name="x">first worklist row value's list</param>
        /// <param name="y">second worklist row value's list</param>
        /// <returns>if x is same as y return 0</returns>
        private static int CompareByColumnValue(int positionNumber, List<string> x, List<string> y)
        {
            // If either row has no values list, the rows are treated as equal, so such rows keep
            // no defined order against the others.
            if (x == null || y == null) return 0;
            // If either list is too short for the position, the rows are also treated as equal.
            // For example, position 3 with a two-value row returns 0.
            if (positionNumber > x.Count ||
                positionNumber > y.Count ||
                positionNumber < 0) return 0;

            // Converts the 1-based position to a list index. string.CompareTo compares using the
            // current culture.
            return x[positionNumber - 1].CompareTo(y[positionNumber - 1]);

        }
        #endregion
    }

}
