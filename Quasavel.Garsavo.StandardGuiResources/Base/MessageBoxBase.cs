/*
 * Message-box windows built on WindowBase. On load they show the window Title in the template's
 * title text, wire the close button and title-bar drag, and collapse the maximise and minimise
 * buttons. On closing they unhook those two handlers. Every template part is null-checked because
 * WindowBase fills them by name, and a template may lack any of them.
 */
using System.ComponentModel;
using System.Windows;

namespace Quasavel.Garsavo.StandardGuiResources.Base
{
    public abstract class MessageBoxBase : WindowBase
    {
        protected MessageBoxBase()
        {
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

            // The maximise and minimise buttons are hidden and never wired, so a message box
            // offers only close and drag.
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
}
