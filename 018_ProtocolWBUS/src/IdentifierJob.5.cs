using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Business.Entities;
using Business.Jobs;
using Business.MultiLanguage;

namespace Protocol.WBUS
{
	public partial class IdentifierJob : AbstractJob
	{
		private List<LogEntryParameter> kn(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F840, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ko(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F830, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> kp(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F831, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> kq(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F800, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> kr(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F801, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ks(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F802, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> kt(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F803, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ku(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F804, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> kv(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F805, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> kw(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F806, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> kx(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F807, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ky(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F808, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> kz(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F809, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> la(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F80A, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lb(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F980, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lc(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, new ParaName[]{ParaName.INPA_0_F812, ParaName.INPA_0_F841, ParaName.INPA_0_F810, ParaName.INPA_0_F811, ParaName.INPA_0_F80D, ParaName.INPA_0_F80E, ParaName.INPA_0_F80F, ParaName.INPA_0_F80B, ParaName.INPA_0_F80C}, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ld(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F901, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> le(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F902, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lf(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F903, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lg(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F904, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lh(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F905, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> li(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F906, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lj(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F907, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lk(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F908, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ll(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F909, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lm(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90A, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ln(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90B, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lo(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90C, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lp(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90D, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lq(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90E, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lr(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F90F, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ls(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F910, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lt(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F911, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lu(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, new ParaName[]{ParaName.INPA_0_F91F, ParaName.INPA_0_F91D, ParaName.INPA_0_F912, ParaName.INPA_0_F913, ParaName.INPA_0_F914, ParaName.INPA_0_F91E}, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lv(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F920, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lw(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F921, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lx(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F930, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ly(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F931, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> lz(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, new ParaName[]{ParaName.INPA_0_F93A, ParaName.INPA_0_F93C, ParaName.INPA_0_F93B, ParaName.INPA_0_F938, ParaName.INPA_0_F939}, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ma(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F93D, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mb(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F93E, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mc(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F93F, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> md(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F941, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> me(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F944, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mf(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F950, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mg(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F970, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mh(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F972, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mi(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F973, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mj(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F974, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mk(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F975, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ml(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F976, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mm(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F977, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mn(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F978, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mo(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F300, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mp(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_0, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mq(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_1, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mr(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_2, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ms(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_3, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mt(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_4, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mu(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_5, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mv(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_6, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mw(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_7, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mx(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_N, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> my(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_hp, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> mz(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_mLs, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> na(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_8, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> nb(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_9, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> nc(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_F12_10, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> nd(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F951, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ne(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F952, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> nf(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F4A0, IdentifierType.NoIdentifier);
		}

		private List<LogEntryParameter> ng(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
		{
			return base.InterpreteParameter(interval, par, ParaName.INPA_0_F4A1, IdentifierType.NoIdentifier);
		}
	}
}
