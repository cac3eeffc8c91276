/*
 * Lets a view show the databyte in four text forms. Only TextDatabyteDEZ has a getter, so it is
 * the one form the view can hand back.
 */
namespace UIControls
{
    public interface IChangeDatabyteView
    {
        #region Properties

        bool EnabledDatabyteTextBoxes
        {
            set;
        }

        string TextDatabyteDEZ
        {
            get;
            set;
        }

        string TextDatabyteHEX
        {
            set;
        }

        string TextDatabyteBIN
        {
            set;
        }

        string TextDatabyteASCII
        {
            set;
        }
        #endregion
    }
}
