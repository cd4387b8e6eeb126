using System;

namespace Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl
{
    /// <summary>
    /// Everything a dialog call hands to its dialog thread: the window settings, the view to
    /// create by its full type name and the view model it shows. Buttons is a
    /// ButtonFactory.DialogButtons value, WindowType a WindowDesignType value and TimeOut a number
    /// of seconds (0 for none).
    /// </summary>
    public class CommonDialogParameters : IDisposable
    {
        public object Content { get; set; }

        public int Buttons { get; set; }

        public string[] ButtonsLocalization { get; set; }

        public IntPtr Owner { get; set; }

        public string Title { get; set; }

        public bool FixedSize { get; set; }

        public bool ShowModal { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public object ViewModel { get; set; }

        public int TimeOut { get; set; }

        public string ClassName { get; set; }

        public int WindowType { get; set; }

        public int ThreadId { get; set; }

        public string PathToIconSet { get; set; }

        /// <summary>
        /// Drops the references to the content, the view model and the captions; the dialog's
        /// result has been read from the window by then.
        /// </summary>
        public void Dispose()
        {
            Content = null;
            ViewModel = null;
            ButtonsLocalization = null;
        }
    }
}
