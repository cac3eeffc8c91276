using System;
using System.Text;
using System.IO;

namespace AS.Logging
{
    /// <summary>
    ///  FileStream Logging Class
    ///  usage: create it with a file name, write strings
    ///                      or call startLogging, write strings, call endLogging
    ///  set DoNotFinalizeAutomatically to true to keep the finalizer from closing the file
    /// </summary>
    public class AsFileLogger : System.IDisposable
    {
        // members ##########################################
        //
        protected StreamWriter stream = null;
        /// <summary>
        /// is set if Dispose was called
        /// </summary>
        public virtual bool IsDisposed
        {
            get { return stream == null; }
        }

        protected string filename = "";

        bool doNotFinalizeAutomatically = false;
        /// <summary>
        /// set DoNotFinalizeAutomatically to true to keep the finalizer from closing the file
        /// </summary>
        public bool DoNotFinalizeAutomatically
        {
            get { return doNotFinalizeAutomatically; }
            set { doNotFinalizeAutomatically = value; }
        }
        // construction ##########################################
        //
        /// <summary>
        /// creates and opens file for logging, eventually creates the directory in which
        /// the file shall reside
        /// </summary>
        /// <param name="filename"> file name with path</param>
        public AsFileLogger(string filename)
        {
            this.filename = filename;

            FileInfo fi = new FileInfo(filename);
            DirectoryInfo di = new DirectoryInfo(fi.DirectoryName);
            if (!di.Exists) di.Create();

            stream = new StreamWriter(filename, true, System.Text.Encoding.UTF8, 512);
        }
        /// <summary>
        /// destructor:    closes the log file unless DoNotFinalizeAutomatically is set
        /// </summary>
        ~AsFileLogger()
        {
            if (doNotFinalizeAutomatically) return;

            Dispose();
        }

        public void Dispose()
        {
            if (IsDisposed) return;

            try { stream.Close(); }
            catch (Exception) { }
            
            stream = null;
        }

        protected void proofNotDisposed()
        {
            if (IsDisposed) throw new ObjectDisposedException("FileLogger");
        }
        
        object writeLock = new object();
        // write functions ##################################
        //
        /// <summary>
        /// writes a line into the log file, optionally together with a timestamp
        /// </summary>
        /// <param name="line"> the line to write</param>
        /// <returns> true on success</returns>
        public virtual bool logLine(string line, bool timestamp)
        {
            proofNotDisposed();

            try
            {
                lock (writeLock)
                {
                    // to accelerate writing, StreamWriter caches the lines in a buffer; auto-flush is off per default
                    // though having auto-flush off makes it necessary to call flush at the end of the instance, see destructor;
                    if(timestamp)
                    {
                        stream.Write(DateTime.Now.ToString());
                        stream.Write(": ");
                    }
                    stream.WriteLine(line);
                    try { stream.Flush(); } // makes the log file to be updated under very high performance circumstances (for those the buffer does not help automatically)
                    catch(ObjectDisposedException)
                    {
                        StreamWriter ros = new StreamWriter(filename, true, System.Text.Encoding.UTF8, 512);
                        if(timestamp)
                        {
                            ros.Write(DateTime.Now.ToString());
                            ros.Write(": ");
                        }
                        ros.WriteLine(line);
                        ros.Close();
                    }
                    
                    return true; // success
                }
            }
            catch (Exception)
            {
                return false; // nothing written
            }
        }

        /// <summary>
        /// writes a starting line 
        /// </summary>
        /// <param name="initMessage"> the init message to write</param>
        public void startLogging(string initMessage)
        {
            proofNotDisposed();

            logLine("", false);
            logLine("-------------------------------------------------------------------------------------------------------", false);
            logLine(initMessage, true);
        }
        /// <summary>
        /// writes a finishing line 
        /// </summary>
        /// <param name="endMessage"> the end message to write</param>
        public void endLogging(string endMessage)
        {
            proofNotDisposed();

            logLine(endMessage, true);
            logLine("-------------------------------------------------------------------------------------------------------", false);
        }
    } // AsFileLogger
}
