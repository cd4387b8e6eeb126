using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;
using Quasavel.Garsavo.VectorCustomDialogs.Application;
using Quasavel.Garsavo.VectorCustomDialogs.Constants;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Serialization;

namespace Quasavel.Garsavo.VectorCustomDialogs.CustomTheming
{
    /// <summary>
    /// Reads custom themes and applies them to the application that hosts the dialogs.
    /// </summary>
    public static class CustomThemeHelper
    {
        /// <summary>
        /// The standard dictionaries of StandardGuiResources that every theme is laid over, and
        /// the style of the status window.
        /// </summary>
        private static readonly string[] StandardDictionaries =
        {
            "pack://application:,,,/Quasavel.Garsavo.StandardGuiResources;component/Colors/Colors.xaml",
            "pack://application:,,,/Quasavel.Garsavo.StandardGuiResources;component/Fonts/Fonts.xaml",
            "pack://application:,,,/Quasavel.Garsavo.StandardGuiResources;component/Styles/WindowStyles.xaml",
            "pack://application:,,,/Quasavel.Garsavo.VectorCustomDialogs;component/DialogStatusView/View/GarsavoStatusDialogViewStyle.xaml"
        };

        /// <summary>
        /// Reads a custom theme. Without a file name the theme file in the application directory
        /// is read, and where there is none an empty theme leaves the standard look. A named file
        /// that is missing, unreadable or not valid against CustomTheme.xsd gives null.
        /// </summary>
        public static CustomTheme GetCustomTheme(string fullFileName)
        {
            if (fullFileName == null)
            {
                var defaultFileName = Path.Combine(IOManager.ApplicationDirectory, ModuleConstants.CustomThemeFileName);
                return File.Exists(defaultFileName) ? ReadCustomTheme(defaultFileName) : new CustomTheme();
            }

            return File.Exists(fullFileName) ? ReadCustomTheme(fullFileName) : null;
        }

        /// <summary>
        /// Merges the standard dictionaries into the application where they are missing and sets
        /// the theme's values over them: colours as Color, font families as FontFamily and font
        /// sizes as double, all of which dialog threads may read. The same values are also kept
        /// as one dictionary under the key NonControlResources. A value that cannot be read keeps
        /// the standard one.
        /// </summary>
        public static void SetCustomTheme(CustomTheme customTheme, System.Windows.Application application)
        {
            var resources = application.Resources;

            foreach (var source in StandardDictionaries)
            {
                if (!resources.MergedDictionaries.Any(dictionary => dictionary.Source != null && dictionary.Source.OriginalString == source))
                {
                    resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri(source, UriKind.Absolute) });
                }
            }

            // The keys that the previous theme set are taken out first, so that a key this theme
            // lacks or cannot read falls back to the standard dictionaries.
            if (resources["NonControlResources"] is ResourceDictionary previousResources)
            {
                foreach (var key in previousResources.Keys)
                {
                    resources.Remove(key);
                }
            }

            var nonControlResources = new ResourceDictionary();

            foreach (var entry in customTheme.Colors)
            {
                try
                {
                    nonControlResources[entry.Key] = (Color)ColorConverter.ConvertFromString(entry.Value);
                }
                catch (FormatException)
                {
                }
            }

            foreach (var entry in customTheme.FontFamily.Where(entry => !string.IsNullOrWhiteSpace(entry.Value)))
            {
                nonControlResources[entry.Key] = new FontFamily(entry.Value);
            }

            foreach (var entry in customTheme.FontSize)
            {
                if (double.TryParse(entry.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var fontSize) && fontSize > 0)
                {
                    nonControlResources[entry.Key] = fontSize;
                }
            }

            foreach (var key in nonControlResources.Keys)
            {
                resources[key] = nonControlResources[key];
            }

            resources["NonControlResources"] = nonControlResources;
        }

        private static CustomTheme ReadCustomTheme(string fileName)
        {
            try
            {
                return Serializer.Deserialize<CustomTheme>(File.ReadAllText(fileName), LoadSchema());
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException ||
                                              exception is XmlException || exception is XmlSchemaException ||
                                              exception is InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads CustomTheme.xsd, the one embedded resource of this assembly with that name.
        /// </summary>
        private static string LoadSchema()
        {
            var assembly = typeof(CustomThemeHelper).Assembly;
            var resourceName = assembly.GetManifestResourceNames().Single(name => name.EndsWith("CustomTheme.xsd"));

            using (var reader = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
