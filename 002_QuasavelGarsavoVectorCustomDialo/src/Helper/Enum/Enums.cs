using System.Windows;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum
{
    public static class Enums
    {
        /// <summary>
        /// Position doubles as the language index used by localization calls.
        /// </summary>
        public enum DialogLanguage : int
        {
            English = 0,
            German,
            Italian,
            Spanish
        }

        /// <summary>
        /// Same values as the standalone WindowDesignType enum; keep both in step.
        /// </summary>
        public enum WindowDesignType
        {
            ToolWindowDesign = 0,
            SplashScreenDesign
        }

        /// <summary>
        /// Same values as the standalone WindowResizeAbility enum.
        /// </summary>
        public enum WindowResizeAbility
        {
            Fixed = 0,
            Resizeable
        }

        /// <summary>
        /// Zero opens a file, one saves.
        /// </summary>
        public enum FileDialogType
        {
            OpenFileDialog = 0,
            SaveFileDialog
        }
    }
}
