/*
 * Plain holder for a line count; setting it raises no change notification.
 */
namespace UIControls
{
    /// <summary>
    /// The monitor form model.
    /// </summary>
    public class MonitorFormModel : IMonitorFormModel
    {
        /// <inheritdoc />
        public int LineCount {
            get; 
            set; }
    }
}
