namespace Business.Services
{
	using DataAccess.FileIO;
	using Business.Entities;

	/// <summary>
	/// Diagosnis Tester of FileIO
	/// </summary>
	public class FileIOServices
	{
		/// <summary>
		/// Diagosnis Tester of FileIO 
		/// </summary>
		public class SimulatorFileIO : IFileIOServices
		{
			IDiagnosticServiceTreeViewModel _diagnosticServiceTreeViewModel;
			ISimulatorProject _simProject;

			/// <summary>
			/// initiate the FileIO of a Simulator Project.
			/// </summary>
			/// <param name="diagnosticServiceTreeViewModel">Project of DiagnosticServices.</param>
			public SimulatorFileIO(IDiagnosticServiceTreeViewModel diagnosticServiceTreeViewModel)
			{
				_simProject = new SimulatorProject();
				_diagnosticServiceTreeViewModel = diagnosticServiceTreeViewModel;
			}

			/// <summary>
			/// Saves an Simulator Project
			/// </summary>
			public void SaveSimulatorProject(object objectToSave, string path)
			{
				_simProject.SaveProject(objectToSave, path);
			}

			/// <summary>
			/// Loads an Simulator Project
			/// </summary>
			public object LoadSimulatorProject(string path)
			{
				return _simProject.LoadProject(path);
			}
		}
	}
}
