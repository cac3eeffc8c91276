/*
 * General settings: language, retries of a telegram before a communication error, the log and
 * report files, and the preset value and time of each component in the component test (0: none).
 */
using System;

namespace Business.Entities
{
    /// <summary>
    /// Every property is a string, int or double, so the [Serializable] mark covers the whole
    /// object without special handling.
    /// </summary>
    [Serializable]
    public class GlobalSettings
    {
        /// <summary>
        /// Only Language and RetryCounter get defaults here; the three paths stay null and every
        /// component value and time starts at zero.
        /// </summary>
        public GlobalSettings()
        {
            // The language is held as a culture name such as en-US.
            Language = "en-US";
            RetryCounter = 2;
        }

        public string Language { get; set; }
        public int RetryCounter { get; set; }
        /// <summary>
        /// The log and report paths are null until they are set.
        /// </summary>
        public string Protocolllogfile { get; set; }
        public string MeasurementLogfile { get; set; }
        public string CustomerReportDirectory { get; set; }

        /// <summary>
        /// Each component has a pair: a double value and an int time with the same name plus Time,
        /// for example FlameMotor and FlameMotorTime. The units are not fixed in this class.
        /// </summary>
        public double FlameMotor { get; set; }
        public int FlameMotorTime { get; set; }
        public double MeteringPump { get; set; }
        public int MeteringPumpTime { get; set; }
        public double CurculatingPump { get; set; }
        public int CurculatingPumpTime { get; set; }
        /// <summary>
        /// CirculatingPump2 is a separate component from CurculatingPump, with its own value and
        /// time.
        /// </summary>
        public double CirculatingPump2 { get; set; }
        public int CirculatingPump2Time { get; set; }
        public double VehicleFan { get; set; }
        public int VehicleFanTime { get; set; }
        public double LEDYellow { get; set; }
        public int LEDYellowTime { get; set; }
        public double LEDGreen { get; set; }
        public int LEDGreenTime { get; set; }
        public double IgnitionSpark { get; set; }
        public int IgnitionSparkTime { get; set; }
        public double CryoValve { get; set; }
        public int CryoValveTime { get; set; }
        public double PowerIndication { get; set; }
        public int PowerIndicationTime { get; set; }
        public double FlameIndication { get; set; }
        public int FlameIndicationTime { get; set; }
        public double DashHeating { get; set; }
        public int DashHeatingTime { get; set; }
        public double LCDDisplay { get; set; }
        public int LCDDisplayTime { get; set; }
        public double Quarz { get; set; }
        public int QuarzTime { get; set; }
        public double FuelPreHeating { get; set; }
        public int FuelPreHeatingTime { get; set; }
        public double HeatingFan { get; set; }
        public int HeatingFanTime { get; set; }
        public double GlowPlug { get; set; }
        public int GlowPlugTime { get; set; }
        /// <summary>
        /// IOPin1 to IOPin8 follow the same pattern, with one value and time pair per pin.
        /// </summary>
        public double IOPin1 { get; set; }
        public int IOPin1Time { get; set; }
        public double IOPin2 { get; set; }
        public int IOPin2Time { get; set; }
        public double IOPin3 { get; set; }
        public int IOPin3Time { get; set; }
        public double IOPin4 { get; set; }
        public int IOPin4Time { get; set; }
        public double IOPin5 { get; set; }
        public int IOPin5Time { get; set; }
        public double IOPin6 { get; set; }
        public int IOPin6Time { get; set; }
        public double IOPin7 { get; set; }
        public int IOPin7Time { get; set; }
        public double IOPin8 { get; set; }
        public int IOPin8Time { get; set; }
    }
}
