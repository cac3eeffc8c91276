/*
 * Gives IdentifierJob one small private method per parameter name. Each method takes the raw
 * parameter list and the send interval and passes both on to the base class's InterpreteParameter
 * together with a fixed ParaName. Most methods pass a single name, while the three methods ending
 * in _Group pass an array of names in a set order. Every method hands the base
 * IdentifierType.NoIdentifier, whatever identifier type its caller gives, and returns the base's
 * list unchanged. Because each call is written as base.InterpreteParameter, it reaches
 * AbstractJob's method and not the InterpreteParameter declared in IdentifierJob itself.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Business.Entities;
using Business.Jobs;
using Business.MultiLanguage;

namespace Protocol.WBUS
{
	public partial class IdentifierJob : AbstractJob
	{
		/// <summary>
		/// Every single-name method below has this shape: par and interval pass through untouched,
		/// and only the ParaName constant differs. To add a parameter, copy this shape, change the
		/// constant and keep the three-argument signature, so every method still fits the same
		/// delegate type.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F840(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			// The base receives NoIdentifier as the identifier type here, not the ManuellEingabe
			// default that IdentifierJob's own InterpreteParameter uses when the type is left out.
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F840, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// F830 and F831 differ from F840 only in the name. par is not copied before the call, so
		/// any change the base makes to its entries is also seen in the caller's list.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F830(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F830, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F831(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F831, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// The run from F800 to F80A maps one name per method. F80B to F80F, F810 to F812 and F841
		/// get no method of their own here; INPA_0_F812_Group handles them together.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F800(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F800, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F801(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F801, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F802(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F802, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F803(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F803, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F804(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F804, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F805(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F805, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F806(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F806, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F807(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F807, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F808(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F808, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F809(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F809, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F80A(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F80A, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// F980 sits between the F80x run and the F812 group but works exactly like the other
		/// one-name methods: it passes a single ParaName and no array.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F980(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F980, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// Sends nine names in one call through the array overload. The order is F812, F841, F810,
		/// F811, F80D to F80F, then F80B and F80C, which is not numeric order. The array is handed
		/// over exactly as written, so keep that order when adding or moving names unless the
		/// base's handling of it has been checked.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F812_Group(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, new ParaName[]{ParaName.INPA_0_F812, ParaName.INPA_0_F841, ParaName.INPA_0_F810, ParaName.INPA_0_F811, ParaName.INPA_0_F80D, ParaName.INPA_0_F80E, ParaName.INPA_0_F80F, ParaName.INPA_0_F80B, ParaName.INPA_0_F80C}, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// F901 through F911 each have their own method. F912 to F914 and F91D to F91F are covered
		/// by INPA_0_F91F_Group instead.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F901(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F901, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F902(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F902, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F903(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F903, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F904(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F904, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F905(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F905, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F906(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F906, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F907(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F907, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F908(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F908, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F909(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F909, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F90A(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90A, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F90B(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90B, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F90C(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90C, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F90D(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90D, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F90E(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90E, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F90F(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90F, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F910(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F910, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F911(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F911, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// Six names in one call: F91F, F91D, F912, F913, F914, F91E, again not in sorted order.
		/// The method is named after the first name in the array, not after the lowest one.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F91F_Group(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, new ParaName[]{ParaName.INPA_0_F91F, ParaName.INPA_0_F91D, ParaName.INPA_0_F912, ParaName.INPA_0_F913, ParaName.INPA_0_F914, ParaName.INPA_0_F91E}, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F920(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F920, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F921(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F921, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// F930 and F931 come before the F93A group, which covers F938 to F93C.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F930(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F930, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F931(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F931, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// Five names in one call: F93A, F93C, F93B, F938, F939. F93D, F93E and F93F, which follow,
		/// each get a method of their own.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F93A_Group(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, new ParaName[]{ParaName.INPA_0_F93A, ParaName.INPA_0_F93C, ParaName.INPA_0_F93B, ParaName.INPA_0_F938, ParaName.INPA_0_F939}, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F93D(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F93D, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F93E(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F93E, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F93F(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F93F, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F941(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F941, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F944(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F944, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// F950 is placed here, while F951 and F952 have their methods further down, after the F12
		/// methods.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F950(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F950, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// The F97x methods follow the same single-name pattern. Each passes exactly the constant
		/// its method name spells.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F970(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F970, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F972(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F972, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F973(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F973, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F974(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F974, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F975(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F975, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F976(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F976, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F977(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F977, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F978(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F978, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// INPA_0_F300 sits among the F9xx methods but is built the same way. Its place in the file
		/// has no effect on how it runs.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F300(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F300, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// The INPA_F12_ methods leave out the 0_ of the other prefix but forward in the same way.
		/// Each passes the ParaName constant with the same spelling as the method name.
		/// </summary>
		private List<LogEntryParameter> INPA_F12_0(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_0, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_1(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_1, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_2(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_2, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_3(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_3, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_4(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_4, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_5(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_5, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_6(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_6, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_7(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_7, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// The suffixes N, hp and mLs are used as they stand. As everywhere in this file, the
		/// constant matches the method name letter for letter.
		/// </summary>
		private List<LogEntryParameter> INPA_F12_N(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_N, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_hp(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_hp, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_mLs(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_mLs, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// F12_8 to F12_10 continue the numbered run after the three lettered methods.
		/// </summary>
		private List<LogEntryParameter> INPA_F12_8(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_8, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_9(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_9, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_F12_10(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_10, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// F951 and F952 are separate from F950 above but behave the same way.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F951(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F951, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F952(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F952, IdentifierType.NoIdentifier);
		}

		/// <summary>
		/// F4A0 and F4A1 are the last two methods and use the same single-name pattern as the rest.
		/// </summary>
		private List<LogEntryParameter> INPA_0_F4A0(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F4A0, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> INPA_0_F4A1(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F4A1, IdentifierType.NoIdentifier);
		}
	}
}
