/*
 * Base for the library's custom-chrome windows. On Loaded it first finds the title bar, title text
 * and close, maximise and minimise buttons in the applied template, then lets the subclass wire
 * them, then settles which resize mode to restore to. It supplies the handlers subclasses hook up,
 * and subclasses unhook them on Closing. A maximised window is held at NoResize.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Quasavel.Garsavo.StandardGuiResources.Base
{
    public abstract class WindowBase : Window
    {
        private Button _btnClose;
        private Button _btnMaxNormal;
        private Button _btnMinimize;

        private FrameworkElement _headerGrid;
        private TextBlock _headerTitle;
        /// <summary>
        /// Mode to go back to when leaving the maximised or dragging state; only
        /// StartWindowMaximizedFix sets it, once on load.
        /// </summary>
        private ResizeMode _initialResizeMode;

        public WindowBase()
        {
            // Loaded handlers run in subscription order, so template parts are found before the
            // subclass wires them, and the resize fix runs last.
            Loaded += GetControls;
            Loaded += WindowLoadedForAddingControlsEventHandler;
            Loaded += StartWindowMaximizedFix;
            Closing += WindowClosingForRemovingControlsEventHandler;

            // The content inherits its text colour from the window, not from the template. Each
            // window gets a brush of its own, as dialogs run on their own threads.
            var foreground = new SolidColorBrush();
            foreground.SetValue(SolidColorBrush.ColorProperty, new DynamicResourceExtension("QuasavelColorT1").ProvideValue(null));
            Foreground = foreground;
        }

        protected Button ButtonClose
        {
            get => _btnClose;
            private set => _btnClose = value;
        }

        protected Button ButtonMaxNormal
        {
            get => _btnMaxNormal;
            private set => _btnMaxNormal = value;
        }

        protected Button ButtonMinimize
        {
            get => _btnMinimize;
            private set => _btnMinimize = value;
        }

        protected FrameworkElement HeaderGrid
        {
            get => _headerGrid;
            private set => _headerGrid = value;
        }

        protected TextBlock HeaderTitle
        {
            get => _headerTitle;
            private set => _headerTitle = value;
        }

        protected void BtnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Maximising puts the window at NoResize; restoring brings back the mode saved on load.
        /// </summary>
        protected void BtnMaxNormal(object sender, RoutedEventArgs e)
        {
            if (WindowState == WindowState.Maximized)
            {
                ResizeMode = _initialResizeMode;
                WindowState = WindowState.Normal;
            }
            else
            {
                ResizeMode = ResizeMode.NoResize;
                WindowState = WindowState.Maximized;
            }
        }

        protected void BtnMinimize(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        protected void HeaderGridMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove returns only once the button is released. The subclasses hook
            // HeaderGridMouseLeftButtonUp to MouseLeftButtonDown after this handler, so it runs
            // then and undoes the NoResize.
            ResizeMode = ResizeMode.NoResize;
            DragMove();
        }

        protected void HeaderGridMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A maximised window keeps NoResize; only a normal or minimised one gets its saved
            // mode back.
            if (ResizeMode == ResizeMode.NoResize && WindowState != WindowState.Maximized)
            {
                ResizeMode = _initialResizeMode;
            }
        }

        protected void HeaderGridMouseLeftDoubleButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Single clicks do nothing here; the second click of a double click toggles, as
            // BtnMaxNormal does.
            if (e.ClickCount == 2)
            {
                if (WindowState == WindowState.Maximized)
                {
                    ResizeMode = _initialResizeMode;
                    WindowState = WindowState.Normal;
                }
                else
                {
                    ResizeMode = ResizeMode.NoResize;
                    WindowState = WindowState.Maximized;
                }
            }
        }

        private void GetControls(object sender, RoutedEventArgs e)
        {
            // A lookup yields null when the template has no part of that name or the part is of
            // another type.
            _headerGrid = Template.FindName("HeaderGrid", this) as FrameworkElement;
            _headerTitle = Template.FindName("TitleName", this) as TextBlock;
            _btnClose = Template.FindName("btnClose", this) as Button;
            _btnMaxNormal = Template.FindName("btnMaxNormal", this) as Button;
            _btnMinimize = Template.FindName("btnMinimize", this) as Button;
        }

        private void StartWindowMaximizedFix(object sender, RoutedEventArgs e)
        {
            // A window that starts maximised is passed through Normal and back, so it ends
            // maximised with NoResize, like one maximised by the button.
            var storedWindowState = WindowState;

            if (WindowState == WindowState.Maximized)
            {
                ResizeMode = ResizeMode.CanResizeWithGrip;
                WindowState = WindowState.Normal;
                ResizeMode = ResizeMode.NoResize;
                WindowState = storedWindowState;
            }

            _initialResizeMode = ResizeMode;
            // CanResize is kept as CanResizeWithGrip, so restoring a resizable window shows the
            // grip; CanMinimize stays fixed in size.
            if (_initialResizeMode == ResizeMode.CanResize)
            {
                _initialResizeMode = ResizeMode.CanResizeWithGrip;
            }

            // Example: a window declared Maximized with CanResize is at NoResize by now, so it
            // would stay unresizable after restoring; it gets CanResizeWithGrip. A window declared
            // Maximized with NoResize gets the same.
            if (_initialResizeMode == ResizeMode.NoResize && WindowState == WindowState.Maximized)
            {
                _initialResizeMode = ResizeMode.CanResizeWithGrip;
            }
        }

        protected abstract void WindowClosingForRemovingControlsEventHandler(object sender, CancelEventArgs e);

        /// <summary>
        /// Runs on Loaded after GetControls, so the control properties are already filled.
        /// </summary>
        protected abstract void WindowLoadedForAddingControlsEventHandler(object sender, RoutedEventArgs e);
    }
}
