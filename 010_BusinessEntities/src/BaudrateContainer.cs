/*
 * Holds a baud rate together with a flag for the old block mode; both are plain properties over
 * backing fields.
 */
namespace Business.Entities
{
    public class BaudrateContainer
    {
        private int _baudrate;
        public int Baudrate
        {
            get { return _baudrate; }
            set { _baudrate = value; }
        }

        private bool _isOldBlockMode;

        public bool IsOldBlockMode
        {
            get { return _isOldBlockMode; }
            set { _isOldBlockMode = value; }
        }
    }
}
