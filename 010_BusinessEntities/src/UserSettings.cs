/*
 * The settings of the user, loaded and saved as one object: the general settings, those of the
 * protocol window and those of the communication.
 */
using System;

namespace Business.Entities
{
    [Serializable]
    public class UserSettings
    {
        public UserSettings()
        {
            GlobalSettings = new GlobalSettings();
            ProtocolWindowSettings = new ProtocolWindowSettings();
            CommunicationSettings = new CommunicationUserSettings();
        }

        public GlobalSettings GlobalSettings { get; set; }
        public ProtocolWindowSettings ProtocolWindowSettings { get; set; }
        public CommunicationUserSettings CommunicationSettings { get; set; }
    }
}
