using System;
using System.Text;
using System.IO;

namespace AS.Logging
{
    /// <summary>
    /// FileStream Logging Class
    /// version: ringbuffering of files: logs 1..n of predefined maximum size
    /// usage: create it with a file name, write strings
    ///                     or call startLogging, write strings, call endLogging
    /// set DoNotFinalizeAutomatically to true to keep the finalizer from closing the file
    /// </summary>
    public class AsFileLoggerRingBuf : AsFileLogger
    {
        const int FILENUMDIGITS = 4;
        const string FILEEXTENSION = ".log";     // must not contain a '.' any other place!
        
        protected int maxFileSize;
        protected int maxFileCount;
        protected string filenamePrefix;

        protected int currFileNum = 0;
        protected FileInfo currFileInfo;
        /// <summary>
        /// creates and opens file for logging, eventually creates the directory in which
        /// the file shall reside
        /// </summary>
        public AsFileLoggerRingBuf(string filenamePrefix, int maxFileSize, int maxFileCount) : base(filenamePrefix)
        {
            this.filenamePrefix = filenamePrefix;   // filenamePrefix without number, e.g. c:/temp/Log_ ==> c:/temp/Log_0001.log
            this.maxFileSize = maxFileSize;         // in bytes
            this.maxFileCount = maxFileCount;       // max count of files that shall be created

            // prepare directory and old files
            FileInfo fiPrefix = new FileInfo(filenamePrefix);
            DirectoryInfo di = new DirectoryInfo(fiPrefix.DirectoryName);
            if (!di.Exists) di.Create(); // create the directory if it doesn't exist

            // determine the currFileNum
            FileInfo[] fis = di.GetFiles( fiPrefix.Name + "*" + AsFileLoggerRingBuf.FILEEXTENSION, SearchOption.TopDirectoryOnly);
            int maxNum = 0;
            foreach (FileInfo fi in fis)
            {
                try
                {
                    int num = Convert.ToInt32(fi.Name.Substring(fiPrefix.Name.Length, fi.Name.Length - fiPrefix.Name.Length - AsFileLoggerRingBuf.FILEEXTENSION.Length));
                    maxNum = Math.Max(maxNum, num);
                }
                catch (Exception)
                {
                    // do nothing
                }
            }
            if (maxNum == 0) maxNum = 1;

            setCurrFile(maxNum);
            // now the base class (AsFileLogger) points to the current file of the ring-buffer

            // delete the file the base class created for the bare prefix
            File.Delete(filenamePrefix);
        }

        object logLock = new object();
        /// <summary>
        /// writes a line into the log file, optionally together with a timestamp
        /// </summary>
        /// <param name="line"> the line to write</param>
        /// <returns> true on success</returns>
        public override bool logLine(string line, bool timestamp)
        {
            proofNotDisposed();

            try
            {
                lock (logLock)
                {
                    currFileInfo.Refresh();
                    if (currFileInfo.Length >= maxFileSize)
                    {
                        // if the current file has reached its end, we create the new one and delete the oldest one
                        setCurrFile(currFileNum + 1);
                        File.Delete(getFilename(currFileNum - maxFileCount));
                    }

                    // do original
                    return base.logLine(line, timestamp);
                }
            }
            catch (Exception)
            {
                return false; // nothing written
            }
        }
        /// <summary>
        /// returns the full filename (with path) for the new current file
        /// </summary>
        /// <param name="fileNum"> index of the current file within the current file-ring-buffer</param>
        /// <returns> the full filename (with path) for the new current file</returns>
        private string getFilename(int fileNum)
        {
            string num = fileNum.ToString();
            while (num.Length < FILENUMDIGITS)
                num = "0" + num; // fill with '0' up to 4 digits

            return filenamePrefix + num + FILEEXTENSION;
        }
        /// <summary>
        /// sets the new current file and closes the old one
        /// </summary>
        /// <param name="fileNum"> index of the current file within the current file-ring-buffer</param>
        private void setCurrFile(int fileNum)
        {
            stream.Close(); // close old stream

            // open new stream
            this.currFileNum = fileNum;

            filename = getFilename(fileNum);
            stream = new StreamWriter(filename, true, System.Text.Encoding.UTF8, 512);
            currFileInfo = new FileInfo(filename);
        }
    } // AsFileLoggerRingBuf
}
