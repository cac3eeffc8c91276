using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using PelteNix.Drivers;
using UIControls;
using Xunit;

namespace Views.Tests
{
    /// <summary>
    /// The interface choosers on the example's running session, with the USB adapter stand-in on the
    /// heater's line: listing (refresh button), switching the session's device code, off and on again.
    /// </summary>
    public partial class ViewsTests
    {
        private static bool AnsweredSince(DateTime time, string service = null)
        {
            return Running.Pump(() => TelegramDataProvider.Instance.Nodelist.ToList().Any(e => e.ProtocolType == ProtocolServiceType.Reply && e.Timestamp > time && (service == null || e.ServiceShortName == service)), 20000);
        }

        [Fact]
        public void DropDownListsTheUsbAdapterAndComPortsOnlyAsTheDongleGateAllows()
        {
            Environment.SetEnvironmentVariable("WUSB_LINE", run.Pty.PortA);
            CommSelection chooser = run.Views.CommSelection;
            ComboTree combo = chooser.Controls.OfType<ComboTree>().Single();
            Button refresh = combo.Controls.OfType<Button>().Single(b => b.Text != "▼");
            Node[] Nodes() { Assert.True(Click(refresh, new System.Drawing.Point(refresh.Width / 2, refresh.Height / 2))); return combo.Nodes.Cast<Node>().ToArray(); }
            try
            {
                Assert.Equal(new[] { "USB (SN: 4711)" }, Nodes().Select(n => n.Text));
                Assert.Equal("USB:4711", chooser.SelectedDeviceString);
                chooser.UseDongle = false;
                Assert.Equal(SerialPort.GetPortNames().Length, Nodes().Count(n => !(n.Tag is WUSB_Driver.DeviceConnectionInfo)));
            }
            finally
            {
                chooser.UseDongle = true;
                Environment.SetEnvironmentVariable("WUSB_LINE", null);
            }
            // the adapter unplugged: nothing to select
            Assert.Empty(Nodes());
            Assert.Equal("Serial:NONE", chooser.SelectedDeviceString);
            Assert.Null(chooser.SelectedImageDeviceString);

            // the host disables the chooser and enables it again: it and its list are told both times
            var told = new List<string>();
            chooser.EnabledChanged += (s, e) => told.Add("chooser " + chooser.Enabled);
            combo.EnabledChanged += (s, e) => told.Add("list " + combo.Enabled);
            chooser.Enabled = false;
            chooser.Enabled = true;
            Assert.Equal(new[] { "chooser False", "list False", "chooser True", "list True" }, told);
        }

        [Fact]
        public void RibbonSwitchesTheSessionToTheUsbAdapterOffAndOnAgain()
        {
            Environment.SetEnvironmentVariable("WUSB_LINE", run.Pty.PortA);
            CommunicationSelection chooser = run.Views.CommunicationSelection;
            DateTime restored;
            try
            {
                chooser.Presenter.RefreshCommunicationPorts(string.Empty, string.Empty);
                Assert.True(chooser.SwitchButtonItemUSB);
                Assert.Equal("WUSB:4711", run.Services.CurrentDeviceCode);
                Assert.True(AnsweredSince(DateTime.Now), "over USB");
                IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Concat(new[] { x }));
                CheckBox usb = All(chooser).OfType<CheckBox>().Single(c => c.Text.StartsWith("USB"));
                Raise(usb, "OnClick", EventArgs.Empty); // off
                Assert.Equal(PlayerState.Stop, run.Services.CurrentPlayerState);
                Raise(usb, "OnClick", EventArgs.Empty); // on again, on the adapter that the list holds once it is closed
                Assert.True(chooser.SwitchButtonItemUSB);
                Assert.Equal("WUSB:4711", run.Services.CurrentDeviceCode);
            }
            finally
            {
                // back on the serial line, named as the choosers name it
                run.Services.ChangeDeviceCode(DeviceCodes.Rs232, run.Pty.PortA);
                run.Services.ActivateCommunication();
                restored = DateTime.Now;
                run.Views.Device.SendDeviceState();
                run.Views.Device.SendIdentifier(IdentifierType.Device, true); // the session's cyclic reading, which the deactivation ended
                Environment.SetEnvironmentVariable("WUSB_LINE", null);
            }
            Assert.Equal("StdRS232:" + run.Pty.PortA, run.Services.CurrentDeviceCode);
            Assert.True(AnsweredSince(restored, "Funktionszustand_lesen"), "over serial");
        }
    }
}
