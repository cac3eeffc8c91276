/*
 * Runs component tests and two special functions through a W-BUS 4.1 device job, which each test
 * adds to the shared handler and removes again in Dispose. Component() clears the provider's
 * component list and has the device read the coding and unit calibration. It waits for the
 * complete list and then returns the requested component. The tests start a component with a
 * configured value and time and stop it, check that a start is refused while the heater has an
 * order, and reset the master/slave role and the glow-plug calibration.
 */
using System;
using System.Collections.Generic;
using Business.Entities;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;
using Protocol.WBUS;
using Protocol.WBUS.Properties;
using Xunit;

namespace WBusData.Tests
{
    [Collection("Session")]
    public class ComponentTestTests : IDisposable
    {
        private readonly Session s;
        private readonly DeviceWBus41 device;
        /// <summary>
        /// The provider is the shared Instance, so configuration inserted here is seen by other
        /// test classes until it is cleared.
        /// </summary>
        private readonly WBusParameterDataProvider provider = new WBusParameterDataProvider().Instance;

        public ComponentTestTests(Session session)
        {
            s = session;
            // Each test starts with the heater's order at 0; the refusal test raises it and lowers
            // it again.
            s.Heater.Order = 0;
            device = (DeviceWBus41)s.Handler.AddJob(JobID.DeviceWBus41);
        }

        /// <summary>the device job leaves the shared handler: a later updater would take it over with the identifier job that the session's device job stops</summary>
        public void Dispose() => s.Handler.RemoveJob(JobID.DeviceWBus41);

        /// <summary>the components as the W-BUS 4.1 device job reads them: the coding (five fitted), then the units the heater drives them in</summary>
        private DeviceComponent Component(string name)
        {
            // The list is emptied first, so the wait below counts only components from this read.
            provider.RemoveAllComponentTest();
            device.SendDeviceCoding();
            device.SendComponentTestUnitCalibration();
            // The list is complete when five components exist and the circulation pump already
            // carries both of its units.
            Assert.True(Session.WaitFor(() => provider.GetComponentTests().Count == 5 && provider.GetComponentTests().Exists(c => c.ShortName == Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Umwälzpumpe) && c.ListOfUnits.Count == 2)));
            return provider.GetComponentTests().Find(c => c.ShortName == name);
        }

        [Fact]
        public void ComponentTest_StartsWithTheConfiguredValueAndTime_AndStops()
        {
            string pump = Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Dosierpumpe_Kraftstoffabsperrventil);
            string hertz = Translate.TranslateString(Translate.GetRes(() => Resource_ODX_Database.VALUE_Einheit_Hertz));
            // The unit must equal the translated hertz text for the entry to match the component's
            // unit.
            provider.InsertComponentTestConfiguration(new List<ComponentConfiguration> { new ComponentConfiguration { ComponentName = pump, Value = "3", Unit = hertz, Time = "8" } });
            GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPump = 0;
            GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeteringPumpTime = 0;
            DeviceComponent component = Component(pump);
            // The configuration is cleared once the component has taken its value and time, so
            // other tests see none.
            provider.InsertComponentTestConfiguration(new List<ComponentConfiguration>());

            component.Start();
            // The test waits for the heater to report the running state that a started component
            // produces.
            Assert.True(Session.WaitFor(() => s.Heater.ComponentRunning == 2));
            Assert.Equal(60, s.Heater.ComponentValue); // 3 Hz in 0.05 Hz steps
            // The remaining time counts down from the configured 8 seconds.
            Assert.InRange(s.Heater.ComponentRemaining, 1, 8);

            // Start with the OFF value type sends the stop.
            component.SetValueType = DeviceComponent.SetValueTyp.OFF;
            component.Start();
            Assert.True(Session.WaitFor(() => s.Heater.ComponentRunning == 0));
        }

        [Fact]
        public void ComponentTest_RefusedWhileHeating_StopsTheComponent()
        {
            DeviceComponent component = Component(Translate.GetRes(() => Resource_ODX_Database.VALUE_Komponente_Glühstift));
            bool stopped = false;
            component.DeviceComponentStopped += (o, e) => stopped = true;
            // The heater gets a non-zero order so it refuses the start. The order is reset before
            // the asserts, so a failing assert cannot leave the heater busy for later tests.
            s.Heater.Order = 0x21;
            component.Start();
            bool refused = Session.WaitFor(() => stopped);
            s.Heater.Order = 0;
            Assert.True(refused);
            Assert.Equal(0, s.Heater.ComponentRunning);
        }

        [Fact]
        public void MasterSlaveReset_ResetsTheHeatersRole()
        {
            string feedback = null;
            device.FeedbackSpecial += (o, e) => feedback = e.Value;
            // The role is set to 1 first, so resetting it to 0 can be seen on the heater.
            s.Heater.MasterSlaveRole = 1;
            device.SendMasterSlave();
            Assert.True(Session.WaitFor(() => feedback != null));
            Assert.Equal(Translate.GetRes(() => Resource_CommonTranslation.IDS_MASTER_SLAVE_OK), feedback);
            Assert.Equal(0, s.Heater.MasterSlaveRole);
        }

        [Fact]
        public void GlowplugRefresh_ForgetsTheGlowPlugCalibration()
        {
            string feedback = null;
            device.FeedbackSpecial += (o, e) => feedback = e.Value;
            // A non-zero offset is set first, so the refresh can be seen clearing it to 0.
            s.Heater.GlowPlugOffset = 40;
            device.SendGlowplugRefresh();
            Assert.True(Session.WaitFor(() => feedback != null));
            Assert.Equal(0, s.Heater.GlowPlugOffset);
        }
    }
}
