/*
 * Holds the fixed option texts for selection lists as public static List<string> fields, one list
 * per choice. Each list is a single shared mutable instance, so a caller that adds, removes or
 * reorders entries changes what every other caller sees.
 */
using System.Collections.Generic;

namespace Business.Entities
{
    public class Listing
    {
        public static List<string> SelectOperator = new List<string>()
            { @"don't care", @"greater than", @"less than", @"equals" };

        /// <summary>
        /// Equals the first four entries of SelectTarget below, in the same order.
        /// </summary>
        public static List<string> SelectSoftStop = new List<string>()
            { @"tilt up", @"closed", @"slide comfort", @"slide open" };

        public static List<string> SelectTarget = new List<string>()
            { @"tilt up", @"closed", @"slide comfort", @"slide open", @"hard stop tilt up", @"hard stop slide open", @"nothing" };

        /// <summary>
        /// Eight entries; for indexes 0 to 6 the leading number equals the index, and index 7 is no
        /// anti pinch.
        /// </summary>
        public static List<string> SelectAntiPinch = new List<string>()
            { @"0 (100N)", @"1 (increased)", @"2 (increased)", @"3 (increased)", @"4 (squeezy)", @"5 (really tough)", @"6 (hydraulic)", @"no anti pinch" };

        /// <summary>
        /// Matches SelectTarget entry for entry except index 6, which reads stop movement instead
        /// of nothing.
        /// </summary>
        public static List<string> SelectTargetOT = new List<string>()
            { @"tilt up", @"closed", @"slide comfort", @"slide open", @"hard stop tilt up", @"hard stop slide open", @"stop movement" };

        /// <summary>
        /// Numbers stored as text in ascending order; double.Parse under a culture with a comma
        /// decimal separator misreads the dot.
        /// </summary>
        public static List<string> VoltageDipDetectionLevel = new List<string>()
            { @"5.4", @"5.6", @"5.9", @"6.1", @"6.3", @"6.5", @"6.8", @"7.0" };

        public static List<string> MagneticWheelPoles = new List<string>()
            { @"2 poles", @"4 poles", @"8 poles" };

        public static List<string> MotorRunoutCircuit = new List<string>()
            { @"very short2", @"short", @"medium", @"long", @"very long" };

        public static List<string> BasicSwitchSelection = new List<string>()
            { @"2-button switch, time discrimination", @"3-button switch, time discrimination", @"2-button switch, double detend",
                @"3-button switch, IXVIVAN", @"user specific switch" };

        public static List<string> BasicRoofSelection = new List<string>()
            { @"sliding/tilt-up roof", @"sliding roof", @"folding roof", @"laminar roof", @"spoiler roof", @"user specific roof" };

        /// <summary>
        /// Sixteen entries, where each label's leading number, 0 to 15, equals its index.
        /// </summary>
        public static List<string> TeachForceLimitSelection = new List<string>()
            { "0 (100 N)", "1 (increased)", "2 (increased)", "3 (increased)", "4 (increased)", "5 (increased)", "6 (increased)",
            "7 (increased)", "8 (increased)", "9 (increased)", "10 (increased)", "11 (increased)", "12 (increased)", "13 (increased)",
            "14 (increased)", "15 (maximum)"};
    }
}
