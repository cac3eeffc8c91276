using Business.Parameter.Source;

namespace DataAccess.FileIO.Interfaces
{
    /// <summary>
    /// Writes a parameter file (INI, XML).
    /// </summary>
    public interface IFileWriter
    {
        void WriteDataToFile(string fileName, ParameterCollection parameter);

        void WriteProfileToFile(string fileName, ParameterCollection parameter);
    }
}
