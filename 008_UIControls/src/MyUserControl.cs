/*
 * A base Windows Forms control that lives either in a floating child form or inside a DotNetBar
 * dock panel, and moves between them whenever DialogType changes. One shared Command holds the
 * visibility state: executing it flips Checked, shows or hides whichever host is active, then
 * raises VisibleChanged. Saved WindowSettings restore location, size and mode, and apply a hidden
 * state by executing the command once. Closing the child form is turned into a hide through the
 * same command. Assigning DonglePresent raises DongleStateChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Business.Entities;
using Business.Jobs;
using Business.MultiLanguage;
using DataAccess.Dongle;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Diagnostics.CodeAnalysis;

namespace UIControls
{
    public class MyUserControl : UserControl, IUserControlProperties
    {
        /// <summary>
        /// Defaults to true, so DonglePresent reports the stored donglePresent flag unless the
        /// requirement is switched off.
        /// </summary>
        private bool dongleRequired = true;

        private bool donglePresent;

        // Dialog specific properties everything is initialized to be of type window, since this is most of the time the case
        private string _dialogName = string.Empty;
        /// <summary>
        /// The constructor resets this to DialogType.Null. The first assignment of Window or
        /// Docking through DialogType is therefore a real change, and it moves the control into its
        /// host.
        /// </summary>
        private DialogType _dialogType = DialogType.Window;
        private Image _dialogImage;
        private PanelDockContainer _panelDockContainer;
        private Icon _dialogIcon;
        /// <summary>
        /// Checked holds the current visibility of the panel and starts true. Every show or hide
        /// goes through Execute, which toggles it.
        /// </summary>
        private readonly Command _commandVisibilty;


        // Auto created code from VisualStudio
        private IContainer components;

        private ContextMenuBar contextMenuBar1;

        private ButtonItem ContextMenuWindowState;

        private ButtonItem buttonItemMDI;

        private ButtonItem buttonItemDocking;


        // Data provider of the user control
        protected dynamic dataProvider { get; set; }

        // User control is only usable with valid dongle, so a dongle needed check is there
        public bool DongleRequired
        {
            get { return dongleRequired; }
            set { dongleRequired = value; }
        }

        // Public properties for dynamic MDI Child placement
        public Point MDILocation
        {
            // Reads and writes the child form created in the constructor, so this also works while
            // the control is docked.
            get { return MDIDialog.Location; }
            set { MDIDialog.Location = value; }
        }

        public Size MDISize
        {
            get { return MDIDialog.Size; }
            set { MDIDialog.Size = value; }
        }

        // Property if user control is active also checks if dongle is needed
        public bool DonglePresent
        {
            // For example, with dongleRequired false this returns true even when donglePresent is
            // false.
            get { return (!dongleRequired) || (donglePresent); }
            set
            {
                donglePresent = value;
                // Raised on every assignment, even when the value does not change.
                OnDongleStateChanged();
            }
        }

        protected override void Select(bool directed, bool forward)
        {
            base.Select(directed, forward);

            // The child form is hidden while docked, so focus is only forwarded in window mode.
            if (MDIDialog.Visible)
                MDIDialog.Focus();
        }      

        public event EventHandler VisibleChanged;

        public event EventHandler DongleStateChanged;

        private void OnDongleStateChanged()
        {
            if (DongleStateChanged != null) DongleStateChanged(this, new EventArgs());
        }

        public void UserControlMouseClick(object sender, MouseEventArgs e)
        {
            if (MDIDialog.Visible)
                MDIDialog.Focus();
        }

        [Browsable(false)]
        public ComboItem MyComboItem { get; private set; }

        [Browsable(false)]
        public AbstractJob Job { get; set; }

        #region Loading und Saving of Profiles

        // Save settings on position, visibility and unfloat state
        protected void SaveSettings(WindowSettings windowSettings)
        {
            // Visibility is taken from the command rather than from a form, so it is recorded the
            // same way in both modes.
            windowSettings.IsVisible = CommandVisibilty.Checked;
            windowSettings.DialogType = DialogType;
            windowSettings.WindowLocation = MDIDialog.Location;
            windowSettings.WindowSize = MDIDialog.Size;
        }

        // Load settings on position, visibility and unfloat state
        public virtual void LoadSettings()
        {
        }

        protected void LoadSettings(WindowSettings windowSettings)
        {
            // Location and size are applied before DialogType, so ActivateMDIChild shows the form
            // at the stored place.
            MDIDialog.Location = new Point(windowSettings.WindowLocation.X, windowSettings.WindowLocation.Y);
            MDIDialog.Size = new Size(windowSettings.WindowSize.Width, windowSettings.WindowSize.Height);
            DialogType = windowSettings.DialogType;

            if (windowSettings.IsVisible != CommandVisibilty.Checked)
            {
                // Execute toggles Checked, so it is only called when the stored visibility differs
                // from the current state.
                CommandVisibilty.Execute();
            }
            Refresh();
        }

        #endregion

        public void ShowContextMenu()
        {
            // Null means the control is not yet placed in any host, so there is no menu to show.
            if (DialogType == DialogType.Null)
                return;

            switch (DialogType)
            {
                case DialogType.Window:
                    // SubItems[0] is buttonItemMDI and SubItems[1] is buttonItemDocking, in the
                    // order added in InitializeComponent. The item for the current mode is
                    // disabled.
                    ContextMenuWindowState.SubItems[0].Enabled = false;
                    ContextMenuWindowState.SubItems[1].Enabled = true;
                    break;
                case DialogType.Docking:
                    ContextMenuWindowState.SubItems[0].Enabled = true;
                    ContextMenuWindowState.SubItems[1].Enabled = false;
                    break;
            }

            ContextMenuWindowState.Displayed = false;
            // MousePosition is in screen coordinates, so the menu opens at the cursor.
            ContextMenuWindowState.Popup(MousePosition);
        }

        public MyUserControl()
        {
            InitializeComponent();
            dataProvider = null;

            // Both clicks go through the DialogType setter, which moves the control into the
            // chosen host.
            buttonItemDocking.Click += delegate { DialogType = DialogType.Docking; };
            buttonItemMDI.Click += delegate { DialogType = DialogType.Window; };

            // Init global command for visibility handling
            _commandVisibilty = new Command {Checked = true};
            _commandVisibilty.Executed += CommandVisibiltyOnExecuted;

            // Create the MDI child window with a default size
            MDIDialog = new BaseChildForm {Size = new Size(300, 300)};
            // Writing the field bypasses the setter, so nothing is hosted or shown yet.
            _dialogType = DialogType.Null;

            // Create dynamic combo item for main settings combo box
            MyComboItem = new ComboItem(DialogName, DialogImage) {Tag=this};
        }

        protected Icon MakeIcon(Image img, int size, bool keepAspectRatio)
        {
            int width = size, height = size;
            if (keepAspectRatio && img.Width > 0 && img.Height > 0)
            {
                if (img.Width >= img.Height)
                    height = Math.Max(1, size * img.Height / img.Width);
                else
                    width = Math.Max(1, size * img.Width / img.Height);
            }

            using (var bmp = new Bitmap(img, width, height))
            {
                // SetResolution changes only the DPI metadata; the pixel size comes from the
                // scaled bitmap.
                bmp.SetResolution(size, size);

                var hIcon = bmp.GetHicon();
                try
                {
                    using (var tmp = Icon.FromHandle(hIcon))
                        return (Icon)tmp.Clone();
                }
                finally
                {
                    // Only Windows hands out a native icon handle that must be destroyed.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                        DestroyIcon(hIcon);
                }
            }
        }

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        #region Laden/Anzeigen von Benutzer-Steuerelementen

        [Browsable(false)]
        public Command CommandVisibilty
        {
            get { return _commandVisibilty; }
        }

        private void CommandVisibiltyOnExecuted(object sender, EventArgs eventArgs)
        {
            // Checked is flipped first, so the new value is what the active host receives.
            _commandVisibilty.Checked = !_commandVisibilty.Checked;
            // In Null mode only the flag flips and the event fires.
            switch (_dialogType)
            {
                case DialogType.Window:
                    if (MDIDialog != null)
                        MDIDialog.Visible = _commandVisibilty.Checked;
                    break;
                case DialogType.Docking:
                    if (PanelDockContainer != null && PanelDockContainer.DockContainerItem != null)
                        BarUtilities.SetDockContainerVisible(PanelDockContainer.DockContainerItem, _commandVisibilty.Checked);
                    break;
            }

            // Raising visible event, so that ui updates can happen 
            if (VisibleChanged != null) VisibleChanged(this, new EventArgs());
        }

        [Browsable(false)]
        public PanelDockContainer PanelDockContainer
        {
            get { return _panelDockContainer; }
            set
            {
                _panelDockContainer = value;

                if (_panelDockContainer == null)
                    return;

                if (_panelDockContainer.DockContainerItem == null)
                    return;

                _panelDockContainer.DockContainerItem.Image = DialogImage;
                // Giving the dock item the same command lets its own close and show actions drive
                // the shared visibility state.
                _panelDockContainer.DockContainerItem.Command = CommandVisibilty;
            }
        }

        public string DialogName
        {
            get { return _dialogName; }
            set
            {
                _dialogName = value;
                // Relies on MyComboItem, which the constructor creates.
                MyComboItem.Text = value;

                if (_panelDockContainer == null)
                    return;

                if (_panelDockContainer.DockContainerItem == null)
                    return;

                _panelDockContainer.DockContainerItem.Text = value;
            }
        }

        public virtual Icon DialogIcon
        {
            get { return _dialogIcon; }
            set
            {
                _dialogIcon = value;

                if (PanelDockContainer == null || PanelDockContainer.DockContainerItem == null)
                    return;

                PanelDockContainer.DockContainerItem.Icon = _dialogIcon;
            }
        }

        public virtual Image DialogImage
        {
            get { return _dialogImage; }
            set
            {
                _dialogImage = value;

                // A null image is stored, but the command, the combo item and the icon keep their
                // previous images.
                if (value == null)
                    return;

                CommandVisibilty.Image = value;
                MyComboItem.Image = value;
                
                // Goes through the DialogIcon property, so the dock item receives the icon as
                // well.
                DialogIcon = MakeIcon(value, 16, true);
            }
        }

        [Browsable(false)]
        public Form MDIDialog { get; set; }

        /// <summary>
        /// Moves the user control into the dock panel and hides the MDI child window.
        /// </summary>
        private void ActivateDockPanel()
        {
            if (PanelDockContainer == null)
                return;

            if (PanelDockContainer.DockContainerItem == null)
                return;

            BarUtilities.SetDockContainerVisible(PanelDockContainer.DockContainerItem, CommandVisibilty.Checked);

            // Do not show window again when already present
            if (MDIDialog != null)
                MDIDialog.Visible = false;

            // Any existing child means the panel is already populated, so nothing is re-added.
            if (PanelDockContainer.Controls.Count>0)
                return;

            PanelDockContainer.DockContainerItem.Icon = DialogIcon;
            PanelDockContainer.Controls.Add(this);
        }

        /// <summary>
        /// Moves the user control into the MDI child window and shows it.
        /// </summary>
        private void ActivateMDIChild()
        {
            if (MDIDialog == null)
                return;

            // Adding this control to the dock panel removes it from the form. An empty form
            // therefore means the control must be brought back, while any child means it is
            // already here.
            if (MDIDialog.Controls.Count > 0)
                return;

            MDIDialog.Controls.Add(this);
            MDIDialog.Text = DialogName;
            // The form was empty before the add, so Controls[0] is this control.
            MDIDialog.Controls[0].Dock = DockStyle.Fill;

            MDIDialog.FormClosing -= ChildOnFormClosing;
            // Removing the handler before adding it keeps repeated mode switches from attaching it
            // twice.
            MDIDialog.FormClosing += ChildOnFormClosing;

            MDIDialog.Owner = null;

            MDIDialog.Show();
            // Show creates the window, then the command state is applied, so a hidden panel stays
            // hidden after the move.
            MDIDialog.Visible = CommandVisibilty.Checked;
        }

        private void ChildOnFormClosing(object sender, FormClosingEventArgs formClosingEventArgs)
        {
            // When docked, when the owning MDI form is closing, or when the application or system
            // is shutting down, the close goes ahead normally.
            if (CommandVisibilty == null || DialogType == DialogType.Docking || formClosingEventArgs.CloseReason == CloseReason.MdiFormClosing
                || formClosingEventArgs.CloseReason == CloseReason.ApplicationExitCall || formClosingEventArgs.CloseReason == CloseReason.WindowsShutDown)
                return;

            // The Visible flag gets restored on visibility command!
            CommandVisibilty.Execute();
            // Cancelling keeps the form alive for later reuse, while the command has already
            // hidden it and cleared Checked.
            formClosingEventArgs.Cancel = true;
        }

        public DialogType DialogType
        {
            get { return _dialogType;}
            set
            {
                // The guard keeps an unchanged value from re-hosting or re-showing the control.
                if (_dialogType == value)
                    return;

                _dialogType = value;

                switch (_dialogType)
                {
                    case DialogType.Docking:
                        // Without a dock container the mode is still recorded but the control is
                        // not moved. Setting PanelDockContainer later does not move it either.
                        if (PanelDockContainer != null)
                            ActivateDockPanel();
                        break;
                    case DialogType.Window:
                        if (MDIDialog != null)
                            ActivateMDIChild();
                        break;
                    case DialogType.Null:
                        break;
                }
            }
        }

        protected void UpdateUI(MethodInvoker uiDelegate)
        {                
            try
            {
                // Invoke blocks until the delegate has run on the UI thread. Any exception from
                // either path is written to the console and never reaches the caller.
                if (InvokeRequired)
                    Invoke(uiDelegate);
                else
                    uiDelegate.Invoke();
            }
            catch (Exception exception)
            {                    
                Console.WriteLine(exception);
            }
        }

        #endregion

        /// <summary>
        /// Does nothing here, so derived controls can override it to reset their own content.
        /// </summary>
        public virtual void Clear()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing && MDIDialog != null && !MDIDialog.IsDisposed && !MDIDialog.Disposing)
                MDIDialog.Dispose();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            contextMenuBar1 = new ContextMenuBar();
            ContextMenuWindowState = new ButtonItem();
            buttonItemMDI = new ButtonItem();
            buttonItemDocking = new ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(contextMenuBar1)).BeginInit();
            SuspendLayout();
            //
            // contextMenuBar1
            //
            contextMenuBar1.AntiAlias = true;
            contextMenuBar1.Font = new Font("Segoe UI", 9F);
            contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {ContextMenuWindowState});
            contextMenuBar1.Location = new Point(35, 24);
            contextMenuBar1.Name = "contextMenuBar1";
            contextMenuBar1.Size = new Size(206, 25);
            contextMenuBar1.Stretch = true;
            contextMenuBar1.Style = eDotNetBarStyle.StyleManagerControlled;
            contextMenuBar1.TabIndex = 18;
            contextMenuBar1.TabStop = false;
            contextMenuBar1.Text = "contextMenuBar1";
            //
            // ContextMenuWindowState
            //
            ContextMenuWindowState.AutoExpandOnClick = true;
            ContextMenuWindowState.Name = "ContextMenuWindowState";
            ContextMenuWindowState.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {buttonItemMDI, buttonItemDocking});
            ContextMenuWindowState.Text = "ContextMenuWindowState";
            //
            // buttonItemMDI
            //
            buttonItemMDI.Image = global::UIControls.Properties.Resources.CascadeWindows_16;
            buttonItemMDI.Name = "buttonItemMDI";
            buttonItemMDI.Text = "MDI Fenster";
            //
            // buttonItemDocking
            //
            buttonItemDocking.Image = global::UIControls.Properties.Resources.ArrangeWindowsDocking_16;
            buttonItemDocking.Name = "buttonItemDocking";
            buttonItemDocking.Text = "Docking Fenster";
            //
            // MyUserControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(contextMenuBar1);
            Name = "MyUserControl";
            Size = new Size(513, 269);
            ((System.ComponentModel.ISupportInitialize)(contextMenuBar1)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
