/*
 * Builds one communication parameter from its XML element. It reads the physical default value as
 * text and finds the referenced data object property in the owning spec by ID. It then converts
 * the text to that property's physical type and derives the coded default from the converted
 * value.
 */
using System;
using System.Xml;
using PelteNix.Tools;

namespace PelteNix.ODXData
{
	public class ODXComParam : ODXIdElement
	{
        // Elementname <COMPARAM>
        internal const string XMLELEMNAME = "COMPARAM";
        // Listenname <COMPARAMS>
        internal const string XMLLISTNAME = "COMPARAMS";

        private ODXComParamSpec parentSpec;

        private object physicalDefaultValue;
        public object PhysicalDefaultValue { get { return physicalDefaultValue; } }

        private object codedDefaultValue;
        public object CodedDefaultValue { get { return codedDefaultValue; } }


        private ODXDataObjectProperty dop;
        public ODXDataObjectProperty Dop { get { return dop; } }

        internal ODXComParam(ODXComParamSpec parentComParamSpec, XmlNode parentXmlNode)
            : base(parentComParamSpec, parentXmlNode, ODXComParam.XMLELEMNAME)
        {
            this.parentSpec = parentComParamSpec;

            String strPhysValue = getChildNode_withEx(XMLNode, "PHYSICAL-DEFAULT-VALUE").InnerText;

            // The lookup uses DOPs already hashed in the parent spec, so DOPs must be read before
            // ComParams. A missing DATA-OBJECT-PROP-REF child or ID-REF attribute throws
            // ArgumentException.
            this.dop = parentSpec.getDOPByID(getAttributStr_withEx(getChildNode_withEx(XMLNode, "DATA-OBJECT-PROP-REF"), "ID-REF"));

            physicalDefaultValue = Coder.ConvertToPhysicalDataType(strPhysValue, dop.PhysicalType);
            codedDefaultValue = dop.physicalValueToCodedValue(physicalDefaultValue);

            cleanUpAfterBuildUp();
        }
        
        public override String ToDetailString()
        {
            return ToString() + "[" + Dop.getPhysicalValueDisplayString(physicalDefaultValue, true) + " => " + dop.ToString() + "]";
        }
    }
}
