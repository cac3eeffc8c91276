/*
 * Defines the program's exceptions, all derived from MelsatiaException, so each one writes its
 * message to the log file as soon as it is constructed, even if it is never thrown. Each derived
 * constructor builds its final message, usually by putting a type label in front, and passes it up
 * the chain, so the base constructor logs that finished text once. ParameterException adds no
 * label of its own and is a common base, so one catch clause handles its four subclasses.
 */
namespace Exceptions
{
    using System;

    using Business.Entities;
    /// <summary>
    /// Root of the hierarchy; it logs in its constructor, so no call site has to log separately.
    /// </summary>
    public class MelsatiaException : Exception
    {
        /// <summary>
        /// The message also goes to Exception, so Message and the logged line carry the same text.
        /// </summary>
        public MelsatiaException(string message)
            : base(message)
        {
            // Logs to the file named by Filenames.Logfile, using the message exactly as the
            // derived constructor built it.
            Logfile.Write(Filenames.Logfile, message);
        }
    }
    public class GUIInitializationException : MelsatiaException
    {
        public GUIInitializationException(string message)
            : base("GUIInitializationException: " + message)
        {
        }
    }
    public class ConvertionException : MelsatiaException
    {
        public ConvertionException(string message)
            : base("ConvertionException: " + message)
        {
        }
    }
    public class OpenFileException : MelsatiaException
    {
        public OpenFileException(string message)
            : base("OpenFileException: " + message)
        {
        }
    }
    public class LoadFileException : MelsatiaException
    {
        public LoadFileException(string message)
            : base("LoadFileException: " + message)
        {
        }
    }
    public class MergeFileException : MelsatiaException
    {
        public MergeFileException(string message)
            : base("MergeFileException: " + message)
        {
        }
    }
    public class SaveFileException : MelsatiaException
    {
        public SaveFileException(string message)
            : base("SaveFileException: " + message)
        {
        }
    }
    public class ImportException : MelsatiaException
    {
        public ImportException(string message)
            : base("ImportException: " + message)
        {
        }
    }
    public class CloseFileException : MelsatiaException
    {
        public CloseFileException(string message)
            : base("CloseFileException: " + message)
        {
        }
    }
    public class ParameterException : MelsatiaException
    {
        public ParameterException(string message)
            : base(message)
        {
        }
    }
    public class ParameterRemoveException : ParameterException
    {
        public ParameterRemoveException(string message)
            : base("ParameterRemoveException: " + message)
        {
        }
    }
    public class ParameterAddException : ParameterException
    {
        public ParameterAddException(string message)
            : base("ParameterRemoveException: " + message)
        {
        }
    }
    public class ParameterEditException : ParameterException
    {
        public ParameterEditException(string message)
            : base("ParameterRemoveException: " + message)
        {
        }
    }
    public class ParameterTransferException : ParameterException
    {
        public ParameterTransferException(string message)
            : base("ParameterTransferException: " + message)
        {
        }
    }
    /// <summary>
    /// Derives from MelsatiaException directly rather than from ParameterException, so a catch for
    /// ParameterException does not catch it.
    /// </summary>
    public class ParameterConvertionException : MelsatiaException
    {
        public ParameterConvertionException(string message)
            : base("ParameterConvertionException: " + message)
        {
        }
    }
    public class ChecksumCalculationException : MelsatiaException
    {
        public ChecksumCalculationException(string message)
            : base("ChechsumCalculationException: " + message)
        {
        }
    }
    public class SourcefileGenerationException : MelsatiaException
    {
        public SourcefileGenerationException(string message)
            : base("SourcefileGenerationException: " + message)
        {
        }
    }

}
