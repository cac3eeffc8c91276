/*
 * Seven identification parts, each a string that starts as "00".
 */
using System;

namespace Business.Entities
{
    [Serializable]
    public class IDCode
    {
        public string ID1 = "00";
        public string ID2 = "00";
        public string ID3 = "00";
        public string ID4 = "00";
        public string ID5 = "00";
        public string ID6 = "00";
        public string ID7 = "00";
    }
}
