/*
 * Holds the result of reading a diagnostic database and raises PropertyChanged each time that
 * result is replaced, so anything bound to it can refresh.
 */
namespace UIControls
{
    using System.ComponentModel;
    using PelteNix.ODXData;

    using Business.Entities;

    /// <summary>
    /// IODXDatabaseErrorFormModel implementation
    /// </summary>
    public class ODXDatabaseErrorFormModel : IODXDatabaseErrorFormModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field; it is changed only through the errorList setter, which is what raises the
        /// notification.
        /// </summary>
        private ODXDatabase.DbReadResult _errorList;

        #region Implements INotifyPropertyChanged 

        public event PropertyChangedEventHandler PropertyChanged;

        // Raises the PropertyChanged event
        private void NotifyPropertyChanged(string info)
        {
            // This event is on purpose null, it might have an delegate.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        #endregion

        public ODXDatabase.DbReadResult errorList
        {
            get
            {
                return _errorList;
            }

            set
            {
                _errorList = value;
                // The name passed is PropertyNames.ErrorList turned into text, not the property's
                // own name, so listeners must compare against that value.
                NotifyPropertyChanged(PropertyNames.ErrorList.ToString());
            }
        }

    }
}
