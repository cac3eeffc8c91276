/*
 * Edit model for a single data byte that is shown in four textboxes as decimal, hex, ASCII and
 * binary. Each setter parses its own format into the one int NewDatabyte, and each getter formats
 * that value back, so editing one box changes what the other three read. Empty or invalid input
 * stores the sentinel 999, which lies outside 0..255; the getters then return empty text, or eight
 * zeros for binary, and ButtonStateOK is cleared. Assigning DataKeyObject fills the name fields
 * from the selected tree object and disables the boxes that do not apply to it.
 */
using Business.Entities;
using DevComponents.AdvTree;
using System.Linq;
using System.Text;


namespace UIControls
{
    /// <summary>
    /// ViewModell des Datenfarmulars
    /// </summary>
    public class ChangeDatabyteFormModel : PropertyChangedEvent, IChangeDatabyteFormModel
    {
        /// <summary>
        /// Sentinel meaning no valid byte; it lies outside the byte range, so it never equals a
        /// parsed value.
        /// </summary>
        private int _errorValue = 999;
        private int _newDatabyte;
        private string _diagnosticServiceName;
        private string _serviceName;
        private string _parameterName;
        private bool _enabledDatabyteTextBoxes;
        private bool _enabledServiceNameTextBox;
        private bool _enabledDiagnosticServiceNameTextBox;
        private object _dataKeyObject;

        /// <summary>
        /// Setzt oder liefert den Datenbyte parameter
        /// </summary>
        int NewDatabyte
        {
            get
            {
                return _newDatabyte;
            }
            set
            {
                _newDatabyte = value;
                // Only the sentinel touches ButtonStateOK here, setting it false; a valid value
                // leaves the flag as it was.
                if (_newDatabyte == _errorValue)
                {
                    ButtonStateOK = false;
                }
                // Raised for valid and invalid values alike, under PropertyNames.databyte.
                OnPropertyChanged(PropertyNames.databyte);
            }
        }

        /// <summary>
        /// Gibt an ob der ButtonOK betätigt werden kann
        /// </summary>
        public bool ButtonStateOK { get; set; }

        /// <summary>
        /// Setzt oder liefert den DATENBYTE im DEZIMAL CODE
        /// </summary>
        public string DatabyteDEZ
        {
            get
            {
                if (NewDatabyte == _errorValue)
                {
                    return string.Empty;
                }
                else
                {
                    return (NewDatabyte).ToString();
                }
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    NewDatabyte = _errorValue;
                    return;
                }
                // Text equal to the current display is ignored, so writing back the same string
                // raises no notification.
                if (value != DatabyteDEZ)
                {
                    int i;

                    if (int.TryParse(value, out i))
                    {
                        // For example, "200" stores 200; "256" and "-1" fail the range check and
                        // "2a" fails parsing, and all three store 999.
                        if (i >= 0 && i <= byte.MaxValue)
                        {
                            NewDatabyte = i;
                            return;
                        }

                        NewDatabyte = _errorValue;
                        return;
                    }

                    NewDatabyte = _errorValue;
                }
            }
        }


        /// <summary>
        /// Setzt oder liefert den DATENBYTE im HEX-CODE
        /// </summary>
        public string DatabyteHEX
        {
            get
            {
                if (NewDatabyte == _errorValue)
                {
                    return string.Empty;
                }
                else
                {
                    // Formats as upper-case hex without padding: 10 reads as "A" and 255 as "FF".
                    return string.Format("{0:X}", NewDatabyte);
                }
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    NewDatabyte = _errorValue;
                    return;
                }
                if (value != DatabyteHEX)
                {
                    int i;

                    // AllowHexSpecifier accepts bare hex digits in either case without a 0x
                    // prefix: "ff" stores 255, while "100" parses to 256 and stores the sentinel.
                    if (int.TryParse(value,
                                        System.Globalization.NumberStyles.AllowHexSpecifier,
                                        null,
                                        out i) && i >= 0 && i <= byte.MaxValue)
                    {
                        NewDatabyte = i;
                        return;
                    }

                    NewDatabyte = _errorValue;
                }
            }
        }

        /// <summary>
        /// Setzt oder liefert den DATENBYTE im ASCII-CODE
        /// </summary>
        public string DatabyteASCII
        {
            get
            {
                if (NewDatabyte == _errorValue)
                {
                    return string.Empty;
                }
                else
                {
                    // Parses the decimal text back to a byte; codes up to 127 map to their ASCII
                    // character, and higher codes read as empty.
                    byte[] ByteArray = new[] { System.Convert.ToByte(DatabyteDEZ, 10) };
                    if (ByteArray[0] <= 127)
                    {
                        return Encoding.ASCII.GetString(ByteArray);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            set
            {
                if (value != DatabyteASCII && !string.IsNullOrEmpty(value) && value[0] <= byte.MaxValue)
                {
                    // Only the first character counts, and its character code is stored: "A"
                    // stores 65, and so does "AB".
                    NewDatabyte = System.Convert.ToInt32(System.Convert.ToString(value.ToCharArray()[0], 10));
                    return;
                }
                // Empty input, and a first character above the byte range, end here with the
                // sentinel; text equal to the current display is ignored.
                if (value != DatabyteASCII || string.IsNullOrEmpty(value))
                {
                    NewDatabyte = _errorValue;
                }
            }
        }

        /// <summary>
        /// Setzt oder liefert den DATENBYTE im BINÄR-CODE
        /// </summary>
        public string DatabyteBIN
        {
            get
            {
                var binValue = string.Empty;
                if (NewDatabyte == _errorValue)
                {
                    // The sentinel reads as eight zeros here, not as empty text like the other
                    // formats.
                    binValue = "00000000";
                }
                else
                {
                    // For example, 5 formats as "101" and is padded to "00000101".
                    binValue = System.Convert.ToString(System.Convert.ToByte(DatabyteDEZ), 2).PadLeft(8, '0');
                }
                return binValue;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    NewDatabyte = _errorValue;
                    return;
                }

                if (DatabyteBIN != value && !string.IsNullOrEmpty(value))
                {
                    var charArray = value.ToList();
                    // Any character other than 0 or 1 makes the input invalid.
                    bool isBinaryByte = charArray.Count(s => s != '1' && s != '0') == 0;
                    // Leading zeros are not counted, so "000000101" is accepted as 5, while
                    // "100000000" (256) has nine significant digits and stores the sentinel.
                    if (isBinaryByte && value.TrimStart('0').Length <= 8)
                    {
                        NewDatabyte = System.Convert.ToInt32(value, 2);
                        return;
                    }
                    NewDatabyte = _errorValue;
                }
            }
        }

        /// <summary>
        /// Setzt oder liefert den Diagnosedienstnamen
        /// </summary>
        public string DiagnosticServiceName
        {
            get
            {
                return _diagnosticServiceName;
            }
            set
            {
                _diagnosticServiceName = value;
                OnPropertyChanged(PropertyNames.diagnosticServiceName);
            }
        }

        /// <summary>
        /// Setzt oder liefert den Dienstnamen
        /// </summary>
        public string ServiceName
        {
            get
            {
                return _serviceName;
            }
            set
            {
                _serviceName = value;
                OnPropertyChanged(PropertyNames.serviceName);
            }
        }

        /// <summary>
        /// Setzt oder liefert den Parameternamen
        /// </summary>
        public string ParameterName
        {
            get
            {
                return _parameterName;
            }
            set
            {
                _parameterName = value;
                OnPropertyChanged(PropertyNames.parameterName);
            }
        }

        /// <summary>
        /// Setzt/liefert ob die Textboxen der Datenbytes editierbar sind
        /// </summary>
        public bool EnabledDatabyteTextBoxes
        {
            get
            {
                return _enabledDatabyteTextBoxes;
            }
            set
            {
                _enabledDatabyteTextBoxes = value;
                OnPropertyChanged(PropertyNames.EnabledDatabyteTextBoxes);
            }
        }

        /// <summary>
        /// Setzt/liefert ob die Textboxen des Servicenamen editierbar sind
        /// </summary>
        public bool EnabledServiceNameTextBox
        {
            get
            {
                return _enabledServiceNameTextBox;
            }
            set
            {
                _enabledServiceNameTextBox = value;
                OnPropertyChanged(PropertyNames.EnabledServiceNametTextBox);
            }
        }

        /// <summary>
        /// Setzt/liefert ob die Textboxen des Diagnostik editierbar sind
        /// </summary>
        public bool EnabledDiagnosticServiceNameTextBox
        {
            get
            {
                return _enabledDiagnosticServiceNameTextBox;
            }
            set
            {
                _enabledDiagnosticServiceNameTextBox = value;
                OnPropertyChanged(PropertyNames.EnabledDiagnosticServiceNameTextBox);
            }
        }

        /// <summary>
        /// Setzt oder liefert den DatakeyValue
        /// </summary>
        public object DataKeyObject
        {
            get
            {
                return _dataKeyObject;
            }
            set
            {
                _dataKeyObject = value;

                // A single parameter supplies the byte and all three names, and the enabled flags
                // stay as they were. Its ParameterDEZ text runs through the decimal setter, so an
                // empty or out-of-range value stores the sentinel.
                if (value is SingleParameter)
                {
                    var singleParameter = value as SingleParameter;
                    DatabyteDEZ = singleParameter.ParameterDEZ;
                    ParameterName = singleParameter.Name;
                    ServiceName = singleParameter.RequestResponseService.Name;
                    DiagnosticServiceName = singleParameter.RequestResponseService.ParentDiagnosticService.Name;
                    return;
                }

                // The type checks run in this order and each branch returns, so a value is handled
                // by the first type it matches.
                if (value is BaseService)
                {
                    var baseService = value as BaseService;
                    ServiceName = baseService.Name;
                    DiagnosticServiceName = baseService.ParentDiagnosticService.Name;
                    // This setter only switches the enabled flags off; switching them back on is
                    // left to callers of the public setters.
                    EnabledDatabyteTextBoxes = false;
                    return;
                }

                if (value is ListOfBaseServices)
                {
                    // A service list provides only its parent diagnostic service, so the byte
                    // boxes and the service name box are disabled, and ServiceName keeps its
                    // earlier value.
                    var servicelist = value as ListOfBaseServices;
                    DiagnosticServiceName = servicelist.ParentDiagnosticService.Name;
                    EnabledDatabyteTextBoxes = false;
                    EnabledServiceNameTextBox = false;
                    return;
                }

                // A diagnostic service fills in only its own name; values of any other type are
                // stored but change nothing else.
                if (value is DiagnosticService)
                {
                    var diagnosticservice = value as DiagnosticService;
                    DiagnosticServiceName = diagnosticservice.Name;
                    EnabledServiceNameTextBox = false;
                    EnabledDatabyteTextBoxes = false;
                }
            }
        }
    }
}
