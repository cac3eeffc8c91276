using System;
using System.Collections.Generic;
using System.Xml.Serialization;

// Namespaces

namespace Business
{
  /// <summary>
  /// Klasse, die IPCU-Infos kapselt.
  /// </summary>
  [XmlType("IPCUInfo")]
  public class IPCUInfo
  {
    /// <summary>
    /// Eigenschaft, die den Namen des Fahrzeugs enthält.
    /// </summary>
    [XmlAttribute]
    public String VehicleName;
    /// <summary>
    /// Eigenschaft, die den Tastenverhältnis für das jeweilige Fahrzeug enthält.
    /// </summary>
    [XmlAttribute]
    public Single DutyCycle;
    /// <summary>
    /// Eigenschaft, die die Frequenz  für das jeweilige Fahrzeug enthält.
    /// </summary>
    [XmlAttribute]
    public Int32 Frequency;
    /// <summary>
    /// Eigenschaft, die die Spannung für das jeweilige Fahrzeug enthält.
    /// </summary>
    [XmlAttribute]
    public Single Voltage;
    /// <summary>
    /// Eigenschaft, die die Funktion für das jeweilige Fahrzeug enthält.
    /// </summary>
    [XmlAttribute]
    public Function Function;

    /// <summary>
    /// Konstruktor der IPCUInfo-Klasse
    /// </summary>
    /// <param name="vehicleName">Name des Fahrzeugs</param>
    /// <param name="dutyCycle">Tastenverhältnis für das jeweilige Fahrzeug</param>
    /// <param name="frequency">Frequenz des jeweiligen Fahrzeugs</param>
    /// <param name="voltage">Spannung des jeweiligen Fahrzeugs</param>
    /// <param name="function">Funktion des jeweiligen Fahrzeugs</param>
    public IPCUInfo(String vehicleName, Single dutyCycle, Int32 frequency, Single voltage,
                    Function function)
    {
      VehicleName = vehicleName;
      DutyCycle = dutyCycle;
      Frequency = frequency;
      Voltage = voltage;
      Function = function;
    }
    /// <summary>
    /// Standardinitialisierer
    /// </summary>
    public IPCUInfo() { }
  }

  /// <summary>
  /// Klasse, die IPCU-Datensätze kapselt.
  /// </summary>
  [XmlInclude(typeof(IPCUInfo))]
  [XmlRoot("IPCUDataset")]
  public class IPCUDataset
  {
    /// <summary>
    /// Liste der IPCU-Entries.
    /// </summary>
    [XmlArrayItem("IPCUEntry")]
    [XmlArray("IPCUArray")]
    public List<IPCUInfo> Entries;
    /// <summary>
    /// Version des IPCUDatasets
    /// </summary>
    [XmlElement]
    public String  Version;
    /// <summary>
    /// Standardinitialisierer des IPCU-Datasets.
    /// </summary>
    public IPCUDataset() { }
  }
}
