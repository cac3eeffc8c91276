using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace Views.Tests
{
    /// <summary>The example program as a user runs it: its views closed while the session polls end it with 0.</summary>
    public class ExampleTests
    {
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, long[] e);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);

        /// <summary>closes a window as a window manager's close button does (WM_DELETE_WINDOW)</summary>
        private static void Close(long window)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            var e = new long[24]; // XClientMessageEvent: type, serial, send_event, display, window, message_type, format, data
            e[0] = 33;
            e[4] = window;
            e[5] = (long)XInternAtom(display, "WM_PROTOCOLS", false);
            e[6] = 32;
            e[7] = (long)XInternAtom(display, "WM_DELETE_WINDOW", false);
            XSendEvent(display, (IntPtr)window, false, IntPtr.Zero, e);
            XCloseDisplay(display);
        }

        /// <summary>the windows that carry the views' title</summary>
        private static string[] ViewsWindows()
        {
            var search = Process.Start(new ProcessStartInfo("xdotool", "search --name \"^Example: live views$\"") { UseShellExecute = false, RedirectStandardOutput = true });
            return search.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void ClosingTheViewsWhileTheSessionPollsEndsTheProgramWithZero()
        {
            string bin = Path.GetDirectoryName(typeof(Example.Views).Assembly.Location);
            string[] own = ViewsWindows(); // this process's views, if another test left them open
            var open = new ManualResetEvent(false);
            var example = Process.Start(new ProcessStartInfo("mono", "Example.exe --stand-in --views trace") { WorkingDirectory = bin, UseShellExecute = false, RedirectStandardOutput = true });
            example.OutputDataReceived += (s, e) => { if (e.Data == "Views open: closing the window ends the session") open.Set(); };
            example.BeginOutputReadLine();
            try
            {
                Assert.True(open.WaitOne(120000));
                Close(long.Parse(ViewsWindows().Except(own).Single()));
                Assert.True(example.WaitForExit(60000));
                Assert.Equal(0, example.ExitCode);
            }
            finally
            {
                if (!example.HasExited)
                    example.Kill();
            }
        }
    }
}
