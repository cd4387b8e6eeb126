using System.Resources;

namespace Quasavel.Garsavo.VectorCustomDialogs.Properties
{
    /// <summary>
    /// The localized texts of the dialogs: Resources.resx in English, with German, Italian and
    /// Spanish satellites. Callers pick the culture per lookup.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager _resourceManager;

        internal Resources()
        {
        }

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("Quasavel.Garsavo.VectorCustomDialogs.Properties.Resources", typeof(Resources).Assembly);
                }

                return _resourceManager;
            }
        }
    }
}
