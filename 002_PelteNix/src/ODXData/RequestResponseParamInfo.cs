using System;
using System.Collections.Generic;

namespace PelteNix.ODXData
{
    /// <summary>
    /// diese Klasse enthält informationen über die eines parameters, der request-, oder mit response-nachricht mitgegeben werden
    /// </summary>
    public class RequestResponseParamInfo
    {
        /// <summary>
        /// Array-Typ-Info, innerhalb der Array-Definitionen noch den Array-Feldern zugeordnet sind
        /// </summary>
        public class Array
        {
            public string FullQualifiedName
            {
                get { return fullQualifiedName; }
            }

            public int MinExpectedFieldCount
            {
                get { return minExpectedFieldCount; }
            }
            /// <summary>
            /// high(tag nr)+1, bei dynamischen Arrays: high(tag nr)+1+num_arrays
            /// </summary>
            public int MaxExpectedFieldCount
            {
                get { return maxExpectedFieldCount; }
            }
            /// <summary>
            /// die aktuelle zahl von array-feldern, zum zeitpunkt an der der request- oder response erstellt wird
            /// </summary>
            public int FieldCount
            {
                get { return fields.Count; }
            }
            /// <summary>
            /// für paramInfos interesssant, wenn in der response mehr array-felder vorkommen als expectedCount,
            /// dann fehlen diese später in der db
            /// und in der debug-tabelle macht is einen punkt am ende des RequestResponseParamInfo-names sichtbar
            /// </summary>
            public List<ArrayField> Fields
            {
                get { return fields; }
            }
            /// <summary>
            /// wie definiert ist ein array-feld (mux/struct/....)
            /// </summary>
            public RequestResponseParamInfos FieldDefinition
            {
                get { return fieldDefinition; }
            }

            private List<ArrayField> fields = new List<ArrayField>();

            private RequestResponseParamInfos fieldDefinition = new RequestResponseParamInfos();

            internal Array(string fullQualifiedName, int minExpectedFieldCount, int maxExpectedFieldCount)
            {
                this.fullQualifiedName = fullQualifiedName;
                this.minExpectedFieldCount = minExpectedFieldCount;
                this.maxExpectedFieldCount = maxExpectedFieldCount;
            }

            internal ArrayField addGetField(int fieldIndex)
            {
                if (fieldIndex >= fields.Count)
                {
                    for (int i = fields.Count; i <= fieldIndex; ++i)
                    {
                        fields.Add(new ArrayField(fullQualifiedName + "[" + i + "]", i));
                    }
                }
                return fields[fieldIndex];
            }

            private readonly string fullQualifiedName;

            private readonly int minExpectedFieldCount;

            private readonly int maxExpectedFieldCount;
        }


        /// <summary>
        /// eine einzelnes Feld einer Array-Typ-Info
        /// </summary>
        public class ArrayField
        {
            public string FullQualifiedName
            {
                get { return fullQualifiedName; }
            }
            /// <summary>
            /// der Feldindex
            /// </summary>
            public int FieldIndex
            {
                get { return fieldIndex; }
            }
            /// <summary>
            /// liste mit allen param-infos in diesem array-feld (wenns hier viele gibt,
            /// dann gibts öfter mal feldindizies, die im request vorkommen, sich aber
            /// gegenseitig ausschliessen, weil sie aus dem selben array-feld kommen,
            /// aber entsprechend der bits im inputstrom angenommen werden und damit
            /// natürlich auseinanderfallen, also unlogisch sind)
            /// </summary>
            public RequestResponseParamInfos ParamInfos
            {
                get { return paramInfos; }
            }

            private RequestResponseParamInfos paramInfos = new RequestResponseParamInfos();

            internal ArrayField(string fullQualifiedName, int fieldIndex)
            {
                this.fullQualifiedName = fullQualifiedName;
                this.fieldIndex = fieldIndex;
            }

            private readonly string fullQualifiedName;
            private readonly int fieldIndex;
        }

        public enum ParamType
        {
            CODEDCONST,
            RESERVED,
            VALUE,
            MUXSWITCH,
            PHYSCONST,
            MATCHREQUEST,
            ARRAY,
            EMPTY_MUXSTRUCT,
            EMPTY_TABLESTRUCT,
            TABLE_KEY,
            // Names used by the services (014); this library has no length keys
            LENGTH_KEY,
            RESERV = RESERVED,
            MATCHING_REQUEST_PARAMETERS = MATCHREQUEST,
            END_OF_PDU_FIELD = ARRAY
        }

        public string FullQualifiedName
        {
            get { return fullQualifiedName; }
        }

        public ParamType Type
        {
            get { return type; }
        }

        public object CodedValue
        {
            get { return codedValue; }
        }

        public object PhysicalValue
        {
            get { return physicalValue; }
        }

        public object RawValue
        {
            get { return rawValue; }
        }

        public bool HasRawValueOnly
        {
            get { return rawValue != null && codedValue == null; }
        }

        public ODXDataObjectProperty DataObjectProperty
        {
            get { return dataObjectProperty; }
        }

        public ODXDiagCodedType ConstantCodedType
        {
            get { return constantCodedType; }
        }

        public ConstraintInfo ConstraintInfo
        {
            get { return constraintInfo; }
        }

        public int ReservedBitLength
        {
            get { return reservedBitLength; }
        }

        public int MatchByteLength
        {
            get { return matchByteLength; }
        }

        public Array ArrayInfo
        {
            get { return arrayInfo; }
        }

        public ODXTable Table
        {
            get { return table; }
        }

        public bool IsConstant
        {
            get { return type == ParamType.CODEDCONST || type == ParamType.PHYSCONST || type == ParamType.RESERVED; }
        }

        public bool IsAnEmptyType
        {
            get { return type == ParamType.EMPTY_MUXSTRUCT || type == ParamType.EMPTY_TABLESTRUCT; }
        }

        /// <summary>
        /// ist Parameter Teil einer Muxparams-Liste, wird beim request benötigt
        /// </summary>
        public bool IsInMuxStruct
        {
            get { return isInMuxStruct; }
        }

        /// <summary>
        /// ist Parameter Teil einer Arrayparams-Liste, wird beim request benötigt
        /// </summary>
        public bool IsInArray
        {
            get { return isInArray; }
        }

        /// <summary>
        /// ist Parameter Teil einer Tabellen-Struktur, wird beim request benötigt
        /// </summary>
        public bool IsInTableStruct
        {
            get { return isInTableStruct; }
        }

        /// <summary>
        /// Konstruktor für coded-const-parameter
        /// </summary>
        /// <param name="fullQualifiedName">der volle name dieses elements</param>
        /// <param name="isInMuxStruct">ist dieser parameter in einer mux-struktur enthalten</param>
        /// <param name="isInArray">ist dieser parameter in einem array-feld enthalten</param>
        /// <param name="isInTableStruct">ist dieser parameter in einem tabellenelement enthalten</param>
        /// <param name="constantCodedType">der coded-type des coded-constparameters</param>
        /// <param name="constantValue">der wert des const-parameters</param>
        internal RequestResponseParamInfo(string fullQualifiedName,
            bool isInMuxStruct, bool isInArray, bool isInTableStruct,
            ODXDiagCodedType constantCodedType, object constantValue)
        {
            this.fullQualifiedName = fullQualifiedName;
            type = ParamType.CODEDCONST;
            setIsInFlags(isInMuxStruct, isInArray, isInTableStruct);
            codedValue = constantValue;
            rawValue = constantValue;
            this.constantCodedType = constantCodedType;
        }

        /// <summary>
        /// Konstruktor für reserved-byte-params
        /// </summary>
        /// <param name="fullQualifiedName">der volle name dieses elements</param>
        /// <param name="isInMuxStruct">ist dieser parameter in einer mux-struktur enthalten</param>
        /// <param name="isInArray">ist dieser parameter in einem array-feld enthalten</param>
        /// <param name="isInTableStruct">ist dieser parameter in einem tabellenelement enthalten</param>
        /// <param name="bitLength">die länge, die mit reserved-bytes gefüllt werden soll</param>
        /// <param name="constantCodedType">der coded-type des tmp-dops zu dem reserved-byte</param>
        /// <param name="constantValue">für das tmp-dop die werte 000...000 oder 111...111</param>
        internal RequestResponseParamInfo(string fullQualifiedName,
            bool isInMuxStruct, bool isInArray, bool isInTableStruct,
            int bitLength,
            ODXDiagCodedType constantCodedType, object constantValue, bool isRawValue)
        {
            this.fullQualifiedName = fullQualifiedName;
            type = type = ParamType.RESERVED;
            setIsInFlags(isInMuxStruct, isInArray, isInTableStruct);
            reservedBitLength = bitLength;
            if (isRawValue == false) codedValue = constantValue;
            rawValue = constantValue;
            this.constantCodedType = constantCodedType;
        }

        /// <summary>
        /// Konstruktor für value-, mux-selektor- und phys-const-parameter
        /// </summary>
        /// <param name="fullQualifiedName">der volle name dieses elements</param>
        /// <param name="isInMuxStruct">ist dieser parameter in einer mux-struktur enthalten</param>
        /// <param name="isInArray">ist dieser parameter in einem array-feld enthalten</param>
        /// <param name="isInTableStruct">ist dieser parameter in einem tabellenelement enthalten</param>
        /// <param name="dataObjectProperty">die property und damit eine indirekte verbindung zum diag-coded-type</param>
        /// <param name="rawValue">der parameter-wert, wie er im request vorkommt (in dieser form findet die werte-prüfung statt)</param>
        /// <param name="codedValue">der coded-value, die wirklich auf der strippe vorkommt</param>
        /// <param name="physicalValue">der physical-value, derjenige im aktuellen request, den der client von uns haben will</param>
        /// <param name="paramType">muss VALUE, MUXSWITCH oder PHYSCONST sein</param>
        internal RequestResponseParamInfo(string fullQualifiedName,
            bool isInMuxStruct, bool isInArray, bool isInTableStruct,
            ODXDataObjectProperty dataObjectProperty, object rawValue, object codedValue, object physicalValue,
            ParamType paramType, ConstraintInfo constrInfo)
        {
            if (paramType != ParamType.VALUE && paramType != ParamType.MUXSWITCH && paramType != ParamType.PHYSCONST)
            {
                throw new Exception("In diesem ParamInfo-Konstruktor sind nur die Typen VALUES, MUXSWITCH und PHYS-CONST erlaubt.");
            }

            this.fullQualifiedName = fullQualifiedName;
            type = paramType;
            setIsInFlags(isInMuxStruct, isInArray, isInTableStruct);

            this.rawValue = rawValue;
            this.codedValue = codedValue;
            this.physicalValue = physicalValue;
            this.dataObjectProperty = dataObjectProperty;
            constraintInfo = constrInfo;
        }

        /// <summary>
        /// Konstruktor für matching-bytes request, 
        /// die nur in der request-db und nicht im request vorkommen und von der protokollspezifischen
        /// response-identifizierung benötigt werden
        /// </summary>
        /// <param name="fullQualifiedName">der volle name dieses elements</param>
        /// <param name="isInMuxStruct">ist dieser parameter in einer mux-struktur enthalten</param>
        /// <param name="isInArray">ist dieser parameter in einem array-feld enthalten</param>
        /// <param name="isInTableStruct">ist dieser parameter in einem tabellenelement enthalten</param>
        /// <param name="byteLength">die bytelänge, in die der codedValues-wert reinkopiert wird</param>
        /// <param name="codedValue">der wert, der in die response reinkopiert wird</param>
        internal RequestResponseParamInfo(string fullQualifiedName,
            bool isInMuxStruct, bool isInArray, bool isInTableStruct,
            int byteLength, byte[] codedValue)
        {
            this.fullQualifiedName = fullQualifiedName;
            type = ParamType.MATCHREQUEST;
            setIsInFlags(isInMuxStruct, isInArray, isInTableStruct);
            matchByteLength = byteLength;
            this.codedValue = codedValue;
            rawValue = codedValue;
        }

        /// <summary>
        /// Konstruktor für arrays
        /// </summary>
        /// <param name="fullQualifiedName">der volle name dieses elements</param>
        /// <param name="isInMuxStruct">ist dieser parameter in einer mux-struktur enthalten</param>
        /// <param name="isInArray">ist dieser parameter in einem array-feld enthalten</param>
        /// <param name="isInTableStruct">ist dieser parameter in einem tabellenelement enthalten</param>
        /// <param name="array">array-typ-information</param>
        internal RequestResponseParamInfo(string fullQualifiedName,
            bool isInMuxStruct, bool isInArray, bool isInTableStruct, Array array)
        {
            this.fullQualifiedName = fullQualifiedName;
            type = type = ParamType.ARRAY;
            setIsInFlags(isInMuxStruct, isInArray, isInTableStruct);
            arrayInfo = array;
        }

        /// <summary>
        /// Konstruktor für empty-muxstructs und empty-tablestructs
        /// </summary>
        internal RequestResponseParamInfo(string fullQualifiedName,
            bool isInMuxStruct, bool isInArray, bool isInTableStruct, ParamType paramType)
        {
            if (paramType != ParamType.EMPTY_MUXSTRUCT && paramType != ParamType.EMPTY_TABLESTRUCT)
            {
                throw new ArgumentException("Als \"paramType\" sind " +
                    "nur die Werte EMPTY_MUXSTRUCT und EMPTY_TABLESTRUCT erlaubt");
            }
            this.fullQualifiedName = fullQualifiedName;
            type = paramType;
            setIsInFlags(isInMuxStruct, isInArray, isInTableStruct);
        }

        /// <summary>
        /// Konstruktor für table-keys
        /// </summary>
        /// <param name="fullQualifiedName">der volle name dieses elements</param>
        /// <param name="isInMuxStruct">ist dieser parameter in einer mux-struktur enthalten</param>
        /// <param name="isInArray">ist dieser parameter in einem array-feld enthalten</param>
        /// <param name="isInTableStruct">ist dieser parameter in einem tabellenelement enthalten</param>
        /// <param name="table">die Tabelle, zu der dieser Key gehört</param>
        /// <param name="codedValue">der, aktuelle, im Request auftauchende coded value</param>
        internal RequestResponseParamInfo(string fullQualifiedName,
            bool isInMuxStruct, bool isInArray, bool isInTableStruct,
            ODXTable table, object codedValue, object physicalValue)
        {
            this.fullQualifiedName = fullQualifiedName;
            type = ParamType.TABLE_KEY;
            setIsInFlags(isInMuxStruct, isInArray, isInTableStruct);
            this.codedValue = codedValue;
            this.physicalValue = physicalValue;
            rawValue = codedValue;
            dataObjectProperty = table.KeyDOP;
            this.table = table;
        }

        private void setIsInFlags(bool isInMuxStruct, bool isInArray, bool isInTableStruct)
        {
            this.isInMuxStruct = isInMuxStruct;
            this.isInArray = isInArray;
            this.isInTableStruct = isInTableStruct;
        }

        private readonly string fullQualifiedName;
        private readonly ParamType type;
        private readonly object codedValue;
        private readonly object physicalValue;
        private readonly object rawValue;
        private readonly ODXDataObjectProperty dataObjectProperty;
        private readonly ODXDiagCodedType constantCodedType;
        private readonly ConstraintInfo constraintInfo;
        private readonly int reservedBitLength = -1;
        private int matchByteLength = -1;
        private readonly Array arrayInfo;
        private readonly ODXTable table;
        private bool isInMuxStruct;
        private bool isInArray;
        private bool isInTableStruct;
    }
}
