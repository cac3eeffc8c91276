/*
 * Provides the interval membership test used by the constraint checks: a value is inside unless a
 * CLOSED or OPEN bound excludes it, and INFINITE bounds never exclude.
 */
using System;

namespace PelteNix.ODXData {
	//==========================================================

	public class ODXInterval {

		//==========================================================

		public static bool IsNumericIntervalMeant(double value, ODXIntervalType lowerLimitType, object lowerLimit, ODXIntervalType upperLimitType, object upperLimit) {

			// Limits arrive boxed and are unboxed with a (double) cast, so callers must pass boxed
			// doubles. For example, value 5 passes a CLOSED lower limit of 5 but fails an OPEN
			// one. Any other bound type throws.
			switch (lowerLimitType) {
				case ODXIntervalType.CLOSED: if (value < (double)lowerLimit) return false; break;
				case ODXIntervalType.OPEN: if (value <= (double)lowerLimit) return false; break;
				case ODXIntervalType.INFINITE: break;
				default: throw new ArgumentException("Das ODXInterval hat untere Grenze mit nicht unterstütztem Typ (" + lowerLimitType + ").");
			}

			switch (upperLimitType) {
				case ODXIntervalType.CLOSED: if (value > (double)upperLimit) return false; break;
				case ODXIntervalType.OPEN: if (value >= (double)upperLimit) return false; break;
				case ODXIntervalType.INFINITE: break;
				default: throw new ArgumentException("Das ODXInterval hat obere Grenze mit nicht unterstütztem Typ (" + upperLimitType + ").");
			}

			return true;
		}
	}
}
