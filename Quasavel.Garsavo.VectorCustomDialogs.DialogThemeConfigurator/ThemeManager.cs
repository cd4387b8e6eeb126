using Quasavel.Garsavo.StandardGuiResources.Controls;
using Quasavel.Garsavo.VectorCustomDialogs.Application;
using Quasavel.Garsavo.VectorCustomDialogs.CustomTheming;
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel;
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.Helper;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows;
using System.Xml.Schema;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator
{
    /// <summary>
    /// The ThemeManager holds all objects necessary for the Dialog Theme Configurator.
    /// <para>This class is meant to be used in the context of a wpf apllication ( e.g. it enhances the global Application by the <see cref="App"/> ressource dictionary).</para>
    /// </summary>
    public class ThemeManager
    {
        #region private members

        /// <summary>
        /// _instance is the ThemeManager's static field
        /// </summary>
        private static ThemeManager _instance;

        /// <summary>
        /// The path to the theme settings xml file in the temp folder
        /// </summary>
        private readonly string _themeSettingsPath = Path.Combine(IOManager.ApplicationDirectory, "tempThemeSettings", "ThemeSettings.xml");

        /// <summary>
        /// The QuasavelDialogProvider object of VectorCustomDialogs dll.
        /// </summary>
        private QuasavelDialogs _dialogProvider;
       /// <summary>
        /// The ThemeSetting object hosting the custom theme file path (optional) and custom theme
        /// </summary>
        private ThemeSettings _themeSettings;

        #endregion private members

        #region public properties

        /// <summary>
        ///     Gets the dialog provider object.
        /// </summary>
        /// <value>The dialog provider.</value>
        public QuasavelDialogs DialogProvider => _dialogProvider;

        /// <summary>
        ///     Gets the instance of the ThemeManager
        /// </summary>
        /// <value>The instance of the ThemeManager.</value>
        public static ThemeManager Instance => _instance ?? (_instance = new ThemeManager());

        /// <summary>
        /// The ThemeSetting object hosting the custom theme file path (optional) and custom theme
        /// </summary>
        public ThemeSettings Settings
        {
            get => _themeSettings;
            set => _themeSettings = value;
        }

        #endregion public properties

        #region public methods

        /// <summary>Initializes the ThemeManager</summary>
        public void Initialize()
        {
            LoadThemeSettings();
            // When the stored theme fails to load, LoadDefaultCustomTheme has already cleared the
            // file name, so the settings saved here hold no path. The restarted process then takes
            // the empty-path branch, which returns true, so it does not restart again. Settings
            // that cannot be saved would start it on the failing path again, so this process goes
            // on with the default theme instead.
            if (!LoadCustomTheme() && SaveThemeSettings())
            {
                Process.Start(System.Windows.Application.ResourceAssembly.Location);
                // Shutdown does not end this method; the return keeps the closing process from
                // creating the dialog provider. Exit code 1 also stops App.OnExit from clearing
                // the theme path.
                System.Windows.Application.Current.Shutdown(1);
                return;
            }
            InitializeDialogProvider();
        }

        /// <summary>
        /// Tries to load a custom theme located at the path given in the ThemeSettings.
        /// <para>If no path is given or loading a custom theme failed for any reason a defaultCustomTheme is loaded</para>
        /// <para>For example: file not found or validation error</para>.
        /// </summary>
        /// <returns> False if loading a custom theme failed and a defaultCustomTheme was loaded, true otherwise.</returns>
        public bool LoadCustomTheme()
        {
            //load fullpath of custom theme
            var fullFileName = Settings.CustomThemeFullFileName;

            // Having no stored path is the normal first-start case. It loads the default theme but
            // returns true, so Initialize does not restart.
            if (string.IsNullOrEmpty(fullFileName))
            {
                LoadDefaultCustomTheme();
                return true;
            }

            if (!File.Exists(fullFileName))
            {
                QuasavelMessageBox.Show("Loading custom theme failed. File not found. Default theme will be loaded.", "Load Failed", MessageBoxButton.OK, MessageBoxImage.Error);
                LoadDefaultCustomTheme();
                return false;
            }

            try
            {
                var customTheme =
                    CustomThemeConverter.ToCustomThemeViewItem(
                        Serializer.Deserialize<CustomTheme>(File.ReadAllText(fullFileName), LoadSchema()));

                // Deserialization checks the file against the schema; this checks the content. An
                // invalid theme is dropped before it reaches Settings.
                if (!CustomThemeValidator.Validate(customTheme))
                {
                    QuasavelMessageBox.Show("Loaded custom theme is invalid. Default theme will be loaded.", "Load Failed", MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultCustomTheme();
                    return false;
                }

                // Settings.CustomTheme is replaced only after both checks pass; every failure path
                // puts the default theme here instead.
                Settings.CustomTheme = customTheme;
            }
            catch (Exception e)
            {
                if (e is XmlSchemaValidationException)
                {
                    QuasavelMessageBox.Show(
                        $"Loaded custom theme is invalid (schema validation error): \n{e.Message} \n\nDefault theme will be loaded.",
                        "Load Failed", MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultCustomTheme();
                    return false;
                }

                // LoadSchema runs inside this try, and the FileNotFoundException it throws derives
                // from IOException, so a missing schema is handled here too.
                if (e is IOException || e is UnauthorizedAccessException || e is NotSupportedException ||
                    e is SecurityException)
                {
                    Console.WriteLine(e);
                    QuasavelMessageBox.Show(
                        "Custom theme or schema cannot be loaded. Default theme will be loaded.",
                        "Load Failed", MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultCustomTheme();
                    return false;
                }

                // Any other exception reaches the caller. This includes the
                // InvalidOperationException that Single in LoadSchema throws when no embedded
                // resource, or more than one, ends in "CustomTheme.xsd".
                throw;
            }

            return true;
        }

        /// <summary>
        /// Loads the ThemeSettings from the temp folder in the application directory.
        /// </summary>
        public void LoadThemeSettings()
        {
            // A missing settings file is expected on first start, because only SaveThemeSettings
            // creates the folder.
            if (!File.Exists(_themeSettingsPath))
            {
                Settings = new ThemeSettingsViewItem();
                return;
            }

            try
            {
                var content = File.ReadAllText(_themeSettingsPath);
                Settings =
                    ThemeSettingsConverter.ToThemeSettingsViewItem(
                        Serializer.Deserialize<ThemeSettings>(content, null));
            }
            catch (Exception e)
            {
                // Unreadable settings fall back to empty ones; exceptions of any other type still
                // propagate.
                if (e is IOException || e is UnauthorizedAccessException || e is NotSupportedException ||
                    e is SecurityException)
                {
                    Console.WriteLine(e);
                    Settings = new ThemeSettingsViewItem();
                    return;
                }

                throw;
            }
        }

        /// <summary>Is called if the user wants to save the CustomTheme after editing it</summary>
        /// <param name="fullFileName">Name of the full file.</param>
        public void SaveCustomTheme(string fullFileName)
        {
            try
            {
                // The "as" cast yields null when the theme is not a CustomThemeViewItem. If the
                // conversion returns null, the stored object is serialized as it is.
                var serialized = Serializer.Serialize(CustomThemeConverter.ToCustomTheme(Settings.CustomTheme as CustomThemeViewItem) ?? Settings.CustomTheme, null);
                File.WriteAllText(fullFileName, serialized);
            }
            catch (Exception e)
            {
                // Write failures are shown to the user, so the edits are not believed saved.
                if (e is IOException || e is UnauthorizedAccessException || e is NotSupportedException ||
                    e is SecurityException)
                {
                    Console.WriteLine(e);
                    QuasavelMessageBox.Show("Custom theme cannot be saved.", "Save Failed", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                throw;
            }
        }

        /// <summary>Is called if the user wants to save the theme settings (if the default path to an already loaded custom theme was changed or the user wants to load another file)</summary>
        /// <returns>False if the settings file could not be written, true otherwise.</returns>
        public bool SaveThemeSettings()
        {
            try
            {
                // The folder may not exist yet, because loading never creates it.
                if (!Directory.Exists(Path.GetDirectoryName(_themeSettingsPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_themeSettingsPath));
                }

                var serialized = Serializer.Serialize(ThemeSettingsConverter.ToThemeSettings(Settings as ThemeSettingsViewItem) ?? Settings, null);
                File.WriteAllText(_themeSettingsPath, serialized);
            }
            catch (Exception e)
            {
                if (e is IOException || e is UnauthorizedAccessException || e is NotSupportedException ||
                    e is SecurityException)
                {
                    Console.WriteLine(e);
                    return false;
                }

                throw;
            }

            return true;
        }
        /// <summary>
        /// Terminates the ThemeManager
        /// </summary>
        public void Terminate()
        {
            // Settings are saved before the provider is terminated. _dialogProvider is still null
            // when Initialize took the restart path or never ran.
            SaveThemeSettings();
            _dialogProvider?.Terminate();
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Creates a default custom theme reading from the StanardGuiResources.
        /// <para>The colors as well as the fonts are loaded from the StandardGuiResources dictionaries merged into the application resources</para>
        /// </summary>
        /// <returns>CustomTheme.</returns>
        private CustomTheme GetDefaultCustomTheme()
        {
            var mergedDictionaries = System.Windows.Application.Current.Resources.MergedDictionaries;

            // First throws if the dictionary is not merged. These strings must match the Source
            // values in App.xaml exactly, because OriginalString is compared as written.
            var colorDict = mergedDictionaries.First(d => d.Source.OriginalString == "pack://application:,,,/Quasavel.Garsavo.StandardGuiResources;component/Colors/Colors.xaml");
            var fontDict = mergedDictionaries.First(d => d.Source.OriginalString == "pack://application:,,,/Quasavel.Garsavo.StandardGuiResources;component/Fonts/Fonts.xaml");

            var colorList = new List<Entry>();

            foreach (System.Collections.DictionaryEntry dictEntry in colorDict)
            {
                // Values are stored as their ToString text, so colour and font resources become
                // plain strings.
                colorList.Add(new Entry(dictEntry.Key as string, dictEntry.Value.ToString()));
            }

            var fontList = new List<Entry>();

            foreach (System.Collections.DictionaryEntry dictEntry in fontDict)
            {
                fontList.Add(new Entry(dictEntry.Key as string, dictEntry.Value.ToString()));
            }

            // Keys containing "QuasavelFontSize" go to FontSize and all other font keys go to
            // FontFamily. Sorting by key makes the order independent of how the dictionary
            // enumerates.
            var customTheme = new CustomTheme
            {
                Colors = colorList.OrderBy(entry =>entry.Key).ToList(),
                FontFamily = fontList.Where(entry => !entry.Key.Contains("QuasavelFontSize")).OrderBy(entry =>
                     entry.Key).ToList(),
                FontSize = fontList.Where(entry => entry.Key.Contains("QuasavelFontSize")).OrderBy(entry =>
                    entry.Key).ToList()
        };

            return customTheme;
        }

        /// <summary>Initializes the dialog provider object of the VectorCustomDialogs dll.</summary>
        private void InitializeDialogProvider()
        {
            _dialogProvider = new QuasavelDialogs();
            var returnValue = DialogProvider.InitializeInternal(0, 0, null, Settings.CustomTheme, System.Windows.Application.Current);
            // Any nonzero result counts as a failure, and the return skips setting the default
            // language.
            if (returnValue != 0)
            {
                QuasavelMessageBox.Show("Check dll's and GARSAVOIconSet", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                System.Windows.Application.Current.MainWindow.Close();
                return;
            }
            DialogProvider.SetDefaultLanguage((int)Enums.DialogLanguage.Spanish);
        }

        /// <summary>Loads a default custom theme and sets the settings accordingly</summary>
        private void LoadDefaultCustomTheme()
        {
            Settings.CustomTheme = CustomThemeConverter.ToCustomThemeViewItem(GetDefaultCustomTheme());
            // With the path cleared, the next save stores no file name, so the failed file is not
            // tried again on the next start.
            Settings.CustomThemeFullFileName = null;
        }

        /// <summary>Loads the schema.</summary>
        private string LoadSchema()
        {
            // The schema is read from the assembly that contains QuasavelDialogs, not from this
            // application.
            var customThemeAssembly = typeof(QuasavelDialogs).Assembly;
            var schemaResourceName = customThemeAssembly.GetManifestResourceNames().Single(str => str.EndsWith("CustomTheme.xsd"));
            string schemaCustomThemeString = null;
            using (Stream stream = customThemeAssembly.GetManifestResourceStream(schemaResourceName))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                        schemaCustomThemeString = reader.ReadToEnd();
                }
            }

            if (schemaCustomThemeString == null)
            {
                throw new FileNotFoundException("Schema file not found in embedded resources.", "CustomTheme.xsd");
            }

            return schemaCustomThemeString;
        }

        #endregion private methods
    }
}
