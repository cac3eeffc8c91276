/*
 * Runs the silent uninstall and then the install, and turns file activity in the temp folder into
 * progress events. DoUpdate blocks its caller: it starts the uninstaller and waits for it. It then
 * waits until the pid file watcher reports a process id and waits for that process too. Only then
 * does it start the setup into the same folder and delete the setup file. Three FileSystemWatchers
 * share the temp folder: the two log watchers raise ProgressbarValueChanged on every write, and
 * the pid watcher sets uninstallerPid or the error flag that DoUpdate polls. Watcher events arrive
 * on thread-pool threads, so subscribers must marshal to the UI themselves.
 */
namespace DorvoVan
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using Microsoft.Win32;

    /// <summary>
    /// Presenter class for <see cref="ProgressForm"/>.
    /// </summary>
    public class ProgressPresenter : IDisposable
    {
        /// <summary>
        /// The installation registry key for 32bit systems.
        /// </summary>
        public const string FrameworkRegistryx86 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Melsatia Thermo Test 3.5";

        /// <summary>
        /// The installation registry key for 64bit systems.
        /// </summary>
        public const string FrameworkRegistryx64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Melsatia Thermo Test 3.5";

        /// <summary>
        /// The name of the main application.
        /// </summary>
        public const string ApplicationName = "MelsatiaThermoTest.exe";

        /// <summary>
        /// The installation location key in system registry.
        /// </summary>
        public const string InstallLocation = "InstallLocation";

        /// <summary>
        /// The Form with the user interface.
        /// </summary>
        private ProgressForm view;

        /// <summary>
        /// The complete path of the downloaded update.
        /// </summary>
        private string setupFile;

        /// <summary>
        /// The installation path of the main application.
        /// </summary>
        private string installationPath;

        /// <summary>
        /// The process id of the uninstaller process. This id
        /// is NULL by default and will be set an value
        /// as soon as it was detected.
        /// </summary>
        private int? uninstallerPid;

        /// <summary>
        /// Defines if anything went wrong at runtime to detect
        /// the process id for the uninstaller process.
        /// </summary>
        private bool uninstallerPidDetectedError;

        /// <summary>
        /// Event handler which is will be fired if the progressbar is needed to be filled with more or less values.
        /// </summary>
        public event EventHandler<ProgressbarValueChangedEventArgs> ProgressbarValueChanged;

        /// <summary>
        /// Watcher which detects all changes in the directory where the installer log file is created.
        /// </summary>
        private FileSystemWatcher installLogWatcher = new FileSystemWatcher();

        /// <summary>
        /// Watcher which detects all changes in the directory where the uninstaller log file is created.
        /// </summary>
        private FileSystemWatcher uninstallLogWatcher = new FileSystemWatcher();

        /// <summary>
        /// Watcher which detects all changes in the directory where the uninstaller pid file is created.
        /// </summary>
        private FileSystemWatcher pidFileWatcher = new FileSystemWatcher();

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressPresenter" /> class.
        /// </summary>
        /// <param name="view">The windows form application reference.</param>
        /// <param name="setupFile">The installer file which will be executed,</param>
        public ProgressPresenter(ProgressForm view, string setupFile)
        {
            this.view = view;
            this.setupFile = setupFile;
            // Read once with the same lookup that Program.Main uses; Main does not create the form
            // when this is null or empty.
            this.installationPath = ProgressPresenter.GetRegistryValue(InstallLocation);
        }

        /// <summary>
        /// Call dispose for all watcher objects to release all
        /// system resources.
        /// </summary>
        public void Dispose()
        {
            // After disposal the watchers raise no further Changed events.
            this.installLogWatcher.Dispose();
            this.pidFileWatcher.Dispose();
            this.uninstallLogWatcher.Dispose();
        }

        /// <summary>
        /// Starts the deinstallation and installation for this application.
        /// </summary>
        /// <returns>TRUE if the update was done.</returns>
        public bool DoUpdate()
        {
            // DeinstallUpdate arms the log and pid watchers before it starts the process, so early
            // writes to those files are not missed.
            Process uninstallProcess = this.DeinstallUpdate();

            if (uninstallProcess == null)
            {
                return false;
            }

            // The exit of the started process does not end the uninstall phase; the code also
            // waits for the process whose id is read from the pid file.
            uninstallProcess.WaitForExit();

            // Both fields are written by the pid watcher on another thread; the loop has no
            // timeout and ends only when one of them is set.
            while (!this.uninstallerPid.HasValue && !this.uninstallerPidDetectedError)
            {
                Thread.Sleep(50);
            }

            // A pid file whose first line is empty or not an integer ends the update before
            // anything is installed, and the form then closes.
            if (this.uninstallerPidDetectedError)
            {
                return false;
            }

            Process uninstallerProcess = null;

            try
            {
                // GetProcessById throws ArgumentException when no process has that id, for example
                // because it has already exited; the exception is ignored and the install starts
                // at once.
                uninstallerProcess = Process.GetProcessById(this.uninstallerPid.Value);
            }
            catch (ArgumentException)
            {
            }

            // Polled: under Mono WaitForExit returns at once for a process this one did not start.
            while (uninstallerProcess != null && !uninstallerProcess.HasExited)
            {
                Thread.Sleep(50);
            }

            // Reached only after both the started uninstaller and the process named in the pid
            // file are gone.
            Process installProcess = this.InstallUpdate();

            if (installProcess == null)
            {
                return false;
            }

            installProcess.WaitForExit();

            // A non-zero exit code from the installer fails the update; otherwise the downloaded
            // setup is deleted and the update counts as done.
            if (installProcess.ExitCode != 0)
            {
                return false;
            }

            System.IO.File.Delete(this.setupFile);

            return true;
        }

        /// <summary>
        /// Reads a value from the Windows registry.
        /// </summary>
        /// <param name="key">The register key.</param>
        /// <returns>Contents of the registry key</returns>
        public static string GetRegistryValue(string key)
        {
            // The native Uninstall key is read first and the Wow6432Node key second;
            // Registry.GetValue returns null when the key or value is missing. For example, if the
            // first key is missing and the second holds the value, the second read supplies the
            // path.
            string result = (string)Microsoft.Win32.Registry.GetValue(ProgressPresenter.FrameworkRegistryx86, key, null);

            if (result == null)
            {
                result = (string)Microsoft.Win32.Registry.GetValue(ProgressPresenter.FrameworkRegistryx64, key, null);
            }

            return result;
        }

        /// <summary>
        /// Starts the application.
        /// </summary>
        public void StartApplication()
        {
            if (!string.IsNullOrEmpty(this.installationPath))
            {
                try
                {
                    // The executable path is passed as an argument to explorer.exe; any failure is
                    // ignored, so the button still closes the form.
                    System.Diagnostics.Process.Start(new ProcessStartInfo("explorer.exe", Path.Combine(this.installationPath, ApplicationName)));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Starts the deinstallation of the previous installation.
        /// </summary>
        /// <returns>The started process,else null</returns>
        private Process DeinstallUpdate()
        {
            // If Uninstall.exe is missing from the installation folder, Process.Start throws, null
            // is returned, and DoUpdate returns false.
            string uninstallerPath = Path.Combine(this.installationPath, "Uninstall.exe");
            // Each watcher watches the temp folder for LastWrite changes to one exact file name;
            // every such event becomes one progress step or one pid read.
            this.uninstallLogWatcher.Path = Path.GetTempPath() + Path.DirectorySeparatorChar;
            this.uninstallLogWatcher.NotifyFilter = NotifyFilters.LastWrite;
            this.uninstallLogWatcher.Filter = "MelsatiaUninstall.log";
            this.uninstallLogWatcher.Changed += UninstallLogWatcher_Changed;
            this.uninstallLogWatcher.EnableRaisingEvents = true;

            this.pidFileWatcher.Path = Path.GetTempPath() + Path.DirectorySeparatorChar;
            this.pidFileWatcher.NotifyFilter = NotifyFilters.LastWrite;
            this.pidFileWatcher.Filter = "MelsatiaUninstall.pid";
            this.pidFileWatcher.Changed += this.PidFileWatcher_Changed;
            this.pidFileWatcher.EnableRaisingEvents = true;

            try
            {
                // The setup gets the same switches in InstallUpdate, plus the target folder.
                return Process.Start(uninstallerPath, "/S /NODRIVER /LOG");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Starts the installation of the update.
        /// </summary>
        /// <returns>The started process,else null</returns>
        private Process InstallUpdate()
        {
            // Armed before the setup starts so that its first log writes raise progress events.
            this.installLogWatcher.Path = Path.GetTempPath() + Path.DirectorySeparatorChar;
            this.installLogWatcher.NotifyFilter = NotifyFilters.LastWrite;
            this.installLogWatcher.Filter = "MelsatiaInstall.log";
            this.installLogWatcher.Changed += InstallLogWatcher_Changed;
            this.installLogWatcher.EnableRaisingEvents = true;

            try
            {
                // Index 0 is this executable, so index 1 is the same setup path that Main passed
                // to the form and that is stored in setupFile.
                var arguments = Environment.GetCommandLineArgs();

                if (arguments == null || arguments[1] == null)
                {
                    return null;
                }

                try
                {
                    // The installation path read from the registry follows /D=, so the new version
                    // goes into the folder the old one was removed from.
                    return Process.Start(arguments[1], "/S /NODRIVER /LOG  /D=" + this.installationPath);
                }
                catch
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Watcher event for installer log updates.
        /// </summary>
        /// <param name="sender">Source of this event.</param>
        /// <param name="e">Event argument for this fired event.</param>
        private void InstallLogWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            if (this.ProgressbarValueChanged != null)
            {
                // Only the number of write events drives the bar, not the log content; each event
                // adds 1 in the install phase.
                this.ProgressbarValueChanged.Invoke(this, new ProgressbarValueChangedEventArgs(1, true));
            }
        }

        /// <summary>
        /// Watcher event for uninstaller log update. 
        /// </summary>
        /// <param name="sender">Source of this event.</param>
        /// <param name="e">Event argument for this fired event.</param>
        private void UninstallLogWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            if (this.ProgressbarValueChanged != null)
            {
                // Same step of 1, but flagged as uninstall, so the form caps it at half the bar.
                this.ProgressbarValueChanged.Invoke(this, new ProgressbarValueChangedEventArgs(1, false));
            }
        }

        /// <summary>
        /// Watcher for the uninstaller pid file update.
        /// </summary>
        /// <param name="sender">Source of this event.</param>
        /// <param name="e">Event argument for this fired event.</param>
        private void PidFileWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            var content = string.Empty;
            int pid;

            // Only the first line is read; a file holding "4312" sets the pid to 4312.
            try
            {
                using (FileStream fs = new FileStream(e.FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    content = new StreamReader(fs).ReadLine();
                }
            }
            catch (IOException)
            {
                return;
            }

            // Text such as "abc" fails to parse and sets the error flag, which ends DoUpdate's
            // wait with a failure.
            if (string.IsNullOrEmpty(content) || !int.TryParse(content, out pid))
            {
                this.uninstallerPidDetectedError = true;
                return;
            }

            // Setting the nullable makes HasValue true, which releases the wait in DoUpdate; a
            // later write replaces the value.
            this.uninstallerPid = pid;
        }
    }
}
