/*
 * Round-trips themes through the configurator's view items. CustomThemeConverter and
 * ThemeSettingsConverter turn models into view items and back. Serializer writes them as XML and
 * reads the XML back, in the first test against the schema embedded beside CustomTheme.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quasavel.Garsavo.VectorCustomDialogs.CustomTheming;
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel;
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.Helper;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Serialization;
using Xunit;

namespace Quasavel.Garsavo.Tests
{
    public class ThemeConfiguratorTests
    {
        [Fact]
        public void AnEditedThemeIsSavedAsAPlainThemeThatPassesTheSchema()
        {
            // QuasavelColorR1 gets a colour guide image from a ColorGuides folder, while
            // NoGuideColor gets none and its guide path stays null.
            var customThemeViewItem = CustomThemeConverter.ToCustomThemeViewItem(Theme());
            var colors = customThemeViewItem.Colors.Cast<EntryViewItem>().ToList();
            Assert.EndsWith(Path.Combine("ColorGuides", "QuasavelColorR1.png"), colors[0].ColorGuideFullFilePath);
            Assert.Null(colors[1].ColorGuideFullFilePath);
            // The view item must validate before it is saved.
            Assert.True(CustomThemeValidator.Validate(customThemeViewItem));

            // The view item is turned back into a plain CustomTheme before serializing, and
            // reading it with the schema proves the saved XML passes it.
            var xml = Serializer.Serialize(CustomThemeConverter.ToCustomTheme(customThemeViewItem));
            var customTheme = Serializer.Deserialize<CustomTheme>(xml, LoadSchema());

            // Colour values and their order survive the round trip.
            Assert.Equal(new[] { "#FFD32F2F", "#FF00FF00" }, customTheme.Colors.Select(entry => entry.Value));
            Assert.Equal("Arial", Assert.Single(customTheme.FontFamily).Value);
            Assert.Equal("QuasavelFontSizeNormal", Assert.Single(customTheme.FontSize).Key);
        }

        [Fact]
        public void SettingsAreSavedWithTheirThemeAndReadBack()
        {
            // The theme inside the settings is turned into a CustomThemeViewItem along with them,
            // which the next line checks by type.
            var themeSettingsViewItem = ThemeSettingsConverter.ToThemeSettingsViewItem(
                new ThemeSettings { CustomThemeFullFileName = @"C:\Themes\Dark.xml", CustomTheme = Theme() });
            Assert.IsType<CustomThemeViewItem>(themeSettingsViewItem.CustomTheme);

            var xml = Serializer.Serialize(ThemeSettingsConverter.ToThemeSettings(themeSettingsViewItem));
            // Read back without a schema, then converted to a view item again so the same
            // accessors check the result.
            var themeSettings = ThemeSettingsConverter.ToThemeSettingsViewItem(Serializer.Deserialize<ThemeSettings>(xml));

            Assert.Equal(@"C:\Themes\Dark.xml", themeSettings.CustomThemeFullFileName);
            Assert.Equal("#FF00FF00", themeSettings.CustomTheme.Colors[1].Value);
            // Font sizes stay strings on both sides, so 13 comes back as "13".
            Assert.Equal("13", Assert.Single(themeSettings.CustomTheme.FontSize).Value);
        }

        /// <summary>
        /// Theme shared by both tests: two colours, only the first with a guide image, one font
        /// family and one font size.
        /// </summary>
        private static CustomTheme Theme()
        {
            return new CustomTheme
            {
                Colors = new List<Entry> { new Entry("QuasavelColorR1", "#FFD32F2F"), new Entry("NoGuideColor", "#FF00FF00") },
                FontFamily = new List<Entry> { new Entry("QuasavelFontFamily", "Arial") },
                FontSize = new List<Entry> { new Entry("QuasavelFontSizeNormal", "13") }
            };
        }

        private static string LoadSchema()
        {
            var assembly = typeof(CustomTheme).Assembly;
            // Single fails unless exactly one embedded resource ends with CustomTheme.xsd.
            var resourceName = assembly.GetManifestResourceNames().Single(name => name.EndsWith("CustomTheme.xsd"));
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
            {
                // The schema goes to Deserialize as text, not as a file path.
                return reader.ReadToEnd();
            }
        }
    }
}
