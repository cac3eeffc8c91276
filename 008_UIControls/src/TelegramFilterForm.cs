namespace UIControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    using Business.Entities;
    using Business.Entities.Extension;

    /// <summary>
    /// Defines a form to display the telegram filter with a set of telegrams which will display in a special coloring mode
    /// during communications in the protocol window.
    /// </summary>
    public partial class TelegramFilterForm : Office2007Form
    {
        private static readonly HashSet<Char> keyFilter = new HashSet<char> { '\b', ' ', 'X', 'x', '*' };

        private Business.Entities.TelegramFilter _filter;
        private byte[] _protocolMask;
        
        /// <summary>
        /// Initializes a new instance of the TelegramFilterForm class.
        /// </summary>
        /// <param name="filter">An object of <see cref="TelegramFilter"/> used to configure this form</param>
        public TelegramFilterForm(Business.Entities.TelegramFilter filter)
        {
            // test obligate argument
            if (filter == null) { throw new ArgumentNullException("filter"); }

            this.InitializeComponent();

            // initialize member of class
            this._filter = filter;
            this._protocolMask = null;
        }

        /// <summary>
        /// Handles the <see cref="System.Windows.Forms.Form.Load"/> event to 
        /// initialize the layout of this form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        private void OnLoad_TelegramFilterForm(object sender, EventArgs e)
        {
            this.btnRemoveTelegramFilter.Enabled = false;

            // initialize displaying colors and telegram
            this.cpbTextColor.SelectedColor = GlobalDataProvider.Instance.UserSettings.ProtocolWindowSettings.DefaultColor.DefaultTelegramFiltertextColor;
            
            if (this._filter != null && this._filter.Count > 0)
            {
                foreach (String key in this._filter.Keys)
                {
                    this.AddNewListViewItem(key, this._filter[key].Foreground, this._filter[key].Background);
                }
            }
        }

         /// <summary>
        /// Handles the <see cref="DevComponents.DotNetBar.ButtonItem.Click"/> event to 
        /// add a new telegram pattern to the list of telegram patterns with a given color.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        private void OnClick_btnAddTelegramFilter(object sender, EventArgs e)
        {
           // test new item is unique
            if (!this.lvCurrentTelegramFilter.Items.ContainsKey(this.tbTelegramFilter.Text.Trim()))
            {
                // test valid telegram pattern given
                if (tbTelegramFilter.Text.Trim().Length > 0)
                {
                    // add pattern with color to list
                    this.AddNewListViewItem(this.tbTelegramFilter.Text.Trim(), this.cpbTextColor.SelectedColor , this.cpbBackgroundColor.SelectedColor);
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="System.Windows.Forms.TextBoxBase.Validating"/> event to 
        /// validate the entered mask for new telegram filter patterns.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        private void OnValidating_mtbTelegramFilter(object sender, CancelEventArgs e)
        {
            // test for mask containing chars other then "Hex" or "*" or " " 
            if (!Regex.IsMatch(this.mtbTelegramFilter.Text, @"^[A-FXa-fx0-9 *]*$"))
            {
                // deny focus transaction
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Handles the <see cref="ToolStripItem.Click"/> event to 
        /// remove all selected entries of the list of telegram filter patterns.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        private void OnClick_btnRemoveTelegramFilter(object sender, EventArgs e)
        {
            // test selection existing
            if (this.lvCurrentTelegramFilter.SelectedItems.Count != 0)
            {
                this.lvCurrentTelegramFilter.BeginUpdate();

                // remove selected entries
                foreach (ListViewItem item in this.lvCurrentTelegramFilter.SelectedItems)
                {
                    this.lvCurrentTelegramFilter.Items.Remove(item);
                }

                this.lvCurrentTelegramFilter.EndUpdate();               
            }
        }

        /// <summary>
        /// Handles the <see cref="ColorPickerButton.SelectedColorChanged"/> event to 
        /// apply the selected color for new telegram filter text to the input mask.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        private void OnSelectedColorChanged_cpbTextColor(object sender, EventArgs e)
        {
            this.mtbTelegramFilter.ForeColor = this.cpbTextColor.SelectedColor;
            this.tbTelegramFilter.ForeColor = this.cpbTextColor.SelectedColor;
        }
        
        /// <summary>
        /// Handles the <see cref="ColorPickerButton.SelectedColorChanged"/> event to 
        /// apply the selected color as a new telegram filter background color to the input mask.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        private void OnSelectedColorChanged_cpbBackgroundColor(object sender, EventArgs e)
        {
            this.mtbTelegramFilter.BackColor = this.cpbBackgroundColor.SelectedColor;
            this.tbTelegramFilter.BackColor = this.cpbBackgroundColor.SelectedColor;
        }

        /// <summary>
        /// Handles the <see cref="DevComponents.DotNetBar.ButtonItem.Click"/> event to 
        /// sets the passed settings as new list of telegram filter patterns.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        private void OnClick_btnOK(object sender, EventArgs e)
        {
            this._filter.Clear();

            // rebind the settings of telegram filter
            foreach (ListViewItem item in this.lvCurrentTelegramFilter.Items)
            {
                this._filter.Add(item.Text, new ColorSettings { Background = item.BackColor, Foreground = item.ForeColor });
            }
        }

        /// <summary>
        /// Creates and adds a new SelectedItem to the list of telegram patterns with the specified color.
        /// </summary>
        /// <param name="text">The mask of new telegram pattern.</param>
        /// <param name="forecolor">The displaying color of telegram pattern.</param>
        /// <param name="backcolor">The background color of telegram pattern.</param>
        private void AddNewListViewItem(String text, Color forecolor, Color backcolor)
        {
            ListViewItem item = new ListViewItem();
            item.Text = text;
            item.Name = text;
            item.ForeColor = forecolor;
            item.BackColor = backcolor;

            this.lvCurrentTelegramFilter.Items.Add(item);
        }

        /// <summary>
        /// Handles the <see cref="ListView.SelectedIndexChanged"/> event to 
        /// change availability of button to remove selected entries.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        private void lvCurrentTelegramFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnRemoveTelegramFilter.Enabled = this.lvCurrentTelegramFilter.SelectedItems.Count != 0;
        }

        /// <summary>
        /// Handles the <see cref="Control.Validating"/> event to 
        /// validate the given useless chars for telegam pattern mask.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        private void tbTelegramFilter_Validating(object sender, CancelEventArgs e)
        {
            // test for mask containing chars other then "Hex" or "*" or " " 
            if (!Regex.IsMatch(this.tbTelegramFilter.Text, @"^[A-FXa-fx0-9 *]*$"))
            {
                // deny focus transaction
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Setzt die Maske des anzuzeigenden Telegrammfilters.
        /// </summary>
        internal void SetProtocolMask(byte[] p)
        {
            this._protocolMask = p;
            this.tbTelegramFilter.Text = p.ToHex(true);
        }

        /// <summary>
        /// Handles the <see cref="DevComponents.DotNetBar.ButtonItem.Click"/> event to 
        /// sets the passed settings as new list of telegram filter patterns.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        private void btnCommit_Click(object sender, EventArgs e)
        {
            this._filter.Clear();

            // rebind the settings of telegram filter
            foreach (ListViewItem item in this.lvCurrentTelegramFilter.Items)
            {
                this._filter.Add(item.Text, new ColorSettings { Background = item.BackColor, Foreground = item.ForeColor });
            }
        }

        private void tbTelegramFilter_KeyPress(Object sender, KeyPressEventArgs e)
        {
            if (!keyFilter.Contains(e.KeyChar))
            {
                e.Handled = !Uri.IsHexDigit(e.KeyChar);
            }
        }

        private void tbTelegramFilter_TextChanged(Object sender, EventArgs e)
        {
            Regex invalidChars = new Regex(@"[^0-9ABCDEFXabcdefx\s*]");
            MatchCollection matchChars = invalidChars.Matches(this.tbTelegramFilter.Text);

            String cleanString = invalidChars.Replace(this.tbTelegramFilter.Text, String.Empty);

            Int32 indexWildcard = cleanString.IndexOf("*", StringComparison.InvariantCulture);
            if (indexWildcard != -1)
            {
                this.tbTelegramFilter.Text = cleanString.Substring(0, indexWildcard + 1);
            }
            else if (!String.Equals(cleanString, this.tbTelegramFilter.Text, StringComparison.Ordinal))
            {
                this.tbTelegramFilter.Text = cleanString;
            }

            this.tbTelegramFilter.SelectionStart = this.tbTelegramFilter.Text.Length;
            this.tbTelegramFilter.SelectionLength = 0;  
        }
    }
}
