/*
 * Writes a theme XML to a temporary file and reads it back with CustomThemeHelper.GetCustomTheme,
 * checking the three lists or the null it gives on bad input. The file name holds a new Guid per
 * test instance, and Dispose deletes the file after each test, even when a test never wrote it.
 */
using System;
using System.IO;
using Quasavel.Garsavo.VectorCustomDialogs.CustomTheming;
using Xunit;

namespace Quasavel.Garsavo.Tests
{
    public class CustomThemeTests : IDisposable
    {
        private readonly string _fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public void Dispose()
        {
            File.Delete(_fileName);
        }

        [Fact]
        public void ANamedThemeFileGivesItsThreeLists()
        {
            // Each list holds a single entry, so Assert.Single both checks the count and hands
            // over the entry.
            File.WriteAllText(_fileName,
                "<CustomTheme><Colors><Entry><Key>QuasavelColorR1</Key><Value>#FFFF0000</Value></Entry></Colors>" +
                "<FontFamily><Entry><Key>QuasavelFontFamily</Key><Value>Arial</Value></Entry></FontFamily>" +
                "<FontSize><Entry><Key>QuasavelFontSizeNormal</Key><Value>13</Value></Entry></FontSize></CustomTheme>");

            var customTheme = CustomThemeHelper.GetCustomTheme(_fileName);

            Assert.Equal("#FFFF0000", Assert.Single(customTheme.Colors).Value);
            Assert.Equal("Arial", Assert.Single(customTheme.FontFamily).Value);
            Assert.Equal("QuasavelFontSizeNormal", Assert.Single(customTheme.FontSize).Key);
        }

        [Fact]
        public void AThemeThatBreaksTheSchemaOrIsMissingGivesNull()
        {
            // The one colour entry has a Key but no Value, which breaks the schema.
            File.WriteAllText(_fileName, "<CustomTheme><Colors><Entry><Key>QuasavelColorR1</Key></Entry></Colors></CustomTheme>");

            // A theme that breaks the schema gives null rather than a partial theme or an
            // exception.
            Assert.Null(CustomThemeHelper.GetCustomTheme(_fileName));
            // A path that does not exist gives null in the same way.
            Assert.Null(CustomThemeHelper.GetCustomTheme(_fileName + ".missing"));
        }
    }
}
