/*
 * Collects the parameter infos of one request or response and freezes the collection once it is
 * read. Infos are appended through addParamInfo while the structure is built. The first access to
 * ParamInfos, ParamInfos_FlatList, AllCount or AllCount_WithNewArrayFields sets isSealed, after
 * which addParamInfo and setDependsOnRequestMessage throw. Array parameters own nested collections
 * for each field. The flat dictionary and the counts recurse into them, so reading these also
 * seals the nested collections they walk.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;

namespace PelteNix.ODXData
{
    /// <summary>
    /// diese Klasse enthält informationen über die RequestParams und ResponseParams der aktuellen ODXRequestResponse
    /// und dient sozusagen als Wrapper um die IList-Klasse
    /// </summary>
    public class RequestResponseParamInfos
    {
        /// <summary>
        /// Stays null for collections made with the parameterless constructor, such as array field
        /// contents and field definitions.
        /// </summary>
        private ODXRequestResponse requestResponse;
        private bool isSealed;
        private bool dependsOnRequestMessage;
        private ReadOnlyCollection<RequestResponseParamInfo> sealedList;
        private Dictionary<string, RequestResponseParamInfo> infoDict;

        /// <summary>
        /// liste der einzelnen Parameterinfos
        /// </summary>
        public ReadOnlyCollection<RequestResponseParamInfo> ParamInfos
        {
            get
            {
                if (sealedList == null)
                {
                    // The read-only wrapper is built once and cached; because the collection is
                    // sealed here, the list it shows can no longer grow through this object.
                    sealedList = infoList.AsReadOnly();
                    isSealed = true;
                }
                return sealedList;
            }
        }
        /// <summary>
        /// liste der einzelnen Parameterinfos in ein flaches dictionary umgewandelt
        /// </summary>
        public Dictionary<string, RequestResponseParamInfo> ParamInfos_FlatList
        {
            get
            {
                if (infoDict == null)
                {
                    // Built on first access and reused afterwards. A fully qualified name that
                    // occurs twice, including across nested array fields, makes Dictionary.Add
                    // throw here.
                    infoDict = CreateParamInfoDict(infoList);
                    isSealed = true;
                }
                return infoDict;
            }
        }
        /// <summary>
        /// die ODX-request oder response
        /// </summary>
        public ODXRequestResponse RequestResponse
        {
            get { return requestResponse; }
        }
        /// <summary>
        /// Set only through setDependsOnRequestMessage, which works only before sealing; nothing
        /// here resets it.
        /// </summary>
        public bool DependsOnRequestMessage
        {
            get { return dependsOnRequestMessage; }
        }
        /// <summary>
        /// die Gesamtzahl aller RequestResponseParamInfos, eingeschlossen die der Arrays
        /// (also die Einträge im paramInfos-dict)
        /// </summary>
        public int AllCount
        {
            // Counting walks ParamInfos, so reading either count seals this collection.
            get { return GetDeepElemCount(this, false); }
        }
        /// <summary>
        /// die Gesamtzahl aller RequestResponseParamInfos, eingeschlossen die der Arrays,
        /// inclusive Feld-Definitionen von Arrays
        /// (also die Einträge im paramInfos-dict)
        /// </summary>
        public int AllCount_WithNewArrayFields
        {
            get { return GetDeepElemCount(this, true); }
        }

        /// <summary>
        /// 'eigentliche' liste in der die einzelnen parameterinfos vorzufinden sind
        /// </summary>
        private List<RequestResponseParamInfo> infoList = new List<RequestResponseParamInfo>();

        internal RequestResponseParamInfos()
        {
        }

        internal RequestResponseParamInfos(ODXRequestResponse requestResponse)
        {
            this.requestResponse = requestResponse;
        }

        internal void addParamInfo(RequestResponseParamInfo paramInfo)
        {
            proveIsNotSealed();
            infoList.Add(paramInfo);
        }
    
        internal void setDependsOnRequestMessage()
        {
            proveIsNotSealed();
            dependsOnRequestMessage = true;
        }

        private void proveIsNotSealed()
        {
            // Both write methods call this first, so every read of the lists or counts must come
            // after the last add.
            if (isSealed) throw new Exception("Objekt ist abgeschlossen");
        }

        private static Dictionary<string, RequestResponseParamInfo> CreateParamInfoDict(List<RequestResponseParamInfo> paramInfoList)
        {
            Dictionary<string, RequestResponseParamInfo> dict = new Dictionary<string, RequestResponseParamInfo>();
            foreach (RequestResponseParamInfo paramInfo in paramInfoList)
            {
                AddToParamInfoDict(dict, paramInfo);
            }
            return dict;
        }

        private static void AddToParamInfoDict(Dictionary<string, RequestResponseParamInfo> dict, RequestResponseParamInfo paramInfo)
        {
            // The array parameter is added before its field contents, and the recursion also
            // reaches arrays nested inside array fields.
            dict.Add(paramInfo.FullQualifiedName, paramInfo);
            if (paramInfo.Type == RequestResponseParamInfo.ParamType.ARRAY)
            {
                foreach (RequestResponseParamInfo.ArrayField arrayField in paramInfo.ArrayInfo.Fields)
                    foreach (RequestResponseParamInfo paramInfo2 in arrayField.ParamInfos.ParamInfos)
                        AddToParamInfoDict(dict, paramInfo2);
            }
        }

        private static int GetDeepElemCount(RequestResponseParamInfos paramInfos, bool inclNewArrayFields)
        {
            int elemCount = 0;
            foreach (RequestResponseParamInfo info in paramInfos.ParamInfos)
                elemCount += GetDeepElemCount(info, inclNewArrayFields);
            return elemCount;
        }

        private static int GetDeepElemCount(RequestResponseParamInfo paramInfo, bool inclNewArrayFields)
        {
            // Each info counts itself. Example: an array with two fields of three infos each and a
            // field definition of three infos gives 1 + 6 = 7, or 7 + 3 = 10 with field
            // definitions included.
            int elemCount = 1;
            if (paramInfo.Type == RequestResponseParamInfo.ParamType.ARRAY)
            {
                foreach (RequestResponseParamInfo.ArrayField arrayField in paramInfo.ArrayInfo.Fields)
                    foreach (RequestResponseParamInfo info in arrayField.ParamInfos.ParamInfos)
                        elemCount += GetDeepElemCount(info, inclNewArrayFields);
                // Field definition infos are counted only for AllCount_WithNewArrayFields, and
                // they are counted recursively in the same way.
                if (inclNewArrayFields)
                    foreach (RequestResponseParamInfo info in paramInfo.ArrayInfo.FieldDefinition.ParamInfos)
                        elemCount += GetDeepElemCount(info, inclNewArrayFields);
            }
            return elemCount;
        }
    }
}
