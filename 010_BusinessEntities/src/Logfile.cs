using System;
using System.IO;

namespace Business.Entities
{
    // this class implements the logfile functionality

    public class Logfile
    {
        /** Generates the DateString output based on the given configuration **/
        public enum DateOutputOptions
        {
            LONGDATE_OUTPUT = 0,
            SHORTDATE_OUTPUT = 1
        }

        /** Generates the TimeString output based on the given configuration **/
        public enum TimeOutputOption
        {
            LONGTIME_OUTPUT = 0,
            SHORTTIME_OUTPUT = 1
        }

        // maximum size of the logfile in kilobytes before creates a new one

        // static members
        static int _fileSize = 512;
        static int _fileCount = 5;
        static readonly object _writeLock = new object();


        // public methods

        public static void Write(string fileName,string message)
        {
            lock (_writeLock)
            {
                // create the directories first
                string strDirName = Path.GetDirectoryName(fileName);

                if (!string.IsNullOrEmpty(strDirName) && !Directory.Exists(strDirName))
                {
                    Directory.CreateDirectory(strDirName);
                }

                // check if the output file has exceeded the maximum file size
                FileInfo info = new FileInfo(fileName);

                if (info.Exists)
                {
                    if(info.Length > _fileSize * 1024)
                    {
                        // rename the old log files
                        renameLogFiles(fileName, 0);
                    }
                }

                // create log entry
                string strEntry = string.Format("{0} - {1}.{2} :: {3}\n", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), DateTime.Now.Millisecond.ToString("000"), message);

                // write to file
                File.AppendAllText(fileName, strEntry);
            }
        }

        // private methods

        private static void renameLogFiles(string strFileName, int iStartIndex)
        {
            string newFile = Path.ChangeExtension(strFileName, iStartIndex.ToString("000"));

            // save this file
            if (File.Exists(newFile))
            {
                if (iStartIndex < _fileCount)
                {
                    renameLogFiles(newFile, iStartIndex+1);
                }
                else
                {
                    File.Delete(newFile);
                }
            }

            // change the logfile to the next file
            File.Move(strFileName, newFile);
        }

        public Logfile()
        {
        }
    }
}
