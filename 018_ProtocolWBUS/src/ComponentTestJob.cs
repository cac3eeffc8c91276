namespace Protocol.WBUS
{
    using System;
    using System.Collections.Generic;

    using Business.Entities;
    using Business.Jobs;
    using Business.MultiLanguage;
    using Protocol.WBUS.Properties;

    /// <summary>
    /// Component tests (mode 45): reads the physical units the heater offers for its components
    /// and runs the test of a component when it is started.
    /// </summary>
    public class ComponentTestJob : AbstractJob
    {
        private readonly WBusParameterDataProvider dataProvider;
        private DeviceComponent runningComponent;

        public ComponentTestJob(JobID id)
            : base(id)
        {
            dataProvider = new WBusParameterDataProvider();
            dataProvider.Instance.ComponentTestAdded += (sender, e) => e.Value.DeviceComponentStarted += DeviceComponentStarted;
            dataProvider.Instance.GetComponentTests().ForEach(c => c.DeviceComponentStarted += DeviceComponentStarted);

            Actions = new Dictionary<string, Action<LogEntry>>
            {
                { Translate.GetRes(() => Resource_ODX_Database.SERVICE_Komponenten_PhysGroessen_lesen), CheckUnitConfiguration },
                { Translate.GetRes(() => Resource_ODX_Database.SERVICE_Komponententest_allg), CheckComponentTest },
            };
        }

        /// <summary>
        /// Asks the heater for the physical units of its components.
        /// </summary>
        public void ComponentTestUnitCalibration()
        {
            AddLogEntryToServiceList(((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode45.ComponentTestUnitConfiguration());
        }

        /// <summary>
        /// Each answer parameter names a component and gives one of its units.
        /// </summary>
        private void CheckUnitConfiguration(LogEntry logEntry)
        {
            logEntry.Parameters.ForEach(p => dataProvider.Instance.AddUnitToComponent(p.ShortName, p.ShortNameValue));
        }

        private void DeviceComponentStarted(object sender, ComponentTestEventArgs e)
        {
            runningComponent = e.Value;
            string unit = runningComponent.DefaultUnit != null ? runningComponent.DefaultUnit.ShortName : string.Empty;
            LogEntry logEntry = ((WBusJobHandler)mJobHandler).WBUSServiceCollection.mode45.ComponentTest(runningComponent.ShortName, (byte)runningComponent.Time, (ushort)runningComponent.ValueCoded, unit);
            if (!AddLogEntryToServiceList(logEntry))
                runningComponent.OnDeviceComponentStopped();
        }

        private void CheckComponentTest(LogEntry logEntry)
        {
            if (runningComponent == null)
                return;
            if (logEntry.ProtocolType == ProtocolServiceType.Negative || logEntry.ProtocolType == ProtocolServiceType.NegativeResponse || logEntry.ProtocolType == ProtocolServiceType.NAK)
            {
                runningComponent.OnDeviceComponentStopped();
                runningComponent = null;
            }
        }
    }
}
