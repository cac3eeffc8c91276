/*
 * Holds the serializable settings of a read/write window: window settings plus up to three
 * nullable addresses, each with a comment. WindowSettings starts non-null because the constructor
 * creates it.
 */
namespace Business.Entities
{
    using System;


    [Serializable]
    public class CellReadWriteSettings
    {
        // Window
        public WindowSettings WindowSettings { get; set; }

        // Address1
        public uint? Address1 { get; set; }

        public string Comment1 { get; set; }

        // Address2
        public uint? Address2 { get; set; }

        public string Comment2 { get; set; }

        // Address3
        public uint? Address3 { get; set; }

        public string Comment3 { get; set; }

        public CellReadWriteSettings()
        {
            this.WindowSettings = new WindowSettings();
        }
    }
}
