using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Business.Parameter.Source;
using DataAccess.FileIO.Interfaces;

namespace DataAccess.FileIO
{
    public class SimulatorProject : ISimulatorProject
    {
        public void SaveProject(object objectToSave, string path)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new FileStream(path, FileMode.Create))
            {
                formatter.Serialize(stream, objectToSave);
                stream.Flush();
                stream.Close();
            }
        }

        public object LoadProject(string path)
        {
            var formatter = new BinaryFormatter();
            object loadedObject = null;

            using (var stream = new FileStream(path, FileMode.Open))
            {
                try
                {
                    loadedObject = formatter.Deserialize(stream);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Fehler beim Laden des Projekts!", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
            return loadedObject;
        }
    }
}
