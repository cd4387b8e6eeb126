/*
 * Ties the theme manager to the application's lifetime: it is initialized after the base startup,
 * and on exit it is terminated, which saves the settings and closes the dialog provider.
 */
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator;
using System.Diagnostics.CodeAnalysis;
using System.Windows;


namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        protected override void OnExit(ExitEventArgs e)
        {
            if (e.ApplicationExitCode == 0)
            {
                // Only on a normal exit (code 0) is the stored path cleared, so the next start
                // loads the default theme.
                ThemeManager.Instance.Settings.CustomThemeFullFileName = null;
                ThemeManager.Instance.SaveThemeSettings();
            }

            ThemeManager.Instance.Terminate();
            base.OnExit(e);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            ThemeManager.Instance.Initialize();
        }
    }
}
