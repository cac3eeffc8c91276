/*
 * Serializable holder pairing a heater name with two boolean flags, SAM and MAB, built through its
 * parameterless constructor.
 */
namespace Protocol.WBUS
{
    using System;

    [Serializable]
    public class SAMMABContainer
    {
        public string HeaterName { get; set; }

        public bool SAM { get; set; }

        public bool MAB { get; set; }

        public SAMMABContainer()
        {
            
        }
    }
}
