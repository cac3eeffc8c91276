namespace Protocol.WBUS
{
    using Business.Entities;

    /// <summary>
    /// A component test that was added or started.
    /// </summary>
    public class ComponentTestEventArgs : ContainerEventArgs<DeviceComponent>
    {
        public ComponentTestEventArgs(DeviceComponent component)
            : base(component)
        {
        }
    }
}
