using System;
using Quasavel.Garsavo.VectorCustomDialogs;

namespace QuasavelDialogsExample
{
    /// <summary>
    /// Uses the dialogs the way a script client does: initialize, show a message, ask for two
    /// values, let the user sort three samples in the worklist, terminate. Prints every return
    /// code and what comes back.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var dialogs = new QuasavelDialogs();

            // No owner window, one dialog at a time; the icon set lies beside the library.
            Console.WriteLine($"Initialize: {dialogs.Initialize(0, 1)}");

            // Information icon (1), Ok button (0), no time-out; no captions, so the buttons take
            // the dialog language's.
            var messageResult = dialogs.MessageDialog("Example", 1, 0, new string[0], 0, 400, 0, 0,
                "The dialogs of Quasavel.Garsavo.VectorCustomDialogs.", 0);
            Console.WriteLine($"MessageDialog: {messageResult}");

            // An integer from 1 to 10 and a text of 1 to 20 characters, with Ok and Cancel (1).
            var values = new object[2];
            var inputResult = dialogs.InputDialog("Example", 1, new string[0], 0, 0, 0, "Enter the run's values.", null,
                new[] { "Replicates", "Operator" }, new[] { "3", "" }, new[] { "", "" },
                new[] { 1, 2 }, new[] { "1|10", "1|20" }, new[] { "", "" }, ref values, 0);
            Console.WriteLine($"InputDialog: {inputResult}, values: {string.Join(", ", values)}");

            Console.WriteLine($"WorklistDialogInitializeColumns: '{dialogs.WorklistDialogInitializeColumns(new[] { "Sample", "Volume" })}'");
            // Status OK (1), Warning (2), Error (3); processing mode Process (1), Exclude (2), Remove (3).
            Console.WriteLine($"WorklistDialogAddRow: '{dialogs.WorklistDialogAddRow(1, 1, true, 1, new[] { "Sample 1", "100" })}'");
            Console.WriteLine($"WorklistDialogAddRow: '{dialogs.WorklistDialogAddRow(2, 2, true, 2, new[] { "Sample 2", "150" })}'");
            Console.WriteLine($"WorklistDialogAddRow: '{dialogs.WorklistDialogAddRow(3, 3, false, 3, new[] { "Sample 3", "0" })}'");

            int[] idsToProcess = null;
            int[] idsToExclude = null;
            int[] idsToRemove = null;
            var worklistResult = dialogs.WorklistDialogShow(0, 0, ref idsToProcess, ref idsToExclude, ref idsToRemove);
            Console.WriteLine($"WorklistDialogShow: '{worklistResult}'");
            if (idsToProcess != null)
            {
                Console.WriteLine($"  process: {string.Join(", ", idsToProcess)}");
                Console.WriteLine($"  exclude: {string.Join(", ", idsToExclude)}");
                Console.WriteLine($"  remove: {string.Join(", ", idsToRemove)}");
            }

            Console.WriteLine($"Terminate: {dialogs.Terminate()}");
        }
    }
}
