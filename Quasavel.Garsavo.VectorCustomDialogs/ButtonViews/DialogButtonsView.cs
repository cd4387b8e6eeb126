using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonViews
{
    /// <summary>
    /// A dialog's row of buttons. Each button named Xxx is bound to XxxCommand and XxxString of
    /// the view model in the DataContext, as the button contracts declare them. Ok, Yes and Accept
    /// answer Enter, Cancel answers Escape.
    /// </summary>
    public abstract class DialogButtonsView : UserControl
    {
        protected DialogButtonsView(params string[] buttonNames)
        {
            var buttonPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(10)
            };

            foreach (var buttonName in buttonNames)
            {
                var button = new Button
                {
                    MinWidth = 80,
                    Margin = new Thickness(5, 0, 0, 0),
                    Padding = new Thickness(8, 2, 8, 2),
                    IsDefault = buttonName == "Ok" || buttonName == "Yes" || buttonName == "Accept",
                    IsCancel = buttonName == "Cancel"
                };
                button.SetBinding(Button.CommandProperty, new Binding(buttonName + "Command"));
                button.SetBinding(ContentProperty, new Binding(buttonName + "String"));
                buttonPanel.Children.Add(button);
            }

            Content = buttonPanel;
        }
    }
}
