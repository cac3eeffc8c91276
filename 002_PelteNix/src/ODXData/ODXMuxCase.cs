/*
 * Models one numeric case of a multiplexer, read from an ODX "CASE" XML node, as a value range
 * whose two ends are each closed, open or unbounded. The constructor reads the interval type of
 * each end from the LOWER-LIMIT and UPPER-LIMIT child nodes and parses a limit value only for a
 * bounded end. It then rejects empty or inverted ranges and finally calls cleanUpAfterBuildUp.
 * amIMeant tests whether a switch value falls in the range, and doesOverlapWith builds on it to
 * compare two cases.
 */
using System;

using System.Xml;
using System.Xml.Serialization;

using AS.Logging;
using PelteNix.ODXData;

namespace PelteNix.ODXData
{
    public class ODXMuxCase: ODXMuxCaseAbstract
    {
        public enum IntervalType { CLOSED, OPEN, INFINITE };

        /// <summary>
        /// The result of readEnumValueFromAttribute is cast straight to IntervalType, so the order
        /// of these strings must match the order of the enum members.
        /// </summary>
        private static readonly String[] ENUM_IntervalType = new String[] { "CLOSED", "OPEN", "INFINITE" };

        private IntervalType lowerLimitType;
        private IntervalType upperLimitType;
        /// <summary>
        /// Both limits stay NaN for an INFINITE end, and amIMeant never reads them in that case.
        /// </summary>
        private double lowerLimit = double.NaN;
        private double upperLimit = double.NaN;

        internal ODXMuxCase(ODXMultiplexer parentMux, XmlNode parentXmlNode)
            : base(parentMux, parentXmlNode, "CASE")
        {
            // Passes CLOSED as the fallback value for the INTERVAL-TYPE attribute.
            lowerLimitType = (IntervalType)readEnumValueFromAttribute(getChildNode_withEx(XMLNode, "LOWER-LIMIT"), "INTERVAL-TYPE", ENUM_IntervalType, (int)IntervalType.CLOSED);
            upperLimitType = (IntervalType)readEnumValueFromAttribute(getChildNode_withEx(XMLNode, "UPPER-LIMIT"), "INTERVAL-TYPE", ENUM_IntervalType, (int)IntervalType.CLOSED);

            /// LowerLimit/UpperLimit sind OPTIONAL wenn der Intervall-Typ "INFINITE" ist!
            if (lowerLimitType == IntervalType.CLOSED || lowerLimitType == IntervalType.OPEN)
            {
                lowerLimit = Convert.ToDouble(readXmlAtomWithEx(XMLNode, "LOWER-LIMIT"), OODXNUMBERFORMATINFO);
            }
            if (upperLimitType == IntervalType.CLOSED || upperLimitType == IntervalType.OPEN)
            {
                upperLimit = Convert.ToDouble(readXmlAtomWithEx(XMLNode, "UPPER-LIMIT"), OODXNUMBERFORMATINFO);
            }

            /// Bei beidseitig endlichem Intervall prüfen, dass LowerLimit <= UpperLimit sein muss!
            if (lowerLimitType != IntervalType.INFINITE && upperLimitType != IntervalType.INFINITE)
            {
                // With both ends closed, equal limits are allowed: [5,5] matches exactly 5. With
                // any open end, equal limits such as (5,5] would match nothing, so a strict lower
                // < upper is required.
                if (lowerLimitType == IntervalType.CLOSED && upperLimitType == IntervalType.CLOSED)
                {
                    if (lowerLimit > upperLimit)
                    {
                        throw new ArgumentException("MuxCase " + ToString() + " hat ungültige Grenzen (LowerLimit (" + lowerLimit + ") > UpperLimit (" + upperLimit + "))");
                    }
                }
                else
                {
                    if (lowerLimit >= upperLimit)
                    {
                        throw new ArgumentException("MuxCase " + ToString() + " hat ungültige Grenzen (LowerLimit (" + lowerLimit + ") >= UpperLimit (" + upperLimit + "))");
                    }
                }
            }

            // Runs only after both types and limits are set and the range has been checked.
            cleanUpAfterBuildUp();
        }
        /// ##################################################################################
        /// ##################################################################################
        /// ##################################################################################
        public override String ToDetailString()
        {
            return ToString() + "[" + lowerLimit + "(" + lowerLimitType + ") <==> " + upperLimit + "(" + upperLimitType + "): " + Structure.ToString() + "]";
        }
        /// ##################################################################################
        /// ##################################################################################
        /// ##################################################################################
        internal bool amIMeant(double switchValue)
        {
            #region Prüfung Untere Grenze
            // For an OPEN lower limit of 10, the value 10 returns false, while 10.5 goes on to the
            // upper check.
            switch(lowerLimitType)
            {
                case IntervalType.CLOSED:
                    if(switchValue < lowerLimit)
                    {
                        return false;
                    }
                    break;
                case IntervalType.OPEN:
                    if(switchValue <= lowerLimit)
                    {
                        return false;
                    }
                    break;
                case IntervalType.INFINITE:
                    break;
                default:
                    throw new Exception("MuxCase \"" + ShortName + "\" von \"" + ParentElem.ToIdString() + "\" hat untere Grenze mit nicht unterstütztem Typ (" + lowerLimitType + ")");
            }
            #endregion
            #region Prüfung Obere Grenze
            switch (upperLimitType)
            {
                case IntervalType.CLOSED:
                    if (switchValue > upperLimit)
                    {
                        return false;
                    }
                    break;
                case IntervalType.OPEN:
                    if (switchValue >= upperLimit)
                    {
                        return false;
                    }
                    break;
                case IntervalType.INFINITE:
                    break;
                default:
                    throw new Exception("MuxCase \"" + ShortName + "\" von \"" + ParentElem.ToIdString() + "\" hat obere Grenze mit nicht unterstütztem Typ (" + lowerLimitType + ")");
            }
            #endregion

            // Reached only when both ends accept the value, so a case with both ends INFINITE
            // matches every value.
            return true;
        }
        /// ##################################################################################
        /// ##################################################################################
        /// ##################################################################################
        internal bool doesOverlapWith(ODXMuxCase otherCase)
        {
            /// Ein beidseitig unendliches Intervall überlappt immer
            if ((lowerLimitType == IntervalType.INFINITE && upperLimitType == IntervalType.INFINITE)
                || (otherCase.lowerLimitType == IntervalType.INFINITE && otherCase.upperLimitType == IntervalType.INFINITE))
            {
                // A fully unbounded case matches every value, so it meets any other case.
                return true;
            }

            // Probes each bounded limit of this case against the other range. For [0,10] and
            // [5,20], 10 lies in [5,20], so the result is true.
            if (lowerLimitType != IntervalType.INFINITE && otherCase.amIMeant(lowerLimit))
            {
                return true;
            }
            if (upperLimitType != IntervalType.INFINITE && otherCase.amIMeant(upperLimit))
            {
                return true;
            }

            // The mirrored probe catches containment. For [0,100] and [20,30], neither 0 nor 100
            // lies in [20,30], but 20 lies in [0,100].
            if (otherCase.lowerLimitType != IntervalType.INFINITE && amIMeant(otherCase.lowerLimit))
            {
                return true;
            }
            if (otherCase.upperLimitType != IntervalType.INFINITE && amIMeant(otherCase.upperLimit))
            {
                return true;
            }

            /// Identische Intervalle überlappen immer
            if (lowerLimitType == otherCase.lowerLimitType && upperLimitType == otherCase.upperLimitType
                && (lowerLimitType == IntervalType.INFINITE || lowerLimit == otherCase.lowerLimit)
                && (upperLimitType == IntervalType.INFINITE || upperLimit == otherCase.upperLimit))
            {
                // Needed for identical ranges with open ends. For (0,10) and (0,10), every probe
                // hits an excluded end and fails, so only this check reports the overlap.
                return true;
            }

            // The ranges are disjoint here. For example, (0,10) and (10,20) each exclude 10, so no
            // probe matches.
            return false;
        }
    }
}
