/*
 * Builds an inert parameter tree: it accepts no parameter, creates no columns and shows nothing
 * through UpdateParameterView.
 */
using System.Windows.Forms;

using DevComponents.AdvTree;

using Business.Entities;

namespace UIControls
{
    public class AdvTreeViewParameterConfiguration : AdvTreeViewDefault
    {
        #region constructors
        public AdvTreeViewParameterConfiguration() : base()
        {/*nothing*/ }
        #endregion

        #region override Methods
        protected override bool CheckParameter(LogEntryParameter parameter)
        {
            // Returning false makes this tree reject every parameter offered to it.
            return false;
        }

        protected override void UpdateParameterView(LogEntryParameter parameter)
        {/*nothing*/}

        protected override void CreateColumnHeader()
        {/*nothing*/}
        #endregion
    }
}
