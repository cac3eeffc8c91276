/*
 * Example host for the W-BUS jobs, doing what the main application (not part of the project) does:
 * sets up Translate with the resource managers, the application globals, the W-BUS job handler and
 * the bus layer on a device code, starts communication, runs the W-BUS session (version, layer,
 * init sequence) and reads the heater's identification, printing what the heater answers.
 *
 *   Example.exe StdRS232:/dev/ttyUSB0     a heater on a serial K-Line interface
 *   Example.exe --stand-in                the heater stand-in (stubs/peer) on a pseudo-terminal pair
 *   Example.exe --stand-in --views        and then opens the live views (Views.cs) on the running session
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Business.Entities;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Business.Services.Service;
using DataAccess.ASAMCommunication.Service;
using Protocol.WBUS;
using Protocol.WBUS.Properties;
using Stubs.Peer;

namespace Example
{
    internal static class Program
    {
        private static readonly ManualResetEvent identified = new ManualResetEvent(false);

        private static int Main(string[] args)
        {
            PtyPair pty = null;
            WBusHeater heater = null;
            string deviceCode;
            if (args.Length == 0 || args[0] == "--stand-in")
            {
                pty = new PtyPair();
                heater = new WBusHeater(pty.PortB, new TimingDataList().Find(t => t.Name == DiagnosticDevice.CENTRONIC_CC).Address);
                deviceCode = "StdRS232:" + pty.PortA;
                Environment.SetEnvironmentVariable("WUSB_LINE", pty.PortA); // the USB adapter stand-in on the same line
            }
            else
            {
                deviceCode = args[0];
            }

            Translate.SetResource(Resource_ODX_Database.ResourceManager);
            Translate.SetAltResource(Resource_ODX_Translation.ResourceManager);
            Translate.SetCommonResource(Resource_CommonTranslation.ResourceManager);
            Translate.BuildDictionaries("de-DE");
            GlobalDataProvider global = GlobalDataProvider.Instance;
            if (global.UserSettings == null)
                global.UserSettings = new UserSettings();

            var handler = new WBusJobHandler();
            var services = new ASAMDatabaseServices(handler);
            var communication = (ASAMCommunication)services.AsamConnection;
            communication.eProtocolType = ProtocolType.WBus;
            if (!args.Contains("--views"))
                return Run(communication, deviceCode, pty, heater, null);
            // the views on the main thread, the session beside them until the window closes
            int at = Array.IndexOf(args, "--views");
            var views = new Views(services, at + 1 < args.Length ? args[at + 1] : null);
            int result = 1;
            var session = new Thread(() => result = Run(communication, deviceCode, pty, heater, views)) { IsBackground = true };
            views.Shown += (s, e) => session.Start();
            Application.Run(views);
            session.Join(); // the session stops once the window is closed
            return result;
        }

        private static int Run(ASAMCommunication communication, string deviceCode, PtyPair pty, WBusHeater heater, Views views)
        {
            GlobalDataProvider global = GlobalDataProvider.Instance;
            TelegramDataProvider.Instance.LogEntryReceived += PrintAnswer;
            Console.WriteLine("ODX database {0}, device code {1}", global.UserSettings.CommunicationSettings.DatabasePath, deviceCode);
            communication.OpenODXDatabase(global.UserSettings.CommunicationSettings.DatabasePath, deviceCode);
            communication.SetTransmissionTimingData(DiagnosticDevice.CENTRONIC_CC);
            communication.ActivateCommunication();

            var session = (WTT_WBUSJob)TelegramDataProvider.Instance.AddJob(JobID.WTT_WBUS);
            var initialised = new ManualResetEvent(false);
            bool wrongVersion = false;
            session.WrongWBUSVersionReceived += (s, e) => { wrongVersion = true; initialised.Set(); };
            session.InitComplete += (s, e) => initialised.Set();
            session.Execute();
            if (!initialised.WaitOne(60000) || wrongVersion)
            {
                Console.WriteLine(wrongVersion ? "W-BUS version under 4.0: no session" : "no answer from the heater");
                Stop(communication, pty, heater);
                return 1;
            }
            Console.WriteLine("W-BUS {0}: session open on layer {1}", session.WBusVersion, communication.CurrentDiagLayerName);

            var device = (DeviceWBus40)session.SubWBusJob;
            device.SendDeviceName();
            device.SendCostumerIdentnumber();
            device.SendDeviceIdentNumber();
            device.SendDevicenumber(false);
            device.SendDeviceDate(false);
            device.SendHardSoftwareVersion();
            device.SendEOLIdentnumber();
            device.SendSoftwareIdentnumber();
            device.SendDeviceState();
            identified.WaitOne(30000);

            Console.WriteLine("Components: {0}", string.Join(", ", new WBusParameterDataProvider().Instance.GetComponentTests().Select(c => c.ShortName)));
            if (views != null)
            {
                views.Device = device;
                views.ShowRecording();
                Console.WriteLine("Views open: closing the window ends the session");
                views.WindowClosed.WaitOne();
            }
            Stop(communication, pty, heater);
            return 0;
        }

        private static void PrintAnswer(object sender, LogEntryEventArgs e)
        {
            LogEntry entry = e.Value;
            if (entry.ProtocolType == ProtocolServiceType.Data || entry.Parameters.Count == 0)
                return;
            Console.WriteLine("{0}: {1}", entry.ServiceShortName, string.Join("; ", entry.Parameters.Select(p => p.ShortName + " = " + p.ShortNameValue)));
            if (entry.ServiceShortName == Translate.GetRes(() => Resource_ODX_Database.SERVICE_Funktionszustand_lesen))
                identified.Set();
        }

        private static void Stop(ASAMCommunication communication, PtyPair pty, WBusHeater heater)
        {
            communication.DeactivateCommunication();
            communication.Dispose();
            if (heater != null)
                heater.Dispose();
            if (pty != null)
                pty.Dispose();
        }
    }
}
