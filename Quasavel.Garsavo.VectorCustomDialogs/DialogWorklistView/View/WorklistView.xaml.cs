/*
 * Code-behind for a WPF dialog window that draws its own title bar. At load it writes the title
 * passed to the constructor into the template's title text and wires the template's header for
 * dragging and double-click maximizing. It also shrinks the grid columns for the text field and
 * legend to zero when the view model hides those parts.
 */
using System.Windows;
using System.Windows.Input;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.ViewModel;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.View
{
	/// <summary>
	/// Interaction logic for WorklistView.xaml
	/// </summary>
	public partial class WorklistView : Window
	{
		/// <summary>
		/// Kept until WindowLoaded, since the template part that shows it is only looked up there.
		/// </summary>
		private string _dialogTitle;

		public WorklistView()
		{
			InitializeComponent();
		}

		public WorklistView(string dialogTitle):this()
		{
			_dialogTitle = dialogTitle;
		}

		/// <summary>
		/// on window loaded
		/// unsufficient solution, missing window title, not implemented properly in view model
		/// </summary>
		/// <param name="sender">obj</param>
		/// <param name="e">route event args</param>
		private void WindowLoaded(object sender, RoutedEventArgs e)
		{
			// Named parts of the control template can only be found once the template is applied,
			// and FindName returns null when the template lacks the part, so each lookup is
			// checked.
			var headerGrid = Template.FindName("HeaderGrid", this) as FrameworkElement;
			if (headerGrid != null)
			{
				headerGrid.MouseLeftButtonDown += HeaderGridMouseLeftButtonDown;
			}

			var titleBar = Template.FindName("TitleName", this) as System.Windows.Controls.TextBlock;
			if (titleBar != null)
			{
				titleBar.Text = _dialogTitle;
			}

            var viewModel = DataContext as WorklistViewModel;

		    // Column 1 is zeroed when either the text field or the legend is collapsed, so it only
		    // keeps its width when both are shown.
		    if (viewModel.TextFieldVisibility == Visibility.Collapsed)
            {
                GridTextFieldAndLegend.ColumnDefinitions[0].Width = new GridLength(0);
                GridTextFieldAndLegend.ColumnDefinitions[1].Width = new GridLength(0);
            }

            if (viewModel.LegendVisibility == Visibility.Collapsed)
            {
                GridTextFieldAndLegend.ColumnDefinitions[2].Width = new GridLength(0);
                GridTextFieldAndLegend.ColumnDefinitions[1].Width = new GridLength(0);
            }
        }

		/// <summary>
		/// implements the titleBar
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">mousebuttoneventargs</param>
		private void HeaderGridMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// A maximized window is restored before anything else, so a drag starts from normal
			// size.
			if (WindowState == WindowState.Maximized)
				WindowState = WindowState.Normal;

			if (e.ClickCount == 2)
			{
				if (WindowState == WindowState.Maximized)
					WindowState = WindowState.Normal;

				if (WindowState == WindowState.Normal)
					WindowState = WindowState.Maximized;

				return;
			}

			DragMove();
		}

	}
}
