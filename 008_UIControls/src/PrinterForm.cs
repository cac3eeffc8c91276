/*
 * Fills a combo box with the installed printer names, looks each one up through WMI to show its
 * comment, port, name and status, and keeps a PrintDocument's printer name and copy count in step
 * with the user's choices. Load asks only for the default printer, preselects it, and only then
 * attaches the selection handler, which looks up any chosen printer. The PrinterSettings property
 * exposes printDoc's settings after the dialog closes.
 */
using DevComponents.Editors;

namespace UIControls
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Management;
    using DevComponents.DotNetBar;

    public partial class PrinterForm : OfficeForm
    {
        #region Fields

        /// <summary>
        /// Holds the settings returned by the PrinterSettings property; PrinterName and Copies
        /// change as the selection and copy count change.
        /// </summary>
        private PrintDocument printDoc;
        private PrinterProperties printerProperties;

        #endregion Fields

        public PrinterForm()
        {
            InitializeComponent();
            printDoc = new PrintDocument();
        }

        #region Events

        private void PrinterForm_Load(object sender, EventArgs e)
        {
            // Index of the last printer whose lookup returned non-null, which is the default;
            // stays 0 when none does, so the first printer is selected.
            int itemIndex = 0;

            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
            {
                comboBoxInstalledPrinter.Items.Add(PrinterSettings.InstalledPrinters[i]);

                // With getDefault true the lookup returns null for a printer whose WMI entry is
                // not the default, so only the default fills the labels and printDoc.
                PrinterProperties pProperties =
                    this.PrinterProperties(
                        PrinterSettings.InstalledPrinters[i], true);

                if (pProperties != null)
                {
                    printerProperties = pProperties;

                    labelCommentOutput.Text = printerProperties.Comment;
                    labelLocationOutput.Text = printerProperties.Location;
                    labelTypeOutput.Text = printerProperties.Name;
                    labelStatusOutput.Text = printerProperties.Status;

                    //Select the default printer name to the printingDocument object
                    this.printDoc.PrinterSettings.PrinterName =
                        printerProperties.FullName;

                    itemIndex = i;
                }
            }

            // No lookup runs here because the handler is attached only afterwards; with no
            // installed printers nothing is selected.
            if (comboBoxInstalledPrinter.Items.Count > 0)
                comboBoxInstalledPrinter.SelectedIndex = itemIndex;

            //after filling the combobox, obtain its selection changed event
            comboBoxInstalledPrinter.SelectedIndexChanged +=
                new EventHandler(comboBoxInstalledPrinter_SelectedIndexChanged);
        }

        private void PrinterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            comboBoxInstalledPrinter.SelectedIndexChanged -= 
                comboBoxInstalledPrinter_SelectedIndexChanged;
        }

        private void comboBoxInstalledPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are the name strings added in Load, so the cast yields the selected name;
            // getDefault false takes any matching entry.
            printerProperties =
                this.PrinterProperties(comboBoxInstalledPrinter.SelectedItem as string, false);

            if (printerProperties != null)
            {
                labelCommentOutput.Text = printerProperties.Comment;
                labelLocationOutput.Text = printerProperties.Location;
                labelTypeOutput.Text = printerProperties.Name;
                labelStatusOutput.Text = printerProperties.Status;

                //Select the current printer name to the printingDocument object
                this.printDoc.PrinterSettings.PrinterName =
                    printerProperties.FullName;
            }
        }

        private void integerInput1_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits the input to 1 through 32767, which fits a short, so for example
            // 5 sets Copies to 5.
            this.printDoc.PrinterSettings.Copies =
                (short)integerInput1.Value;
        }

        #endregion Events

        /// <summary>
        /// Builds the result from the Win32_Printer entries whose Name ends with the short printer
        /// name; with getDefault true it returns null as soon as a matching entry is not the
        /// default, and fields with no matching value stay empty strings.
        /// </summary>
        private PrinterProperties PrinterProperties(string printerName, bool getDefault)
        {
            string printerFullName = printerName;

            // Keeps the last backslash-separated segment, so \\srv\Laser becomes Laser; the name
            // needs at least one non-backslash character, or indexing the last segment throws.
            string[] printerSplitNames =
                printerName.Split(@"\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            printerName = printerSplitNames[printerSplitNames.Length - 1];

            string comment = string.Empty;
            string portName = string.Empty;
            string status = string.Empty;

            // Single quotes are escaped for the WQL string, and the leading % makes LIKE match any
            // name ending in the short name, including the network form.
            ObjectQuery oq = new ObjectQuery(
                 string.Format("SELECT * from Win32_Printer WHERE Name LIKE '%{0}'",
                 printerName.Replace("'", "\\'")));

            List<string> table1Columns = new List<string>();
            List<string> table1Values = new List<string>();

            using (ManagementObjectSearcher query1 = new ManagementObjectSearcher(oq))
            using (ManagementObjectCollection queryCollection1 = query1.Get())
            {
                foreach (ManagementObject printer in queryCollection1)
                {
                    using (printer)
                    {
                        string entryName = printer.Properties["Name"].Value as string;
                        if (entryName == null ||
                            !(string.Equals(entryName, printerName, StringComparison.OrdinalIgnoreCase) ||
                              entryName.EndsWith(@"\" + printerName, StringComparison.OrdinalIgnoreCase)))
                            continue;

                        foreach (PropertyData property in printer.Properties)
                        {
                            table1Columns.Add(property.Name);
                            table1Values.Add(property.Value as string);
                        }

                        // Each matching entry overwrites comment, port and status, so with several matches
                        // the last one's values are kept.
                        if (getDefault)
                        {
                            if ((bool)printer.Properties["Default"].Value)
                            {
                                if (printer.Properties["Comment"].Value != null)
                                    comment = printer.Properties["Comment"].Value.ToString();
                                if (printer.Properties["PortName"].Value != null)
                                    portName = printer.Properties["PortName"].Value.ToString();
                                if (printer.Properties["Status"].Value != null)
                                    status = printer.Properties["Status"].Value.ToString();
                            }
                            else
                                return null;
                        }
                        else
                        {
                            if (printer.Properties["Comment"].Value != null)
                                comment = printer.Properties["Comment"].Value.ToString();
                            if (printer.Properties["PortName"].Value != null)
                                portName = printer.Properties["PortName"].Value.ToString();
                            if (printer.Properties["Status"].Value != null)
                                status = printer.Properties["Status"].Value.ToString();
                        }
                    }
                }
            }

            // The port name fills the location slot shown by the Location label, while FullName
            // keeps the unsplit name for PrintDocument.
            return new PrinterProperties(printerName, comment, portName, status, printerFullName);
        }
    }

    /// <summary>
    /// Holds one printer lookup; values are set only through the constructor.
    /// </summary>
    public class PrinterProperties
    {
        public string Name { get; private set; }
        public string Comment { get; private set; }
        public string Location { get; private set; }
        public string Status { get; private set; }
        public string FullName { get; private set; }

        public PrinterProperties(
            string name, string comment, string location, string status, string fullname)
        {
            this.Name = name;
            this.Comment = comment;
            this.Location = location;
            this.Status = status;
            this.FullName = fullname;
        }
    }
}
