namespace DataAccess.FileIO
{
    /// <summary>
    /// Saves and loads a simulator project.
    /// </summary>
    public interface ISimulatorProject
    {
        void SaveProject(object objectToSave, string path);

        object LoadProject(string path);
    }
}
