/*
 * Saves and loads a simulator project as a binary-formatted object graph. Loading runs every type
 * name in the file through the nested binder. Any rejection or other deserialization error is
 * shown to the user in a message box and leaves the result null.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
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
            // FileMode.Create replaces an existing project file with the new graph.
            using (var stream = new FileStream(path, FileMode.Create))
            {
                formatter.Serialize(stream, objectToSave);
                stream.Flush();
                stream.Close();
            }
        }

        public object LoadProject(string path)
        {
            var formatter = new BinaryFormatter { Binder = new ProjectTypesBinder() };
            object loadedObject = null;

            // The file is opened outside the try, so a missing or locked file throws to the caller
            // instead of showing the message box.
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

        /// <summary>
        /// Lets a project file name only the types a project is made of: the program's own types
        /// (from the assemblies beside this one), the generic collections holding them and plain
        /// values. Any other type, through which a file from elsewhere could run code while it is
        /// read, stops the loading.
        /// </summary>
        private sealed class ProjectTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the name in its assembly-qualified form; a type that cannot be found
                // and a type the check refuses both throw, which ends Deserialize.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsProjectType(type))
                    throw new SerializationException("Kein Typ eines Projekts: " + typeName);
                return type;
            }

            /// <summary>
            /// Checks recursively: arrays by element type, closed generics by their definition and
            /// every argument. E.g. a List of a type from an assembly in this assembly's folder
            /// passes, and Nullable&lt;int&gt; passes. A Dictionary with an Action value fails,
            /// because delegates are refused before the namespace test.
            /// </summary>
            private static bool IsProjectType(Type type)
            {
                if (type.IsArray)
                    return IsProjectType(type.GetElementType());
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                    return IsProjectType(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsProjectType);
                if (typeof(Delegate).IsAssignableFrom(type))
                    return false;
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                       || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Nullable<>)
                       || type.Namespace == "System.Collections.Generic"
                       || Path.GetDirectoryName(type.Assembly.Location) == Path.GetDirectoryName(typeof(SimulatorProject).Assembly.Location);
            }
        }
    }
}
