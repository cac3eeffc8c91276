namespace Protocol.WBUS
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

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
        private readonly Dictionary<string, string> reportedUnits = new Dictionary<string, string>();

        public ComponentTestJob(JobID id)
            : base(id)
        {
            dataProvider = new WBusParameterDataProvider();
            dataProvider.Instance.ComponentTestAdded += ComponentTestAdded;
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
        /// Each answer parameter names a component and gives the unit the heater drives it in.
        /// The answers are read in parallel, so the units are kept for components that the coding adds later.
        /// </summary>
        private void CheckUnitConfiguration(LogEntry logEntry)
        {
            lock (reportedUnits)
            {
                logEntry.Parameters.ForEach(p => reportedUnits[p.ShortName] = p.ShortNameValue);
                foreach (DeviceComponent component in dataProvider.Instance.GetComponentTests().ToArray())
                    AddReportedUnit(component);
            }
        }

        private void ComponentTestAdded(object sender, ComponentTestEventArgs e)
        {
            e.Value.DeviceComponentStarted += DeviceComponentStarted;
            lock (reportedUnits)
                AddReportedUnit(e.Value);
        }

        /// <summary>
        /// Gives the component the unit the heater reported for it, where it does not have it yet.
        /// </summary>
        private void AddReportedUnit(DeviceComponent component)
        {
            string unit;
            if (reportedUnits.TryGetValue(component.ShortName, out unit) && !component.ListOfUnits.Exists(u => u.ShortName == unit))
                component.AddUnit(new Unit(unit));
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
            if (logEntry.ProtocolType == ProtocolServiceType.NegativeResponse)
            {
                runningComponent.OnDeviceComponentStopped();
                runningComponent = null;
            }
        }
    }
}
