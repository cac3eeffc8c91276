/*
 * One voltage record, written as XML attributes: vehicle name, duty cycle, frequency, voltage and
 * function.
 */
using System;
using System.Xml.Serialization;
using Business.Entities;

namespace Business.Entities
{
    [XmlType("IPCUInfo")]
    public class IPCUInfo
    {
        [XmlAttribute]
        public string VehicleName;

		[XmlAttribute]
        public float DutyCycle;

		[XmlAttribute]
        public int Frequency;
		
		[XmlAttribute]
        public float Voltage;

		[XmlAttribute]
		public Function Function;
                
		/// <summary>
		/// XmlSerializer needs a parameterless constructor to deserialize this type.
		/// </summary>
		public IPCUInfo()
        {
        }

		public IPCUInfo(string vehicleName, float dutyCycle, int frequency, float voltage, Function function)
        {
            this.VehicleName = vehicleName;
            this.DutyCycle = dutyCycle;
            this.Frequency = frequency;
            this.Voltage = voltage;
			this.Function = function;
		}

		public override string ToString()
		{
			// Shows the vehicle name and appends " (LIN)" only when Function is Lin.
			return VehicleName + (Function == Function.Lin ? " (LIN)" : String.Empty);
		}
    }
}
