using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;

namespace Business.Entities
{
	public class JsonSerializer
	{
		/// <summary>
		/// uses a JSon Serializer to Serialize an object to JSon format.
		/// </summary>
		/// <param name="obj">This is the object to be serialized.</param>
		/// <returns>output is a byte array containing the Serialized object and it is UTF8 encoded.</returns>
		public static byte[] Serialize<T>(T obj)
		{
		    byte[] output;

            using (var ms = new MemoryStream())
			{
				var jsonSerializer = new DataContractJsonSerializer(typeof(T));
				jsonSerializer.WriteObject(ms, obj);
				ms.Position = 0;
				var sr = new StreamReader(ms, System.Text.Encoding.UTF8);
                output = System.Text.Encoding.UTF8.GetBytes(sr.ReadToEnd());
			}

			return output;
		}

		/// <summary>
		/// uses a JSon Serializer to Deserialize an object from JSon format.
		/// </summary>
		/// <param name="input">This is the Byte Array for the desired Object.</param>
		/// <returns>output returns the Deserialized Object.</returns>
		public static T Deserialize<T>(byte[] input)
		{
		    T output;

			using (var ms = new MemoryStream(input))
			{
				var jsonSerializer = new DataContractJsonSerializer(typeof(T));
				output = (T)jsonSerializer.ReadObject(ms);
			}

			return output;
		}

        public static T Deserialize<T>(Stream inputStream)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(T));
            return (T) jsonSerializer.ReadObject(inputStream);
        }
	}
}
