/*
 * Combines block-mode events with the job contract, adding AbortJob and a boolean
 * DatasetWriteFinished result.
 */
using System;
using Business.Entities;
using Business.Jobs;

namespace Protocol.WBUS
{
    public interface IWriteEOL : IBlockMode,IAbstractJob
    {
        event EventHandler<BoolEventArgs> DatasetWriteFinished;            // Event: Datensatz geschrieben
        void StopJob();

        void AbortJob();

        void Execute();
    }
}
