/*
 * These tests cover the file dialog helper. For each dialog kind it opens the dialog with that
 * kind's filters and hands back the chosen path, or the cancel, through DialogResultReceived.
 * Because Show blocks while the dialog runs, a Windows Forms timer on the same thread fires inside
 * the dialog's message loop. It finds the open dialog through the helper's non-public sfd, ofd or
 * fbd property and presses its buttons through private FileDialog fields. The non-modal test
 * instead waits for the dialog on its own thread and marshals the clicks there with Invoke.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
using System.Windows.Forms;
using UIControls;
using Xunit;

namespace UI.Tests
{
    /// <summary>Job 9: each dialog kind opens with its filters and hands the chosen path back by event.</summary>
    public class FileDialogTests
    {
        /// <summary>Shows the dialog; while it is open, types the name into it and presses its OK button.</summary>
        private static DialogResultEventArgs Choose(FileDialogType type, string name, out CommonDialog dialog)
        {
            Ui.Settings();
            var thread = new FileDialogThread(type);
            DialogResultEventArgs result = null;
            CommonDialog shown = null;
            thread.DialogResultReceived += (s, e) => result = e;
            // A Windows Forms timer ticks on this thread's message loop, so the tick runs inside
            // the modal dialog's loop about 300 ms after it opens.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The timer is stopped first so the tick runs only once.
                timer.Stop();
                // The first non-null of the three dialog properties is the dialog on screen. First
                // throws if all three are null.
                shown = new[] { "sfd", "ofd", "fbd" }.Select(p => (CommonDialog)typeof(FileDialogThread).GetProperty(p, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(thread)).First(d => d != null);
                if (name == null)
                {
                    // cancelled: the file dialogs' Cancel button, or the folder browser's
                    var cancel = shown is FileDialog ? (Button)typeof(FileDialog).GetField("cancelButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shown)
                        : (Button)Application.OpenForms.Cast<Form>().Last().CancelButton;
                    // The click closes the dialog with Cancel. No name is entered.
                    cancel.PerformClick();
                    return;
                }
                // Mono's file dialog: its name box and its Open/Save button
                var box = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shown);
                // The full path goes into the name box, and pressing Open or Save then accepts it.
                box.Text = name;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shown)).PerformClick();
            };
            timer.Start();
            // Show returns when the dialog closes. The finally disposes the timer even if Show
            // throws.
            try { thread.Show(); } finally { timer.Dispose(); }
            dialog = shown;
            // The result stays null if DialogResultReceived never fired.
            return result;
        }

        [Fact]
        public void OpenParameterfile_HandsTheChosenFileBack()
        {
            string dir = Ui.TempDir();
            string file = Path.Combine(dir, "heater.cfg");
            File.WriteAllText(file, "x");
            CommonDialog dialog;
            // The test file is written first so the open dialog can accept an existing file.
            var e = Choose(FileDialogType.OpenParameterfile, file, out dialog);
            Assert.Equal(FileDialogType.OpenParameterfile, e.DialogType);
            Assert.Equal(DialogResult.OK, e.DialogResult);
            Assert.Equal(file, e.FileName);
            // The parameter-file dialog's filter must offer *.cfg.
            Assert.Contains("*.cfg", ((FileDialog)dialog).Filter);
        }

        [Fact]
        public void SaveBusLogFile_HandsTheNewNameBack()
        {
            string file = Path.Combine(Ui.TempDir(), "trace.bus");
            CommonDialog dialog;
            var e = Choose(FileDialogType.SaveBusLogFile, file, out dialog);
            Assert.Equal(DialogResult.OK, e.DialogResult);
            Assert.Equal(file, e.FileName);
            Assert.Contains("*.bus", ((FileDialog)dialog).Filter);
        }
    
        [Fact]
        public void NonModal_RunsOnItsOwnThreadAndLeavesTheCallerFree()
        {
            Ui.Settings();
            string file = Path.Combine(Ui.TempDir(), "trace.bus");
            // The second argument false opens the dialog non-modally, on a thread of its own.
            var thread = new FileDialogThread(FileDialogType.SaveBusLogFile, false);
            var received = new ManualResetEvent(false);
            DialogResultEventArgs result = null;
            // shownOn starts equal to the caller's id and formsAfter at -1, so an event that never
            // fires fails the checks below.
            int caller = Thread.CurrentThread.ManagedThreadId, shownOn = caller, formsBefore = Application.OpenForms.Count, formsAfter = -1;
            thread.DialogResultReceived += (s, e) => { result = e; shownOn = Thread.CurrentThread.ManagedThreadId; formsAfter = Application.OpenForms.Count; received.Set(); };
            // ticks only while the caller's thread runs the dialog's loop: then it cancels the dialog
            var blocking = new Timer { Interval = 300 };
            // The tick finds the dialog through the save-dialog property and clicks its Cancel
            // button.
            blocking.Tick += (s, e) => { blocking.Stop(); ((Button)typeof(FileDialog).GetField("cancelButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Dialog(thread))).PerformClick(); };
            blocking.Start();
            // Show returns once any modal run on this thread is over, leaving the dialog to the
            // other thread.
            try { thread.Show(); } finally { blocking.Dispose(); }
            // on the dialog's thread: the name typed into its box, then its Save button
            Button save = null;
            // This waits up to 20 s until either the save button's handle exists or a result has
            // already arrived. The lambda assigns save as a side effect.
            Assert.True(SpinWait.SpinUntil(() => Dialog(thread) != null && (save = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Dialog(thread))).IsHandleCreated || received.WaitOne(0), 20000));
            // The button's handle belongs to the dialog's thread, so the name is typed and Save is
            // pressed there through Invoke.
            if (!received.WaitOne(0))
                save.Invoke((MethodInvoker)(() =>
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Dialog(thread))).Text = file;
                    save.PerformClick();
                }));
            Assert.True(received.WaitOne(20000));
            // The event must have been raised on a thread other than the test's.
            Assert.NotEqual(caller, shownOn);
            Assert.Equal(DialogResult.OK, result.DialogResult);
            Assert.Equal(file, result.FileName);
            // The open-forms count after the event must equal the count before the dialog was
            // shown.
            Assert.Equal(formsBefore, formsAfter); // the dialog's proxy owner is gone with it
        }

        private static FileDialog Dialog(FileDialogThread thread)
        {
            // Only the sfd property is read, so this helper returns a dialog only for save kinds
            // such as SaveBusLogFile.
            return (FileDialog)typeof(FileDialogThread).GetProperty("sfd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(thread);
        }

        [Fact]
        public void EveryKind_OpensItsDialogAndReportsTheCancel()
        {
            // Every value of FileDialogType is opened and cancelled in turn.
            foreach (FileDialogType type in Enum.GetValues(typeof(FileDialogType)))
            {
                CommonDialog dialog;
                var e = Choose(type, null, out dialog);
                Assert.Equal(type, e.DialogType);
                Assert.Equal(DialogResult.Cancel, e.DialogResult);
                // A folder browser has no filter, so only file dialogs must have a non-empty one.
                // The kind's name is the failure message.
                Assert.True(dialog is FolderBrowserDialog || ((FileDialog)dialog).Filter.Length > 0, type.ToString());
            }
        }
    }
}
