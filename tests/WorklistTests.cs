/*
 * Exercises the worklist at three levels: WorklistViewController returns error ids as strings and
 * turns ids into messages, WorklistManager keeps rows and splits them by processing mode, and
 * Comparer gives the sort orders. Columns must be set before any row is added. xUnit builds a new
 * instance per test, so each test starts with a fresh controller.
 */
using System.Collections.Generic;
using System.Linq;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain;
using Xunit;

namespace Quasavel.Garsavo.Tests
{
    public class WorklistTests
    {
        /// <summary>
        /// The controller reports success as an empty string, not null.
        /// </summary>
        private const string NoError = "";

        private readonly WorklistViewController _controller = new WorklistViewController();

        [Fact]
        public void ColumnsAreSetOnceWithOneToFifteenNames()
        {
            // An empty list is refused without setting columns, so the later call with two names
            // still succeeds.
            Assert.Equal("1.6", _controller.InitializeColumns(new string[0]));
            // Sixteen names, one more than the fifteen allowed.
            Assert.Equal("2.1", _controller.InitializeColumns(Enumerable.Range(1, 16).Select(i => "Column" + i).ToArray()));
            Assert.Equal(NoError, _controller.InitializeColumns(new[] { "Sample", "Volume" }));
            // The same names again are refused: columns can be set only once.
            Assert.Equal("2.2", _controller.InitializeColumns(new[] { "Sample", "Volume" }));
        }

        [Fact]
        public void ARowNeedsTheColumnsAUniqueIdOneValueAColumnAndADefinedStatus()
        {
            // Adding a row before any columns are set gives 2.3.
            Assert.Equal("2.3", _controller.AddRow(1, 1, true, 1, new[] { "S1", "10" }));

            _controller.InitializeColumns(new[] { "Sample", "Volume" });

            Assert.Equal(NoError, _controller.AddRow(1, 1, true, 1, new[] { "S1", "10" }));
            // Id 1 is taken already; the id alone decides, since the values differ.
            Assert.Equal("2.4", _controller.AddRow(1, 2, true, 1, new[] { "S2", "20" }));
            // One value for two columns gives 2.6.
            Assert.Equal("2.6", _controller.AddRow(2, 2, true, 1, new[] { "S2" }));
            // Status 4 lies outside 1 to 3, the OK, Warning and Error used by the example, and
            // gives 1.4.
            Assert.Equal("1.4", _controller.AddRow(3, 4, true, 1, new[] { "S3", "30" }));
        }

        [Fact]
        public void RowsAreSplitByTheirProcessingMode()
        {
            var worklistManager = new WorklistManager();
            worklistManager.InitializeColumns(new List<string> { "Sample" });
            worklistManager.AddRow(Row(1, RowStatus.OK, ProcessingMode.Process, "S1"));
            worklistManager.AddRow(Row(2, RowStatus.OK, ProcessingMode.Remove, "S2"));
            worklistManager.AddRow(Row(3, RowStatus.OK, ProcessingMode.Process, "S3"));
            // Row 3 moves from Process to Exclude, so GetRows goes by the mode as it stands now,
            // not the mode it was added with.
            worklistManager.UpdateProcessingMode(3, ProcessingMode.Exclude);

            Assert.Equal(new[] { 1 }, worklistManager.GetRows(ProcessingMode.Process).Select(row => row.RowID));
            Assert.Equal(new[] { 3 }, worklistManager.GetRows(ProcessingMode.Exclude).Select(row => row.RowID));
            Assert.Equal(new[] { 2 }, worklistManager.GetRows(ProcessingMode.Remove).Select(row => row.RowID));
        }

        [Fact]
        public void TheComparerOrdersByStatusModeAndColumn()
        {
            var rows = new List<WorklistRow>
            {
                Row(1, RowStatus.Error, ProcessingMode.Exclude, "b"),
                Row(2, RowStatus.OK, ProcessingMode.Remove, "c"),
                Row(3, RowStatus.Warning, ProcessingMode.Process, "a")
            };

            // Every key below differs between rows, so the instability of List.Sort cannot change
            // any result. Status ascending runs OK, Warning, Error: rows 2, 3, 1.
            rows.Sort(Comparer.CompareByStatusAscending);
            Assert.Equal(new[] { 2, 3, 1 }, rows.Select(row => row.RowID));
            rows.Sort(Comparer.CompareByStatusDescending);
            Assert.Equal(new[] { 1, 3, 2 }, rows.Select(row => row.RowID));
            // Mode ascending runs Process, Exclude, Remove: rows 3, 1, 2.
            rows.Sort(Comparer.CompareByProcessingModeAscending);
            Assert.Equal(new[] { 3, 1, 2 }, rows.Select(row => row.RowID));
            rows.Sort(Comparer.CompareByProcessingModeDescending);
            Assert.Equal(new[] { 2, 1, 3 }, rows.Select(row => row.RowID));
            // The first column holds a, b, c in rows 3, 1, 2.
            rows.Sort(Comparer.CompareByColumnValue01Ascending);
            Assert.Equal(new[] { 3, 1, 2 }, rows.Select(row => row.RowID));
            rows.Sort(Comparer.CompareByColumnValue01Descending);
            Assert.Equal(new[] { 2, 1, 3 }, rows.Select(row => row.RowID));
        }

        [Fact]
        public void ErrorIdsTurnIntoTheirMessages()
        {
            Assert.Equal("A row with this id already exist.", _controller.GetErrorMessage("2.4"));
            // A blank id gives an empty message, while an id that is not known gives Undefined
            // error.
            Assert.Equal("", _controller.GetErrorMessage(" "));
            Assert.Equal("Undefined error.", _controller.GetErrorMessage("2.x"));
        }

        private static WorklistRow Row(int id, RowStatus status, ProcessingMode processingMode, string value)
        {
            // Every row built here passes true as the condition's second argument and has a single
            // column value; only the id, status, mode and value vary.
            return new WorklistRow(id, new WorklistRowCondition(status, true, processingMode), new List<string> { value });
        }
    }
}
