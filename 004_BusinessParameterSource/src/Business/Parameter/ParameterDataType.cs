/*
 * Maps parameter data types to their numeric limits, to their names and back, and to the range
 * text that identifies them. GetTypeByRange also records the last recognised storage type in the
 * shared static ParameterType, which every caller sees, so its value depends on the order of
 * calls.
 */
using Business.Entities;
using System;



namespace Business.Parameter
{
    public class ParameterDataType
    {
        /// <summary>
        /// Set only by GetTypeByRange, and only for a recognised range; for "0/1" it holds Byte
        /// while that method returns Bitmask.
        /// </summary>
        public static eParameterDataType ParameterType { get; set; }

        /// <summary>
        /// Returns the lowest value of a numeric type as a long; a type not listed below, such as
        /// Bitmask or CheckSum, gives 0.
        /// </summary>
        public static long GetMinValue(eParameterDataType type)
        {
            try
            {
                switch (type)
                {
                    case eParameterDataType.Byte:
                        return 0;
                    case eParameterDataType.SByte:
                        return -128;
                    case eParameterDataType.UInt16:
                        return 0;
                    case eParameterDataType.INT16:
                        return -32768;
                    case eParameterDataType.UInt32:
                        return 0;
                    case eParameterDataType.INT32:
                        return -2147483648;
                }
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Returns the highest value as a long, which is wide enough for UInt32's 4294967295;
        /// unlisted types give 0, so both limits are 0 for them.
        /// </summary>
        public static long GetMaxValue(eParameterDataType type)
        {
            try
            {
                switch (type)
                {
                    case eParameterDataType.Byte:
                        return 255;
                    case eParameterDataType.SByte:
                        return 127;
                    case eParameterDataType.UInt16:
                        return 65535;
                    case eParameterDataType.INT16:
                        return 32767;
                    case eParameterDataType.UInt32:
                        return 4294967295;
                    case eParameterDataType.INT32:
                        return 2147483647;
                }
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Matches the range text exactly and accepts the upper bound with or without a plus sign,
        /// so "0..+255" and "0..255" both return Byte.
        /// </summary>
        public static eParameterDataType GetTypeByRange(string range)
        {
            try
            {
                switch (range)
                {
                    case "0/1":
                        ParameterType = eParameterDataType.Byte;
                        return eParameterDataType.Bitmask;
                    case "0..255":
                    case "0..+255":
                        ParameterType = eParameterDataType.Byte;
                        return eParameterDataType.Byte;
                    case "-128..127":
                    case "-128..+127":
                        ParameterType = eParameterDataType.SByte;
                        return eParameterDataType.SByte;
                    case "-32768..32767":
                    case "-32768..+32767":
                        ParameterType = eParameterDataType.INT16;
                        return eParameterDataType.INT16;
                    case "0..65535":
                    case "0..+65535":
                        ParameterType = eParameterDataType.UInt16;
                        return eParameterDataType.UInt16;
                    case "-2147483648..2147483647":
                    case "-2147483648..+2147483647":
                        ParameterType = eParameterDataType.INT32;
                        return eParameterDataType.INT32;
                    case "0..4294967295":
                    case "0..+4294967295":
                        ParameterType = eParameterDataType.UInt32;
                        return eParameterDataType.UInt32;
                    // Unknown
                    case "0..0":
                    // These labels and any other text return Unknown and leave ParameterType
                    // unchanged.
                    case "0..1":
                    case "Unknown":
                    default:
                        return eParameterDataType.Unknown;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns the enum member name, for example "UInt16"; Enum.GetName gives null for a value
        /// with no defined member.
        /// </summary>
        public static string GetNameByType(eParameterDataType type)
        {
            return Enum.GetName(typeof(eParameterDataType), type);
        }

        /// <summary>
        /// Reverses GetNameByType after upper-casing the input, so "uint16" and "UInt16" both give
        /// UInt16, and "CHKSUM" maps to CheckSum; a null argument throws NullReferenceException.
        /// </summary>
        public static eParameterDataType GetTypeByName(string dataType)
        {
            switch (dataType.ToUpper())
            {
                case "BITMASK":
                    return eParameterDataType.Bitmask;
                case "BYTE":
                    return eParameterDataType.Byte;
                case "SBYTE":
                    return eParameterDataType.SByte;
                case "INT16":
                    return eParameterDataType.INT16;
                case "INT32":
                    return eParameterDataType.INT32;
                case "UINT16":
                    return eParameterDataType.UInt16;
                case "UINT32":
                    return eParameterDataType.UInt32;
                case "CHKSUM":
                    return eParameterDataType.CheckSum;
                // Unknown
                case "Unknown":
                default:
                    return eParameterDataType.Unknown;

            }
        }
    }
}
