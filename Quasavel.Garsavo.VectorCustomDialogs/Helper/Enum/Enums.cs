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
        /// Data type codes of the input dialog's fields, also the last digit of a field's tooltip
        /// text.
        /// </summary>
        public enum InputFieldType
        {
            Integer = 1,
            String = 2,
            Double = 3,
            Boolean = 4,
            Date = 5,
            Time = 6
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
