/*
 * Runs the updater under Mono as a separate process in a scratch directory, with the registry
 * path, TMPDIR and PATH pointed at test files, and watches it through files and visible X windows.
 * Each test instance creates an install folder, a tmp folder and copies of the setup and the
 * uninstaller from Stubs; Dispose kills the updater and deletes the scratch directory. The tests
 * check which logs appear, whether the setup file is removed and which window title is shown, and
 * the last test builds the progress form in-process to check its resources.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DorvoVan;
using Xunit;

public class UpdaterTests : IDisposable
{
    static readonly string Bin = Path.GetDirectoryName(typeof(ProgressForm).Assembly.Location);
    /// <summary>
    /// Stubs lies two directory levels above the folder that holds the updater assembly.
    /// </summary>
    static readonly string Stubs = Path.GetFullPath(Path.Combine(Bin, "..", "..", "stubs", "updater"));
    /// <summary>
    /// A new GUID for each test instance keeps runs apart.
    /// </summary>
    readonly string scratch = Path.Combine(Path.GetTempPath(), "updater-test-" + Guid.NewGuid().ToString("N"));
    readonly string install, tmp, setup;
    Process updater;

    public UpdaterTests()
    {
        install = Path.Combine(scratch, "Melsatia Thermo Test");
        tmp = Path.Combine(scratch, "tmp");
        setup = Path.Combine(scratch, "setup.exe");
        Directory.CreateDirectory(install);
        Directory.CreateDirectory(tmp);
        File.Copy(Path.Combine(Stubs, "setup.exe"), setup);
        File.Copy(Path.Combine(Stubs, "Uninstall.exe"), Path.Combine(install, "Uninstall.exe"));
        // Both copies are made executable so that they can be started as programs.
        Sh("chmod +x '" + setup + "' '" + install + "/Uninstall.exe'");
    }

    public void Dispose()
    {
        // Several tests leave the updater running with a window open, so it is killed before the
        // scratch directory is deleted.
        if (updater != null && !updater.HasExited) updater.Kill();
        Directory.Delete(scratch, true);
    }

    // Installs the registry value (Mono keeps it in files) and starts DorvoVan.exe as the main application would.
    void Start(bool registry, params string[] args)
    {
        // Under MONO_REGISTRY_PATH, Mono keeps each key as a directory holding a values.xml file;
        // this is the LocalMachine uninstall key in lower case.
        var key = Path.Combine(scratch, "registry/LocalMachine/software/microsoft/windows/currentversion/uninstall/melsatia thermo test 3.5");
        Directory.CreateDirectory(key);
        // With registry false no InstallLocation value is written, which is one of the blocker
        // cases.
        if (registry)
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"InstallLocation\" type=\"string\">" + install + "</value></values>");
        var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "DorvoVan.exe") + "\" " + string.Join(" ", args)) { UseShellExecute = false };
        psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(scratch, "registry");
        psi.EnvironmentVariables["TMPDIR"] = tmp;
        // Stubs comes first on PATH, so any program started by name is looked up there first.
        psi.EnvironmentVariables["PATH"] = Stubs + ":" + Environment.GetEnvironmentVariable("PATH");
        updater = Process.Start(psi);
    }

    static string Sh(string command)
    {
        // The command is wrapped in double quotes for sh -c, so its own quotes are escaped; output
        // is read to the end before waiting, so a full pipe cannot stall the child.
        var p = Process.Start(new ProcessStartInfo("sh", "-c \"" + command.Replace("\"", "\\\"") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output.Trim();
    }

    // The X window id of a shown window (or control) whose name is exactly the text, waiting up to 30 s.
    static string Window(string text)
    {
        // 300 tries at 100 ms give the 30 seconds; ^ and $ anchor the title so only an exact name
        // matches, and the text itself is read as a regular expression.
        for (int i = 0; i < 300; i++, Thread.Sleep(100))
        {
            var id = Sh("xdotool search --onlyvisible --name '^" + text + "$' | head -1");
            if (id != "") return id;
        }
        throw new TimeoutException("no window " + text);
    }

    [Fact]
    public void Update_waits_for_the_application_then_uninstalls_and_installs()
    {
        // A copy of sleep, named as the application, keeps a process of that name running for 60
        // seconds.
        File.Copy("/bin/sleep", Path.Combine(scratch, "MelsatiaThermoTest"));
        Sh("chmod +x '" + scratch + "/MelsatiaThermoTest'");
        var running = Process.Start(Path.Combine(scratch, "MelsatiaThermoTest"), "60");
        // the setup keeps the uninstaller's log as it finds it when started, then runs as the stand-in
        File.WriteAllText(setup, "#!/bin/sh\ncp \"$TMPDIR/MelsatiaUninstall.log\" \"$TMPDIR/../uninstall-at-setup.log\"\nexec '" + Stubs + "/setup.exe' \"$@\"\n");
        Start(true, setup, "de-DE");
        Thread.Sleep(2000);
        // Two seconds in, while that process still runs, no uninstall log exists; killing it lets
        // the update continue.
        Assert.False(File.Exists(Path.Combine(tmp, "MelsatiaUninstall.log")));
        running.Kill();

        Window("Die Aktualisierung wurde erfolgreich installiert.");
        // The uninstaller's first log line records its arguments: the install location and the
        // silent flags.
        Assert.StartsWith("Uninstall _?=" + install + " /S /NODRIVER /LOG", File.ReadAllLines(Path.Combine(tmp, "MelsatiaUninstall.log"))[0]);
        var uninstalled = File.ReadAllLines(Path.Combine(scratch, "uninstall-at-setup.log")); // the setup started after the uninstaller ended
        Assert.Equal(File.ReadAllLines(Path.Combine(tmp, "MelsatiaUninstall.log")), uninstalled);
        // The copy taken when the setup started equals the final log, all 50 lines with Completed
        // last, so the setup began only after the uninstaller had finished.
        Assert.Equal(50, uninstalled.Length);
        Assert.Equal("Completed", uninstalled[49]);
        Assert.Equal("Setup /S /NODRIVER /LOG /D=" + install, File.ReadAllLines(Path.Combine(tmp, "MelsatiaInstall.log"))[0].Trim());
        Assert.True(File.Exists(Path.Combine(install, "MelsatiaThermoTest.exe")));
        // After installing, the setup file is gone and the updater stays open on its success
        // window.
        Assert.False(File.Exists(setup));
        Assert.False(updater.HasExited);
    }

    [Theory]
    [InlineData(false, 1)]
    [InlineData(false, 2)]
    [InlineData(true, 3)]
    public void Wrong_start_shows_the_blocker_and_starts_nothing(bool registry, int count)
    {
        // Take(count) passes one, two or three arguments; these combinations of arguments and
        // registry value must each bring up the blocker, whose reason the .* accepts.
        Start(registry, new[] { setup, "en-US", "extra" }.Take(count).ToArray());
        Window("The update cannot be started: .*");
        Assert.False(updater.HasExited);
        // tmp stays empty, so neither an uninstall log nor an install log was written.
        Assert.Empty(Directory.GetFiles(tmp));
        Assert.True(File.Exists(setup));
    }

    [Fact]
    public void Start_button_starts_the_updated_application()
    {
        Start(true, setup, "en-US");
        Window("The update has been installed successfully.");
        // Clicks at 10,10 inside the window named Start.
        Sh("xdotool mousemove --window " + Window("Start") + " 10 10 click 1");
        Assert.True(updater.WaitForExit(10000));
        var log = Path.Combine(install, "MelsatiaThermoTest.log");
        // Waits up to 30 seconds for the log to exist and be non-empty.
        for (int i = 0; i < 300 && !(File.Exists(log) && File.ReadAllText(log) != ""); i++) Thread.Sleep(100); // tee makes the file, then writes
        Assert.Equal("MelsatiaThermoTest started", File.ReadAllText(log).Trim());
    }

    [Theory]
    [InlineData("de-DE", "Melsatia Thermo Test Aktualisierung")]
    [InlineData("no culture", "Melsatia Thermo Test Update")]
    public void Language_falls_back_to_the_lang_file_of_the_installation(string lang, string title)
    {
        // No culture argument is passed, so the title comes from the lang file: de-DE gives the
        // German title, and a value that is not a culture gives the English one.
        File.WriteAllText(Path.Combine(install, "lang"), lang);
        Start(true, setup);
        Window(title);
    }

    [Fact]
    public void Progress_window_takes_layout_and_texts_from_its_resources()
    {
        var culture = Thread.CurrentThread.CurrentUICulture;
        // The UI culture is set before the form is built so it loads the German resources, and the
        // finally block restores it for later tests on this thread.
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
        try
        {
            using (var form = new ProgressForm("setup.exe"))
            {
                Assert.Equal("Melsatia Thermo Test Aktualisierung", form.Text);
                Assert.Equal(new Size(420, 150), form.ClientSize);
                Assert.Equal(DockStyle.Fill, form.Controls.Find("panelEx1", true)[0].Dock);
                var button = form.Controls.Find("buttonX1", true)[0];
                Assert.Equal("Starten", button.Text);
                Assert.Equal(new Rectangle(308, 112, 100, 26), button.Bounds);
                Assert.Equal("Melsatia Thermo Test wird aktualisiert. Bitte warten...", form.Controls.Find("labelX2", true)[0].Text);
            }
        }
        finally
        {
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
