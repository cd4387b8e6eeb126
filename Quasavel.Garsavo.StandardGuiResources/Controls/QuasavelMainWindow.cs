/*
 * Main application window with the library's chrome, styled by the QuasavelMainWindowStyle
 * resource. Unlike the dialog, minimise and maximise are set apart: each flag decides whether its
 * button is wired or collapsed. Maximise also governs the title-bar double-click toggle. Load
 * wires the handlers, and Closing unhooks the same ones using the same readonly flags.
 */
using System.ComponentModel;
using System.Windows;
using Quasavel.Garsavo.StandardGuiResources.Base;

namespace Quasavel.Garsavo.StandardGuiResources.Controls
{
    public class QuasavelMainWindow : WindowBase
    {
        private readonly bool _canMaximize;
        private readonly bool _canMinimize;

        /// <summary>
        /// Both buttons are on by default.
        /// </summary>
        public QuasavelMainWindow() : this(true, true)
        {
        }

        public QuasavelMainWindow(bool canMinimize, bool canMaximize)
        {
            _canMinimize = canMinimize;
            _canMaximize = canMaximize;

            SetStyle();
        }

        protected override void WindowClosingForRemovingControlsEventHandler(object sender, CancelEventArgs e)
        {
            if (ButtonClose != null)
            {
                ButtonClose.Click -= BtnCloseClick;
            }

            if (HeaderGrid != null)
            {
                HeaderGrid.MouseLeftButtonDown -= HeaderGridMouseLeftButtonDown;
            }

            if (HeaderGrid != null)
            {
                HeaderGrid.MouseLeftButtonDown -= HeaderGridMouseLeftButtonUp;
            }

            // Mirrors the load branches, since the flags cannot change after construction.
            if (_canMaximize)
            {
                if (HeaderGrid != null)
                {
                    HeaderGrid.MouseLeftButtonDown -= HeaderGridMouseLeftDoubleButtonDown;
                }

                if (ButtonMaxNormal != null)
                {
                    ButtonMaxNormal.Click -= BtnMaxNormal;
                }
            }

            if (_canMinimize && ButtonMinimize != null)
            {
                ButtonMinimize.Click -= BtnMinimize;
            }
        }

        protected override void WindowLoadedForAddingControlsEventHandler(object sender, RoutedEventArgs e)
        {
            if (HeaderGrid != null)
            {
                HeaderGrid.MouseLeftButtonDown += HeaderGridMouseLeftButtonDown;
            }

            // It is added after the drag handler, so it runs once DragMove returns and restores
            // the saved resize mode.
            if (HeaderGrid != null)
            {
                HeaderGrid.MouseLeftButtonDown += HeaderGridMouseLeftButtonUp;
            }

            if (HeaderTitle != null)
            {
                HeaderTitle.Text = Title;
            }

            if (ButtonClose != null)
            {
                ButtonClose.Click += BtnCloseClick;
            }

            if (_canMaximize)
            {
                if (HeaderGrid != null)
                {
                    HeaderGrid.MouseLeftButtonDown += HeaderGridMouseLeftDoubleButtonDown;
                }

                if (ButtonMaxNormal != null)
                {
                    ButtonMaxNormal.Click += BtnMaxNormal;
                }
            }
            else if (ButtonMaxNormal != null)
            {
                ButtonMaxNormal.Visibility = Visibility.Collapsed;
            }

            if (_canMinimize)
            {
                if (ButtonMinimize != null)
                {
                    ButtonMinimize.Click += BtnMinimize;
                }
            }
            else if (ButtonMinimize != null)
            {
                ButtonMinimize.Visibility = Visibility.Collapsed;
            }
        }

        private void SetStyle()
        {
            // A resource reference, so the style is resolved at run time from the resource tree.
            this.SetResourceReference(StyleProperty, "QuasavelMainWindowStyle");
        }
    }
}
