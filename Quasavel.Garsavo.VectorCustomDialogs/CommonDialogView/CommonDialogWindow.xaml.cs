using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Quasavel.Garsavo.StandardGuiResources.Controls;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.CommonDialogView
{
    /// <summary>
    /// The window every dialog of QuasavelDialogs runs in: the dialog's view above the buttons of
    /// its button set. A button of the view model, the time-out or the close button ends it, and
    /// Result then tells how.
    /// </summary>
    public partial class CommonDialogWindow : QuasavelDialogWindow, IDisposable
    {
        private DispatcherTimer _timeOutTimer;
        private ICommonDialogViewModel _viewModel;
        private bool _isUserInteractionStarted;

        public CommonDialogWindow()
        {
            InitializeComponent();

            PreviewMouseDown += OnUserInput;
            PreviewKeyDown += OnUserInput;
            Closing += OnClosing;
        }

        /// <summary>
        /// Raised once, on the first mouse or key input of the user.
        /// </summary>
        public event EventHandler UserInteractionStarted;

        /// <summary>
        /// The language of the default button captions.
        /// </summary>
        public Enums.DialogLanguage DialogLanguage { get; set; }

        /// <summary>
        /// The result the view model handed over when closing, TimeOut after the time-out, or
        /// Cancel when the window was closed without a button.
        /// </summary>
        public DialogControl.DialogResult Result { get; private set; }

        /// <summary>
        /// Sets the window up from the dialog call's parameters: title, size, design, owner, the
        /// buttons bound to the view model and the time-out.
        /// </summary>
        public void CreateDialog(CommonDialogParameters parameters)
        {
            Title = parameters.Title;

            var screenParameter = new CommonDialogScreenParameter(parameters.Height, parameters.Width, parameters.FixedSize);
            SizeToContent = screenParameter.SizeToContent;
            Height = screenParameter.Height;
            Width = screenParameter.Width;
            MinHeight = screenParameter.MinHeight;
            MaxHeight = screenParameter.MaxHeight;
            MinWidth = Math.Max(MinWidth, screenParameter.MinWidth);
            MaxWidth = screenParameter.MaxWidth;
            ResizeMode = parameters.FixedSize ? ResizeMode.NoResize : ResizeMode.CanResizeWithGrip;

            // A splash screen shows no title bar and stays in front.
            if ((WindowDesignType)parameters.WindowType == WindowDesignType.SplashScreenDesign)
            {
                Topmost = true;
                Loaded += (sender, e) =>
                {
                    if (HeaderGrid != null)
                    {
                        HeaderGrid.Visibility = Visibility.Collapsed;
                    }
                };
            }

            if (parameters.Owner != IntPtr.Zero)
            {
                new WindowInteropHelper(this).Owner = parameters.Owner;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            using (var buttonFactory = new ButtonFactory())
            {
                var buttons = buttonFactory.GetDialogButtons((ButtonFactory.DialogButtons)parameters.Buttons,
                    parameters.ButtonsLocalization, DialogLanguage);
                buttons.ButtonControl.DataContext = parameters.ViewModel;
                ButtonsHost.Content = buttons.ButtonControl;
            }

            _viewModel = parameters.ViewModel as ICommonDialogViewModel;
            if (_viewModel != null)
            {
                // The view model calls DialogClose with its DialogResult as the sender.
                _viewModel.DialogClose = (sender, e) =>
                {
                    Result = sender as DialogControl.DialogResult;
                    Close();
                };
            }

            if (parameters.TimeOut > 0)
            {
                _timeOutTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(parameters.TimeOut) };
                _timeOutTimer.Tick += OnTimeOut;
            }
        }

        /// <summary>
        /// Shows the dialog's view above the buttons.
        /// </summary>
        public void SetContent(UserControl content)
        {
            ContentHost.Content = content;
        }

        /// <summary>
        /// Shows the window modally; returns when it has closed.
        /// </summary>
        public void ShowWindow()
        {
            _timeOutTimer?.Start();
            ShowDialog();
        }

        public void Dispose()
        {
            _timeOutTimer?.Stop();
            _timeOutTimer = null;

            if (_viewModel != null)
            {
                _viewModel.DialogClose = null;
                _viewModel = null;
            }

            ContentHost.Content = null;
            ButtonsHost.Content = null;
        }

        private void OnTimeOut(object sender, EventArgs e)
        {
            _timeOutTimer.Stop();
            Result = new DialogControl.DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.TimeOut, Message = "TimeOut" };
            Close();
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            _timeOutTimer?.Stop();

            if (Result == null)
            {
                Result = new DialogControl.DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Cancel, Message = "Cancel" };
            }
        }

        private void OnUserInput(object sender, InputEventArgs e)
        {
            if (!_isUserInteractionStarted)
            {
                _isUserInteractionStarted = true;
                UserInteractionStarted?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
