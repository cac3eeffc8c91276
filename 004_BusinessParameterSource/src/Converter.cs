/*
 * Turns imported row data into a ParameterCollection and copies values from one ParameterAttribute
 * list into another. The object overload of StartConvertion picks a path from the source fixed at
 * construction, and only CSV produces a result, through FromCsvToXml. That method walks the rows
 * in dictionary order and folds rows whose names share a base before "." or "[" into one bitmask
 * or array parameter with SubItems. It also records each location and checksum flag, then assigns
 * start and per-item addresses for each location. The list overload fills a destination list from
 * a temporary one, either overwriting or, when merging, filling only empty values, with separate
 * handling for plain, array and bitmask parameters under eConvert Active or Passive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities;

namespace Business.Parameter.Source
{
    public class Converter
    {
        #region member
        /// <summary>
        /// Set once by a constructor and read only by StartConvertion(object) to choose the
        /// conversion path.
        /// </summary>
        private readonly eImportSource Source;
        /// <summary>
        /// Maps a raw unit text to an array whose element 0 becomes Unit and element 1 becomes
        /// InvertUnit; used only when ConvertUnitToPhysical is true.
        /// </summary>
        private Dictionary<string, string[]> m_Phrases;
        public Dictionary<string, string[]> Phrases
        {
            get { return m_Phrases; }
            set { m_Phrases = value; }
        }
        #endregion
        /// <summary>
        /// Without an argument the converter treats its input as CSV rows.
        /// </summary>
        public Converter()
        {
            Source = eImportSource.CSV;
        }
        public Converter(eImportSource source)
        {
            Source = source;
        }
        /// <summary>
        /// Returns null for XML or any other source. For CSV the argument must be a
        /// Dictionary&lt;int, Dictionary&lt;string, string&gt;&gt;, because the as cast turns any
        /// other type into null before FromCsvToXml runs.
        /// </summary>
        public object StartConvertion(object dataObject)
        {
            object obj = null;
            switch (Source)
            {
                case eImportSource.CSV:
                    obj = FromCsvToXml(dataObject as Dictionary<int, Dictionary<string, string>>);
                    break;
                case eImportSource.XML:
                    break;
            }
            return obj;
        }

        /// <summary>
        /// Mutates destList in place and returns that same list. For each destination entry it
        /// visits the temporary entries at the same location, compared case-insensitively, whose
        /// name is equal or, for arrays, starts with Name + "[" or, for bitmasks, with Name + ".".
        /// When bMerge is true, only empty destination values are filled.
        /// </summary>
        public List<ParameterAttribute> StartConvertion(List<ParameterAttribute> tmpList,
    List<ParameterAttribute> destList, bool bMerge, eConvert convert)
        {
            for (int i = 0; i < destList.Count(); i++)
            {
                // Example: a destination "Gain" with ArraySize 3 matches "Gain[0]" and "Gain[2]"
                // but not "GainX", and a destination with ArraySize 0 matches only "Gain" itself.
                foreach (var tmpA in tmpList.Where(par => (par.Name.Equals(destList[i].Name)
                    || (destList[i].ArraySize > 0 && par.Name.StartsWith(destList[i].Name + "["))
                    || (destList[i].Bitmask > 0 && par.Name.StartsWith(destList[i].Name + ".")))
                    && par.Location.ToUpper().Equals(destList[i].Location.ToUpper())))
                {
                    // Plain parameters have no break, so every match is applied in turn. Without
                    // merging, the last match wins; with merging, the first non-empty value stays.
                    if (destList[i].ArraySize == 0 && destList[i].Bitmask == 0)
                    {
                        #region normal
                        if (!bMerge)
                        {
                            destList[i].Value = tmpA.Value;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(destList[i].Value))
                                destList[i].Value = tmpA.Value;
                        }
                        #endregion
                    }
                    //array 
                    else if (destList[i].ArraySize > 0 && destList[i].Bitmask == 0)
                    {
                        #region activeArray
                        // In Active mode each array element arrives as its own temporary entry
                        // such as "Gain[1]", so all entries sharing the base name and exact
                        // location are gathered first.
                        if (convert == eConvert.Active)
                        {
                            IEnumerable<ParameterAttribute> tmpArrayList = GetFieldsOfParameter(tmpList, tmpA, true);
                            foreach (var ti in tmpArrayList)
                            {
                                // Splitting "Gain[1]" on '[' and ']' gives "Gain", "1" and "", so
                                // element 1 is the index. Indexes at or beyond the destination's
                                // SubItems count are skipped.
                                int index = int.Parse((ti.Name.Split("[]".ToCharArray()))[1]);
                                if (index < destList[i].SubItems.Count)
                                {
                                    if (!bMerge)
                                    {
                                        destList[i].SubItems[index].Value = ti.Value;
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(destList[i].SubItems[index].Value))
                                            destList[i].SubItems[index].Value = ti.Value;
                                    }
                                }
                            }
                            // The text value is rebuilt from the temporary elements in list order,
                            // e.g. element values 5 and 7 give "{5,7}".
                            destList[i].Value = CreateCNotatedValue(tmpArrayList);
                        }
                        // In Passive mode the temporary entry already carries its elements as
                        // SubItems.
                        if (convert == eConvert.Passive)
                        {
                            if (!bMerge)
                            {
                                // The destination takes the same list reference as the temporary
                                // entry.
                                destList[i].SubItems = tmpA.SubItems;
                            }
                            else
                            {
                                // When merging, elements are paired by position and only empty
                                // destination elements are filled.
                                int index = 0;
                                foreach (var tmp in tmpA.SubItems)
                                {
                                    if (index < destList[i].SubItems.Count && string.IsNullOrEmpty(destList[i].SubItems[index].Value))
                                        destList[i].SubItems[index].Value = tmp.Value;
                                    index++;
                                }
                            }
                            destList[i].Value = CreateCNotatedValue(tmpA);
                        }
                        // Leaves the match loop after the first matching temporary entry, so each
                        // array destination consumes at most one match.
                        break;
                        #endregion
                    }
                    //bitmaks
                    else if (destList[i].ArraySize == 0 && destList[i].Bitmask > 0)
                    {
                        #region activeBitmask
                        // Collects one bool per bit position; its Value is written back as the
                        // parameter's integer text.
                        IntBits intBits = new IntBits();
                        int subAddress = 0;
                        if (convert == eConvert.Active)
                        {
                            var tmpBitmask = GetFieldsOfParameter(tmpList, tmpA, false);
                            foreach (var tmp in tmpBitmask)
                            {
                                // "Flags.3" yields bit 3, which is also used directly as an index
                                // into SubItems, so the destination needs more SubItems than the
                                // highest bit number.
                                subAddress = int.Parse(tmp.Name.Split(".".ToCharArray())[1]);
                                if (!bMerge)
                                {
                                    // Only the exact text "1" sets the bit; any other value clears
                                    // it.
                                    intBits[subAddress] = (tmp.Value == "1" ? true : false);
                                    destList[i].SubItems[subAddress].Value = tmp.Value;
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(destList[i].SubItems[subAddress].Value))
                                    {
                                        intBits[subAddress] = (tmp.Value == "1" ? true : false);
                                        destList[i].SubItems[subAddress].Value = tmp.Value;
                                    }
                                    else
                                        intBits[subAddress] = (destList[i].SubItems[subAddress].Value == "1");
                                }
                                // Rewritten after each bit, so the final text reflects every bit
                                // seen so far, e.g. bits 0 and 2 set give "5".
                                destList[i].Value = intBits.Value.ToString();
                            }
                        }
                        // In Passive mode the temporary value must parse as an integer. Each bit j
                        // becomes "1" or "0" in SubItems[j], and the description falls back to the
                        // parent's when the element has none.
                        if (convert == eConvert.Passive)
                        {
                            if (!bMerge)
                            {
                                destList[i].Value = tmpA.Value;
                                intBits.Value = int.Parse(tmpA.Value);
                                for (int j = 0; j < tmpA.SubItems.Count; j++)
                                {
                                    destList[i].SubItems[j].Value = (intBits[j] == true ? "1" : "0");
                                    destList[i].SubItems[j].Description = (!string.IsNullOrEmpty(tmpA.SubItems[j].Description) ? tmpA.SubItems[j].Description : tmpA.Description);
                                }
                            }
                            else
                            {
                                // When merging, the bitmask is taken only if the destination value
                                // is empty; otherwise its bits stay untouched.
                                if (string.IsNullOrEmpty(destList[i].Value))
                                {
                                    destList[i].Value = tmpA.Value;
                                    intBits.Value = int.Parse(tmpA.Value);
                                    for (int j = 0; j < tmpA.SubItems.Count; j++)
                                    {
                                        destList[i].SubItems[j].Value = (intBits[j] == true ? "1" : "0");
                                        destList[i].SubItems[j].Description = (!string.IsNullOrEmpty(tmpA.SubItems[j].Description) ? tmpA.SubItems[j].Description : tmpA.Description);
                                    }
                                }
                            }
                        }
                        subAddress++;
                        // Stops after the first matching temporary entry, as in the array branch.
                        break;
                        #endregion
                    }
                }
            }
            return destList;
        }

        /// <summary>
        /// Creates a {x;y;z} value from an ParameterAttribute object
        /// </summary>
        /// <param name="tmpPar"></param>
        /// <returns></returns>
        private string CreateCNotatedValue(IEnumerable<ParameterAttribute> tmpPar)
        {
            string strValue = "{";
            foreach (ParameterAttribute tmp in tmpPar)
            {
                strValue += string.Format("{0},", tmp.Value);
            }
            // Drops the trailing comma. With an empty sequence LastIndexOf returns -1, and Remove
            // throws ArgumentOutOfRangeException.
            strValue = strValue.Remove(strValue.LastIndexOf(','), 1);
            strValue += "}";
            return strValue;

        }
        /// <summary>
        /// Same "{a,b,c}" format, built from the element values in SubItems; an empty SubItems list
        /// fails at Remove in the same way.
        /// </summary>
        private static string CreateCNotatedValue(ParameterAttribute par)
        {
            string strValue = "{";
            foreach (ParameterData tmp in par.SubItems)
            {
                strValue += string.Format("{0},", tmp.Value);
            }
            strValue = strValue.Remove(strValue.LastIndexOf(','), 1);
            strValue += "}";
            return strValue;
        }

        /// <summary>
        /// Each key of data is a row id, and each inner dictionary maps a column name such as
        /// "Name" or "Value" to text. A single scratch ParameterAttribute is reset, filled and
        /// cloned for each row. The bool flags carry state from the Name column to later columns
        /// and to the post-processing of that row.
        /// </summary>
        private object FromCsvToXml(Dictionary<int, Dictionary<string, string>> data)
        {
            #region member
            ParameterCollection collection = new ParameterCollection(true);
            ParameterAttribute parAttribute = new ParameterAttribute();
            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            List<string> listProcessedData = new List<string>();
            List<ParameterLocation> locationList = new List<ParameterLocation>();
            bool isBitmask = false, isArray = false, isBitmaskChild = false, isArrayChild = false, multiple = false, isChecksum = false;
            #endregion

            try
            {
                // The checksum test below reads ChecksumPattern on every Name column, so the
                // pattern must be set before a CSV conversion.
                foreach (var tmp in data)
                {
                    // Reset before each row because the same instance is reused for every row.
                    parAttribute.Dispose();
                    parAttribute.ID = tmp.Key;

                    #region Parameter
                    foreach (KeyValuePair<string, string> tmpData in tmp.Value)
                    {
                        // A child flag set by an earlier Name column is acted on at the start of
                        // the next column. The rest of the row is skipped, and multiple keeps the
                        // row out of the collection, because its value was already folded into the
                        // parent.
                        if (isArrayChild)
                        {
                            isArrayChild = false;
                            multiple = true;
                            break;
                        }
                        if (isBitmaskChild)
                        {
                            isBitmaskChild = false;
                            multiple = true;
                            break;
                        }
                        switch (tmpData.Key)
                        {
                            case "Name":
                                parAttribute.Name = tmpData.Value;
                                GetDataTypeByName(tmpData.Value);

                                // For a name like "Flags.0", the row is a child if the base
                                // "Flags" was already processed; otherwise it starts a new
                                // bitmask.
                                if (tmpData.Value.Contains("."))
                                {
                                    if (listProcessedData.Contains(tmpData.Value.Split('.')[0]))
                                    {
                                        isBitmaskChild = true;
                                        break;
                                    }
                                    else
                                        isBitmask = true;
                                }
                                // Same rule for arrays, using the text before "[" as the base.
                                if (tmpData.Value.Contains("["))
                                {
                                    if (listProcessedData.Contains(tmpData.Value.Split('[')[0]))
                                    {
                                        isArrayChild = true;
                                        break;
                                    }
                                    else
                                        isArray = true;
                                }
                                // IsChecksumSubstring chooses between a substring match and an
                                // exact match against ChecksumPattern.
                                if (IsChecksumSubstring)
                                {
                                    if (tmpData.Value.Contains(ChecksumPattern))
                                    {
                                        isChecksum = true;
                                    }
                                }
                                else
                                {
                                    if (ChecksumPattern.Equals(tmpData.Value))
                                    {
                                        isChecksum = true;
                                    }
                                }
                                break;
                            // locationList keeps each distinct location name once, compared
                            // case-sensitively, in first-seen order.
                            case "Location":
                                parAttribute.Location = tmpData.Value;
                                bool found = false;
                                foreach (ParameterLocation loc in locationList)
                                {
                                    if (loc.LocationName.Equals(tmpData.Value))
                                        found = true;
                                }
                                if (!found)
                                {
                                    locationList.Add(new ParameterLocation() { LocationName = tmpData.Value });
                                }
                                break;
                            case "Address":
                                // An empty address leaves Address at the value left by Dispose.
                                if (string.IsNullOrEmpty(tmpData.Value))
                                    break;
                                parAttribute.Address = int.Parse(tmpData.Value);
                                break;
                            case "Description":
                                parAttribute.Description = tmpData.Value;
                                break;
                            case "SpecificDescription":
                                parAttribute.SpecificDescription = tmpData.Value;
                                break;
                            case "DataType":
                                // The DataType column holds a range description that
                                // GetTypeByRange maps to an enum member; its name is stored, and
                                // Min and Max follow from that type.
                                parAttribute.DataType = Enum.GetName(typeof(eParameterDataType), ParameterDataType.GetTypeByRange(tmpData.Value));
                                parAttribute.Min = ParameterDataType.GetMinValue(ParameterDataType.GetTypeByName(parAttribute.DataType)).ToString();
                                parAttribute.Max = ParameterDataType.GetMaxValue(ParameterDataType.GetTypeByName(parAttribute.DataType)).ToString();
                                break;
                            case "Value":
                                parAttribute.Value = tmpData.Value;
                                break;
                            case "SourceFile":
                                parAttribute.SourceFile = tmpData.Value;
                                break;
                            case "TypeKey":
                                parAttribute.TypeKey = tmpData.Value;
                                break;
                            case "Unit":
                                #region Convert
                                // A known unit is replaced by its phrase pair. Otherwise the raw
                                // text is kept and InvertUnit becomes "na".
                                if (Phrases != null && ConvertUnitToPhysical)
                                {
                                    if (Phrases.ContainsKey(tmpData.Value))
                                    {
                                        parAttribute.Unit = Phrases[tmpData.Value][0];
                                        parAttribute.InvertUnit = Phrases[tmpData.Value][1];
                                        break;
                                    }
                                }
                                parAttribute.Unit = tmpData.Value;
                                parAttribute.InvertUnit = "na";
                                #endregion
                                break;
                            case "History":
                                parAttribute.History = tmpData.Value;
                                break;
                            case "Bitmask":
                                parAttribute.Bitmask = int.Parse(tmpData.Value);
                                break;
                            case "ArraySize":
                                parAttribute.ArraySize = int.Parse(tmpData.Value);
                                break;
                            case "Group":
                                parAttribute.Group = tmpData.Value;
                                break;
                        }
                    }
                    #endregion

                    #region Post
                    //Controls
                    if (isBitmask)
                    {
                        // Gathers every row with the same base name, keyed by the bit suffix, so
                        // Bitmask ends up as the number of such rows.
                        dictTmp = GetBitmask(data, parAttribute.Name);
                        //Value
                        parAttribute.Bitmask = dictTmp.Count();
                        IntBits tmpValue = new IntBits();
                        foreach (KeyValuePair<string, string> tmpData in dictTmp)
                        {
                            // Only "0" and "1" change a bit, and the key must parse as the bit
                            // number.
                            parAttribute.SubItems.Add(DeepCopy<ParameterData>.Clone(new ParameterData() { Value = tmpData.Value }));
                            if (tmpData.Value == "0")
                                tmpValue[int.Parse(tmpData.Key)] = false;
                            if (tmpData.Value == "1")
                                tmpValue[int.Parse(tmpData.Key)] = true;
                        }
                        parAttribute.Value = tmpValue.Value.ToString();
                        //Name
                        listProcessedData.Add(parAttribute.Name.Split('.')[0]);
                        parAttribute.Name = parAttribute.Name.Split('.')[0];
                        isBitmask = false;
                    }
                    if (isArray)
                    {
                        // Example: an INT16 array at address 100 gives elements at 100, 102 and
                        // 104; unlisted types step by 1.
                        int index = 0, subAddress = 0;
                        Dictionary<string, string> dictArrayData = GetArrayData(data, parAttribute.Name);
                        // The size is the number of rows whose name starts with the base and "[".
                        parAttribute.ArraySize = dictArrayData.Count;
                        foreach (var tmpData in dictArrayData)
                        {
                            // Because int.GetHashCode returns the int itself, the element ID is
                            // the row ID plus the element index.
                            parAttribute.SubItems.Add(DeepCopy<ParameterData>.Clone(new ParameterData()
                            {
                                Value = tmpData.Value,
                                Name = string.Format("{0}[{1}]", parAttribute.Name.Split('[')[0], index),
                                Min = ParameterDataType.GetMinValue(ParameterDataType.GetTypeByName(parAttribute.DataType)).ToString(),
                                Max = ParameterDataType.GetMaxValue(ParameterDataType.GetTypeByName(parAttribute.DataType)).ToString(),
                                ID = (parAttribute.ID + index).GetHashCode(),
                                Address = parAttribute.Address + subAddress
                            }));
                            switch (parAttribute.GetDataType())
                            {
                                case eParameterDataType.UINT16:
                                case eParameterDataType.INT16:
                                    subAddress += 2;
                                    break;
                                case eParameterDataType.UINT32:
                                case eParameterDataType.INT32:
                                    subAddress += 4;
                                    break;
                                default:
                                    subAddress += 1;
                                    break;
                            }
                            index++;
                        }
                        //Value
                        parAttribute.Value = CreateCNotatedValue(parAttribute);
                        //Name
                        listProcessedData.Add(parAttribute.Name.Split('[')[0]);
                        parAttribute.Name = parAttribute.Name.Split('[')[0];
                        isArray = false;
                    }
                    // A checksum parameter gets the CHECKSUM data type, and its location is
                    // flagged.
                    if (isChecksum)
                    {
                        parAttribute.DataType = Enum.GetName(typeof(eParameterDataType), eParameterDataType.CHECKSUM);
                        ParameterLocation tmpLocation = new ParameterLocation() { LocationName = parAttribute.Location };
                        // IndexOf relies on ParameterLocation's Equals to find the entry for this
                        // name; -1 leaves every flag unchanged.
                        int index = locationList.IndexOf(tmpLocation);
                        if (index >= 0 && index < locationList.Count)
                            locationList[index].HasChecksum = true;
                        isChecksum = false;
                    }

                    //Add to collection
                    if (!multiple)
                        collection.Attribute.Add(DeepCopy<ParameterAttribute>.Clone(parAttribute));
                    else
                        multiple = false;

                    #endregion
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            #region Location
            // Each location's StartAddress becomes the lowest Address among its attributes; a
            // location with no attributes keeps its initial value.
            collection.Location = DeepCopy<List<ParameterLocation>>.Clone(locationList);
            foreach (ParameterLocation tmpLocation in collection.Location)
            {
                int startAddress = int.MaxValue;
                foreach (ParameterAttribute tmpCol in collection.Attribute)
                {
                    if (tmpCol.Location.Equals(tmpLocation.LocationName)
                        && tmpCol.Address < startAddress)
                    {
                        tmpLocation.StartAddress = tmpCol.Address;
                        startAddress = tmpCol.Address;
                    }
                }
            }
            // Second pass: addresses are renumbered in collection order from each location's
            // start, replacing the element addresses set during row processing.
            int subTmpAddress = 0;

            foreach (ParameterLocation tmpLocation in collection.Location)
            {
                subTmpAddress = tmpLocation.StartAddress;
                foreach (ParameterAttribute tmpAttr in collection.Attribute)
                {
                    if (tmpAttr.Location.Equals(tmpLocation.LocationName))
                    {
                        // Array elements, except for FLOAT, get consecutive addresses, and
                        // continue skips the parent's own step. Bitmask bits all share one
                        // address, and then the parent advances once. Example: start 100, a UINT16
                        // array of 3 at 100, 102 and 104, then a UINT8 bitmask of 3 bits all at
                        // 106, and the next parameter at 107.
                        if (tmpAttr.SubItems.Count > 0 && tmpAttr.GetDataType() != eParameterDataType.FLOAT)
                        {
                            foreach (ParameterData tmpPar in tmpAttr.SubItems)
                            {
                                tmpPar.Address = subTmpAddress;
                                if (tmpAttr.Bitmask == 0)
                                    subTmpAddress += GetAddressStep(tmpAttr.GetDataType());
                            }
                            if (tmpAttr.Bitmask == 0)
                                continue;
                        }
                        subTmpAddress += GetAddressStep(tmpAttr.GetDataType());
                    }
                }
            }
            #endregion
            return collection as ParameterCollection;
        }
        /// <summary>
        /// Byte width per data type, the same mapping as the inline switch in the array branch of
        /// FromCsvToXml.
        /// </summary>
        private static int GetAddressStep(eParameterDataType dataType)
        {
            switch (dataType)
            {
                case eParameterDataType.UINT16:
                case eParameterDataType.INT16:
                    return 2;
                case eParameterDataType.UINT32:
                case eParameterDataType.INT32:
                    return 4;
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Checks run in order and the first match wins, so a name containing both "us" and "f8"
        /// yields FLOAT.
        /// </summary>
        private eParameterDataType GetDataTypeByName(string strValue)
        {
            if (strValue.Contains("f8"))
                return eParameterDataType.FLOAT;
            if (strValue.Contains("sc"))
                return eParameterDataType.SINT8;
            if (strValue.Contains("uc"))
                return eParameterDataType.UINT8;
            if (strValue.Contains("s_"))
                return eParameterDataType.SINT16;
            if (strValue.Contains("us"))
                return eParameterDataType.UINT16;
            return eParameterDataType.NONE;
        }
        private static Dictionary<string, string> GetBitmask(Dictionary<int, Dictionary<string, string>> data,
            string parameterName)
        {
            // Every row must have "Name" and "Value" keys. Each matching name must contain ".";
            // otherwise Split(...)[1] is out of range. A repeated suffix makes ToDictionary throw
            // ArgumentException.
            return data
                .Where(pair => pair.Value["Name"].
                    Split('.')[0].Equals(parameterName.Split('.')[0]))
                    .ToDictionary(pair => pair.Value["Name"].Split('.')[1], pair => pair.Value["Value"]);

        }
        private static Dictionary<string, string> GetArrayData(Dictionary<int, Dictionary<string, string>> data,
            string parameterName)
        {
            // Keys are the index text between the brackets, e.g. "Gain[2]" gives "2", kept in data
            // order; a repeated index makes ToDictionary throw.
            return data
                .Where(pair => pair.Value["Name"].
                    StartsWith(string.Format("{0}[", parameterName.Split('[')[0])))
                    .ToDictionary(pair => pair.Value["Name"].Split("[]".ToCharArray())[1], pair => pair.Value["Value"]);

        }
        /// <summary>
        /// Returns all fileds of the parameter beginning with the same name.
        /// e.g Controller.Cfg.H1.Motion    Controller.Cfg.H1.Motion.MoveType
        /// </summary>
        /// <param name="tmpList"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private IEnumerable<ParameterAttribute> GetFieldsOfParameter(List<ParameterAttribute> tmpList, ParameterAttribute parameter)
        {
            // The name test is a plain substring test, and the location comparison is
            // case-sensitive.
            return tmpList.Where(par => parameter.Name.Contains(par.Name) &&
                   parameter.Location.Equals(par.Location)).ToList();
        }
        /// <summary>
        /// Returns all fileds of the parameter beginning with the same name.
        /// e.g Controller.Cfg.H1.Motion    Controller.Cfg.H1.Motion.MoveType
        /// </summary>
        /// <param name="tmpList"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private IEnumerable<ParameterAttribute> GetFieldsOfParameter(List<ParameterAttribute> tmpList, ParameterAttribute parameter, bool bArray)
        {
            string searchPattern = string.Empty;
            // "[]" splits on either bracket, so for an array the base before "[" is compared; for
            // a bitmask, the base before the first ".".
            searchPattern = (bArray ? "[]" : ".");
            // The location must match exactly, case-sensitively, unlike the case-insensitive
            // filter in StartConvertion.
            return tmpList.Where(par => parameter.Name.Split((searchPattern.ToCharArray()))[0].Equals(par.Name.Split((searchPattern.ToCharArray()))[0]) &&
                   parameter.Location.Equals(par.Location)).ToList();
        }

        private string ConvertScalingFactor()
        {
            return string.Empty;
        }
        /// <summary>
        /// Pattern that marks a parameter name as a checksum during CSV conversion.
        /// </summary>
        public string ChecksumPattern { get; set; }
        /// <summary>
        /// True means the pattern may appear anywhere in the name; false requires the whole name to
        /// equal it.
        /// </summary>
        public bool IsChecksumSubstring { get; set; }
        /// <summary>
        /// Enables the Phrases lookup for the Unit column.
        /// </summary>
        public bool ConvertUnitToPhysical { get; set; }

    }
}
