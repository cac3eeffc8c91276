/*
 * Holds a file's extension together with its raw byte contents.
 */
namespace Business.Entities
{
    public class BinaryFile
    {
        public string Extension { get; set; }

        public byte[] Contents { get; set; }
    }
}
