/*
 * Reads and writes a line-based text format: each data line holds a hex address, a hex data value
 * and optional trailing text, and lines starting with ';' are comments. Parse splits the text into
 * lines and turns each into an entry through ParseRecord. It also inserts ';' filler entries so
 * that an entry's list position follows its address. CreateFileFormat writes the entries back in
 * SequenzNumber order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Business.Entities;
using Business.Entities.FileIO;

namespace DataAccess.FileIO.Parser
{
    public class EolParser : FileParserBase, IFileParser
    {
        /// <summary>
        /// Sequence counter, reset at the start of each Parse call and incremented once for every
        /// filler or parsed entry.
        /// </summary>
        private int _iFileItemCounter;
        public EolParser()
            : base()
        {             
        
        }

        #region IFileParser Members

        public IEnumerable<FileContentTransferObject> Parse(string unparsedFileContent)
        {
            // Null or empty text gives null, whereas text made only of line breaks gives an empty
            // list.
            if (String.IsNullOrEmpty(unparsedFileContent))
            {
                return null;
            }

            List<FileContentTransferObject> fileContent = new List<FileContentTransferObject>();

            // Splitting on both '\r' and '\n' with empty entries removed handles either
            // line-ending style and drops blank lines, so blank lines produce no entry.
            string[] allLines = SplitContent(new char[] { '\n', '\r' }, unparsedFileContent);

			

            if (allLines == null || allLines.Length == 0)
            {
                return fileContent;
            }

			_iFileItemCounter = 0;
        	foreach(string line in allLines)
			{
				FileContentTransferObject fileContentTransferObject = null;
				if ((fileContentTransferObject = ParseRecord(line)) != null)
				{

					// Filler entries make the list index equal the address, and the count includes
					// comment entries. For example, a record at address 3 met with an empty list
					// first gets three ';' fillers numbered 1 to 3 and is itself numbered 4. A
					// record whose address is not above the count is simply appended.
					if( fileContentTransferObject.Address != null && fileContentTransferObject.Address > fileContent.Count)
					{
						while( fileContentTransferObject.Address > fileContent.Count)
						{
                            FileContentTransferObject emptyFile = new FileContentTransferObject(){AdditionalInformation = ";", FileContentType = FileFormat.Eol, FileRecordType = FileRecordType.Unknown};
                            fileContent.Insert(fileContent.Count, emptyFile);
							emptyFile.SequenzNumber = ++_iFileItemCounter;
						}
					}
					fileContentTransferObject.SequenzNumber = ++_iFileItemCounter;
					fileContent.Add(fileContentTransferObject);
				}
			}
           

            return fileContent;
        }

        public string CreateFileFormat(IEnumerable<FileContentTransferObject> content, int length = 0)
        {
            if (content == null || content.Any() == false)
            {
                return String.Empty;
            }

            StringBuilder fileFormat = new StringBuilder();


            content = content.OrderBy(i => i.SequenzNumber);
            foreach (FileContentTransferObject fileContentTransferObject in content)
            {
                // An addressed entry becomes a tab-separated line: the address as at least four
                // hex digits, the first data byte as two, then the trailing text. Address 0x1A,
                // data {0x05} and text "abc" give "001A\t05\t abc". Only Data[0] is written.
                if (fileContentTransferObject.Address != null)
                {
                    string lineContent = String.Format("{0:X4}\t{1:X2}\t{2}",
                                                       fileContentTransferObject.Address, 
                                                       fileContentTransferObject.Data[0],
                                                       GetAdditionalInformationString(fileContentTransferObject.AdditionalInformation));
                    fileFormat.Append(lineContent);
                    
                }
                else
                {
                    // Entries without an address, such as comments and fillers, are written as
                    // their text alone, or as an empty line when the text is empty.
                    fileFormat.Append(!String.IsNullOrEmpty(fileContentTransferObject.AdditionalInformation)
                                          ? fileContentTransferObject.AdditionalInformation
                                          : String.Empty);

                }
                fileFormat.Append(System.Environment.NewLine);
            }
            return fileFormat.ToString();
        }

        /// <summary>
        /// Prefixes one space unless the text already starts with one, which keeps it apart from
        /// the preceding tab. Null or empty gives an empty string.
        /// </summary>
        public static string GetAdditionalInformationString(string additionalInformation)
        {
            if (string.IsNullOrEmpty(additionalInformation))
            {
                return string.Empty;
            }
            if (additionalInformation.StartsWith(" "))
            {
                return additionalInformation;
            }
            return string.Format(" {0}", additionalInformation);
        }

        public FileContentTransferObject ParseRecord(string record)
        {
            if (String.IsNullOrEmpty(record))
            {
                return null;
            }

            FileContentTransferObject fileContentTransferObject = new FileContentTransferObject();
            fileContentTransferObject.FileContentType = FileFormat.Eol;
            fileContentTransferObject.FileRecordType = FileRecordType.Unknown;


            

            if (!record.StartsWith(";"))
            {
				// Tokens are split on tabs and spaces. A line with fewer than two tokens is turned
				// into a comment by prefixing ';'.
				string[] recordContent = SplitContent(new char[] { '\t',' '}, record);
            

				if (recordContent != null && recordContent.Length > 1)
            	{
                	//Add a 0 to the input if the number of digits is not even
				    if (recordContent[0].Length % 2 != 0)
                    {
                        recordContent[0] = string.Format("0{0}",recordContent[0]);
                    }
					if (recordContent[1].Length % 2 != 0)
					{
						recordContent[1] = string.Format("0{0}",recordContent[1]);
					}
				
				    // A token that is not valid hex turns the line into a comment that keeps the
				    // original text behind a ';'. When the data token fails, the address parsed
				    // just before is cleared, so CreateFileFormat writes the entry as text.
				    try
				    {
						fileContentTransferObject.Address = HexConverter.ConvertHexToUInt(recordContent[0]);
				    }
				    catch
				    {
						fileContentTransferObject.AdditionalInformation = ";" + record;
						return fileContentTransferObject;
				    }
				    try
				    {
						// The data token may hold several bytes: "0A0B" gives {0x0A, 0x0B}.
						fileContentTransferObject.Data = HexConverter.ConvertToByteArray(recordContent[1],2);
				    }
				    catch
				    {
						fileContentTransferObject.AdditionalInformation = ";" + record;
						fileContentTransferObject.Address = null;
						return fileContentTransferObject;
				    }

				    if (recordContent.Length > 2)
				    {
						// Tokens after the second are joined with single spaces, so runs of tabs
						// or spaces in the trailing text collapse into one space.
						fileContentTransferObject.AdditionalInformation = recordContent.Skip(2).Aggregate((i, j) => i + " " + j);
				    }
            	}
            	else
            	{
					fileContentTransferObject.AdditionalInformation = ";" + record;
            	}
            }
            else
            {
					fileContentTransferObject.AdditionalInformation = record;
            }



            return fileContentTransferObject;
        }
        #endregion
    }
}
