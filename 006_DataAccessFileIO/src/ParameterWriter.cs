/*
 * Writes parameter values key by key through Statics.WritePrivateProfileString, keyed under each
 * attribute's Location. One method writes every attribute; the other writes only those whose
 * Location is PROFILE in any letter case.
 */
using Business.Entities;
using Business.Parameter.Source;
using DataAccess.FileIO.Interfaces;

namespace DataAccess.FileIO
{
    public class ParameterWriter : IFileWriter
    {
        public void WriteDataToFile(string fileName, ParameterCollection parameter)
        {
            foreach (ParameterAttribute attribute in parameter.Attribute)
            {
                GetValue(fileName, attribute);
            }
        }

        public void WriteProfileToFile(string fileName, ParameterCollection parameter)
        {
            foreach (ParameterAttribute attribute in parameter.Attribute)
            {
                if (attribute.Location.ToUpper() == "PROFILE")
                {
                    GetValue(fileName, attribute);
                }
            }
        }

        /// <summary>
        /// Picks one layout: a scalar writes Name with its Value; an array writes one key per
        /// sub-item, e.g. three sub-items of Gain give Gain[0], Gain[1], Gain[2]; a Bitmask of 4
        /// writes Gain.0 to Gain.3 as 1 or 0 from the bits of Value. An attribute with both
        /// ArraySize and Bitmask above zero writes nothing.
        /// </summary>
        private static void GetValue(string fileName, ParameterAttribute par)
        {
            ParameterData data = (ParameterData)par;

            if (par.ArraySize == 0 && par.Bitmask == 0)
            {
                Statics.WritePrivateProfileString(par.Location, data.Name, data.Value, fileName);
            }
            else if (par.ArraySize > 0 && par.Bitmask == 0)
            {
                int counter = 0;
                foreach (ParameterData p in par.SubItems)
                {
                    Statics.WritePrivateProfileString(par.Location, data.Name + "[" + counter + "]", p.Value, fileName);
                    counter++;
                }
            }
            else if (par.ArraySize == 0 && par.Bitmask > 0)
            {
                IntBits bitValue = new IntBits(data.Value);

                for (int i = 0; i < par.Bitmask; i++)
                {
                    Statics.WritePrivateProfileString(par.Location, data.Name + "." + i, bitValue[i] ? "1" : "0", fileName);
                }
            }
        }
    }
}
