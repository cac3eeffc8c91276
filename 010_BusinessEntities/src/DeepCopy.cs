/*
 * Deep copies an object by serializing it with BinaryFormatter into a memory stream and
 * deserializing it back. The copy shares no references with the source.
 */
namespace Business.Entities
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Provides Utilitiy-Methods to deep copy an object
    /// The Type of the given object must be serializable!
    /// </summary>
    public static class DeepCopy<T>
    {
        /// <summary>
        /// Perform a deep Copy of the object.
        /// </summary>
        /// <param name="objectToClone">The object to copy.</param>
        /// <returns>The copied object.</returns>
        public static T Clone(T objectToClone)
        {
            using(var ms = new MemoryStream()) 
            {
                var formatter = new BinaryFormatter();
                // This line throws if the object is not Serializable
                formatter.Serialize(ms, objectToClone);
                // Serialize leaves the stream at its end, so it must be rewound before Deserialize
                // can read the data.
                ms.Position = 0;
                return (T)formatter.Deserialize(ms);
            }
        }

        public static T DeepCloneThroughSerialize(T source)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Checks only the type argument T before serializing; members of the graph that
                // cannot be serialized still make Serialize throw.
                if (!typeof(T).IsSerializable)
                    throw new SerializationException("Cannot DeepCloneThroughSerialize an object of type " + typeof(T).FullName + " as such an object is not serializable");
                var formatter = new BinaryFormatter();
                formatter.Serialize(ms, source);
                ms.Position = 0;
                return (T)formatter.Deserialize(ms);    
            }
        }
    }
}
