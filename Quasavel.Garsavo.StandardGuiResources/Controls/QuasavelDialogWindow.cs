/*
 * Dialog window with the library's chrome, styled by the QuasavelDialogWindowStyle resource. On
 * load it shows Title in the template's title text and wires close and title-bar drag. It then
 * either wires maximise, minimise and the double-click toggle or collapses those buttons,
 * depending on a flag fixed in the constructor. Closing unhooks the same set. The default
 * constructor gives a dialog without minimise and maximise.
 */
using System.ComponentModel;
using System.Windows;
using Quasavel.Garsavo.StandardGuiResources.Base;

namespace Quasavel.Garsavo.StandardGuiResources.Controls
{
    public class QuasavelDialogWindow : WindowBase
    {
        private readonly bool _canMinimizeAndMaximize;

        public QuasavelDialogWindow() : this(false)
        {
        }

        public QuasavelDialogWindow(bool canMinimizeAndMaximize)
        {
            _canMinimizeAndMaximize = canMinimizeAndMaximize;

            // A resource reference makes the style be looked up in the resource tree, so it
            // follows changes to that resource.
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

            // The flag is readonly, so this branch matches the one taken on load and removes
            // exactly what was added.
            if (_canMinimizeAndMaximize)
            {
                if (HeaderGrid != null)
                {
                    HeaderGrid.MouseLeftButtonDown -= HeaderGridMouseLeftDoubleButtonDown;
                }

                if (ButtonMaxNormal != null)
                {
                    ButtonMaxNormal.Click -= BtnMaxNormal;
                }

                if (ButtonMinimize != null)
                {
                    ButtonMinimize.Click -= BtnMinimize;
                }
            }
        }

        protected override void WindowLoadedForAddingControlsEventHandler(object sender, RoutedEventArgs e)
        {
            if (HeaderTitle != null)
            {
                HeaderTitle.Text = Title;
            }

            if (ButtonClose != null)
            {
                ButtonClose.Click += BtnCloseClick;
            }

            if (HeaderGrid != null)
            {
                HeaderGrid.MouseLeftButtonDown += HeaderGridMouseLeftButtonDown;
            }

            // It is added after the drag handler, so it runs once DragMove returns and gives back
            // the saved resize mode.
            if (HeaderGrid != null)
            {
                HeaderGrid.MouseLeftButtonDown += HeaderGridMouseLeftButtonUp;
            }

            if (_canMinimizeAndMaximize)
            {
                if (HeaderGrid != null)
                {
                    HeaderGrid.MouseLeftButtonDown += HeaderGridMouseLeftDoubleButtonDown;
                }

                if (ButtonMaxNormal != null)
                {
                    ButtonMaxNormal.Click += BtnMaxNormal;
                }

                if (ButtonMinimize != null)
                {
                    ButtonMinimize.Click += BtnMinimize;
                }
            }
            else
            {
                // Without the flag, the buttons are hidden rather than merely left without
                // handlers.
                if (ButtonMaxNormal != null)
                {
                    ButtonMaxNormal.Visibility = Visibility.Collapsed;
                }

                if (ButtonMinimize != null)
                {
                    ButtonMinimize.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void SetStyle()
        {
            this.SetResourceReference(StyleProperty, "QuasavelDialogWindowStyle");
        }
    }
}
