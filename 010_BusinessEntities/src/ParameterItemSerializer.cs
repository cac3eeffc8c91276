/*
 * Converts parameter values between scaled numbers or byte strings and their raw bytes, choosing a
 * handler by the item's DataType from lookup tables. Serializing unscales a number with the item's
 * Offset and Factor, clamps it to MinRawValue..MaxRawValue, converts it to the integer width and
 * writes it most significant byte first; deserializing reads bytes in that order and scales them
 * back to a double. Deserialize first looks for a handler keyed by the item Name, then by Unit,
 * and only then by DataType. DeserializeDefault turns a default value string into bytes and passes
 * them back through Deserialize.
 */
using System;
using System.Collections.Generic;

namespace Business.Entities
{
    public class ParameterItemSerializer
    {
        /// <summary>
        /// Signature of the deserializing entries in the Name, Unit and DataType tables.
        /// </summary>
        protected delegate object DeserializeNumber(ParameterItem parameterItem, byte[] data);

        /// <summary>
        /// Signature of the SerializeLookupTable entries.
        /// </summary>
        protected delegate byte[] SerializeNumber(ParameterItem parameterItem, object data);

        public static byte[] Serialize(ParameterItem parameterItem, object data)
        {
            // A DataType without an entry, such as Undefined, throws
            // ParameterInterpretationException.
            if (!SerializeLookupTable.ContainsKey(parameterItem.DataType))
            {
                throw new ParameterInterpretationException("Parameter item has invalid data type: " +
                                                           parameterItem.DataType);
            }
            return SerializeLookupTable[parameterItem.DataType](parameterItem, data);
        }

        protected static byte[] SerializeUint8Array(
            ParameterItem parameterItem,
            object data)
        {
            ParameterItem.UnitConstants unit;
            // Unless the Unit parses to ASCII, data must be a ByteString whose bytes are returned
            // as they are.
            if (!Enum.TryParse(parameterItem.Unit, out unit))
            {
                return ((ByteString) data).Value;
            }
            if (unit == ParameterItem.UnitConstants.ASCII)
            {
                // ASCII units encode the value's text, so data may be any object.
                return System.Text.Encoding.ASCII.GetBytes(data.ToString());
            }
            return ((ByteString)data).Value;
        }

        protected static byte[] SerializeUint8(ParameterItem parameterItem, object data)
        {
            // Convert.ToByte rounds the double to the nearest integer, ties to even, and throws
            // OverflowException outside 0..255. Factor 0.5, Offset 0 and data 10 give raw 20 and
            // the byte 20.
            var tmp = Convert.ToByte(UnscaleNumber(parameterItem, Convert.ToDouble(data)));
            return new[] { tmp };
        }

        protected static byte[] SerializeInt8(ParameterItem parameterItem, object data)
        {
            // Convert.ToSByte checks the range -128..127, and the unchecked cast keeps the two's
            // complement bits, so -1 becomes 0xFF.
            var tmp = unchecked((byte)Convert.ToSByte(UnscaleNumber(parameterItem, Convert.ToDouble(data))));
            return new[] { tmp };
        }

        protected static byte[] SerializeUInt16(ParameterItem parameterItem, object data)
        {
            var tmp = BitConverter.GetBytes(Convert.ToUInt16(UnscaleNumber(parameterItem, Convert.ToDouble(data))));
            // BitConverter writes in machine order; reversing on little-endian machines puts the
            // most significant byte first, so 300 becomes 0x01 0x2C.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(tmp);
            }
            return tmp;
        }

        protected static byte[] SerializeInt16(ParameterItem parameterItem, object data)
        {
            var tmp = BitConverter.GetBytes(Convert.ToInt16(UnscaleNumber(parameterItem, Convert.ToDouble(data))));
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(tmp);
            }
            return tmp;
        }

        protected static byte[] SerializeUInt32(ParameterItem parameterItem, object data)
        {
            var tmp = BitConverter.GetBytes(Convert.ToUInt32(UnscaleNumber(parameterItem, Convert.ToDouble(data))));
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(tmp);
            }
            return tmp;
        }

        protected static byte[] SerializeInt32(ParameterItem parameterItem, object data)
        {
            var tmp = BitConverter.GetBytes(Convert.ToInt32(UnscaleNumber(parameterItem, Convert.ToDouble(data))));
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(tmp);
            }
            return tmp;
        }

        /// <summary>
        /// Only these seven DataTypes can be serialized.
        /// </summary>
        protected static readonly IDictionary<DataTypes, SerializeNumber> SerializeLookupTable =
            new Dictionary<DataTypes, SerializeNumber>
                {
                    {DataTypes.UInt8, SerializeUint8},
                    {DataTypes.Int8, SerializeInt8},
                    {DataTypes.UInt16, SerializeUInt16},
                    {DataTypes.Int16, SerializeInt16},
                    {DataTypes.UInt32, SerializeUInt32},
                    {DataTypes.Int32, SerializeInt32},
                    {DataTypes.UInt8Array, SerializeUint8Array},
            };

        public static object DeserializeDefault(ParameterItem parameterItem, string value)
        {
            //Note: To serialize a default value, the serialized Data are deserialized, to encounter also exceptions

            byte[] data;
            switch (parameterItem.DataType)
            {
                case DataTypes.UInt8:
                case DataTypes.UInt16:
                case DataTypes.UInt32:
                case DataTypes.Int8:
                case DataTypes.Int16:
                case DataTypes.Int32:
                    // double.Parse reads the text in the current culture. Serializing applies
                    // unscaling and clamping, and Deserialize then scales the result back.
                    data = Serialize(parameterItem, double.Parse(value));
                    break;
                case DataTypes.UInt8Array:
                    ParameterItem.UnitConstants unit;
                    // An unparseable Unit is treated as Unkown and falls to the empty-array case.
                    if (!Enum.TryParse(parameterItem.Unit, out unit))
                    {
                        unit = ParameterItem.UnitConstants.Unkown;
                    }
                    switch (unit)
                    {
                        case ParameterItem.UnitConstants.ASCII:
                            data = System.Text.Encoding.ASCII.GetBytes(value);
                            break;
                        case ParameterItem.UnitConstants.UTF8:
                            data = System.Text.Encoding.UTF8.GetBytes(value);
                            break;
                        case ParameterItem.UnitConstants.BCD:
                        case ParameterItem.UnitConstants.Array:
                            // BCD and Array units pass the text through ConvertHexToBytes.
                            data = value.ConvertHexToBytes();
                            break;
                        default:
                            // Any other unit yields an empty array, which becomes an empty
                            // ByteString unless a Name or Unit handler applies.
                            data = new byte[0];
                            break;
                    }
                    break;
                case DataTypes.Undefined:
                default:
                    // This throws ArgumentException, where Serialize throws
                    // ParameterInterpretationException for the same DataTypes.
                    throw new ArgumentException("Invalid DataTypes Type");
            }
            return Deserialize(parameterItem, data);
        }

        public static object Deserialize(ParameterItem parameterItem, byte[] data)
        {
            // A Name entry overrides both Unit and DataType; e.g. VAL_TIME_CRONUS always yields a
            // CronusDateTime.
            if (DeserializationExceptionsByName.ContainsKey(parameterItem.Name))
            {
                return DeserializationExceptionsByName[parameterItem.Name](parameterItem, data);
            }
            // Unit is matched as text against the BCD_2 and BCD_3 names.
            if (parameterItem.Unit != null && DeserializationExceptionsByUnit.ContainsKey(parameterItem.Unit.ToString()))
            {
                return DeserializationExceptionsByUnit[parameterItem.Unit.ToString()](parameterItem, data);
            }
            if (!LookupTable.ContainsKey(parameterItem.DataType))
            {
                throw new ParameterInterpretationException("Parameter item has invalid data type: " +
                                                           parameterItem.DataType);
            }
            return LookupTable[parameterItem.DataType](parameterItem, data);
        }

        /// <summary>
        /// These four parameter names are read as CronusDateTime values whatever their DataType.
        /// </summary>
        protected static readonly IDictionary<string, DeserializeNumber> DeserializationExceptionsByName =
            new Dictionary<string, DeserializeNumber>
                {
                    {"VAL_TIME_CRONUS", DeserializeCronusTime},
                    {"SECURITY_TIMESTAMP_CRONUS", DeserializeCronusTime},
                    {"HG_AIR_LAST_START_TIMESTAMP", DeserializeCronusTime},
                    {"HG_WAT_LAST_START_TIMESTAMP", DeserializeCronusTime}
                };

        /// <summary>
        /// Items with unit BCD_2 or BCD_3 are read as CronusVersion values.
        /// </summary>
        protected static readonly IDictionary<string, DeserializeNumber> DeserializationExceptionsByUnit =
            new Dictionary<string, DeserializeNumber>
                {
                    {ParameterItem.UnitConstants.BCD_2.ToString(), DescerializeCronusVersion},
                    {ParameterItem.UnitConstants.BCD_3.ToString(), DescerializeCronusVersion}
                };

        /// <summary>
        /// Wraps the bytes in a ByteString first, then hands its raw Value and the parsed unit to
        /// CronusVersion.
        /// </summary>
        protected static object DescerializeCronusVersion(ParameterItem parameterItem, byte[] data)
        {
            var uint8Value = DeserializeUint8Array(parameterItem, data);
            ParameterItem.UnitConstants unit;
            if (!Enum.TryParse(parameterItem.Unit, out unit))
            {
                unit = ParameterItem.UnitConstants.Unkown;
            }
            return new CronusVersion(((ByteString) uint8Value).Value, unit);
        }

        protected static object DeserializeCronusTime(ParameterItem parameterItem, byte[] data)
        {
            // The bytes go through a ByteString and its raw Value reaches CronusDateTime.
            return new CronusDateTime(((ByteString) DeserializeUint8Array(parameterItem, data)).Value);
        }

        /// <summary>
        /// Byte strings are not scaled; the unit only tags the ByteString, with Unkown used when it
        /// does not parse.
        /// </summary>
        protected static object DeserializeUint8Array(ParameterItem parameterItem, byte[] data)
        {
            ParameterItem.UnitConstants unit;
            if (!Enum.TryParse(parameterItem.Unit, out unit))
            {
                unit = ParameterItem.UnitConstants.Unkown;
            }
            return new ByteString(data, unit);
        }

        /// <summary>
        /// Fallback table used when neither the Name nor the Unit table matches.
        /// </summary>
        protected static readonly IDictionary<DataTypes, DeserializeNumber> LookupTable =
            new Dictionary<DataTypes, DeserializeNumber>
                {
                    {DataTypes.UInt8, DeserializeUint8},
                    {DataTypes.Int8, DeserializeInt8},
                    {DataTypes.UInt16, DeserializeUInt16},
                    {DataTypes.Int16, DeserializeInt16},
                    {DataTypes.UInt32, DeserializeUInt32},
                    {DataTypes.Int32, DeserializeInt32},
                    {DataTypes.UInt8Array, DeserializeUint8Array},
                };

        protected static object DeserializeUint8(ParameterItem parameterItem, byte[] data)
        {
            // Reads only the first byte; an empty array throws IndexOutOfRangeException.
            double num = data[0];
            num = ScaleNumber(parameterItem, num);
            return num;
        }

        protected static object DeserializeInt8(ParameterItem parameterItem, byte[] data)
        {
            // The unchecked cast reads the byte as signed, so 0xFF becomes -1 before scaling.
            double num = unchecked((sbyte)data[0]);
            num = ScaleNumber(parameterItem, num);
            return num;
        }

        protected static object DeserializeUInt16(ParameterItem parameterItem, byte[] data)
        {
            if (BitConverter.IsLittleEndian)
            {
                // Cloning keeps the caller's array from being reversed in place.
                data = (byte[])data.Clone();
                Array.Reverse(data);
            }
            // Expects exactly two bytes; since the whole array is reversed, longer input yields
            // its last two bytes. 0x01 0x2C reads as 300.
            double num = BitConverter.ToUInt16(data, 0);
            num = ScaleNumber(parameterItem, num);
            return num;
        }

        protected static object DeserializeInt16(ParameterItem parameterItem, byte[] data)
        {
            if (BitConverter.IsLittleEndian)
            {
                data = (byte[])data.Clone();
                Array.Reverse(data);
            }
            // Expects exactly two bytes; 0xFF 0xFE reads as -2.
            double num = BitConverter.ToInt16(data, 0);
            num = ScaleNumber(parameterItem, num);
            return num;
        }

        protected static object DeserializeUInt32(ParameterItem parameterItem, byte[] data)
        {
            if (BitConverter.IsLittleEndian)
            {
                data = (byte[])data.Clone();
                Array.Reverse(data);
            }
            // Expects exactly four bytes, most significant first.
            double num = BitConverter.ToUInt32(data, 0);
            num = ScaleNumber(parameterItem, num);
            return num;
        }

        protected static object DeserializeInt32(ParameterItem parameterItem, byte[] data)
        {
            if (BitConverter.IsLittleEndian)
            {
                data = (byte[])data.Clone();
                Array.Reverse(data);
            }
            // Expects exactly four bytes; 0xFF in every byte reads as -1.
            double num = BitConverter.ToInt32(data, 0);
            num = ScaleNumber(parameterItem, num);
            return num;
        }

        /// <summary>
        /// raw * Factor + Offset: raw 20 with Factor 0.5 and Offset -10 gives 0.
        /// </summary>
        public static double ScaleNumber(ParameterItem parameterItem, double number)
        {
            number *= parameterItem.Factor;
            number += parameterItem.Offset;
            return number;
        }

        /// <summary>
        /// Inverse of ScaleNumber: the value 0 with Factor 0.5 and Offset -10 gives (0 + 10) / 0.5
        /// = 20.
        /// </summary>
        public static double UnscaleNumber(ParameterItem parameterItem, double number)
        {
            number -= parameterItem.Offset;
            number /= parameterItem.Factor;
            // Clamping keeps the raw value inside the item's range before the integer conversion;
            // e.g. 300 with MaxRawValue 255 becomes 255.
            if (number < parameterItem.MinRawValue)
            {
                number = parameterItem.MinRawValue;
            }
            else if (number > parameterItem.MaxRawValue)
            {
                number = parameterItem.MaxRawValue;
            }
            return number;
        }
    }
}
