/*
 * Drop-down tree that lists the installed printers as flat nodes that cannot be dragged.
 * UpdatePrinterList fills it and selects the first printer, and SelectedPrinter reads back the
 * choice.
 */
using System.Globalization;
using System.Drawing.Printing;
using DevComponents.AdvTree;

namespace UIControls
{
    /// <summary>
    /// The constructor sets ExpandWidth to 0 and turns off drag and drop, since the list is flat
    /// and its order comes only from UpdatePrinterList.
    /// </summary>
    public class PrinterList : DevComponents.DotNetBar.Controls.ComboTree
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public PrinterList()
            : base()
        {
            // Keine ExpandArea
            AdvTree.ExpandWidth = 0;
            // Das verschieben der items verhindern
            AdvTree.DragDropEnabled = false;
            // Das verschieben der items verhindern
            AdvTree.AllowDrop = false;
        }

        #region Properties

        /// <summary>
        /// Gibt den SelectedPrinter zurück
        /// </summary>
        public string SelectedPrinter
        {
            // Returns an empty string when no printers are listed; otherwise it returns the
            // selected node's text, which needs a node to be selected.
            get { return (Nodes.Count > 0) ? SelectedNode.Text : string.Empty; }
        }
        #endregion

        #region public Methods
        /// <summary>
        /// Updated eine Liste der Print Items
        /// </summary>
        public void UpdatePrinterList()
        {
            // Lösche die Vorhandenen Drucker
            Nodes.Clear();
            // Names come from the printer list reported by System.Drawing.Printing, in that list's
            // order.
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                Node node = new Node(printer.ToString(CultureInfo.InvariantCulture))
                {
                    DragDropEnabled = false
                };
                Nodes.Add(node);
            }

            // Selects the first printer so that SelectedPrinter has a node to read right after
            // filling.
            if (Nodes.Count > 0)
                SelectedIndex = 0;
        }
        #endregion

 
 

    }//class PrinterList
}//Namespace UIControls
