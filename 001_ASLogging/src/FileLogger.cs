using System;
using System.IO;
using System.Text;

namespace AS.Logging
{
    /// <summary>
    /// Wraps one StreamWriter on a file opened for append; once disposed, every logging call throws
    /// ObjectDisposedException.
    /// </summary>
    public class FileLogger : IDisposable
    {
        #region Standard IDisposable implementation

        protected StreamWriter stream = null;

        public virtual bool IsDisposed
        {
            // A null stream is the only disposed marker, so Dispose must clear it and subclasses
            // must never leave it null while live.
            get{ return (stream == null); }
        }

        // A destructor that closes the log file unless automatic finalization is disabled
        ~FileLogger()
        {
            // Set this when the stream is to outlive garbage collection of the logger or be closed
            // elsewhere.
            if (DoNotFinalizeAutomatically)
                return;
            Dispose();
        }

        // Closes the log file; further calls have no effect
        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            // Close the underlying stream
            try
            {
                // Close errors are swallowed so that Dispose still marks the logger as disposed.
                stream.Close();
            }
            catch (Exception) {}

            // Release our own resources, if any
            stream = null;
        }

        private bool doNotFinalizeAutomatically = false;
        public bool DoNotFinalizeAutomatically
        {
            get { return doNotFinalizeAutomatically; }
            set { doNotFinalizeAutomatically = value; }
        }

        // Throws if the logger has already been disposed
        protected void proofNotDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException("FileLogger");
            }
        }

        #endregion Standard IDisposable implementation

        /// <summary>
        /// Logger filename for this logger.
        /// </summary>
        protected string filename = "";
        private object writeLock = new object();

        /// <summary>
        /// Create a new logger for the given file
        /// </summary>
        public FileLogger(string filename)
        {
            this.filename = filename;

            FileInfo fileInfo = new FileInfo(filename);
            // Creating the directory first lets the StreamWriter open a file in a folder that does
            // not yet exist.
            DirectoryInfo dirInfo = new DirectoryInfo(fileInfo.DirectoryName);
            if (!dirInfo.Exists)
                dirInfo.Create();

            // Append mode keeps earlier runs; the 512 byte buffer is flushed after every line
            // anyway.
            stream = new StreamWriter(filename, true, Encoding.UTF8, 512);
        }

        /// <summary>
        /// Add a log line to the logger.
        /// </summary>
        /// <param name="line">The line to log.</param>
        public virtual bool logLine(string line, bool timestamp)
        {
            proofNotDisposed();
            
            try
            {
                // The lock keeps the timestamp, separator and text of one call on one line when
                // threads log at once.
                lock (writeLock)
                {
                    if (timestamp)
                    {
                        stream.Write(DateTime.Now.ToString());
                        stream.Write(": ");
                    }
                    stream.WriteLine(line);
                    try
                    {
                        // Flushing each line means a crash loses at most the line being written.
                        stream.Flush();
                    }
                    catch (ObjectDisposedException)
                    {
                        // try again for the case we had a file exception
                        StreamWriter tempStrWriter = new StreamWriter(filename, true, Encoding.UTF8, 512);
                        // The retry writes through a short-lived writer, so the broken member
                        // stream stays as it is and later lines will retry again.
                        if (timestamp)
                        {
                            tempStrWriter.Write(DateTime.Now.ToString());
                            tempStrWriter.Write(": ");
                        }
                        tempStrWriter.WriteLine(line);
                        tempStrWriter.Close();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Write failures are reported by the return value, not thrown; only a disposed
                // logger throws.
                return false;
            }
        }

        /// <summary>
        /// Start logging on this logger. A timestamp will be added.
        /// </summary>
        /// <param name="initMessage">A message appended to the timestamp, e.g. "*** Logging started ***". If empty, only the timestamp string will be logged.</param>
        public void startLogging(string initMessage)
        {
            proofNotDisposed();

            // A blank line and a ruler separate this session from earlier appended runs.
            logLine("", false);
            logLine("-------------------------------------------------------------------------------------------------------", false);
            logLine(initMessage, true);
        }

        /// <summary>
        /// End logging on the logger.
        /// </summary>
        /// <param name="endMessage">A message appended to the timestamp, e.g. "*** Logging terminated ***". If empty, only the timestamp string will be logged.</param>
        public void endLogging(string endMessage)
        {
            proofNotDisposed();

            logLine(endMessage, true);
            logLine("-------------------------------------------------------------------------------------------------------", false);
        }
    } 
}
