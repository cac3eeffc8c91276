/*
 * Two concrete service kinds that differ only in their starting address byte: each constructor
 * copies its class's static default into DatabyteSourceTarget. Changing a default through the
 * static property is shared by the whole class and affects only instances created afterwards.
 */
using System;
using PelteNix.ODXData;

namespace Business.Entities {
    [Serializable]
    public class RequestService : BaseService {

        private static byte _defaultDatabyteSourceTarget = 0xF4;

        public static byte DefaultDataByteSourceTarget {
            get { return _defaultDatabyteSourceTarget; }
            set { _defaultDatabyteSourceTarget = value; }
        }

        public RequestService() {
            DatabyteSourceTarget = DefaultDataByteSourceTarget;
        }

    }

    [Serializable]
    public class ResponseService : BaseService {

        private static byte _defaultDatabyteSourceTarget = 0x4F;

        public static byte DefaultDataByteSourceTarget {
            get { return _defaultDatabyteSourceTarget; }
            set { _defaultDatabyteSourceTarget = value; }
        }

        public ResponseService() {
            DatabyteSourceTarget = DefaultDataByteSourceTarget;
        }

    }

}
