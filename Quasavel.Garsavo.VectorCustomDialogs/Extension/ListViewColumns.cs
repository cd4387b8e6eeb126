using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Quasavel.Garsavo.VectorCustomDialogs.Extension
{
    /// <summary>
    /// Behavior that causes the columns in a list view to be sized proportionate to 
    /// the total width of the ListView, according to the value of their Width property
    /// 
    /// https://social.msdn.microsoft.com/Forums/en-US/54bb247c-fa88-4692-8399-61da5326b14f/wpf-gridview-with-proportional-column-widths-that-shrink-as-the-listview-gets-smaller?forum=wpf
    /// Expanded already
    /// </summary>
    public class ListViewColumns : DependencyObject
    {
        /// <summary>
        /// Whether the columns in this ListView should be sized proportionate to 
        /// the total width of the ListView, according to the value of their 
        /// Width property
        /// </summary>
        public static readonly DependencyProperty StretchProperty =
            DependencyProperty.RegisterAttached("Stretch", typeof(bool), typeof(ListViewColumns),
            new UIPropertyMetadata(true, null, OnCoerceStretch));

        /// <summary>
        /// Gets if stretch
        /// </summary>
        /// <param name="obj">obj</param>
        /// <returns>StretchProperty</returns>
        public static bool GetStretch(DependencyObject obj)
        {
            return (bool)obj.GetValue(StretchProperty);
        }

        /// <summary>
        /// Sets the stretch
        /// </summary>
        /// <param name="obj">obj</param>
        /// <param name="value">StretchProperty</param>
        public static void SetStretch(DependencyObject obj, bool value)
        {
            obj.SetValue(StretchProperty, value);
        }

        /// <summary>
        /// On coerce stretch
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="value">value</param>
        /// <returns>value</returns>
        public static object OnCoerceStretch(DependencyObject source, object value)
        {
            // False returns before any handler is attached, so a false Stretch leaves the columns
            // alone.
            if (!(bool)value)
                return false;

            ListView listView = source as ListView;

            // Designtime exception
            if (!(source is ListView))
            {
                // Checked after the false case, so false is accepted on any element but true
                // throws on anything but a ListView.
                throw new System.ArgumentException("This property may only be used on ListViews");
            }

            listView.Loaded += new RoutedEventHandler(lv_Loaded);
            listView.SizeChanged += new SizeChangedEventHandler(lv_SizeChanged);

            return value;
        }

        /// <summary>
        /// On size changed
        /// </summary>
        /// <param name="sender">obj as list view</param>
        /// <param name="e">eventargs</param>
        private static void lv_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Changes under 10 px in both directions are ignored, e.g. 500 to 508 wide at the same
            // height does nothing.
            if (System.Math.Abs(e.NewSize.Width - e.PreviousSize.Width) < 10.0 && System.Math.Abs(e.NewSize.Height - e.PreviousSize.Height) < 10.0)
                return;

            ListView lv = sender as ListView;

            // Before loading, the Loaded handler does the sizing instead.
            if (lv != null && lv.IsLoaded)
            {
                SetColumnWidths(lv);
            }
        }

        /// <summary>
        /// On load
        /// </summary>
        /// <param name="sender">obj as list view</param>
        /// <param name="e">routed event args</param>
        private static void lv_Loaded(object sender, RoutedEventArgs e)
        {
            SetColumnWidths(sender as ListView);
        }

        /// <summary>
        /// Set column widths
        /// </summary>
        /// <param name="listView">list view</param>
        private static void SetColumnWidths(ListView listView)
        {
            // Tag caches the auto-width columns from the first pass, so whether a column stretches
            // is decided once, and Tag must hold nothing else on this ListView.
            List<GridViewColumn> lvc = listView.Tag as List<GridViewColumn>;

            double totalFixedWidth = 0;
            GridView gridView = listView.View as GridView;

            if (gridView != null)
            {
                if (lvc == null)
                {
                    lvc = new List<GridViewColumn>();

                    foreach (GridViewColumn gvc in gridView.Columns)
                    {
                        // NaN fails every comparison, so this picks the Auto (NaN) width columns.
                        if (!(gvc.Width >= 0))
                        {
                            lvc.Add(gvc);
                        }
                        else
                        {
                            totalFixedWidth += gvc.ActualWidth;
                        }
                    }
                }
                else
                {
                    foreach (GridViewColumn gvc in gridView.Columns)
                    {
                        if (!lvc.Contains(gvc))
                        {
                            totalFixedWidth += gvc.ActualWidth;
                        }
                    }
                }

                // Width NaN Fix for Style changing, forces wider table, in WPF design
                foreach (GridViewColumn gvc in lvc)
                {
                    // Setting a real width and then NaN makes the column measure its content
                    // again.
                    gvc.Width = gvc.ActualWidth;
                    var asFormerHeader = gvc.Header as GridViewColumnHeader;

                    if (asFormerHeader != null)
                    {
                        if (asFormerHeader.IsVisible)
                        {
                            gvc.Width = double.NaN;
                        }
                        else
                        {
                            // Columns whose header is not visible are collapsed to zero width.
                            gvc.Width = double.NaN;
                            gvc.Width = 0;
                        }
                    }
                    else
                    {
                        gvc.Width = double.NaN;
                    }
                }

                // Stored so later resizes reuse the same column list.
                listView.Tag = lvc;
            }
        }
    }
}
