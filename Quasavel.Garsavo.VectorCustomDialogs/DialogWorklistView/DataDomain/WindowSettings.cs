using System;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain
{
    /// <summary>
    /// Defines the window settings of worklist view.
    /// </summary>
    [Serializable]
    public class WindowSettings
    {
        #region public constructors

        /// <summary>
        /// Default window geometry: 600 wide and 700 high, placed 50 from the top and left, in the
        /// normal window state.
        /// </summary>
        public WindowSettings()
        {
            // Position and size are doubles in WPF device-independent units, the same type as the
            // Window properties.
            this.Top = 50;
            this.Left = 50;
            this.Height = 700;
            this.Width = 600;
            this.State = System.Windows.WindowState.Normal;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Get or set the Top position of window.
        /// </summary>
        public double Top { get; set; }

        /// <summary>
        /// Get or set the left position of window.
        /// </summary>
        public double Left { get; set; }

        /// <summary>
        /// Get or set the height of window.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Get or set the width of window.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Get or set the state of window.
        /// </summary>
        public System.Windows.WindowState State { get; set; }

        #endregion
    }
}
