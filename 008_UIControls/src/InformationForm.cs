/*
 * A small fixed-size, topmost dialog that shows a title and a description with either a single OK
 * button or a No/Yes pair. The constructors fill the two labels and hide the second button.
 * SetYesNoSelection switches between the two layouts and sets the DialogResult that each button
 * returns to ShowDialog.
 */
using System.Windows.Forms;
using Business.MultiLanguage.Properties;

namespace UIControls
{
    /// <summary>
    /// Simply display like a message box windows form
    /// </summary>
    public partial class InformationForm : Form
    {

        public InformationForm()
        {
            InitializeComponent();
            // buttonX2 sits at the bottom left and is shown only in the yes/no layout.
            this.buttonX2.Visible = false;
        }
        
        public InformationForm(string title,string description)
            : this()
        {
            
            label_Title.Text = title; 
            label_Description.Text = description;
        }

        /// <summary>
        /// Simply switches the ok button to yes or no
        /// </summary>
        /// <param name="set">Yes/No = true, Ok = false</param>
        public void SetYesNoSelection(bool set)
        {
            if (set)
            {
                // buttonX1, at the bottom right, becomes No, and the revealed left button becomes
                // Yes.
                this.buttonX1.Text = Resource_CommonTranslation.IDS_NO;
                buttonX1.DialogResult = DialogResult.No;
                this.buttonX2.Visible=true;
                this.buttonX2.DialogResult = DialogResult.Yes;
                this.buttonX2.Text = Resource_CommonTranslation.IDS_YES;
            }
            else
            {
                this.buttonX1.Text = "OK";
                this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.buttonX2.Visible = false;
            }
        }
    }
}
