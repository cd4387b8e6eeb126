using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quasavel.Garsavo.VectorCustomDialogs.CustomTheming;
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.Helper
{
    /// <summary>
    /// Converts between the plain custom theme that is stored and the one the configurator
    /// edits. Null stays null.
    /// </summary>
    public static class CustomThemeConverter
    {
        /// <summary>
        /// A colour gets the guide ColorGuides\&lt;key&gt;.png beside the program where that file
        /// exists.
        /// </summary>
        public static CustomThemeViewItem ToCustomThemeViewItem(CustomTheme customTheme)
        {
            if (customTheme == null)
            {
                return null;
            }

            return new CustomThemeViewItem
            {
                Colors = customTheme.Colors.Select(entry => (Entry)new EntryViewItem(entry.Key, entry.Value, GetColorGuideFullFilePath(entry.Key))).ToList(),
                FontFamily = ToEntryViewItems(customTheme.FontFamily),
                FontSize = ToEntryViewItems(customTheme.FontSize)
            };
        }

        /// <summary>
        /// Gives new plain entries, since the XML serializer takes no EntryViewItem in a list of
        /// entries.
        /// </summary>
        public static CustomTheme ToCustomTheme(CustomThemeViewItem customThemeViewItem)
        {
            if (customThemeViewItem == null)
            {
                return null;
            }

            return new CustomTheme
            {
                Colors = ToEntries(customThemeViewItem.Colors),
                FontFamily = ToEntries(customThemeViewItem.FontFamily),
                FontSize = ToEntries(customThemeViewItem.FontSize)
            };
        }

        private static List<Entry> ToEntryViewItems(IEnumerable<Entry> entries)
        {
            return entries.Select(entry => (Entry)new EntryViewItem(entry.Key, entry.Value)).ToList();
        }

        private static List<Entry> ToEntries(IEnumerable<Entry> entries)
        {
            return entries.Select(entry => new Entry(entry.Key, entry.Value)).ToList();
        }

        private static string GetColorGuideFullFilePath(string key)
        {
            var colorGuideFullFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ColorGuides", key + ".png");
            return File.Exists(colorGuideFullFilePath) ? colorGuideFullFilePath : null;
        }
    }
}
