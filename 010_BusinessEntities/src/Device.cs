using System;

namespace Business.Entities
{
    /// <summary>
    /// The heater selected for diagnosis (GlobalDataProvider.SelectedDevice).
    /// </summary>
    [Serializable]
    public class Device
    {
    }
}
