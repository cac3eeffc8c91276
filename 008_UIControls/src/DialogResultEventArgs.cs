/*
 * Result of a file dialog shown by FileDialogThread: its kind, how it was closed and what was chosen
 * (file names and filter for file dialogs, the folder for the folder browser).
 */
using System;
using System.Windows.Forms;

namespace UIControls
{
    public class DialogResultEventArgs : EventArgs
    {
        public FileDialogType DialogType { get; set; }
        public DialogResult DialogResult { get; set; }
        public string FileName { get; set; }
        public string[] FileNames { get; set; }
        public int FilterIndex { get; set; }
        public string SelectedPath { get; set; }
    }
}
