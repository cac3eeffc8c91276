/*
 * Routes each MPar identifier handler of the partial IdentifierJob class to the shared
 * InterpreteParameter routine. Each handler passes on the send interval, the received parameter
 * list and the parameter name or names to interpret. Single-identifier handlers pass one ParaName.
 * Paired handlers pass a two-element array, so two consecutive identifiers are interpreted in one
 * call. Each handler returns the list InterpreteParameter produces.
 */
using System.Collections.Generic;
using Business.Entities;
using Business.Jobs;

namespace Protocol.WBUS
{
    public partial class IdentifierJob : AbstractJob
    {
        #region Interprete Responses

        /// <summary>
        /// Single-identifier handlers like this one forward the interval, the parameters and one
        /// ParaName, and return the result unchanged. The identifier type handed on is always
        /// default(IdentifierType), whatever the type argument holds.
        /// </summary>
        private List<LogEntryParameter> MPar0x26(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, ParaName.MPar0x26, default(IdentifierType));
        }

        private List<LogEntryParameter> MPar0x27(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, ParaName.MPar0x27, default(IdentifierType));
        }

        private List<LogEntryParameter> MPar0x28(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, ParaName.MPar0x28, default(IdentifierType));
        }

        private List<LogEntryParameter> MPar0x29(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, ParaName.MPar0x29, default(IdentifierType));
        }

        private List<LogEntryParameter> MPar0x2A(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, ParaName.MPar0x2A, default(IdentifierType));
        }

        private List<LogEntryParameter> MPar0x2B(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, ParaName.MPar0x2B, default(IdentifierType));
        }

        /// <summary>
        /// The 0x12 to 0x14 handlers follow the same one-name pattern as the 0x26 to 0x2B group
        /// above.
        /// </summary>
        private List<LogEntryParameter> MPar0x12(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, ParaName.MPar0x12, default(IdentifierType));
        }

        private List<LogEntryParameter> MPar0x13(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, ParaName.MPar0x13, default(IdentifierType));
        }

        private List<LogEntryParameter> MPar0x14(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, ParaName.MPar0x14, default(IdentifierType));
        }

        /// <summary>
        /// Paired handlers pass both ParaNames in one array, lower identifier first, so one call to
        /// the array overload of InterpreteParameter covers both identifiers together.
        /// </summary>
        private List<LogEntryParameter> MPar0x1C_1D(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, new[] {ParaName.MPar0x1C, ParaName.MPar0x1D}, default(IdentifierType));
        }

        private List<LogEntryParameter> MPar0x1E_1F(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, new[] {ParaName.MPar0x1E, ParaName.MPar0x1F}, default(IdentifierType));
        }

        private List<LogEntryParameter> MPar0x20_21(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, new[] {ParaName.MPar0x20, ParaName.MPar0x21}, default(IdentifierType));
        }

        private List<LogEntryParameter> MPar0x22_23(List<LogEntryParameter> par, IdentifierType type, ServiceSendIntervall interval)
        {
            return InterpreteParameter(interval, par, new[] { ParaName.MPar0x22, ParaName.MPar0x23 }, default(IdentifierType));
        }
        #endregion

    }
}
