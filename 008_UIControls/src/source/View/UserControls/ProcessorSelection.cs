/*
 * Lets the user pick a processor and then a start and an end memory bank from lists read out of a
 * processor information file. LoadProcessorInfo must run first: it stores the parsed data and
 * fills the processor list. Each processor selection then rebuilds both bank lists from that data
 * as text of the form "Bank: <number>: <address>". The getters and setters cut the bank number and
 * address back out of that text, and selecting an end entry raises SelectionDone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Business.Entities;
using DataAccess.FileIO.Service.Parser;

namespace UIControls.source.View.UserControls
{
    public class ProcessorSelection : UserControl
    {
        /// <summary>
        /// Parsed file content; null until LoadProcessorInfo runs, and read again on every
        /// processor selection.
        /// </summary>
        private ProcessorInformation _processorInfo;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lbProcessor;
        private System.Windows.Forms.ListBox lbStartaddress;
        private System.Windows.Forms.ListBox lbEndaddress;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;

        public ProcessorSelection()
        {
            InitializeComponent();
        }

        public void LoadProcessorInfo(string path)
        {
            // Appends processor names without clearing lbProcessor, so a second call adds the
            // names again.
            var nFileReader = new ProcessorInformationFileReader(path);
            _processorInfo = nFileReader.ReadXmlDataFile();

            foreach (CpuInfo cpu in _processorInfo.Cpu)
            {
                lbProcessor.Items.Add(cpu.Name);
            }
        }

        public string GetSelectedProcessor()
        {
            return lbProcessor.SelectedItem.ToString();
        }

        public string GetSelectedStartaddress()
        {
            // The address is the text after the last space; for example, "Bank: 3: 8000" gives
            // "8000". This needs a selected item.
            return lbStartaddress.SelectedItem.ToString().Substring(lbStartaddress.SelectedItem.ToString().LastIndexOf(" ") + 1);
        }

        public string GetSelectedEndaddress()
        {
            return lbEndaddress.SelectedItem.ToString().Substring(lbEndaddress.SelectedItem.ToString().LastIndexOf(" ") + 1);
        }

        public string GetSelectedStartBank()
        {
            // The bank number runs from just after the first space to the last colon. In "Bank: 3:
            // 8000" it starts at 6 and the last colon is at 7, so the length is 1 and the result
            // is "3"; "Bank: 12: 8000" gives "12".
            int startBankIndex = lbStartaddress.SelectedItem.ToString().IndexOf(" ") + 1;
            int startBankLength = lbStartaddress.SelectedItem.ToString().LastIndexOf(":") - startBankIndex;

            return lbStartaddress.SelectedItem.ToString().Substring(startBankIndex, startBankLength);
        }

        public string GetSelectedEndBank()
        {
            int endBankIndex = lbEndaddress.SelectedItem.ToString().IndexOf(" ") + 1;
            int endBankLength = lbEndaddress.SelectedItem.ToString().LastIndexOf(":") - endBankIndex;

            return lbEndaddress.SelectedItem.ToString().Substring(endBankIndex, endBankLength);
        }

        public void SetSelectedProcessor(string processor)
        {
            // FindString matches a case-insensitive prefix and returns -1 when nothing matches.
            // Setting -1 clears the selection and, through the change handler, empties both bank
            // lists.
            lbProcessor.SelectedIndex = lbProcessor.FindString(processor);
        }

        public void SetSelectedStartaddress(string startAddress)
        {
            for (int i = 0; i < lbStartaddress.Items.Count; i++)
            {
                // Compares only the address part of each entry. The loop has no break, so the last
                // matching bank wins, and with no match the current selection stays.
                if (lbStartaddress.Items[i].ToString().Substring(lbStartaddress.Items[i].ToString().LastIndexOf(" ") + 1) == startAddress)
                {
                    lbStartaddress.SelectedIndex = i;
                }
            }
        }

        public void SetSelectedEndaddress(string endAddress)
        {
            for (int i = 0; i < lbEndaddress.Items.Count; i++)
            {
                if (lbEndaddress.Items[i].ToString().Substring(lbEndaddress.Items[i].ToString().LastIndexOf(" ") + 1) == endAddress)
                {
                    lbEndaddress.SelectedIndex = i;
                }
            }
        }

        private void lbProcessor_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbStartaddress.Items.Clear();
            lbEndaddress.Items.Clear();

            // Both bank lists are cleared before this check, so a deselected processor leaves them
            // empty.
            if (lbProcessor.SelectedItem == null)
                return;

            foreach (CpuInfo cpu in _processorInfo.Cpu)
            {
                if (cpu.Name == lbProcessor.SelectedItem.ToString())
                {
                    foreach (CpuBank bank in cpu.Bank)
                    {
                        // Substring(2) drops the leading "0x" of the file's addresses, for example
                        // "0x8000" becomes "8000"; the address getters and setters depend on this
                        // form.
                        lbStartaddress.Items.Add("Bank: " + bank.Number + ": " + bank.Start.Substring(2)); //cut of 0x
                        lbEndaddress.Items.Add("Bank: " + bank.Number + ": " + bank.End.Substring(2)); //cut of 0x
                    }

                    // Only the first CPU with a matching name is used.
                    break;
                }
            }

            if (lbStartaddress.Items.Count > 0)
                lbStartaddress.SelectedIndex = 0;
            // Selecting the first end entry raises lbEndaddress_SelectedIndexChanged, so choosing
            // a processor also fires SelectionDone.
            if (lbEndaddress.Items.Count > 0)
                lbEndaddress.SelectedIndex = 0;
        }

        public event EventHandler SelectionDone;

        private void lbEndaddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1, as with an empty or cleared list, raises nothing.
            if (lbEndaddress.SelectedIndex >= 0)
            {
                if (SelectionDone != null)
                {
                    SelectionDone(this, new EventArgs());
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessorSelection));
            this.lbProcessor = new System.Windows.Forms.ListBox();
            this.lbStartaddress = new System.Windows.Forms.ListBox();
            this.lbEndaddress = new System.Windows.Forms.ListBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // lbProcessor
            // 
            resources.ApplyResources(this.lbProcessor, "lbProcessor");
            this.lbProcessor.FormattingEnabled = true;
            this.lbProcessor.Name = "lbProcessor";
            this.lbProcessor.SelectedIndexChanged += new System.EventHandler(this.lbProcessor_SelectedIndexChanged);
            // 
            // lbStartaddress
            // 
            resources.ApplyResources(this.lbStartaddress, "lbStartaddress");
            this.lbStartaddress.FormattingEnabled = true;
            this.lbStartaddress.Name = "lbStartaddress";
            // 
            // lbEndaddress
            // 
            resources.ApplyResources(this.lbEndaddress, "lbEndaddress");
            this.lbEndaddress.FormattingEnabled = true;
            this.lbEndaddress.Name = "lbEndaddress";
            this.lbEndaddress.SelectedIndexChanged += new System.EventHandler(this.lbEndaddress_SelectedIndexChanged);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // ProcessorSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.lbEndaddress);
            this.Controls.Add(this.lbStartaddress);
            this.Controls.Add(this.lbProcessor);
            this.Name = "ProcessorSelection";
            this.ResumeLayout(false);
        }
    }
}
