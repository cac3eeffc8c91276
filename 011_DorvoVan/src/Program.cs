/*
 * Picks the UI language, checks that the registry holds an installation folder and that the
 * updater got exactly two arguments, waits until the main application has exited, then runs the
 * progress form with the setup file path. The culture comes from the third argument when one is
 * given; otherwise it comes from the language file in the installation folder. A value that is not
 * a valid culture name falls back to the invariant culture. If either check fails, a localized
 * dialog is shown and the updater ends without starting any process.
 */
namespace DorvoVan
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DorvoVan.Properties;

    /// <summary>
    /// The main program class which holds the entry point.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// The name of the file in the installation folder which holds the language.
        /// </summary>
        public const string LanguageFile = "lang";

        /// <summary>
        /// This is the main function of this application
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // GetCommandLineArgs puts the executable path at index 0, so a length of 3 means two
            // user arguments: the setup file path at index 1 and a culture name at index 2.
            var commandlineArgument = Environment.GetCommandLineArgs();
            var language = CultureInfo.InvariantCulture;
            // Null when neither uninstall registry key holds the value, which makes the check
            // below show the blocker dialog.
            var installationPath = ProgressPresenter.GetRegistryValue(ProgressPresenter.InstallLocation);

            if (commandlineArgument.Length != 3 && installationPath != null)
            {
                // This branch runs only when the arguments are not as expected, so the language
                // file is the fallback source; its text is used whole as a culture name such as
                // "de-DE".
                var languageFilePath = Path.Combine(installationPath, LanguageFile);

                if (File.Exists(languageFilePath))
                {
                    try
                    {
                        language = new CultureInfo(File.ReadAllText(languageFilePath));
                    }
                    catch
                    {
                        language = CultureInfo.InvariantCulture;
                    }
                }
            }
            else
            {
                try
                {
                    language = new CultureInfo(commandlineArgument[2]);
                }
                catch
                {
                    language = CultureInfo.InvariantCulture;
                }
            }

            // Both cultures are set before the resource manager is first used, so the dialog
            // strings below and later Translation lookups resolve in this language.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = language;
            var ctr = Translation.ResourceManager;

            // no installation path was found in registry or the updater was not started with the expected arguments.
            if (string.IsNullOrEmpty(installationPath) || commandlineArgument.Length != 3)
            {
                TaskDialog.Show(
                    new TaskDialogInfo()
                    {
                        Title = ctr.GetString("IDS_UPDATER_BLOCKER_DIALOG_TITLE"),
                        Header = ctr.GetString("IDS_UPDATER_BLOCKER_DIALOG_TITLE"),
                        Text = ctr.GetString("IDS_UPDATER_BLOCKER_DIALOG_TEXT"),
                        DialogButtons = eTaskDialogButton.Ok,
                        TaskDialogIcon = eTaskDialogIcon.Exclamation
                    });
                // Nothing has been uninstalled or started at this point.
                return;
            }

            Process[] previousProcess;

            // Polls every 50 ms for processes with the main application's name; there is no
            // timeout, so the updater waits, with no window shown, until none remain.
            do
            {
                previousProcess = Process.GetProcessesByName("MelsatiaThermoTest");

                if (previousProcess.Length != 0)
                {
                    Thread.Sleep(50);
                }
            }
            while (previousProcess.Length != 0);

            // Index 1 is the setup file; the form's Load handler starts the update.
            Application.Run(new ProgressForm(commandlineArgument[1]));
        }
    }
}
