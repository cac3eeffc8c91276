/*
 * Carries one status snapshot of the unit as event data. Callers pick a constructor by which
 * values they have: the full constructor covers mode, duty cycle, voltage and frequency, and the
 * two-argument one covers fan voltage. Any value a constructor does not take keeps its field
 * default.
 */
using System;
using Business.Entities;

namespace Protocol.IPCU
{
    public class IPCUStatus : EventArgs
    {
        /// <summary>
        /// Public constant; nothing in this class compares against it or sets IsIpcu24 from it.
        /// </summary>
        public const string MelsatiaTeileNummerIpcu24 = "5012019";
        private bool isLin = false;
        private Function operationMode;
        private int dutyCycle = 0;
        private float voltage = 0;
        private float fanVoltage = 0;
        private int frequency = 0;
        private bool isError = false;

        public IPCUStatus() { }
        public IPCUStatus(bool isLin)
        {
            IsLin = isLin;
        }
        /// <summary>
        /// FanVoltage is not set here and stays 0.
        /// </summary>
        public IPCUStatus(bool isLin, Function operationMode, int dutyCycle, float voltage, int frequency)
        {
            IsLin = isLin;
            OperationMode = operationMode;
            DutyCycle = dutyCycle;
            Voltage = voltage;
            Frequency = frequency;
        }
        /// <summary>
        /// Mode, duty cycle, voltage and frequency keep their defaults here; the mode stays at the
        /// enum's zero value.
        /// </summary>
        public IPCUStatus(bool isLin, float fanVoltage)
        {
            IsLin = isLin;
            FanVoltage = fanVoltage;
        }

        /// <summary>
        /// No constructor sets this auto-property, so it reads false until a caller assigns it.
        /// </summary>
        public bool IsIpcu24 { get; set; }      
        public bool IsLin {
            get { return isLin; }
            set { isLin = value; }
        }
        public Function OperationMode {
            get { return operationMode; }
            set { operationMode = value; }
        }
        public int DutyCycle {
            get { return dutyCycle; }
            set { dutyCycle = value; }
        }
        public float Voltage {
            get { return voltage; }
            set { voltage = value; }
        }
        public float FanVoltage {
            get { return fanVoltage; }
            set { fanVoltage = value; }
        }
        public int Frequency {
            get { return frequency; }
            set { frequency = value; }
        }
        public bool IsError {
            get { return isError; }
            set { isError = value; }
        }
    }
}
