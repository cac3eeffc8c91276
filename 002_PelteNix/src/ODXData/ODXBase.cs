using System;
using System.Xml;
using System.Text;
using System.Globalization;

using AS.Logging;


namespace PelteNix.ODXData
{
	public abstract class ODXBase
	{
        /// <summary>
        /// Hilfs-Objekt für Reading-Decimal-Values in ODX-Datenbank (gemäß "Doc-Filename-Encoding-XML_UTF-8.htm")
        /// </summary>
        protected static readonly NumberFormatInfo OODXNUMBERFORMATINFO = new NumberFormatInfo();

        private ODXElement parentElem;
		public ODXElement ParentElem { get { return parentElem; } }
		private ODXDiagnosticLayer diagnosticLayer;
		public ODXDiagnosticLayer DiagnosticLayer { get { return diagnosticLayer; } }

        internal ODXBase(ODXElement parentElem)
		{
			this.parentElem = parentElem;
			ODXBase elem = this;
			while(elem != null)
			{
                if (elem is ODXDiagnosticLayer)
				{
					break;
				}
				elem = elem.ParentElem;
			}
			diagnosticLayer = (ODXDiagnosticLayer)elem;
		}

        /// <summary>
        /// nur für ODXDiagLayerContainer
        /// </summary>
        internal ODXBase()
        {
            this.parentElem = null;
            this.diagnosticLayer = null;
        }

		public override String ToString()
		{
			if(parentElem != null)
				return (GetType().Name + ":" + parentElem.ToString());
			else
				return (GetType().Name);
		}

		public virtual String ToIdString()
		{
			if(parentElem != null)
				return (GetType().Name + ":" + parentElem.ToIdString());
			else
				return (GetType().Name);
		}

		public virtual String ToDetailString()
		{
			return (ToString());
		}

		public virtual String getHierarchyStr(int currLevel)
		{
			return (getEmptyString(currLevel) + ToDetailString() + Environment.NewLine);
		}

        /// <summary>
        /// einen String mit der Länge currLevel nur aus Leerzeichen erzeugen
        /// </summary>
        /// <param name="currLevel">die gewünschte Länge</param>
        /// <returns></returns>
		protected String getEmptyString(int currLevel)
		{
			if(currLevel <= 0)
				return ("");
            StringBuilder strBldr = new StringBuilder(currLevel * 2);
            strBldr.Length = strBldr.Capacity;
            
            for (int i = 0; i < strBldr.Length; i++)
			{
				strBldr[i] = ' ';
			}
			return strBldr.ToString();
		}



        /// <summary>
        /// eine Log-Message mit der Kategoriezuordnung erfassen
        /// und dabei den DB-Lese-Message-Manager benutzen
        /// </summary>
        /// <param name="category"></param>
        /// <param name="text"></param>
        protected void logDbReadMsg(AsMessageCategory category, string text)
        {
            if (diagnosticLayer != null)
            {
                try
                {
                    diagnosticLayer.ParentDiagContainer.Database.MsgMgr.addMsg(category, text);
                }
                catch (Exception)
                {
                }
            }
            else if (this is ODXDiagLayerContainer)
            {
                try
                {
                    ((ODXDiagLayerContainer)this).Database.MsgMgr.addMsg(category, text);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// eine Fehler-Message erfassen (diese Methode ist nützlich,
        /// wenn man nicht direkt an den Database-Messagemanager rankommt)
        /// </summary>
        /// <param name="msg">die Fehlermeldung</param>
        /// <returns></returns>
        protected bool addDbReadError(string msg)
        {
            if (diagnosticLayer != null)
            {
                diagnosticLayer.ParentDiagContainer.Database.ReadResult.errors.Add(msg);
                logDbReadMsg(AsMessageCategory.ERROR, msg);
                return true;
            }
            else if (this is ODXDiagLayerContainer)
            {
                ((ODXDiagLayerContainer)this).Database.ReadResult.errors.Add(msg);
                logDbReadMsg(AsMessageCategory.ERROR, msg);
                return true;
            }
            return false;
        }
        /// <summary>
        /// eine Warnungs-Message erfassen (diese Methode ist nützlich,
        /// wenn man nicht direkt an den Database-Messagemanager rankommt)
        /// </summary>
        /// <param name="msg">die Warnungsmeldung</param>
        /// <returns></returns>
        protected bool addDbReadWarning(string msg)
        {
            if (diagnosticLayer != null)
            {
                diagnosticLayer.ParentDiagContainer.Database.ReadResult.warnings.Add(msg);
                logDbReadMsg(AsMessageCategory.WARNING, msg);
                return true;
            }
            else if (this is ODXDiagLayerContainer)
            {
                ((ODXDiagLayerContainer)this).Database.ReadResult.warnings.Add(msg);
                logDbReadMsg(AsMessageCategory.WARNING, msg);
                return true;
            }
            return false;
        }

        /// <summary>
        /// eine Log-Message mit der Kategoriezuordnung erfassen
        /// </summary>
        /// <param name="category"></param>
        /// <param name="text"></param>
        protected void logRuntimeMsg(AsMessageCategory category, string text)
        {
            if (diagnosticLayer != null)
            {
                try
                {
                    diagnosticLayer.ParentDiagContainer.Database.MsgMgr.addMsg(category, text);
                }
                catch (Exception)
                {
                }
            }
            else if (this is ODXDiagLayerContainer)
            {
                try
                {
                    ((ODXDiagLayerContainer)this).Database.MsgMgr.addMsg(category, text);
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// ein Element dieses Namens aus gegebenem XML-Element (Node) lesen 
        /// (wenn nicht vorhanden, dann defaultValue zurückliefern)
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="elemName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
		protected static String readXmlAtom(XmlNode xmlNode, String elemName, String defaultValue)
		{
			XmlNode node = xmlNode.SelectSingleNode(elemName);
			if(node == null)
            {
                return defaultValue;
            }

			return node.InnerText;
        }

        /// <summary>
        /// ein Element dieses Namens aus gegebenem XML-Element (Node) lesen
        /// (mit Excpetion, wenn nicht vorhanden)
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="elemName"></param>
        /// <returns></returns>
        protected String readXmlAtomWithEx(XmlNode xmlNode, String elemName)
        {
            XmlNode node = xmlNode.SelectSingleNode(elemName);
            if (node == null)
            {
                throw new ArgumentException("Element \"" + elemName + "\" wurde nicht im Element " + ToIdString() + " gefunden.");
            }
            if (node.InnerText.Length == 0)
            {
                throw new ArgumentException("Element \"" + elemName + "\" im Element " + ToIdString() + " hat keinen Wert.");
            }
            return node.InnerText;
        }

        /// <summary>
        /// einen Attribut-String (Value) der Node mit dem gegebenen Namen aus der Node lesen
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="attrName"></param>
        /// <returns></returns>
        protected String getAttributStr(XmlNode xmlNode, String attrName)
        {
            XmlAttribute xmlAtt = xmlNode.Attributes[attrName];
            if (xmlAtt == null)
            {
                return null;
            }
            return xmlAtt.Value;
        }

        /// <summary>
        /// einen Attribut-String (Value) der Node mit dem gegebenen Namen aus der Node lesen
        /// (mit Exception, wenn nicht vorhanden)
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="attrName"></param>
        /// <returns></returns>
        protected String getAttributStr_withEx(XmlNode xmlNode, String attrName)
        {
            XmlAttribute xmlAtt = xmlNode.Attributes[attrName];
            if (xmlAtt == null)
            {
                throw new ArgumentException("Attribut \"" + attrName + "\" wurde nicht im Element " + ToIdString()
                    + " gefunden.");
            }
            return xmlAtt.Value;
        }


        /// <summary>
        /// einen Kind-Element (Node) aus übergebener XML-Element-Node lesen
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="childName"></param>
        /// <returns></returns>
        protected XmlNode getChildNode(XmlNode xmlNode, String childName)
		{
			return (xmlNode.SelectSingleNode(childName));
        }
        /// <summary>
        /// einen Kind-Element (Node) aus übergebener XML-Element-Node lesen
        /// (mit Exception, wenn nicht vorhanden)
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="childName"></param>
        /// <returns></returns>
        protected XmlNode getChildNode_withEx(XmlNode xmlNode, String childName)
        {
            XmlNode childXmlNode = xmlNode.SelectSingleNode(childName);
            if (childXmlNode == null)
            {
                throw new ArgumentException("Element \"" + childName + "\" wurde nicht im Element " + ToIdString()
                    + " gefunden.");
            }
            return childXmlNode;
        }

        /// <summary>
        /// für eine Enum-Variable mit einem festen Satz von String-Werten
        /// den Enum-Zahlenwert aus einem Attribut des Elements lesen
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="attrName"></param>
        /// <param name="enumList"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
		protected int readEnumValueFromAttribute(XmlNode xmlNode, String attrName, String[] enumList, int defaultValue)
		{
			XmlAttribute xmlAtt = xmlNode.Attributes[attrName];
			if(xmlAtt == null)
			{
				return defaultValue;
			}
			String strValue = xmlAtt.Value;
			int intValue = getEnumValueFromString(strValue, enumList);
			if(intValue == -1)
			{
				throw new ArgumentException("Ungültiger Wert (" + strValue + ") in Enum (Attr: " + attrName + 
					") in Element " + ToIdString());
			}
			return intValue;
        }
        /// <summary>
        /// für eine Enum-Variable mit einem festen Satz von String-Werten
        /// den Enum-Zahlenwert aus einem Attribut des Elements lesen
        /// (mit Exception, falls dieses Attribut nicht vorhanden)
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="attrName"></param>
        /// <param name="enumList"></param>
        /// <returns></returns>
        protected int readEnumValueFromAttribut_withEx(XmlNode xmlNode, String attrName, String[] enumList)
        {
            String strValue = getAttributStr_withEx(xmlNode, attrName); 
            int intValue = getEnumValueFromString(strValue, enumList);
            if (intValue == -1)
            {
                throw new ArgumentException("Attribut \"" + attrName + "\" im Element " + ToIdString()
                    + " hat einen ungültigen Wert (" + strValue + ").");
            }
            return intValue;
        }
        /// <summary>
        /// für eine Enum-Variable mit einem festen Satz von String-Werten
        /// den Enum-Zahlenwert aus einem Kind-Element des Elements lesen
        /// (mit Exception, falls dieses Kind-Element nicht vorhanden)
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="childName"></param>
        /// <param name="enumList"></param>
        /// <returns></returns>
        protected int readEnumValueFromChild_withEx(XmlNode xmlNode, String childName, String[] enumList)
        {
            String strValue = readXmlAtomWithEx(xmlNode, childName);
            int intValue = getEnumValueFromString(strValue, enumList);
            if (intValue == -1)
            {
                throw new ArgumentException("Element \"" + childName + "\" im Element " + ToIdString()
                    + " hat einen ungültigen Wert (" + strValue + ").");
            }
            return intValue;
        }
        /// <summary>
        /// für eine Enum-Variable mit einem festen Satz von String-Werten
        /// den Enum-Zahlenwert aus einem String ermitteln
        /// </summary>
        /// <param name="value"></param>
        /// <param name="enumList"></param>
        /// <returns></returns>
		protected int getEnumValueFromString(String value, String[] enumList)
		{
			for(int i = 0; i < enumList.Length; i++)
			{
				if(value.CompareTo(enumList[i]) == 0)
				{
					return (i);
				}
            }
			return (-1);
        }
        /// <summary>
        /// einen .Net-Enum-Wert anhand eines Strings ermitteln 
        /// und aus einem Attribut des Elements bestimmen
        /// (mit Exception, falls dieser String einen unzulässigen Wert aufweist) 
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="attrName"></param>
        /// <param name="enumType"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
		protected object readEnumValueFromAttribute(XmlNode xmlNode, String attrName, Type enumType, Object defaultValue)
		{
			XmlAttribute xmlAtt = xmlNode.Attributes[attrName];
			if(xmlAtt == null)
			{
				return defaultValue;
			}
			String strValue = xmlAtt.Value;
			try
			{
				return Enum.Parse(enumType, strValue);
			}
			catch(Exception)
			{
				throw new ArgumentException("Ungültiger Wert (" + strValue + ") in Enum (Attr: " + attrName + 
					") in Element " + ToIdString());
			}
        }

        /// <summary>
        /// für den übergebenen ParentXmlNode und SubElem-XmlName
        /// ShortName und ID aus dem Element extrahieren (zum Loggen)
        /// </summary>
        /// <param name="parentXmlNode"></param>
        /// <param name="elemXmlName"></param>
        /// <returns></returns>
        internal static string GetElemNameAndIdForLog(XmlNode parentXmlNode, string elemXmlName)
        {
            string XMLVALUE = ODXElement.GetShortName(parentXmlNode, elemXmlName);
            string key = ODXIdElement.GetID(parentXmlNode, elemXmlName);
            StringBuilder strBldr = new StringBuilder();
            if (String.IsNullOrEmpty(XMLVALUE))
            {
                strBldr.Append("<unbekannt>");
            }
            else
            {
                strBldr.Append("\"");
                strBldr.Append(XMLVALUE);
                strBldr.Append("\"");
            }
            strBldr.Append(" (ID:");
            if (String.IsNullOrEmpty(key))
            {
                strBldr.Append("unbekannt");
            }
            else
            {
                strBldr.Append(key);
            }
            strBldr.Append(")");
            return strBldr.ToString();
        }
    }
}
