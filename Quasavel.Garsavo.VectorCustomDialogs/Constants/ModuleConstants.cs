namespace Quasavel.Garsavo.VectorCustomDialogs.Constants
{
    /// <summary>
    /// Offers constant informations which are static and needs to be readonly declared and are
    /// independet of languages.
    /// </summary>
    public class ModuleConstants
    {

        /// <summary>
        /// Contains the file name of the custom theme.
        /// </summary>
        public const string CustomThemeFileName = @"CustomTheme.xml";

 
    }
}
