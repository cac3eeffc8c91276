/*
 * A tree node has a key, a tag and text; its children sit behind the get-only Nodes.
 */
namespace UIControls
{
    public interface ITreeNode
    {
        #region Properties
        string Key { get; set; }

        object Tag { get; set; }

        string Text { get; set; }

        ITreeNodes Nodes { get; }
        #endregion
    }
}
