/*
 * Checks that the StdRS232 config GUI and its device code agree in both directions. The code is
 * set into the port control, and a port change updates the code and raises DeviceCodeChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AS.Logging;
using PelteNix.Drivers;
using PelteNix.Drivers.ConfigGUI;
using Xunit;

namespace PelteNix.Tests
{
    public class ConfigGuiTests
    {
        [Fact]
        public void StdRS232ConfigGui_YieldsTheDeviceCode()
        {
            DriverConfigGUI gui = new StdRS232_Driver(new AsMessageManager("drv"), "COM1").getConfigGUI();
            using (Form form = new Form())
            {
                form.Controls.Add(gui);
                // Before any port is chosen, the device code is just the "StdRS232:" prefix.
                gui.init();
                form.Show();
                Assert.Equal("StdRS232:", gui.DeviceCode);
                int changes = 0;
                gui.DeviceCodeChanged += (s, e) => changes++;

                gui.DeviceCode = "StdRS232:COM3";
                ComPortControl port = gui.Controls.OfType<ComPortControl>().Single();
                Assert.Equal("COM3", port.ComPortName);
                Assert.Equal("StdRS232:COM3", gui.DeviceCode);

                port.ComPortName = "/dev/ttyS7"; // the user picks another port
                Assert.Equal("StdRS232:/dev/ttyS7", gui.DeviceCode);
                // Both the code assignment and the port change count, so there are two events.
                Assert.Equal(2, changes);
                // A code with another driver's prefix is rejected with ArgumentException.
                Assert.Throws<ArgumentException>(() => gui.DeviceCode = "WUSB:1");
                Assert.Equal("Standard-RS232", gui.ToString());
            }
        }
    }
}
