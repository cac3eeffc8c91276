/*
 * Builds and shows one Windows file or folder dialog chosen by a FileDialogType, and reports the
 * outcome through the DialogResultReceived event rather than a return value. The constructor fixes
 * the type and the modal flag. Show stores the owner window and runs ShowFD. ShowFD picks the
 * dialog settings in a switch, shows the dialog and fills a DialogResultEventArgs with the result,
 * file names, filter index or selected folder. For the two log types, the starting folders come
 * from the shared user settings in GlobalDataProvider, with the user's documents folder as the
 * fallback.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Business.MultiLanguage.Properties;  
using Business.Entities;
using System.Globalization;
using Business.MultiLanguage;
using System.Security.AccessControl;



namespace UIControls
{
	/// <summary>
	/// Each instance serves one DialogType, since the type is fixed at construction; every call to
	/// Show builds a fresh dialog of that type.
	/// </summary>
	public class FileDialogThread
	{
		#region [ Declarations ]

		private DialogResult result;
		private Thread t;
		#endregion
		
		#region [ Constructors ]
		/// <summary>
		/// modal defaults to true; ShowFD reads the flag to decide whether the dialog is owned by
		/// the caller's window or by a hidden proxy form.
		/// </summary>
		public FileDialogThread(FileDialogType type, bool modal = true)
		{
			DialogType = type;
			
			if (!modal)
			{
				t = new Thread(new ParameterizedThreadStart(this.ShowFD));
				// A new thread in .NET 4.0 does not take on the caller's culture, so both its
				// culture and its UI culture are set from the configured language.
				t.CurrentUICulture = t.CurrentCulture = new CultureInfo(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Language);
				t.Name = "TESTTHREAD";
				// Windows Forms common dialogs need a single-threaded apartment; ShowDialog on a
				// thread in another apartment state throws a ThreadStateException.
				t.SetApartmentState(ApartmentState.STA);
				Filename = String.Empty;
			}
			this._modal = modal;
		}
		#endregion

		#region [ Public Members ]
		
		/// <summary>
		/// Raised at the end of ShowFD on the thread that ran it, once the dialog has closed; it is
		/// the only place the caller receives the chosen path.
		/// </summary>
		public event EventHandler<DialogResultEventArgs> DialogResultReceived;
		
		/// <summary>
		/// Gets the dialog type.
		/// </summary>
		public FileDialogType DialogType { get; private set; }
		public DialogResult DialogResult { get { return result; } private set { result = value; } }
		/// <summary>
		/// Pre-filled file name, read when ShowFD builds the dialog, so it must be set before Show;
		/// the report-zip dialog and the folder browser do not use it.
		/// </summary>
		public string Filename { get; set; }
		#endregion

		#region [ Private Members ]
		/// <summary>
		/// Per DialogType only one of sfd, ofd and fbd is assigned, and ShowFD checks them in that
		/// order when showing.
		/// </summary>
		private SaveFileDialog sfd { get; set; }
		private OpenFileDialog ofd { get; set; }
		private FolderBrowserDialog fbd { get; set; }       
		/// <summary>
		/// Owner used when the dialog is modal; may be null, and then the dialog has no owner.
		/// </summary>
		private IWin32Window parentWindow { get; set; }
		private bool _modal;
		#endregion

		#region [ Public Methods ]
		
		/// <summary>
		/// Shows the specified dialog
		/// </summary>
		/// <param name="parent">the parent window (needed for modal dialoges, for non modal dialoges, the parent window can be set to null)</param>
		public void Show(IWin32Window parent = null)
		{
			// Both branches store the owner first, because ShowFD reads parentWindow rather than
			// its object argument when it picks the owner.
			if (!_modal && t!=null)
			{ 
				this.parentWindow = parent;
				this.t.Start(this);
			}
			else
			{
				this.parentWindow = parent;
				ShowFD(parent);
			}
		}

		/// <summary>
		/// Acts only when a worker thread exists; a dialog shown on the caller's thread is not
		/// affected.
		/// </summary>
		public void Close()
		{
			if (t != null)
				this.t.Abort();
		}
		#endregion

		#region [ Private Methods ]

		/// <summary>
		/// Shows the specified dialog, distinguishes between modal and non modal dialoges
		/// </summary>
		private void ShowFD(object o)
		{
			// Stays null in modal mode. In non-modal mode it is a minimized form with no taskbar
			// entry that acts as the dialog's owner.
			Form dialogProxy = null;
			// Default starting folder; only the two log-file cases override it.
			string dialogPath = GlobalDataProvider.Instance.MyDocuments;
			if (!_modal)
			{
                dialogProxy = new Form() { ShowInTaskbar = false, WindowState = FormWindowState.Minimized, Icon = global::UIControls.Properties.Resources.WTT_3 };
				dialogProxy.Show();
				// Setting TopMost and then clearing it raises the proxy above other windows once
				// without keeping it on top, so the dialog it owns opens in front.
				dialogProxy.TopMost = true;
				dialogProxy.Refresh();
				dialogProxy.TopMost = false;
			}
			

			// Each case assigns exactly one dialog. A type not listed here leaves all three null,
			// and the event is then raised with only DialogType filled in.
			switch (this.DialogType)
			{
				#region [ FileDialogType.StoreReport ]
                // With AddExtension set, .zip is appended when the user types a name without an
                // extension.
                case FileDialogType.StoreReport:
                    sfd = new SaveFileDialog()
                    {
                        DereferenceLinks = true,
                        AddExtension = true,
                        CheckPathExists = true,
                        Filter = "Zip Archiv|*.zip",
                        InitialDirectory = GlobalDataProvider.Instance.MyDocuments,
                        RestoreDirectory = true,
                        SupportMultiDottedExtensions = true,
                        Title = Translate.TranslateRes<string>(() => Resource_CommonTranslation.IDS_SAVE_ERROR_REPORT),
                    };
                    break;
				#endregion

				#region [FileDialogType.OpenEOLDataset]
				// FilterIndex is one-based, so 2 preselects the *.prn entry, not *.eol.
				case FileDialogType.OpenEOLDataset:
                    ofd = new OpenFileDialog()
                    {
                        AutoUpgradeEnabled = true,
                        CheckPathExists = true,
                        DereferenceLinks = true,
                        Title = "Datensatz Datei auswählen",
                        Filter = "EOL-Datensätze|*.eol|Formatierter Text|*.prn|Textdateien|*.txt|Alle Dateien|*.*",
                        FilterIndex = 2,
                        RestoreDirectory = true,
                        FileName = this.Filename,
                    };
					break;
				#endregion
					
				#region [ FileDialogType.OpenParameterfile ]
				case FileDialogType.OpenParameterfile:
					ofd = new OpenFileDialog()
					{
						AutoUpgradeEnabled = true,
						CheckPathExists = true,
						DereferenceLinks = true,
                        Title = "Parametereinstellung auswählen",
                        Filter = "Parameterkonfiguration|*.cfg|Alle Dateien|*.*",
						FilterIndex = 0,
						RestoreDirectory = true,
						FileName = this.Filename,
					};
					break;
				#endregion
				
				#region [ FileDialogType.UpdateConfiguration ]
				case FileDialogType.UpdateConfiguration:
					ofd = new OpenFileDialog()
					{
						AutoUpgradeEnabled = true,
						CheckPathExists = true,
						DereferenceLinks = true,
                        Title = "Melsatia Update Konfiguration auswählen",
                        Filter = "Melsatia Update Konfiguration|*.wuc",
						FilterIndex = 0,
						RestoreDirectory = true,
						FileName = this.Filename,
					};
					break;
				#endregion

				#region [ FileDialogType.SaveEOLDataset ]
                case FileDialogType.SaveEOLDataset:
                    sfd = new SaveFileDialog() 
                    { 
                        AutoUpgradeEnabled = true,
                        CheckPathExists = true,
                        DereferenceLinks = true,
                        Title = Translate.TranslateRes<string>(() => Resource_CommonTranslation.IDS_SAVE),
                        Filter = "EOL-Datensätze|*.eol|Formatierter Text|*.prn|Textdateien|*.txt|Alle Dateien|*.*",
                        FilterIndex = 2,
                        RestoreDirectory = true,
                        FileName = this.Filename
                    };
                    break;
				#endregion				
					
				#region [ FileDialogType.ExportMeasurements ]
				// One-based, so 3 preselects the CSV entry.
				case FileDialogType.ExportMeasurements:
					this.sfd = new SaveFileDialog()
					{
						Filter = "Excel (*.xlsx)|*.xlsx|XML-Datei (*.xml)|*.xml|CSV-Datei(*.csv)|*.csv",
						InitialDirectory = GlobalDataProvider.Instance.MyDocuments,
						DereferenceLinks = true,
						FilterIndex = 3,
						AddExtension = true,
						FileName = this.Filename
					};
					break;
				#endregion
					
				#region [ FileDialogType.OpenProtocolLogfile ]
				case FileDialogType.OpenProtocolLogfile:
					// If the stored log path is "Logs\\a.log" and its folder exists, the dialog
					// starts in "Logs". A root path gives a null directory, Directory.Exists(null)
					// is false, and the documents folder stays.
					if (!String.IsNullOrEmpty(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Protocolllogfile)
						&& Directory.Exists(
							Path.GetDirectoryName(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Protocolllogfile)))
					{
						dialogPath = Path.GetDirectoryName(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Protocolllogfile);
					}
					// A save dialog is built, so the user may enter a new name; together with
					// AddExtension, DefaultExt appends .log when no extension is typed.
					sfd = new SaveFileDialog()
					{
						AddExtension = true,
						AutoUpgradeEnabled = true,
						CheckPathExists = true,
						DereferenceLinks = false,
						InitialDirectory = dialogPath,
						RestoreDirectory = true,
						DefaultExt = "log",
                        Filter = "Protokoll Aufzeichnung|*.log",
                        Title = Translate.TranslateRes<string>(() => Resource_CommonTranslation.IDS_SAVE),
						FileName = this.Filename
					};
					break;
				#endregion

				#region [ FileDialogType.OpenMeasurementLogfile ]
				case FileDialogType.OpenMeasurementLogfile:
					// Same fallback as the protocol log, using the measurement log setting.
					if (!String.IsNullOrEmpty(GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeasurementLogfile)
						&& Directory.Exists(
							Path.GetDirectoryName(GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeasurementLogfile)))
					{
						dialogPath = Path.GetDirectoryName(GlobalDataProvider.Instance.UserSettings.GlobalSettings.MeasurementLogfile);
					}
					sfd = new SaveFileDialog()
					{
						AddExtension = true,
						AutoUpgradeEnabled = true,
						CheckPathExists = true,
						DereferenceLinks = false,
						InitialDirectory = dialogPath,
						RestoreDirectory = true,
						DefaultExt = "log",
                        Filter = "Messwerte Aufzeichnung|*.log",
                        Title = Translate.TranslateRes<string>(() => Resource_CommonTranslation.IDS_SAVE),
						FileName = this.Filename
					};
					break;
				#endregion

				#region [ FileDialogType.OpenBusLogFile ]
				case FileDialogType.OpenBusLogFile:
					this.ofd = new OpenFileDialog()
					{
						AddExtension = true,
						AutoUpgradeEnabled = true,
						CheckPathExists = true,
						DereferenceLinks = false,
						RestoreDirectory = true,
						DefaultExt = "bus",
                        Filter = "Datenbus Aufzeichnung|*.bus|Alle Dateien|*.*",
                        Title = "Datenbus Aufzeichnung öffnen",
						FileName = this.Filename
					};
					break;
				#endregion

				#region [ FileDialogType.SaveBusLogFile ]
				case FileDialogType.SaveBusLogFile:
					this.sfd = new SaveFileDialog()
					{
						AddExtension = true,
						AutoUpgradeEnabled = true,
						CheckPathExists = true,
						DereferenceLinks = false,
						RestoreDirectory = true,
						DefaultExt = "bus",
                        Filter = "Datenbus Aufzeichnung|*.bus",
                        Title = Translate.TranslateRes<string>(() => Resource_CommonTranslation.IDS_SAVE),
						FileName = this.Filename
					};
					break;
				#endregion
					
				#region [ FileDialogType.OpenCustomerReportPath ]
				case FileDialogType.OpenCustomerReportPath:
					if (!String.IsNullOrEmpty(GlobalDataProvider.Instance.UserSettings.GlobalSettings.CustomerReportDirectory)
						&& Directory.Exists(
							Path.GetDirectoryName(GlobalDataProvider.Instance.UserSettings.GlobalSettings.CustomerReportDirectory)))
					{
						dialogPath = Path.GetDirectoryName(GlobalDataProvider.Instance.UserSettings.GlobalSettings.CustomerReportDirectory);
					}
					sfd = new SaveFileDialog()
					{
						AddExtension = true,
						AutoUpgradeEnabled = true,
						CheckPathExists = true,
						InitialDirectory = GlobalDataProvider.Instance.MyDocuments,
						DefaultExt = "pdf",
                        Filter = "PDF Datei|*.pdf|Text Datei|*.txt",
						RestoreDirectory = true,
                        Title = Translate.TranslateRes<string>(() => Resource_CommonTranslation.IDS_SAVE),
						FileName = this.Filename
					};

					break;
				#endregion
				
				#region [ FileDialogType.OpenSaveProtocolLogFolder ]
				// The folder browser ignores Filename and dialogPath; its answer comes back only
				// in SelectedPath.
				case FileDialogType.OpenSaveProtocolLogFolder:
					this.fbd = new FolderBrowserDialog()
					{
                        Description = "Verzeichniss zum speichern der Kundenprotokolle",
						ShowNewFolderButton = true
					};
					break;
				#endregion	

            }

			DialogResultEventArgs e = new DialogResultEventArgs();
			e.DialogType = DialogType;
			if (this.sfd != null)
			{
				// ShowDialog blocks until the user closes the dialog. The owner is the proxy in
				// non-modal mode and the stored parent otherwise.
				e.DialogResult = this.sfd.ShowDialog((!this._modal) ? dialogProxy : this.parentWindow);
				e.FileName = sfd.FileName;
				e.FileNames = sfd.FileNames;
				// Reports the one-based filter that was active when the dialog closed, for example
				// 3 for CSV in the export case, so the caller can choose the output format.
				e.FilterIndex = sfd.FilterIndex;
			}
			else if (this.ofd != null)
			{
				e.DialogResult = this.ofd.ShowDialog((!this._modal) ? dialogProxy : this.parentWindow);
				e.FileName = ofd.FileName;
				e.FileNames = ofd.FileNames;
				e.FilterIndex = ofd.FilterIndex;
			}
			else if (this.fbd != null)
			{
				e.DialogResult = this.fbd.ShowDialog((!this._modal) ? dialogProxy : this.parentWindow);
				// A folder browser has no file names or filter, so only SelectedPath is copied.
				e.SelectedPath = this.fbd.SelectedPath;
			}

			// The proxy has served as the owner; it goes with the dialog.
			if (dialogProxy != null)
				dialogProxy.Dispose();

			// The null check avoids a NullReferenceException when no handler is attached; handlers
			// run on whichever thread executed ShowFD.
			if (DialogResultReceived != null)
				DialogResultReceived(this, e);

		}
		#endregion

	}
}
