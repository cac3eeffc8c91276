/*
 * A monitor form's model holds a single read/write line count.
 */
namespace UIControls
{
    public interface IMonitorFormModel
    {
        #region Properties

        int LineCount
        {
            get;
            set;
        }
        #endregion
    }
}
