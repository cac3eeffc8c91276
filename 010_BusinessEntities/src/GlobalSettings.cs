/*
 * General settings: language, retries of a telegram before a communication error, the log and
 * report files, and the preset value and time of each component in the component test (0: none).
 */
using System;

namespace Business.Entities
{
    [Serializable]
    public class GlobalSettings
    {
        public GlobalSettings()
        {
            Language = "en-US";
            RetryCounter = 2;
        }

        public string Language { get; set; }
        public int RetryCounter { get; set; }
        public string Protocolllogfile { get; set; }
        public string MeasurementLogfile { get; set; }
        public string CustomerReportDirectory { get; set; }

        public int FlameMotor { get; set; }
        public int FlameMotorTime { get; set; }
        public int MeteringPump { get; set; }
        public int MeteringPumpTime { get; set; }
        public int CurculatingPump { get; set; }
        public int CurculatingPumpTime { get; set; }
        public int CirculatingPump2 { get; set; }
        public int CirculatingPump2Time { get; set; }
        public int VehicleFan { get; set; }
        public int VehicleFanTime { get; set; }
        public int LEDYellow { get; set; }
        public int LEDYellowTime { get; set; }
        public int LEDGreen { get; set; }
        public int LEDGreenTime { get; set; }
        public int IgnitionSpark { get; set; }
        public int IgnitionSparkTime { get; set; }
        public int CryoValve { get; set; }
        public int CryoValveTime { get; set; }
        public int PowerIndication { get; set; }
        public int PowerIndicationTime { get; set; }
        public int FlameIndication { get; set; }
        public int FlameIndicationTime { get; set; }
        public int DashHeating { get; set; }
        public int DashHeatingTime { get; set; }
        public int LCDDisplay { get; set; }
        public int LCDDisplayTime { get; set; }
        public int Quarz { get; set; }
        public int QuarzTime { get; set; }
        public int FuelPreHeating { get; set; }
        public int FuelPreHeatingTime { get; set; }
        public int HeatingFan { get; set; }
        public int HeatingFanTime { get; set; }
        public int GlowPlug { get; set; }
        public int GlowPlugTime { get; set; }
        public int IOPin1 { get; set; }
        public int IOPin1Time { get; set; }
        public int IOPin2 { get; set; }
        public int IOPin2Time { get; set; }
        public int IOPin3 { get; set; }
        public int IOPin3Time { get; set; }
        public int IOPin4 { get; set; }
        public int IOPin4Time { get; set; }
        public int IOPin5 { get; set; }
        public int IOPin5Time { get; set; }
        public int IOPin6 { get; set; }
        public int IOPin6Time { get; set; }
        public int IOPin7 { get; set; }
        public int IOPin7Time { get; set; }
        public int IOPin8 { get; set; }
        public int IOPin8Time { get; set; }
    }
}
