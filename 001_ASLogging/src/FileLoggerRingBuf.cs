using System;
using System.Text;
using System.IO;

namespace AS.Logging
{
    /// <summary>
    /// This logger can be used to write log lines to a ring buffer of files with a fixed maximum number and size.
    /// </summary>
    public class FileLoggerRingBuf : FileLogger
    {
        /// <summary>
        /// Number of digits in filename (logfile0001.log, logfile0234.log).
        /// </summary>
        const int FILENUMDIGITS = 4;

        /// <summary>
        /// Extension of the log filename.
        /// </summary>
        const string FILEEXTENSION = ".log";

        /// <summary>
        /// The maximum filesize of a single logfile.
        /// If this filesize is exceeded, the logger will open the next ringbuffer file (logfile0002.log).
        /// </summary>
        protected int maxFileSize;

        /// <summary>
        /// The maximum number of files which can be opened.
        /// If this number is exceeded, the oldest logfile will be overwritten with the newest logfile.
        /// </summary>
        protected int maxFileCount;

        /// <summary>
        /// Filename prefix for the logfiles in the ring buffer.
        /// </summary>
        protected string filenamePrefix;

        /// <summary>
        /// Our current file number suffix.
        /// </summary>
        protected int currFileNum;

        /// <summary>
        /// Our current .net fileinfo object.
        /// </summary>
        protected FileInfo currFileInfo;

        /// <summary>
        /// Internal logLock.
        /// </summary>
        private object logLock = new object();

        /// <summary>
        /// Create a new logger with the given ring buffer parameters.
        /// </summary>
        /// <param name="filenamePrefix">The filename prefix is build as: "filenamePrefix + fileindex + .log" (e.g. C:\temp\logfile0001.log) </param>
        /// <param name="maxFileSize">The maximum filesize of a singlle log file. if this is exceeded, a new file will be opened.</param>
        /// <param name="maxFileCount">The maximum file count. Note: due to the filename structure "filenamePrefix + fileindex + .log" we only support a maximum of 9999 files</param>
        public FileLoggerRingBuf(string filenamePrefix, int maxFileSize, int maxFileCount) :
            base(filenamePrefix)
        {
            // The base constructor already opened a file named exactly as the prefix; setCurrFile
            // closes it and the prefix file is deleted below.
            this.filenamePrefix = filenamePrefix;
            this.maxFileSize = maxFileSize;
            this.maxFileCount = maxFileCount;

            FileInfo fileInfo = new FileInfo(filenamePrefix);
            DirectoryInfo dirInfo = new DirectoryInfo(fileInfo.DirectoryName);
            if (!dirInfo.Exists)
                dirInfo.Create();

            // get first free log file
            FileInfo[] prevFiles = dirInfo.GetFiles(fileInfo.Name + "*" + FILEEXTENSION, SearchOption.TopDirectoryOnly);
            int fileCount = 0;
            foreach (FileInfo file in prevFiles)
            {
                try
                {
                    // The text between prefix and extension must parse as a number, e.g.
                    // "logfile0012.log" gives 12; other files matching the pattern are skipped.
                    int fileNum = Convert.ToInt32(file.Name.Substring(fileInfo.Name.Length, file.Name.Length - fileInfo.Name.Length - FILEEXTENSION.Length));
                    fileCount = Math.Max(fileCount, fileNum);
                }
                catch (Exception) {}
            }
            // With no numbered file, numbering starts at 1. Otherwise logging resumes by appending
            // to the highest numbered file.
            if (fileCount == 0)
                fileCount = 1;
            setCurrFile(fileCount);

            // remove log file without index
            File.Delete(filenamePrefix);
        }

        /// <summary>
        /// Add a line to our ring buffer logging.
        /// </summary>
        /// <param name="line">The line we want to log.</param>
        public override bool logLine(string line, bool timestamp)
        {
            proofNotDisposed();

            try
            {
                lock (logLock)
                {
                    // new file if needed
                    currFileInfo.Refresh();
                    // The size is checked before writing, so a file can end up one line larger
                    // than maxFileSize.
                    if (currFileInfo.Length >= maxFileSize)
                    {
                        // Numbers only grow; past 9999 names get five digits, which still sort in
                        // the same numbered series.
                        setCurrFile(currFileNum + 1);
                        // remove the oldest one from our stack
                        File.Delete(getFilename(currFileNum - maxFileCount));
                    }

                    return base.logLine(line, timestamp);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a filename for the given log file number.
        /// </summary>
        /// <param name="fileNum">The file number. For fileNum = 1, the resulting filename is e.g. logfile0001.log.</param>
        private string getFilename(int fileNum)
        {
            string fileNumStr = fileNum.ToString();
            // Pads on the left to four digits, e.g. 7 becomes "0007"; longer numbers are kept
            // whole.
            while (fileNumStr.Length < FILENUMDIGITS)
                fileNumStr = "0" + fileNumStr;
            return filenamePrefix + fileNumStr + FILEEXTENSION;
        }

        /// <summary>
        /// Sets the current log filenumber.
        /// </summary>
        /// <param name="fileNum" />
        private void setCurrFile(int fileNum)
        {
            // The old writer is closed before the next file is opened so that it flushes and
            // releases its handle.
            stream.Close();

            currFileNum = fileNum;
            filename = getFilename(fileNum);
            stream = new StreamWriter(filename, true, Encoding.UTF8, 512);
            currFileInfo = new FileInfo(filename);
        }
   }
}
