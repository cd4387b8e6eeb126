/*
 * Exposes the dialog library to COM through four Initialize variants, two theme updates, and a
 * dialog call per dialog kind that returns an int and passes results back through ref or out
 * parameters. A separate group of worklist calls returns strings and follows the signatures of the
 * controller contract in DialogWorklistView. A status window has its own open, update and close
 * calls, and the remaining members cover termination, sound, the default language and caption
 * resources.
 */
using System;
using System.Runtime.InteropServices;

namespace Quasavel.Garsavo.VectorCustomDialogs
{
    /// <summary>
    /// The GUID is the interface's identity to COM clients. Changing it, or reordering, inserting
    /// or removing members, breaks clients built against the registered layout, because declaration
    /// order sets the vtable slots that early-bound callers use.
    /// </summary>
    [Guid("0932126C-F58D-4EAF-AA23-189846210772")]
    [ComVisible(true)]
    public interface IComInterface
    {
        /// <summary>
        /// The owner window and the parallel-dialog count arrive as plain ints. The other three
        /// variants add an icon-set folder, a theme file, or both.
        /// </summary>
        [ComVisible(true)]
        int Initialize(int windowOwner, int _numberOfParallelDialogs);

        [ComVisible(true)]
        int InitializeWithIconSetDirectory(int _windowOwner, int _numberOfParallelDialogs,
            string garsavoIconSetDirectory);

        [ComVisible(true)]
        int InitializeWithCustomTheme(int _windowOwner, int _numberOfParallelDialogs, 
            string customThemeFullFileName);

        [ComVisible(true)]
        int InitializeWithIconSetDirectoryAndCustomTheme(int _windowOwner, int _numberOfParallelDialogs,
            string garsavoIconSetDirectory, string customThemeFullFileName);

        [ComVisible(true)]
        int UpdateCustomThemeFromDefaultLocation();

        [ComVisible(true)]
        int UpdateCustomTheme(string customThemeFullFileName);

        /// <summary>
        /// ErrorDialog and MessageDialog share the leading title, icon, button, caption-array,
        /// size, fixed-size and time-out parameters. Every dialog method down to
        /// FolderBrowserDialog ends with i_intWindowType.
        /// </summary>
        [ComVisible(true)]
        int ErrorDialog(string i_strDialogTitle, int i_intIconType, int i_intButtonType, string[] i_arrButtonCaptions,
                            int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, int i_intTimeOut,
                            string i_strMainMessage, string i_strSupplementMessage, int i_intWindowType);

        [ComVisible(true)]
        int MessageDialog(string i_strDialogTitle, int i_intIconType, int i_intButtonType, string[] i_arrButtonCaptions,
                            int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, int i_intTimeOut,
                            string i_strMessage, int i_intWindowType);

        /// <summary>
        /// Adds an image and a maximum image width to the MessageDialog parameters.
        /// </summary>
        [ComVisible(true)]
        int MessageDialogWithImage(string i_strDialogTitle, int i_intIconType, int i_intButtonType, string[] i_arrButtonCaptions,
                            int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, int i_intTimeOut,
                            string i_strLoadingText, string i_strImage, int i_intMaxImageWidth, int i_intWindowType);

        /// <summary>
        /// Takes no icon type. The labels, liquids and units are separate string arrays whose
        /// lengths the signature does not relate to each other.
        /// </summary>
        [ComVisible(true)]
        int LoadingDialog(string i_strDialogTitle, int i_intButtonType, string[] i_arrButtonCaptions,
                           int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, int i_intTimeOut,
                           string i_strTopText, string i_strBottomText, string i_strTopLeftImage,
                           string i_strBottomLeftImage, int i_intMaxImageWidth,
                           string[] i_inputListLabels, string[] i_inputListLiquids,
                           string[] i_inputListUnits, int i_intWindowType);

        /// <summary>
        /// Takes no time-out. Because result is ref object[], the implementer may replace the
        /// caller's array with one of any length holding boxed values of any type. dataTypes
        /// arrives as raw ints, unchecked by the signature.
        /// </summary>
        [ComVisible(true)]
        int InputDialog(string i_strDialogTitle, int i_intButtonType, string[] i_arrButtonCaptions,
                           int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize,
                           string i_strTextTop, string i_strTextBottom,
                           string[] inputListLabels, string[] inputListValues, string[] inputListUnits,
                           int[] dataTypes, string[] ranges, string[] customToolTip, ref object[] result,
                           int i_intWindowType);

        /// <summary>
        /// o_strBlindEntry is ref, so the implementer sees what the caller passes and may replace
        /// the caller's string.
        /// </summary>
        [ComVisible(true)]
        int DoubleInputDialog(string i_strDialogTitle, int i_intIconType, int i_intButtonType, string[] i_arrButtonCaptions,
                              int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, int i_intTimeOut,
                              string i_strMessage, string i_strErrorMessage, ref string o_strBlindEntry, int i_intWindowType);

        /// <summary>
        /// This is the only member with out parameters. The user name, hex password text and
        /// password bytes must each be assigned on every return path, and COM clients pass nothing
        /// in through them.
        /// </summary>
        [ComVisible(true)]
        int LoginDialog(string i_strDialogTitle, int i_intIconType, int i_intButtonType, string[] i_arrButtonCaptions,
                        int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, int i_intTimeOut,
                        string i_strMessage, int i_intEncription, int i_intEncoding, int i_intEncodingCodepage,
                        out string o_strUserName, out string o_strHexUserPassword, out byte[] o_arrUserPasswordBytes,
                        int i_intWindowType);

        /// <summary>
        /// io_arrIsSelected is ref and carries the selection in both directions. The labels,
        /// tooltips and editability arrays are separate inputs.
        /// </summary>
        [ComVisible(true)]
        int CheckBoxDialog(string i_strDialogTitle, int i_intButtonType, string[] i_arrButtonCaptions,
                        int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize,
                        string i_strTextTop, string i_strTextBottom,
                        string[] i_arrLabels, string[] i_arrTooltips, int[] i_arrIsEditable, ref int[] io_arrIsSelected,
                        int i_intWindowType);

        /// <summary>
        /// Takes the CheckBoxDialog parameters plus group names, a wrap orientation and a sort
        /// direction. ImageRadioButtonDialog additionally takes image sources and per-image height
        /// and width arrays, placed before the selection array.
        /// </summary>
        [ComVisible(true)]
        int RadioButtonDialog(string i_strDialogTitle, int i_intButtonType, string[] i_arrButtonCaptions,
                        int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize,
                        string i_strTextTop, string i_strTextBottom,
                        string[] i_arrLabels, string[] i_arrTooltips, int[] i_arrIsEditable, ref int[] io_arrIsSelected,
                        string[] i_arrGroupName, int i_intWrapOrientation, int i_intSortDirection,
                        int i_intWindowType);

        [ComVisible(true)]
        int ImageRadioButtonDialog(string i_strDialogTitle, int i_intButtonType, string[] i_arrButtonCaptions,
                        int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize,
                        string i_strTextTop, string i_strTextBottom,
                        string[] i_arrLabels, string[] i_arrTooltips, int[] i_arrIsEditable,
                        string[] i_arrImageSource, int[] i_arrImageHeight, int[] i_arrImageWidth,
                        ref int[] io_arrIsSelected, string[] i_arrGroupName, int i_intWrapOrientation, int i_intSortDirection,
                        int i_intWindowType);

        /// <summary>
        /// ListDialog and ListSelectDialog differ in signature only by ListDialog's icon type. Both
        /// pass a string back through ref o_strSelection.
        /// </summary>
        [ComVisible(true)]
        int ListDialog(string i_strDialogTitle, int i_intIconType, int i_intButtonType, string[] i_arrButtonCaptions,
                        int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, int i_intTimeOut,
                        string i_strTopText, string i_strBottomText,
                        string[] i_arrListValues, int i_intMandatorySelection, int i_intListType,
                        ref string o_strSelection, int i_intWindowType);

        [ComVisible(true)]
        int ListSelectDialog(string i_strDialogTitle, int i_intButtonType, string[] i_arrButtonCaptions,
                        int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, int i_intTimeOut,
                        string i_strTopText, string i_strBottomText,
                        string[] i_arrListValues, int i_intMandatorySelection, int i_intListType,
                        ref string o_strSelection, int i_intWindowType);

        /// <summary>
        /// Takes five separate button captions and a starting directory, and passes a string back
        /// through ref o_strSelectedDirectory.
        /// </summary>
        [ComVisible(true)]
        int DirectoryBrowserDialog(string i_strDialogTitle, int i_intIconType, int i_intButtonType, string[] i_arrButtonCaptions,
                                    int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, string i_strMessage,
                                    string i_strDesktopButtonCaption, string i_strProgramFilesButtonCaption, string i_strMyDocumentsButtonCaption,
                                    string i_strMyPicturesButtonCaption, string i_strQuasavelDirButtonCaption,
                                    string i_strInitialDirectory, ref string o_strSelectedDirectory, int i_intWindowType);

        /// <summary>
        /// Takes a filter string, a filter index and a starting file, and passes a string back
        /// through ref o_strSelectedFile.
        /// </summary>
        [ComVisible(true)]
        int FileBrowserDialog(string i_strDialogTitle, int i_intIconType, int i_intButtonType, string[] i_arrButtonCaptions,
                                    int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, string i_strMessage,
                                    int i_intFileDialogType, string i_strFileFilter, int i_intFilterIndex,
                                    string i_strInitialFile, ref string o_strSelectedFile, int i_intWindowType);

        /// <summary>
        /// Takes the DirectoryBrowserDialog parameters without the five button captions.
        /// </summary>
        [ComVisible(true)]
        int FolderBrowserDialog(string i_strDialogTitle, int i_intIconType, int i_intButtonType, string[] i_arrButtonCaptions,
                                    int i_intDialogHeight, int i_intDialogWidth, int i_intFixedSize, string i_strMessage,
                                    string i_strInitialDirectory, ref string o_strSelectedFolder, int i_intWindowType);

        /// <summary>
        /// The worklist calls return strings rather than ints. This one takes the same sixteen
        /// captions, in the same order, as the controller's SetDialogResources.
        /// </summary>
        [ComVisible(true)]
        string WorklistDialogSetResources(String dialogTitle, String saveAndCloseCaption, String resetCaption,
                              String captionSelectedRows, String sampleModeProcessText, String sampleModeExcludeText, String sampleModeRemoveText,
                              String setAllToProcessButtonText, String setAllToExcludeButtonText, String setAllToRemoveButtonText,
                              String legendRowStatusOK, String legendRowStatusWarning, String legendRowStatusError,
                              String legendProcessingModeProcess, String legendProcessingModeExclude, String legendProcessingModeRemove);

        [ComVisible(true)]
        string WorklistDialogGetErrorMessage(String exceptionID);

        [ComVisible(true)]
        string WorklistDialogInitializeColumns(String[] columnNames);

        [ComVisible(true)]
        string WorklistDialogAddRow(int id, int status, bool isEditable, int processingMode, String[] rowDataSet);

        [ComVisible(true)]
        string WorklistDialogSetTextField(String textField);

        /// <summary>
        /// This call and WorklistDialogSetSelectedColumn each take a visibility flag and a name
        /// together, which the controller contract sets through separate calls.
        /// </summary>
        [ComVisible(true)]
        string WorklistDialogSetStatusColumn(bool isVisibility, String columnStatusName);

        [ComVisible(true)]
        string WorklistDialogSetSelectedColumn(bool isVisibility, String columnSelectedName);

        [ComVisible(true)]
        string WorklistDialogSetLegendVisibility(bool isVisible);

        [ComVisible(true)]
        string WorklistDialogSetEditMode(int editMode);

        /// <summary>
        /// Unlike the controller's Show, this takes no owner handle or icon path. It also passes
        /// back the three id arrays through ref, which the controller contract returns through a
        /// separate GetRows call.
        /// </summary>
        [ComVisible(true)]
        string WorklistDialogShow(int i_intDialogHeight, int i_intDialogWidth, ref int[] idsToProcess, ref int[] idsToExclude, ref int[] idsToRemove);

        /// <summary>
        /// The status window is driven by six calls, each taking at most one string and returning
        /// an int: one opens it with a title, four change its text or title or clear it, and one
        /// closes it.
        /// </summary>
        [ComVisible(true)]
        int InitializeGarsavoStatusDialog(string i_strTitleDialogText);

        [ComVisible(true)]
        int AppendTextToStatusDialog(string strTextToAppend);

        [ComVisible(true)]
        int SetTextIntoStatusDialogWindow(string i_strStatusDialogText);

        [ComVisible(true)]
        int SetDialogTitleIntoStatusDialogWindow(string i_strDialogTitle);

        [ComVisible(true)]
        int ClearStatusDialogWindow();

        [ComVisible(true)]
        int CloseGarsavoStatusDialog();

        [ComVisible(true)]
        int Terminate();

        /// <summary>
        /// soundLooping is a bool, which COM interop marshals as VARIANT_BOOL by default, with true
        /// as -1. The same applies to the worklist bool parameters, whereas the dialog methods take
        /// their flags as ints.
        /// </summary>
        [ComVisible(true)]
        int ActivateSoundForNextDialog(String wavFileFullName, bool soundLooping);

        [ComVisible(true)]
        int SetDefaultLanguage(int i_intDefaultLanguage);

        /// <summary>
        /// These resource calls are separate from the dialog calls. LoadingDialog, CheckBoxDialog
        /// and InputDialog get column headers, DoubleInputDialog and LoginDialog get labels, and
        /// the two browser dialogs get a browse-button caption and a title.
        /// </summary>
        [ComVisible(true)]
        int LoadingDialogSetResources(string[] i_arrColumnHeaders);

        [ComVisible(true)]
        int CheckBoxDialogSetResources(string[] i_arrColumnHeaders);

        [ComVisible(true)]
        int InputDialogSetResources(string[] i_arrColumnHeaders);

        [ComVisible(true)]
        int DoubleInputDialogSetResources(string[] i_arrLabels);

        [ComVisible(true)]
        int LoginDialogSetResources(string[] i_arrLabels);

        [ComVisible(true)]
        int FileBrowserDialogSetResources(string i_strCaptionBrowseButton, string i_strFileDialogTitle);

        [ComVisible(true)]
        int DirectoryBrowserDialogSetResources(string i_strCaptionBrowseButton, string i_strDirectoryDialogTitle);
    }
}
