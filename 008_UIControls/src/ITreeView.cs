/*
 * A tree view exposes a replaceable BaseTreeNodeCollection, clear and expand-all operations, and a
 * SelectedIndexChanged event.
 */
using System;

namespace UIControls
{
    public interface ITreeView
    {
        #region Events

        event EventHandler SelectedIndexChanged;
        #endregion

        #region Properties

        BaseTreeNodeCollection Nodes
        {
            get;
            set;
        }
        #endregion

        #region Methods

        void ClearTreeView();

        void ExpandAll();
        #endregion
    }
}
