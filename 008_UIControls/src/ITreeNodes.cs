/*
 * A child-node collection adds nodes by text or in bulk, looks them up by key, and clears them.
 */
namespace UIControls
{
    public interface ITreeNodes
    {
        #region Methods

        ITreeNode Add(string text);

        ITreeNode GetNode(string nodeKey);

        void AddRange(ITreeNode[] nodes);

        void Clear();

        bool ContainsKey(string name);
        #endregion
    }
}
