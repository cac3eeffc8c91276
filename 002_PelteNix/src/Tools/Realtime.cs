/*
 * Busy-wait delay calibrated against the system clock. Sleep_Init (or Sleep_ProveInit) must run
 * first to set the cycles-per-millisecond rate in shared static state; until then Sleep throws.
 */
using System;

namespace PelteNix.Tools
{
    public static class Realtime
    {
        public static double Sleep_c { get { return sleep_c; } }
        public static double Sleep_CyclesPerMs { get { return sleep_CyclesPerMs; } }

        private const double SLEEP_A = 39324723.23462375;
        private const double SLEEP_B = 342.23100;
        private static double sleep_c = 0.0;

        private static double sleep_CyclesPerMs = -1.0;

        public static void Sleep(double ms)
        {
            Sleep(ms, sleep_CyclesPerMs);
        }
        private static void Sleep(double ms, double cyclesPerMs)
        {
            if (cyclesPerMs <= 0)
                throw new Exception("Sleep ist nicht initialisiert");

            // The delay is a pure loop count: cycles per ms times ms, rounded down; zero or
            // negative ms gives no passes.
            Int64 cycles = Convert.ToInt64(Math.Floor((cyclesPerMs) * ms));
            for (Int64 i = 0; i < cycles; i++)
            {
                sleep_c = 114906.95826685413;
            }
        }

        public static void Sleep_Init()
        {
            DateTime now;
            DateTime later;

            double cyclesPerMs = 10000000.0;
            double timespan;
            while (true)
            {
                now = DateTime.Now;
                Sleep(1, cyclesPerMs);
                later = DateTime.Now;
                timespan = later.Subtract(now).TotalSeconds;
                // A zero clock difference means the run was too short to measure, so the count
                // grows tenfold. Under one second, it is scaled up: 0.2 s gives 1e7/0.2*1.1 =
                // 5.5e7.
                if (timespan <= 0)
                {
                    cyclesPerMs = cyclesPerMs * 10;
                }
                else if (timespan < 1)
                {
                    cyclesPerMs = cyclesPerMs / timespan * 1.1;
                }
                else
                {
                    break;
                }
            }
            // The loop ends after a run of one second or more. Dividing by elapsed ms gives the
            // rate, e.g. 5.5e7 cycles in 1.1 s gives 50000 per ms.
            cyclesPerMs = cyclesPerMs / (timespan * 1000);
            sleep_CyclesPerMs = cyclesPerMs;
        }

        /// <summary>
        /// Returns true only when this call ran the calibration.
        /// </summary>
        public static bool Sleep_ProveInit()
        {
            if (sleep_CyclesPerMs <= 0)
            {
                Sleep_Init();
                return true;
            }
            return false;
        }
    }
}
