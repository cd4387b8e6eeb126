/*
 * Contract a host uses to fill the worklist view with captions, columns and rows, then show it and
 * read back which row ids fall into each processing group. Every member returns a string.
 */
using System;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions;
using Microsoft.Win32.SafeHandles;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller
{
    public interface IComInterface
    {
        string GetErrorMessage(string exceptionID);

        string SetDialogResources(String dialogTitle, String saveAndCloseCaption, String resetCaption,
            String selectedRowsDisplayName, String sampleModeProcessText, String sampleModeExcludeText, String sampleModeRemoveText,
            String setAllToProcessButtonText, String setAllToExcludeButtonText, String setAllToRemoveButtonText,
            String legendRowStatusOK, String legendRowStatusWarning, String legendRowStatusError,
            String legendProcessingModeProcess, String legendProcessingModeExclude, String legendProcessingModeRemove);

        string InitializeColumns(String[] columnNames);

        string SetStatusColumnName(String columnStatusName);

        string SetSelectedColumnName(String columnSeletedName);

        string SetLegendVisibility(bool isVisible);

        string SetEditMode(int editMode);

        /// <summary>
        /// Status and processingMode are plain ints, so nothing at this level limits them to
        /// RowStatus or ProcessingMode members.
        /// </summary>
        string AddRow(int id, int status, bool isEditable, int processingMode, String[] values);

        string SetTextField(String textField);

        /// <summary>
        /// All three arrays are ref, so the implementer can hand back new arrays of any length in
        /// the caller's variables.
        /// </summary>
        string GetRows(ref int[] idsToProcess, ref int[] idsToExclude, ref int[] idsToRemove);

        string SetStatusColumnVisibility(bool isVisibility);

        string SetSelectedColumnVisibility(bool isVisibility);

        /// <summary>
        /// Takes the owner as an IntPtr handle and the icon-set folder path together with the size.
        /// </summary>
        string Show(int height, int width, IntPtr owner, string pathToIconSet);
    }
}
