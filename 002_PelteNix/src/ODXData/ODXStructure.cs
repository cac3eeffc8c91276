/*
 * Describes a structure: an ordered group of parameters used as a nested data type. Construction
 * happens in two steps. The constructor reads only BYTE-SIZE and creates an empty parameter list;
 * finishConstruction later reads the PARAM members, finishes them and registers this structure
 * with their data objects. Encoding and decoding run every parameter relative to the structure's
 * start byte, then move the shared position to the farthest byte used or to the declared size,
 * whichever is larger.
 */
using System;
using System.Xml;
using System.Text;
using AS.Logging;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
	public class ODXStructure : ODXDataDictionaryObject, IODXParamCollection
	{
		internal const string XMLELEMNAME = "STRUCTURE";
		internal const string XMLLISTNAME = "STRUCTURES";

        /// <summary>
        /// True while the XML node is still set, which lasts until finishConstruction has called
        /// cleanUpAfterBuildUp.
        /// </summary>
        internal bool FinishConstructionIsPending { get { return (this.XMLNode != null); } }

		private int byteSize = -1;
        public int ByteSize { get { return byteSize; } }
        private ODXGenericCollection<ODXParam> odxParams;

        internal ODXStructure(ODXDiagnosticLayer parentDiagLayer, XmlNode parentXmlNode) : base(parentDiagLayer, parentXmlNode, XMLELEMNAME)
		{
			// A missing BYTE-SIZE gives -1, which the encode and decode paths treat as no declared
			// size.
			byteSize = Convert.ToInt32(readXmlAtom(this.XMLNode, "BYTE-SIZE", "-1"));
            odxParams = new ODXGenericCollection<ODXParam>(this, "PARAMS"); 
        }

        //für komplexe Verkettungssituation bei MUXen mit gleichen Prefixen
        internal void finishConstruction()
        {
            // An empty member list throws, so a finished structure always has at least one
            // parameter.
            odxParams.readMembersFromXml(this.XMLNode, "PARAM", new ODXGenericCollection<ODXParam>.ODXItemReader(createParam));
            if (odxParams.Count == 0)
                throw new ArgumentException("Structure " + this.ToIdString() +
                    " hat keine/leere Parameterliste");
            finishConstructionOfAllOdxParams();

            foreach (ODXParam tmpParam in odxParams)
                if (tmpParam.DDO != null)
                    tmpParam.DDO.addAsUser(this);

            this.cleanUpAfterBuildUp();
        }

        private ODXParam createParam(XmlNode parentXmlNode)
        {
            return new ODXParam(this, parentXmlNode);
        }

        public override string ToDetailString()
		{
			return this.ToString() + "[" + byteSize + " Bytes]";
		}

		public override string getHierarchyStr(int currLevel)
		{
            StringBuilder tmpSB = new StringBuilder(base.getHierarchyStr(currLevel));
            tmpSB.Append(odxParams.getHierarchyStr(currLevel + 1));
            return tmpSB.ToString();
		}

		protected override void reportRemovalToDiagLayer()
		{
			this.addDbReadError("Infolge des letzten DB-Lese-Fehlers wurde das Element " + this.ToString() + " entfernt.");

			DiagnosticLayer.removeStructure(this);
		}

		internal override void setDefaultParameter(RequestResponseData parameters, string paramNamePrefix,
            ODXDiagnosticLayer activeDiagLayer, ODXRequestResponse requestResponse)
		{
			// Each parameter name becomes prefix + "." + its own name, for example "p[0].x".
			foreach (ODXParam tmpParam in odxParams)
				tmpParam.setDefaultParameter(parameters, paramNamePrefix + ".", activeDiagLayer, requestResponse);
		}

		internal override void buildPDU(ByteArrayEncoder bae, string paramNamePrefix, int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer,
            RequestResponseData parameters, byte[] requestMessage)
		{
			// The counter collects the highest byte index written by any parameter of this
			// structure.
			MaxIndexCounter ctr = bae.createNextBytePosMaxCounter();

			foreach (ODXParam tmpParam in odxParams)
				tmpParam.buildPDU(bae, paramNamePrefix + ".", byteOffset, activeDiagLayer, parameters, requestMessage);

			int length = ctr.MaxIdx;
			bae.disconnectNextBytePosMaxCounter(ctr);

			// A declared size can only make the structure longer. Example: start 4, parameters end
			// at 6, BYTE-SIZE 5 gives max(6, 9) = 9.
			if (byteSize > 0)
				length = Math.Max(length, byteOffset + byteSize);

			bae.increaseNextBytePos(length);
		}

		internal override void addParamInfos(RequestResponseParamInfos paramInfos, string paramNamePrefix, bool isInMuxStruct, bool isInArray,
			bool isInTableStruct, ODXDiagnosticLayer activeDiagLayer, RequestResponseData parameters, byte[] requestMessage)
		{
			foreach (ODXParam tmpParam in odxParams)
				tmpParam.addParamInfos(paramInfos, paramNamePrefix + ".", isInMuxStruct, isInArray, isInTableStruct, activeDiagLayer, parameters, requestMessage);
		}

		internal override void evaluatePDU(RequestResponseEvalResult r, string paramNamePrefix,
			bool isInMuxStruct, bool isInTableStruct, int byteOffset, int bitOffset, ODXDiagnosticLayer activeDiagLayer,
            ODXParam requestResponseParamDefinition, ByteArrayDecoder bad, byte[] requestMessage)
		{
			MaxIndexCounter ctr = bad.createNextBytePosMaxCounter();
			foreach (ODXParam tmpParam in odxParams)
			{
				tmpParam.evaluatePDU(r, paramNamePrefix + ".", isInMuxStruct, isInTableStruct, byteOffset, activeDiagLayer,
                    requestResponseParamDefinition, bad, requestMessage);
				// The counter is left connected when this returns early on an error.
				if (r.Error != null)
					return;
			}

			// Uses the same length rule as buildPDU, so encoding and decoding advance by the same
			// amount.
			int length = ctr.MaxIdx;
			bad.disconnectNextBytePosMaxCounter(ctr);

			if (byteSize > 0)
				length = Math.Max(length, byteOffset + byteSize);

			bad.increaseNextBytePos(length);
		}

        public ODXGenericCollection<ODXParam> OdxParams { get { return this.odxParams; } }
        public void finishConstructionOfAllOdxParams()
        {
            foreach (ODXParam odxParam in odxParams)
                odxParam.finishConstruction();
        }
    }
}
