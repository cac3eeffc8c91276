namespace DataAccess.FileIO.Interfaces
{
    /// <summary>
    /// Reads a parameter file (INI, XML).
    /// </summary>
    public interface IFileReader
    {
        object ReadDataFromFile(string fileName);

        object GetDataTable();

        string GetBase();
    }
}
