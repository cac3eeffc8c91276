/*
 * Mediates between an IViewTrace view and a ViewTraceModel that it creates itself. Its properties
 * read and write the model. The model's PropertyChanged notifications are pushed back to the view
 * and, for most display flags, copied into the global protocol window user settings. Switching
 * communication display writes a protocol started or stopped log entry. It also matches a log
 * entry's service string against telegram filter keys, where "x" acts as a wildcard, and forwards
 * color style lookups to the model.
 */
using System;
using System.ComponentModel;
using Business.Entities;
using Business.MultiLanguage.Properties;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace UIControls
{
    /// <summary>
    /// A class that wants to implement the IViewTrace interface needs accept an
    /// instance of it in the constructor.
    /// Example: public ViewTracePresenter(IViewTrace view);
    /// </summary>
    public class ViewTracePresenter
    {
        #region PRIVATE PROPERTIES

        /// <summary>
        /// Supplied by the caller; written to whenever the model reports a handled property change.
        /// </summary>
        private IViewTrace view;
        /// <summary>
        /// Owned by this presenter; every property setter below writes into it.
        /// </summary>
        private ViewTraceModel model;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Changes made through the setters reach the view only when the model raises
        /// PropertyChanged for them.
        /// </summary>
        public ViewTracePresenter(IViewTrace view)
        {
            model = new ViewTraceModel();
            model.PropertyChanged += ModelPropertyChanged;
            this.view = view;
        }

        #endregion

        /// <summary>
        ///   This method is subscribed to the event PropertyChanged in the constructor.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name must match a PropertyNames member, otherwise Enum.Parse throws
            // ArgumentException. Parsed names without a case are ignored. ShowCommunication
            // updates the view but is not copied into user settings.
            switch ((PropertyNames)Enum.Parse(typeof(PropertyNames), e.PropertyName))
            {
                case PropertyNames.ShowTimestamp:
                    view.ShowTimestamp = model.ShowTimestamp;
                    // The view is updated before the setting is stored, for this and each
                    // following display flag.
                    GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowTimestamp = model.ShowTimestamp;
                    break;
                case PropertyNames.ShowTimeAbsolute:
                    view.ShowTimeAbsolute = model.ShowTimeAbsolute;
                    GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowTimeAbsolute = model.ShowTimeAbsolute;
                    break;
                case PropertyNames.ShowTimeDiff:
                    view.ShowTimeDiff = model.ShowTimeDiff;
                    GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowTimeDiff = model.ShowTimeDiff;
                    break;
                case PropertyNames.ShowServiceName:
                    view.ShowServiceName = model.ShowServiceName;
                    GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowServiceName = model.ShowServiceName;
                    break;
                case PropertyNames.ShowCommunication:
                    view.ShowCommunication = model.ShowCommunication;
                    break;
                case PropertyNames.ShowTelegramFilter:
                    view.ShowTelegramFilter = model.ShowTelegramFilter;
                    GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.ShowTelegramFilter = model.ShowTelegramFilter;
                    break;
            }
        }


        #region PUBLIC PROPRTIES

        /// <summary>
        /// ColorFilter, TelegramFilter, IsDongleConnected and ShowStateChange are plain
        /// pass-throughs to the model with no view or settings handling here.
        /// </summary>
        public ColorFilter ColorFilter
        {
            get { return model.ColorFilter; }
            set { model.ColorFilter = value; }
        }

        public TelegramFilter TelegramFilter
        {
            get { return model.TelegramFilter; }
            set { model.TelegramFilter = value; }
        }

        public Boolean IsDongleConnected
        {
            get { return model.IsDongleConnected; }
            set { model.IsDongleConnected = value; }
        }

        public Boolean ShowTimeAbsolute
        {
            get { return model.ShowTimeAbsolute; }
            set { model.ShowTimeAbsolute = value; }
        }

        public Boolean ShowTimestamp
        {
            get { return model.ShowTimestamp; }
            set { model.ShowTimestamp = value; }
        }

        public Boolean ShowTimeDiff
        {
            get { return model.ShowTimeDiff; }
            set { model.ShowTimeDiff = value; }
        }

        public Boolean ShowTelegramFilter
        {
            get { return model.ShowTelegramFilter; }
            set { model.ShowTelegramFilter = value; }
        }

        public Boolean ShowServiceName
        {
            get { return model.ShowServiceName; }
            set { model.ShowServiceName = value; }
        }

        public Boolean ShowCommunication
        {
            get { return model.ShowCommunication; }
            set 
            { 
                // The started or stopped entry is logged before the model changes, on every set,
                // even when the value is the same.
                if (value)
                {
                    TelegramDataProvider.Instance.CreateInfoLogEntry(Resource_CommonTranslation.IDS_PROTOCOLSTARTED);
                }
                else
                {
                    TelegramDataProvider.Instance.CreateInfoLogEntry(Resource_CommonTranslation.IDS_PROTOCOLSTOPPED);
                }
                model.ShowCommunication = value;
            }
        }

        public Boolean ShowStateChange
        {
            get { return model.ShowStateChange; }
            set { model.ShowStateChange = value; }
        }

        /// <summary>
        /// Returns true for the first filter key that matches the entry's service, with filterKey
        /// set to that key; otherwise filterKey ends up empty. Characters are compared
        /// case-insensitively over the shorter of key and service, and "x" or "X" in the key
        /// matches anything. Example: key "22xx" against service "22F1" matches positions 0 and 1
        /// and skips 2 and 3, so it returns true with "22xx". Key "2E" fails at position 1. Only a
        /// prefix is compared, so "22F190" also matches "22F1".
        /// </summary>
        public Boolean IsTelegramInTelegramFilter(LogEntry data, out String filterKey)
        {
            filterKey = String.Empty;

            // basic argument and other checks
            if (   data == null 
                || this.TelegramFilter == null 
                || this.TelegramFilter.Count == 0
                || data.ProtocolType == ProtocolServiceType.None
                || data.ProtocolType == ProtocolServiceType.TesterPresent) // do not check some protocol service types
            {
                return false;
            }

            bool result = false;
            bool charsAreOk = false;

            // The first key in enumeration order that matches wins.
            foreach (String key in this.TelegramFilter.Keys)
            {
                filterKey = key;
                Int32 length = key.Length > data.Service.Length ? data.Service.Length : key.Length;
                // Reset per key. A key made only of wildcards, or an empty service, never sets it
                // to true, so such a key never matches.
                charsAreOk = false;
                for (Int32 i = 0; i < length; i++)
                {
                    String char1 = key.Substring(i, 1);
                    if (String.Compare(char1, "x", true) != 0)
                    {
                        String char2 = data.Service.Substring(i, 1);
                        if (String.Compare(char1, char2, true) != 0)
                        {
                            charsAreOk = false;
                            break;
                        }
                        else
                        {
                            charsAreOk = true;
                        }
                    }
                }
                
                if (charsAreOk == true)
                {
                    result = true;
                    break;
                }
                // Cleared so a non-matching key is not reported once the loop ends.
                filterKey = String.Empty;
            }
            
            return result;
        }

        #endregion

        #region COLOR SETTINGS

        /// <summary>
        /// Each color lookup delegates directly to the model.
        /// </summary>
        internal CellVisualStyles GetColorSettingsForTelegramFilter(string filterKey)
        {
            return model.GetColorSettingsForTelegramFilter(filterKey);
        }

        internal CellVisualStyles GetColorSettingsOfProtocolServiceType(ProtocolServiceType protocolServiceType)
        {
            return model.GetColorSettingsOfProtocolServiceType(protocolServiceType);
        }

        internal CellVisualStyles GetColorSettingsForManualTelgramInput(ProtocolServiceType protocolServiceType)
        {
            return model.GetColorSettingsForManualTelgramInput(protocolServiceType);
        }

        internal CellVisualStyles GetColorSettingsForMarkerInformation()
        {
            return model.GetColorSettingsForMarkerInformation();
        }

        #endregion
    }
}
