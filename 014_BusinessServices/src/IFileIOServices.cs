namespace Business.Services
{
    /// <summary>
    /// Interface for a Service that provides file operations for loading and saving files
    /// </summary>
    public interface IFileIOServices
    {
        /// <summary>
        /// Saves the sim.
        /// </summary>
        /// <param name="objectToSave">The object to save.</param>
        /// <param name="path">The path.</param>
        void SaveSimulatorProject(object objectToSave, string path);

        /// <summary>
        /// Loads the sim.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The loaded object</returns>
        object LoadSimulatorProject(string path);
    }
}
