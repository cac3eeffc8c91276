/*
 * Maps a FileFormat value to a new parser instance for S-record, Intel hex or Eol content. Any
 * other value yields null, so callers must check the result before using it.
 */
using Business.Entities.FileIO;

namespace DataAccess.FileIO.Parser
{
  public static  class BinaryFileParserFactory
    {
	    public static IFileParser GetParserObject(FileFormat fileFormat)
	    {
            switch (fileFormat)
            {
                case FileFormat.SRecord:
                    return new SRecordParser();
                case FileFormat.IntelHex:
                    return new IntelHexParser();
                case FileFormat.Eol:
                    return new EolParser();
                default:
                    return null;
            }
	    }
    }
}
