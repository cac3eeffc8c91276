/*
 * The kinds of file dialog that FileDialogThread shows; each selects its dialog, title and filters.
 */
namespace UIControls
{
    public enum FileDialogType
    {
        StoreReport,
        OpenEOLDataset,
        OpenParameterfile,
        UpdateConfiguration,
        SaveEOLDataset,
        ExportMeasurements,
        OpenProtocolLogfile,
        OpenMeasurementLogfile,
        OpenBusLogFile,
        SaveBusLogFile,
        OpenCustomerReportPath,
        OpenSaveProtocolLogFolder
    }
}
