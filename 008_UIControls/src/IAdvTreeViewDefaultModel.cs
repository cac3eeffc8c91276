/*
 * Gives a tree view model a parameter list property without a setter, so callers can read that
 * list but never replace it.
 */
using System.Collections.Generic;
using Business.Entities;

namespace UIControls
{
    public interface IAdvTreeViewDefaultModel
    {
        /// <summary>
        /// Contains all parameters which are not defined in the *.odx file
        /// </summary>
        List<LogEntryParameter> ParameterList { get; }
    }
}
