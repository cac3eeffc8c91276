/*
 * A dialog for editing the foreground and background colors of five trace entry types (Rx, Tx,
 * Nack, ChangedState, Info), which are held in the ColorFilter passed to the constructor. On load,
 * each preview label takes the colors already stored in the filter. Each of the ten color buttons
 * then copies the color picker's current SelectedColor into the matching filter entry and preview
 * label. The filter is changed in place at each click, so the caller sees the edits through its
 * own reference. A reset button restores the filter's defaults and refreshes all five labels,
 * while OK and Cancel only close the dialog with a DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Business.Entities;

namespace UIControls
{
	/// <summary>
	/// A modal dialog built on the DotNetBar Office2007Form base. Its state is the filter reference
	/// plus the designer-created controls, and it reads the global user settings only for fallback
	/// colors.
	/// </summary>
	public class TraceColorSelectorForm : Office2007Form
	{
        /// <summary>
        /// The caller's filter, edited directly. The load handler, every color button and the reset
        /// button all read or write this one object, and the form keeps no separate working copy.
        /// </summary>
        private ColorFilter _colorFilter;

        #region NonPublicMembers
        /// <summary>
        /// The designer component container. It is released in Dispose only when disposing is true
        /// and it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblRx;
        private System.Windows.Forms.Label lblTx;
        private System.Windows.Forms.Label lblNack;
        private System.Windows.Forms.Label lblStateChange;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnForeRx;
        private System.Windows.Forms.Button btnBackRx;
        private System.Windows.Forms.Button btnForeTx;
        private System.Windows.Forms.Button btnBackTx;
        private System.Windows.Forms.Button btnForeNack;
        private System.Windows.Forms.Button btnBackNack;
        private System.Windows.Forms.Button btnForeStateChange;
        private System.Windows.Forms.Button btnBackStateChange;
        private System.Windows.Forms.Button btnForeInfo;
        private System.Windows.Forms.Button btnBackInfo;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel; 
        private System.Windows.Forms.Button btnResetToDefaultSettings;
        /// <summary>
        /// The source of every chosen color. Each color button reads SelectedColor at click time,
        /// so the user picks a color first and then clicks the Schrift or Hintergrund button for
        /// the row.
        /// </summary>
        private DevComponents.DotNetBar.ColorPickers.ColorCombControl colorCombControl;
        #endregion NonPublicMembers

        #region PublicMethods
        /// <summary>
        /// The controls are built before the filter is stored. The filter is first read in the Load
        /// event, so the order of these two lines does not affect the initial label colors.
        /// </summary>
        public TraceColorSelectorForm(ColorFilter colorFilter)
        {
            InitializeComponent();
            _colorFilter = colorFilter;
        }
        #endregion PublicMethods

        #region EventHandling
        /// <summary>
        /// Runs on the Load event, which is wired at the end of InitializeComponent. Each of the
        /// five types is checked on its own: a label changes only when the filter is not null and
        /// has an entry for that type, and otherwise it keeps the designer's default colors.
        /// Example: a filter holding only Rx and Info colors the RX and INFO labels and leaves TX,
        /// NACK and STATUS unchanged.
        /// </summary>
        private void OnLoad_TraceColorSelectorForm(object sender, EventArgs e)
        {
            if (_colorFilter != null && _colorFilter.ContainsKey(ProtocolServiceType.Rx))
            {
                this.lblRx.BackColor = _colorFilter[ProtocolServiceType.Rx].Background;
                this.lblRx.ForeColor = _colorFilter[ProtocolServiceType.Rx].Foreground;
            }

            if (_colorFilter != null && _colorFilter.ContainsKey(ProtocolServiceType.Tx))
            {
                this.lblTx.BackColor = _colorFilter[ProtocolServiceType.Tx].Background;
                this.lblTx.ForeColor = _colorFilter[ProtocolServiceType.Tx].Foreground;
            }

            if (_colorFilter != null && _colorFilter.ContainsKey(ProtocolServiceType.Nack))
            {
                this.lblNack.BackColor = _colorFilter[ProtocolServiceType.Nack].Background;
                this.lblNack.ForeColor = _colorFilter[ProtocolServiceType.Nack].Foreground;
            }

            if (_colorFilter != null && _colorFilter.ContainsKey(ProtocolServiceType.ChangedState))
            {
                this.lblStateChange.BackColor = _colorFilter[ProtocolServiceType.ChangedState].Background;
                this.lblStateChange.ForeColor = _colorFilter[ProtocolServiceType.ChangedState].Foreground;
            }

            if (_colorFilter != null && _colorFilter.ContainsKey(ProtocolServiceType.Info))
            {
                this.lblInfo.BackColor = _colorFilter[ProtocolServiceType.Info].Background;
                this.lblInfo.ForeColor = _colorFilter[ProtocolServiceType.Info].Foreground;
            }
        }

        /// <summary>
        /// The shared Click handler for all ten color buttons. It picks its target by the sender's
        /// Name, so each case string must match a Name assigned in InitializeComponent, and a name
        /// with no matching case does nothing. Unlike the load handler, it does not test
        /// _colorFilter for null, so a filter must be supplied before these buttons are used.
        /// </summary>
        private void OnClick_button(Object sender, EventArgs e)
        {
            // Casts the sender to Button, the only type whose Click events are wired to this
            // handler.
            string buttonName = (sender as Button).Name;

            switch (buttonName)
            {
                case "btnForeRx":
                    // With an existing entry, only the clicked channel changes and the other
                    // channel keeps its stored value.
                    if (_colorFilter.ContainsKey(ProtocolServiceType.Rx))
                    {
                        ColorSettings colorSettings = _colorFilter[ProtocolServiceType.Rx];
                        colorSettings.Foreground = this.colorCombControl.SelectedColor;
                        // Assigning the settings back under the same key keeps the filter correct
                        // whether the indexer returns a copy or the stored instance.
                        _colorFilter[ProtocolServiceType.Rx] = colorSettings;
                    }
                    else
                    {
                        // With no entry yet, a new one is created. The clicked channel gets the
                        // picked color, and the other channel is filled from the global defaults
                        // so that the entry is complete.
                        ColorSettings colorSettings = new ColorSettings();
                        colorSettings.Foreground = this.colorCombControl.SelectedColor;
                        // Every foreground case fills the missing background with the same shared
                        // DefaultBackgroundColor, whatever the type.
                        colorSettings.Background = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultBackgroundColor;
                        _colorFilter[ProtocolServiceType.Rx] = colorSettings;
                    }

                    // The preview label is set straight from the picker, so it matches the color
                    // just stored in the filter.
                    this.lblRx.ForeColor = this.colorCombControl.SelectedColor;
                    break;

                // The background cases mirror the foreground ones with the channels swapped.
                case "btnBackRx":
                    if (_colorFilter.ContainsKey(ProtocolServiceType.Rx))
                    {
                        ColorSettings colorSettings = _colorFilter[ProtocolServiceType.Rx];
                        colorSettings.Background = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Rx] = colorSettings;
                    }
                    else
                    {
                        ColorSettings colorSettings = new ColorSettings();
                        // The missing foreground comes from a per-type default text color, here
                        // the RX one, and each background case uses its own type's default (TX,
                        // NAck, StatusChanged, Info). Example: with no Rx entry and red selected,
                        // this stores Foreground = DefaultRXTextColor and Background = red, then
                        // paints the RX label background red.
                        colorSettings.Foreground = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultRXTextColor;
                        colorSettings.Background = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Rx] = colorSettings;
                    }

                    this.lblRx.BackColor = this.colorCombControl.SelectedColor;
                    break;

                case "btnForeTx":
                    if (_colorFilter.ContainsKey(ProtocolServiceType.Tx))
                    {
                        ColorSettings colorSettings = _colorFilter[ProtocolServiceType.Tx];
                        colorSettings.Foreground = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Tx] = colorSettings;
                    }
                    else
                    {
                        ColorSettings colorSettings = new ColorSettings();
                        colorSettings.Foreground = this.colorCombControl.SelectedColor;
                        colorSettings.Background = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultBackgroundColor;
                        _colorFilter[ProtocolServiceType.Tx] = colorSettings;
                    }

                    this.lblTx.ForeColor = this.colorCombControl.SelectedColor;
                    break;

                case "btnBackTx":
                    if (_colorFilter.ContainsKey(ProtocolServiceType.Tx))
                    {
                        ColorSettings colorSettings = _colorFilter[ProtocolServiceType.Tx];
                        colorSettings.Background = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Tx] = colorSettings;
                    }
                    else
                    {
                        ColorSettings colorSettings = new ColorSettings();
                        colorSettings.Foreground = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultTXTextColor;
                        colorSettings.Background = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Tx] = colorSettings;
                    }

                    this.lblTx.BackColor = this.colorCombControl.SelectedColor;
                    break;

                // The Nack, ChangedState and Info cases repeat the Rx and Tx pattern, differing
                // only in key, label and default text color. A further type would need its own
                // label, two buttons, two cases here, a Load branch and a line pair in the reset
                // handler.
                case "btnForeNack":
                    if (_colorFilter.ContainsKey(ProtocolServiceType.Nack))
                    {
                        ColorSettings colorSettings = _colorFilter[ProtocolServiceType.Nack];
                        colorSettings.Foreground = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Nack] = colorSettings;
                    }
                    else
                    {
                        ColorSettings colorSettings = new ColorSettings();
                        colorSettings.Foreground = this.colorCombControl.SelectedColor;
                        colorSettings.Background = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultBackgroundColor;
                        _colorFilter[ProtocolServiceType.Nack] = colorSettings;
                    }

                    this.lblNack.ForeColor = this.colorCombControl.SelectedColor;
                    break;


                case "btnBackNack":
                    if (_colorFilter.ContainsKey(ProtocolServiceType.Nack))
                    {
                        ColorSettings colorSettings = _colorFilter[ProtocolServiceType.Nack];
                        colorSettings.Background = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Nack] = colorSettings;
                    }
                    else
                    {
                        ColorSettings colorSettings = new ColorSettings();
                        colorSettings.Foreground = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultNAckTextColor;
                        colorSettings.Background = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Nack] = colorSettings;
                    }

                    this.lblNack.BackColor = this.colorCombControl.SelectedColor;
                    break;

                case "btnForeStateChange":
                    if (_colorFilter.ContainsKey(ProtocolServiceType.ChangedState))
                    {
                        ColorSettings colorSettings = _colorFilter[ProtocolServiceType.ChangedState];
                        colorSettings.Foreground = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.ChangedState] = colorSettings;
                    }
                    else
                    {
                        ColorSettings colorSettings = new ColorSettings();
                        colorSettings.Foreground = this.colorCombControl.SelectedColor;
                        colorSettings.Background = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultBackgroundColor;
                        _colorFilter[ProtocolServiceType.ChangedState] = colorSettings;
                    }

                    this.lblStateChange.ForeColor = this.colorCombControl.SelectedColor;
                    break;

                case "btnBackStateChange":
                    if (_colorFilter.ContainsKey(ProtocolServiceType.ChangedState))
                    {
                        ColorSettings colorSettings = _colorFilter[ProtocolServiceType.ChangedState];
                        colorSettings.Background = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.ChangedState] = colorSettings;
                    }
                    else
                    {
                        ColorSettings colorSettings = new ColorSettings();
                        colorSettings.Foreground = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultStatusChangedTextColor;
                        colorSettings.Background = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.ChangedState] = colorSettings;
                    }

                    this.lblStateChange.BackColor = this.colorCombControl.SelectedColor;
                    break;


                case "btnForeInfo":
                    if (_colorFilter.ContainsKey(ProtocolServiceType.Info))
                    {
                        ColorSettings colorSettings = _colorFilter[ProtocolServiceType.Info];
                        colorSettings.Foreground = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Info] = colorSettings;
                    }
                    else
                    {
                        ColorSettings colorSettings = new ColorSettings();
                        colorSettings.Foreground = this.colorCombControl.SelectedColor;
                        colorSettings.Background = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultBackgroundColor;
                        _colorFilter[ProtocolServiceType.Info] = colorSettings;
                    }

                    this.lblInfo.ForeColor = this.colorCombControl.SelectedColor;
                    break;

                case "btnBackInfo":
                    if (_colorFilter.ContainsKey(ProtocolServiceType.Info))
                    {
                        ColorSettings colorSettings = _colorFilter[ProtocolServiceType.Info];
                        colorSettings.Background = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Info] = colorSettings;
                    }
                    else
                    {
                        ColorSettings colorSettings = new ColorSettings();
                        colorSettings.Foreground = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultInfoTextColor;
                        colorSettings.Background = this.colorCombControl.SelectedColor;
                        _colorFilter[ProtocolServiceType.Info] = colorSettings;
                    }

                    this.lblInfo.BackColor = this.colorCombControl.SelectedColor;
                    break;
            }  
        }
        
        /// <summary>
        /// The Click handler for the reset button. It lets the filter restore its own defaults,
        /// then repaints all five labels from the result.
        /// </summary>
        private void OnClick_btnResetToDefaultSettings(object sender, EventArgs e)
        {
            _colorFilter.SetDefaultColors();

            // These reads use the indexer without ContainsKey, so they rely on SetDefaultColors
            // leaving an entry for each of the five types. The order of the label updates does not
            // matter.
            this.lblInfo.ForeColor = _colorFilter[ProtocolServiceType.Info].Foreground;
            this.lblInfo.BackColor = _colorFilter[ProtocolServiceType.Info].Background;
            this.lblNack.ForeColor = _colorFilter[ProtocolServiceType.Nack].Foreground;
            this.lblNack.BackColor = _colorFilter[ProtocolServiceType.Nack].Background;
            this.lblRx.ForeColor = _colorFilter[ProtocolServiceType.Rx].Foreground;
            this.lblRx.BackColor = _colorFilter[ProtocolServiceType.Rx].Background;
            this.lblTx.ForeColor = _colorFilter[ProtocolServiceType.Tx].Foreground;
            this.lblTx.BackColor = _colorFilter[ProtocolServiceType.Tx].Background;
            this.lblStateChange.ForeColor = _colorFilter[ProtocolServiceType.ChangedState].Foreground;
            this.lblStateChange.BackColor = _colorFilter[ProtocolServiceType.ChangedState].Background;
        }
        #endregion EventHandling


        #region NonPublicMethods

        #region IDisposeMethods
        /// <summary>
        /// The standard Windows Forms dispose pattern. Components are released only on an explicit
        /// Dispose (disposing true), and the base form is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion IDisposeMethods

        #region Designer generated code

        /// <summary>
        /// Builds the layout: labels down the left at x 12, buttons in two columns at x 204 and
        /// 295, and the picker at x 391. Each color button's Name equals its field name, which
        /// OnClick_button depends on, and all ten share that handler. The reset button and the
        /// form's Load event get their own handlers. OK and Cancel carry DialogResult values and
        /// serve as AcceptButton and CancelButton, so when the dialog is shown modally, Enter and
        /// Escape close it with those results.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TraceColorSelectorForm));
            this.lblRx = new System.Windows.Forms.Label();
            this.lblTx = new System.Windows.Forms.Label();
            this.lblNack = new System.Windows.Forms.Label();
            this.lblStateChange = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnForeRx = new System.Windows.Forms.Button();
            this.btnBackRx = new System.Windows.Forms.Button();
            this.btnForeTx = new System.Windows.Forms.Button();
            this.btnBackTx = new System.Windows.Forms.Button();
            this.btnForeNack = new System.Windows.Forms.Button();
            this.btnBackNack = new System.Windows.Forms.Button();
            this.btnForeStateChange = new System.Windows.Forms.Button();
            this.btnBackStateChange = new System.Windows.Forms.Button();
            this.btnForeInfo = new System.Windows.Forms.Button();
            this.btnBackInfo = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnResetToDefaultSettings = new System.Windows.Forms.Button();
            this.colorCombControl = new DevComponents.DotNetBar.ColorPickers.ColorCombControl();
            this.SuspendLayout();
            // 
            // lblRx
            // 
            this.lblRx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRx.Location = new System.Drawing.Point(12, 18);
            this.lblRx.Name = "lblRx";
            this.lblRx.Size = new System.Drawing.Size(166, 35);
            this.lblRx.TabIndex = 0;
            this.lblRx.Text = "RX RX RX";
            this.lblRx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTx
            // 
            this.lblTx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTx.Location = new System.Drawing.Point(12, 63);
            this.lblTx.Name = "lblTx";
            this.lblTx.Size = new System.Drawing.Size(166, 35);
            this.lblTx.TabIndex = 1;
            this.lblTx.Text = "TX TX TX";
            this.lblTx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNack
            // 
            this.lblNack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNack.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNack.Location = new System.Drawing.Point(12, 108);
            this.lblNack.Name = "lblNack";
            this.lblNack.Size = new System.Drawing.Size(166, 35);
            this.lblNack.TabIndex = 2;
            this.lblNack.Text = "NACK";
            this.lblNack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStateChange
            // 
            this.lblStateChange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStateChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStateChange.Location = new System.Drawing.Point(12, 152);
            this.lblStateChange.Name = "lblStateChange";
            this.lblStateChange.Size = new System.Drawing.Size(166, 35);
            this.lblStateChange.TabIndex = 3;
            this.lblStateChange.Text = "STATUS";
            this.lblStateChange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfo
            // 
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(12, 199);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(166, 35);
            this.lblInfo.TabIndex = 4;
            this.lblInfo.Text = "INFO";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnForeRx
            // 
            this.btnForeRx.Location = new System.Drawing.Point(204, 25);
            this.btnForeRx.Name = "btnForeRx";
            this.btnForeRx.Size = new System.Drawing.Size(75, 23);
            this.btnForeRx.TabIndex = 5;
            this.btnForeRx.Text = "Schrift";
            this.btnForeRx.UseVisualStyleBackColor = true;
            this.btnForeRx.Click += new System.EventHandler(this.OnClick_button);
            // 
            // btnBackRx
            // 
            this.btnBackRx.Location = new System.Drawing.Point(295, 25);
            this.btnBackRx.Name = "btnBackRx";
            this.btnBackRx.Size = new System.Drawing.Size(75, 23);
            this.btnBackRx.TabIndex = 6;
            this.btnBackRx.Text = "Hintergrund";
            this.btnBackRx.UseVisualStyleBackColor = true;
            this.btnBackRx.Click += new System.EventHandler(this.OnClick_button);
            // 
            // btnForeTx
            // 
            this.btnForeTx.Location = new System.Drawing.Point(204, 70);
            this.btnForeTx.Name = "btnForeTx";
            this.btnForeTx.Size = new System.Drawing.Size(75, 23);
            this.btnForeTx.TabIndex = 7;
            this.btnForeTx.Text = "Schrift";
            this.btnForeTx.UseVisualStyleBackColor = true;
            this.btnForeTx.Click += new System.EventHandler(this.OnClick_button);
            // 
            // btnBackTx
            // 
            this.btnBackTx.Location = new System.Drawing.Point(295, 70);
            this.btnBackTx.Name = "btnBackTx";
            this.btnBackTx.Size = new System.Drawing.Size(75, 23);
            this.btnBackTx.TabIndex = 8;
            this.btnBackTx.Text = "Hintergrund";
            this.btnBackTx.UseVisualStyleBackColor = true;
            this.btnBackTx.Click += new System.EventHandler(this.OnClick_button);
            // 
            // btnForeNack
            // 
            this.btnForeNack.Location = new System.Drawing.Point(204, 115);
            this.btnForeNack.Name = "btnForeNack";
            this.btnForeNack.Size = new System.Drawing.Size(75, 23);
            this.btnForeNack.TabIndex = 9;
            this.btnForeNack.Text = "Schrift";
            this.btnForeNack.UseVisualStyleBackColor = true;
            this.btnForeNack.Click += new System.EventHandler(this.OnClick_button);
            // 
            // btnBackNack
            // 
            this.btnBackNack.Location = new System.Drawing.Point(295, 115);
            this.btnBackNack.Name = "btnBackNack";
            this.btnBackNack.Size = new System.Drawing.Size(75, 23);
            this.btnBackNack.TabIndex = 10;
            this.btnBackNack.Text = "Hintergrund";
            this.btnBackNack.UseVisualStyleBackColor = true;
            this.btnBackNack.Click += new System.EventHandler(this.OnClick_button);
            // 
            // btnForeStateChange
            // 
            this.btnForeStateChange.Location = new System.Drawing.Point(204, 159);
            this.btnForeStateChange.Name = "btnForeStateChange";
            this.btnForeStateChange.Size = new System.Drawing.Size(75, 23);
            this.btnForeStateChange.TabIndex = 11;
            this.btnForeStateChange.Text = "Schrift";
            this.btnForeStateChange.UseVisualStyleBackColor = true;
            this.btnForeStateChange.Click += new System.EventHandler(this.OnClick_button);
            // 
            // btnBackStateChange
            // 
            this.btnBackStateChange.Location = new System.Drawing.Point(295, 159);
            this.btnBackStateChange.Name = "btnBackStateChange";
            this.btnBackStateChange.Size = new System.Drawing.Size(75, 23);
            this.btnBackStateChange.TabIndex = 12;
            this.btnBackStateChange.Text = "Hintergrund";
            this.btnBackStateChange.UseVisualStyleBackColor = true;
            this.btnBackStateChange.Click += new System.EventHandler(this.OnClick_button);
            // 
            // btnForeInfo
            // 
            this.btnForeInfo.Location = new System.Drawing.Point(204, 206);
            this.btnForeInfo.Name = "btnForeInfo";
            this.btnForeInfo.Size = new System.Drawing.Size(75, 23);
            this.btnForeInfo.TabIndex = 13;
            this.btnForeInfo.Text = "Schrift";
            this.btnForeInfo.UseVisualStyleBackColor = true;
            this.btnForeInfo.Click += new System.EventHandler(this.OnClick_button);
            // 
            // btnBackInfo
            // 
            this.btnBackInfo.Location = new System.Drawing.Point(295, 206);
            this.btnBackInfo.Name = "btnBackInfo";
            this.btnBackInfo.Size = new System.Drawing.Size(75, 23);
            this.btnBackInfo.TabIndex = 14;
            this.btnBackInfo.Text = "Hintergrund";
            this.btnBackInfo.UseVisualStyleBackColor = true;
            this.btnBackInfo.Click += new System.EventHandler(this.OnClick_button);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(204, 282);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 15;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(295, 282);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnResetToDefaultSettings
            // 
            this.btnResetToDefaultSettings.Location = new System.Drawing.Point(12, 247);
            this.btnResetToDefaultSettings.Name = "btnResetToDefaultSettings";
            this.btnResetToDefaultSettings.Size = new System.Drawing.Size(120, 23);
            this.btnResetToDefaultSettings.TabIndex = 17;
            this.btnResetToDefaultSettings.Text = "Standardeinstelungen";
            this.btnResetToDefaultSettings.UseVisualStyleBackColor = true;
            this.btnResetToDefaultSettings.Click += new System.EventHandler(this.OnClick_btnResetToDefaultSettings);
            // 
            // colorCombControl
            // 
            this.colorCombControl.Location = new System.Drawing.Point(391, 18);
            this.colorCombControl.Name = "colorCombControl";
            this.colorCombControl.Size = new System.Drawing.Size(229, 286);
            this.colorCombControl.TabIndex = 18;
            // 
            // TraceColorSelectorForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(638, 322);
            this.Controls.Add(this.colorCombControl);
            this.Controls.Add(this.btnResetToDefaultSettings);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnBackInfo);
            this.Controls.Add(this.btnForeInfo);
            this.Controls.Add(this.btnBackStateChange);
            this.Controls.Add(this.btnForeStateChange);
            this.Controls.Add(this.btnBackNack);
            this.Controls.Add(this.btnForeNack);
            this.Controls.Add(this.btnBackTx);
            this.Controls.Add(this.btnForeTx);
            this.Controls.Add(this.btnBackRx);
            this.Controls.Add(this.btnForeRx);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblStateChange);
            this.Controls.Add(this.lblNack);
            this.Controls.Add(this.lblTx);
            this.Controls.Add(this.lblRx);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "TraceColorSelectorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Farbfilterauswahl";
            this.Load += new System.EventHandler(this.OnLoad_TraceColorSelectorForm);
            this.ResumeLayout(false);

        }
        #endregion Designer generated code

        #endregion NonPublicMethods
    }
}
