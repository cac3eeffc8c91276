namespace UIControls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    public partial class CommunicationSelection
    {
			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.IContainer components = null;

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
			protected override void Dispose(bool disposing)
			{
				if (disposing && (components != null))
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			#region Component Designer generated code

			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this.itemContainer13 = new DevComponents.DotNetBar.ItemContainer();
				this.switchButtonItemUSB = new DevComponents.DotNetBar.SwitchButtonItem();
				this.switchButtonItemCOM = new DevComponents.DotNetBar.SwitchButtonItem();
				this.itemContainer15 = new DevComponents.DotNetBar.ItemContainer();
				this.comboBoxItemUSBPort = new DevComponents.DotNetBar.ComboBoxItem();
				this.comboBoxItemCOMPort = new DevComponents.DotNetBar.ComboBoxItem();
				this.SuspendLayout();
				// 
				// ribbonBar1
				// 
				this.AutoOverflowEnabled = true;
				this.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				this.ContainerControlProcessDialogKey = true;
				this.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.itemContainer13,
				this.itemContainer15});
				this.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
				this.Location = new System.Drawing.Point(0, 0);
				this.Name = "ribbonBar1";
				this.Size = new System.Drawing.Size(217, 84);
				this.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
				this.TabIndex = 0;
				this.Text = "Kommunikation";
				this.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				this.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// itemContainer13
				// 
				this.itemContainer13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				this.itemContainer13.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
				this.itemContainer13.Name = "itemContainer13";
				this.itemContainer13.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.switchButtonItemUSB,
				this.switchButtonItemCOM});
				this.itemContainer13.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// switchButtonItemUSB
				// 
				this.switchButtonItemUSB.Name = "switchButtonItemUSB";
				this.switchButtonItemUSB.Text = "USB";
				this.switchButtonItemUSB.ValueChanged += new System.EventHandler(this.switchButtonItemUSB_ValueChanged);
				// 
				// switchButtonItemCOM
				// 
				this.switchButtonItemCOM.Name = "switchButtonItemCOM";
				this.switchButtonItemCOM.Stretch = true;
				this.switchButtonItemCOM.Text = "COM";
				this.switchButtonItemCOM.ValueChanged += new System.EventHandler(this.switchButtonItemCOM_ValueChanged);
				// 
				// itemContainer15
				// 
				this.itemContainer15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				this.itemContainer15.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
				this.itemContainer15.Name = "itemContainer15";
				this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.comboBoxItemUSBPort,
				this.comboBoxItemCOMPort});
				this.itemContainer15.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// comboBoxItemUSBPort
				// 
				this.comboBoxItemUSBPort.ComboWidth = 100;
				this.comboBoxItemUSBPort.DropDownHeight = 106;
				this.comboBoxItemUSBPort.Name = "comboBoxItemUSBPort";
				this.comboBoxItemUSBPort.Text = "comboBoxItemUSBPort";
				this.comboBoxItemUSBPort.WatermarkText = "Adapter Seriennummer";
				this.comboBoxItemUSBPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxItemUSBPort_SelectedIndexChanged);
				// 
				// comboBoxItemCOMPort
				// 
				this.comboBoxItemCOMPort.DropDownHeight = 106;
				this.comboBoxItemCOMPort.Name = "comboBoxItemCOMPort";
				this.comboBoxItemCOMPort.Text = "comboBoxItemComPort";
				this.comboBoxItemCOMPort.WatermarkText = "Com Port";
				this.comboBoxItemCOMPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxItemCOMPort_SelectedIndexChanged);
				// 
				// CommunicationSelection
				// 
				this.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				this.Size = new System.Drawing.Size(220, 84);
				this.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				this.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				this.ResumeLayout(false);

			}

			#endregion

			private DevComponents.DotNetBar.ItemContainer itemContainer13;
			private DevComponents.DotNetBar.SwitchButtonItem switchButtonItemUSB;
			private DevComponents.DotNetBar.SwitchButtonItem switchButtonItemCOM;
			private DevComponents.DotNetBar.ItemContainer itemContainer15;
			private DevComponents.DotNetBar.ComboBoxItem comboBoxItemUSBPort;
			private DevComponents.DotNetBar.ComboBoxItem comboBoxItemCOMPort;
    }
}
