/*
 * Base of the parameter tree views: each view decides which parameters it shows (CheckParameter),
 * how it shows one (UpdateParameterView) and its columns (CreateColumnHeader); UpdateUI runs a view
 * change on the tree's UI thread.
 */
using System.Windows.Forms;
using Business.Entities;
using DevComponents.AdvTree;

namespace UIControls
{
    public abstract class AdvTreeViewDefault : AdvTree
    {
        protected abstract bool CheckParameter(LogEntryParameter parameter);

        protected abstract void UpdateParameterView(LogEntryParameter parameter);

        protected abstract void CreateColumnHeader();

        /// <summary>
        /// Hands a parameter to the view: shown when the view takes it, and again on each change of its
        /// display (enabled, display modes).
        /// </summary>
        public void AddParameter(LogEntryParameter parameter)
        {
            parameter.ParameterViewChanged += (sender, e) => ShowParameter(e.Value);
            ShowParameter(parameter);
        }

        private void ShowParameter(LogEntryParameter parameter)
        {
            if (CheckParameter(parameter))
                UpdateParameterView(parameter);
        }

        protected void UpdateUI(MethodInvoker methodInvoker)
        {
            if (InvokeRequired)
                Invoke(methodInvoker);
            else
                methodInvoker();
        }
    }
}
