/*
 * Holds one databyte as four strings, DEZ, HEX, ASCII and BIN, plus an enable flag for their text
 * boxes, and inherits IPropertyChangedEvent.
 */
namespace UIControls
{
    using Business.Entities;

    public interface IChangeDatabyteModel : IPropertyChangedEvent
    {
        #region Properties

        string DatabyteDEZ
        {
            get;
            set;
        }

        string DatabyteHEX
        {
            get;
            set;
        }

        string DatabyteASCII
        {
            get;
            set;
        }

        string DatabyteBIN
        {
            get;
            set;
        }

        bool EnabledDatabyteTextBoxes
        {
            get;
            set;
        }
        #endregion
    }
}
