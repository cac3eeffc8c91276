/*
 * Wraps a DotNetBar masked text box in a user control, exposes it as TextBox, and on validation
 * rejects text containing characters other than hex digits and spaces.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;

namespace UIControls
{
  public partial class MaskedTextBoxEx : UserControl
  {
    #region Constructor
    public MaskedTextBoxEx()
    {
      InitializeComponent();
    }
    #endregion

    #region Properties
    public DevComponents.DotNetBar.Controls.MaskedTextBoxAdv TextBox
    {
      get { return maskedTextBoxAdv1; }
    }
    #endregion

    #region Eventhandler
    private void OnValidatingTextBox(object sender, CancelEventArgs e)
    {
      // "1A 2f" and empty text pass; "1G" shows the warning and cancels validation.
      if (!Regex.IsMatch(TextBox.Text, "^[A-Fa-f0-9 ]*$"))
      {
        MessageBox.Show("Telegramm enthält ungültige Zeichen", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        e.Cancel = true;
      }
    }
    #endregion
  }
}
