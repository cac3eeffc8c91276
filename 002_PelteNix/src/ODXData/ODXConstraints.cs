/*
 * Models ODX value constraints for a data object property. They consist of a master interval plus
 * a sorted list of scale constraints, each an interval tagged with a validity and an optional
 * label. Both classes parse their limits from XML in the constructor. A missing INTERVAL-TYPE
 * attribute counts as CLOSED, and the numeric limit is read only for CLOSED or OPEN bounds.
 * getConstraintInfo tests a coded value against the scales in sorted order and falls back to the
 * master interval, using ODXInterval for each membership test. ODXConstraintScale can also render
 * its interval as text and derive one representative coded value lying inside it.
 */
using System;
using System.Xml;

namespace PelteNix.ODXData {

	//==========================================================

	/// <summary>
	/// Diese Klasse repräsentiert den in ODX enthaltenen Umstand, dass ein Parameter
	/// nur bestimmten Bedingungen/Constraints genügen muss.
	/// </summary>
	public class ODXConstraints : ODXBase {

		/// <summary>
		/// NULL has no entry in ENUM_Validity, so the four XML spellings line up by position with
		/// the first four members.
		/// </summary>
		public enum Validity { VALID, NOT_VALID, NOT_DEFINED, NOT_AVAILABLE, NULL }
		internal static readonly String[] ENUM_Validity = { "VALID", "NOT-VALID", "NOT-DEFINED", "NOT-AVAILABLE" };

		public enum CheckPoint { CONSTR_MASTER, CONSTR_SCALE, ENCODING, COMPU_SCALE, NULL }

		public ODXIntervalType LowerLimitType { get { return lowerLimitType; } }
		private readonly ODXIntervalType lowerLimitType = ODXIntervalType.INFINITE;

		public ODXIntervalType UpperLimitType { get { return upperLimitType; } }
		private readonly ODXIntervalType upperLimitType = ODXIntervalType.INFINITE;

		public double LowerLimit { get { return lowerLimit; } }
		/// <summary>
		/// NaN marks a limit that was never read. It stays NaN for INFINITE bounds, whose value
		/// ODXInterval never looks at.
		/// </summary>
		private readonly double lowerLimit = double.NaN;

		public double UpperLimit { get { return upperLimit; } }
		private readonly double upperLimit = double.NaN;

		public ODXGenericCollection<ODXConstraintScale> ConstraintScales { get { return constraintScales; } }
		private ODXGenericCollection<ODXConstraintScale> constraintScales = null;







		//---------------------------------------------

		internal ODXConstraints(ODXDataObjectProperty parentElem, XmlNode constraintsXmlNode)
			: base(parentElem) {

			XmlNode lowerLimitNode = getChildNode(constraintsXmlNode, "LOWER-LIMIT");
			if (lowerLimitNode != null) {
				// A LOWER-LIMIT element without INTERVAL-TYPE counts as CLOSED. Without the
				// element at all, the bound keeps its INFINITE default.
				lowerLimitType = (ODXIntervalType)readEnumValueFromAttribute(lowerLimitNode, "INTERVAL-TYPE", typeof(ODXIntervalType), ODXIntervalType.CLOSED);
				// Only bounded types carry a number, which is the LOWER-LIMIT text parsed with the
				// OODXNUMBERFORMATINFO format provider.
				if ((lowerLimitType == ODXIntervalType.CLOSED) || (lowerLimitType == ODXIntervalType.OPEN))
					lowerLimit = Convert.ToDouble(readXmlAtomWithEx(constraintsXmlNode, "LOWER-LIMIT"), OODXNUMBERFORMATINFO);
			}

			XmlNode upperLimitNode = getChildNode(constraintsXmlNode, "UPPER-LIMIT");
			if (upperLimitNode != null) {
				upperLimitType = (ODXIntervalType)readEnumValueFromAttribute(upperLimitNode, "INTERVAL-TYPE", typeof(ODXIntervalType), ODXIntervalType.CLOSED);
				if ((upperLimitType == ODXIntervalType.CLOSED) || (upperLimitType == ODXIntervalType.OPEN))
					upperLimit = Convert.ToDouble(readXmlAtomWithEx(constraintsXmlNode, "UPPER-LIMIT"), OODXNUMBERFORMATINFO);
			}

			constraintScales = new ODXGenericCollection<ODXConstraintScale>(parentElem, constraintsXmlNode, "SCALE-CONSTRS", "SCALE-CONSTR", new ODXGenericCollection<ODXConstraintScale>.ODXItemReader(createConstraintScale));
			// Sorting matters because getConstraintInfo returns the first scale that contains the
			// value. Overlapping scales are therefore resolved by CompareTo order: lower limit
			// first, then upper limit.
			constraintScales.sort();
		}

		private ODXConstraintScale createConstraintScale(XmlNode parentXmlNode) {
			// Item reader handed to the collection for each SCALE-CONSTR node. It passes this
			// instance so every scale knows its owning constraints.
			return new ODXConstraintScale((ODXDataObjectProperty)this.ParentElem, parentXmlNode, this);
		}

		/// <summary>
		/// The coded value is converted to double for each test, so it must be convertible to a
		/// number. Example: with scales [0..10] VALID and [11..20] NOT-VALID, value 15 returns the
		/// second scale's validity and label. Value 30 matches no scale and is judged only by the
		/// master limits.
		/// </summary>
		public ConstraintInfo getConstraintInfo(object codedValue) {
			foreach (ODXConstraintScale cs in constraintScales) {
				if (cs.amIMeant(codedValue))
					return new ConstraintInfo(cs.Validity, cs.Label);
			}

			// Master check: with neither LOWER-LIMIT nor UPPER-LIMIT present, both bounds are
			// INFINITE and every value comes back VALID.
			if (ODXInterval.IsNumericIntervalMeant(Convert.ToDouble(codedValue), lowerLimitType, lowerLimit, upperLimitType, upperLimit))
				return new ConstraintInfo(Validity.VALID, CheckPoint.CONSTR_MASTER, "<MasterConstraints>");
			else
				return new ConstraintInfo(Validity.NOT_VALID, CheckPoint.CONSTR_MASTER, "<MasterConstraints>");
		}
	}

	//==========================================================

	/// <summary>
	/// Diese Klasse repräsentiert den in ODX enthaltenen Umstand, dass ein Parameter
	/// nur bestimmten Bedingungen/Constraints genügen muss.
	/// </summary>
	public class ODXConstraintScale : ODXBase, IComparable<ODXConstraintScale> {

		public ODXConstraints Constraints { get { return constraints; } }
		private readonly ODXConstraints constraints = null;

		public ODXDataObjectProperty DataObjectProperty { get { return dop; } }
		private readonly ODXDataObjectProperty dop = null;

		public ODXConstraints.Validity Validity { get { return validity; } }
		private readonly ODXConstraints.Validity validity = ODXConstraints.Validity.NOT_AVAILABLE;

		public String Label { get { return label; } }
		private readonly string label = null;

		public ODXIntervalType LowerLimitType { get { return lowerLimitType; } }
		private readonly ODXIntervalType lowerLimitType = ODXIntervalType.INFINITE;

		public ODXIntervalType UpperLimitType { get { return upperLimitType; } }
		private readonly ODXIntervalType upperLimitType = ODXIntervalType.INFINITE;

		public double LowerLimit { get { return lowerLimit; } }
		private readonly double lowerLimit = double.NaN;

		public double UpperLimit { get { return upperLimit; } }
		private readonly double upperLimit = double.NaN;

		public object CodedValue {
			get {
				// The field starts out holding the OODXNUMBERFORMATINFO object as a
				// not-yet-computed marker, because getCodedValue may return null. The value is
				// computed on first access and then cached, including a null result.
				if (codedValue == OODXNUMBERFORMATINFO)
					codedValue = getCodedValue();

				return codedValue;
			}
		}
		private object codedValue = OODXNUMBERFORMATINFO;






		//---------------------------------------------

		internal ODXConstraintScale(ODXDataObjectProperty parentElem, XmlNode parentXmlNode, ODXConstraints parentConstraints)
			: base(parentElem) {

			constraints = parentConstraints;
			dop = parentElem;

			XmlNode xmlNode = getChildNode_withEx(parentXmlNode, "SCALE-CONSTR");
			// VALIDITY is mapped through ENUM_Validity, e.g. "NOT-DEFINED" becomes
			// Validity.NOT_DEFINED.
			validity = (ODXConstraints.Validity)readEnumValueFromAttribut_withEx(xmlNode, "VALIDITY", ODXConstraints.ENUM_Validity);
			// SHORT-LABEL is optional, and label stays null when it is absent.
			label = readXmlAtom(xmlNode, "SHORT-LABEL", null);

			// LOWER-LIMIT is looked up with the _withEx variant, while UPPER-LIMIT below uses
			// plain getChildNode.
			XmlNode lowerLimitNode = getChildNode_withEx(xmlNode, "LOWER-LIMIT");
			lowerLimitType = (ODXIntervalType)readEnumValueFromAttribute(lowerLimitNode, "INTERVAL-TYPE", typeof(ODXIntervalType), ODXIntervalType.CLOSED);
			if ((lowerLimitType == ODXIntervalType.CLOSED) || (lowerLimitType == ODXIntervalType.OPEN))
				lowerLimit = Convert.ToDouble(readXmlAtomWithEx(xmlNode, "LOWER-LIMIT"), OODXNUMBERFORMATINFO);

			XmlNode upperLimitNode = getChildNode(xmlNode, "UPPER-LIMIT");
			upperLimitType = (ODXIntervalType)readEnumValueFromAttribute(upperLimitNode, "INTERVAL-TYPE", typeof(ODXIntervalType), ODXIntervalType.CLOSED);
			if ((upperLimitType == ODXIntervalType.CLOSED) || (upperLimitType == ODXIntervalType.OPEN))
				upperLimit = Convert.ToDouble(readXmlAtomWithEx(xmlNode, "UPPER-LIMIT"), OODXNUMBERFORMATINFO);
		}

		public bool amIMeant(object codedValue) {
			return ODXInterval.IsNumericIntervalMeant(Convert.ToDouble(codedValue), lowerLimitType, lowerLimit, upperLimitType, upperLimit);
		}

		public String getIntervalString() {

			// A closed interval with equal bounds is shown as a single value, e.g. bounds 5 and 5
			// give "[5]".
			if ((lowerLimitType == ODXIntervalType.CLOSED) && (upperLimitType == ODXIntervalType.CLOSED) && (lowerLimit == upperLimit))
				return "[" + getIntervalString_LimitValue(lowerLimit) + "]";

			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Otherwise the brackets follow the bound types. For example, OPEN 0 with CLOSED 10
			// gives "(0..10]", and an unbounded lower side starts with "(-∞".
			switch (lowerLimitType) {
				case ODXIntervalType.INFINITE: sb.Append("(-∞"); break;
				case ODXIntervalType.CLOSED: sb.Append("["); sb.Append(getIntervalString_LimitValue(lowerLimit)); break;
				case ODXIntervalType.OPEN: sb.Append("("); sb.Append(getIntervalString_LimitValue(lowerLimit)); break;
				default: sb.Append("?"); break;
			}

			sb.Append("..");

			switch (upperLimitType) {
				case ODXIntervalType.INFINITE: sb.Append("∞)"); break;
				case ODXIntervalType.CLOSED: sb.Append(getIntervalString_LimitValue(upperLimit)); sb.Append("]"); break;
				case ODXIntervalType.OPEN: sb.Append(getIntervalString_LimitValue(upperLimit)); sb.Append(")"); break;
				default: sb.Append("?"); break;
			}

			return sb.ToString();
		}

		private String getIntervalString_LimitValue(double limitValue) {
			// UINT32 limits are printed in hex unless the DOP is IDENTICAL with HEX radix. X2 pads
			// to at least two digits, so 5 gives "0x05" and 4096 gives "0x1000". Convert.ToUInt32
			// rounds the double and throws OverflowException for negative values.
			if ((dop.CodedType.BaseDataType == ODXDiagCodedType.CodedDataType.UINT32) && ((dop.CompuMethod.CompuMethodType != ODXCompuMethod.ODXCompuMethodType.IDENTICAL) || (dop.DisplayRadix != ODXDataObjectProperty.Radix.HEX)))
				return String.Format("0x{0:X2}", Convert.ToUInt32(limitValue));
			else
				return limitValue.ToString();
		}

		private object getCodedValue() {
			double codedDoubleValue;

			// Picks one value that lies inside the interval. A CLOSED lower bound uses the lower
			// limit itself.
			switch (lowerLimitType) {
				case ODXIntervalType.CLOSED:
					codedDoubleValue = lowerLimit;
				break;
				case ODXIntervalType.OPEN:
					// An OPEN lower bound tries lower + 1, e.g. (3..10] gives 4. For (3..3.5) that
					// step lands outside, so float types fall back to the midpoint 3.25 and other
					// types return null.
					codedDoubleValue = lowerLimit + 1;
					if (!ODXInterval.IsNumericIntervalMeant(codedDoubleValue, lowerLimitType, lowerLimit, upperLimitType, upperLimit)) {
						if ((dop.CodedType.BaseDataType == ODXDiagCodedType.CodedDataType.FLOAT32) || (dop.CodedType.BaseDataType == ODXDiagCodedType.CodedDataType.FLOAT64))
							codedDoubleValue = ((lowerLimit + upperLimit) / 2.0);
						else
							return null;
					}
				break;
				// When unbounded below, a CLOSED upper limit is used as is and an OPEN one minus
				// 1, e.g. an open upper 10 gives 9. When both sides are unbounded, 0 is used.
				case ODXIntervalType.INFINITE:
					switch (upperLimitType) {
						case ODXIntervalType.CLOSED: codedDoubleValue = upperLimit; break;
						case ODXIntervalType.OPEN: codedDoubleValue = upperLimit - 1; break;
						case ODXIntervalType.INFINITE: codedDoubleValue = 0; break;
						default: return null;
					}
					break;
				default: return null;
			}

			// The chosen double is converted to the DOP's coded base data type before it is
			// returned.
			return Tools.Coder.ConvertToCodedDataType(codedDoubleValue, dop.CodedType.BaseDataType);
		}

		/// <summary>
		/// Orders scales by lower limit, then by upper limit; this is the order
		/// constraintScales.sort() relies on.
		/// </summary>
		public int CompareTo(ODXConstraintScale other) {
			int lowerResult = compareLimit(lowerLimitType, lowerLimit, other.lowerLimitType, other.lowerLimit, true);
			if (lowerResult != 0)
				return lowerResult;

			return compareLimit(upperLimitType, upperLimit, other.upperLimitType, other.upperLimit, false);
		}

		/// <summary>
		/// The lowerLimit flag tells which side is being compared. An INFINITE lower bound sorts
		/// first and an INFINITE upper bound sorts last; int.MinValue and int.MaxValue only serve
		/// as extreme signs.
		/// </summary>
		private int compareLimit(ODXIntervalType limitType1, double limitValue1, ODXIntervalType limitType2, double limitValue2, bool lowerLimit) {
			if ((limitType1 == ODXIntervalType.INFINITE) && (limitType2 == ODXIntervalType.INFINITE))
				return 0;

			if (limitType1 == ODXIntervalType.INFINITE)
				return (lowerLimit == false ? int.MaxValue : int.MinValue);

			if (limitType2 == ODXIntervalType.INFINITE)
				return (lowerLimit == false ? int.MinValue : int.MaxValue);

			int valueCompareResult = limitValue1.CompareTo(limitValue2);
			if (valueCompareResult != 0)
				return valueCompareResult;

			if (limitType1 == limitType2)
				return 0;

			// Equal values with different types: on the lower side CLOSED sorts first, since [3
			// includes 3 and (3 does not. On the upper side CLOSED sorts last, since 3] reaches
			// further than 3).
			if (limitType1 == ODXIntervalType.CLOSED)
				return (lowerLimit == false ? 1 : -1);
			else
				return (lowerLimit == false ? -1 : 1);
		}
	}
}
