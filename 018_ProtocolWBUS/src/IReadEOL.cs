/*
 * Combines block-mode events with the job contract, adding StopJob, Execute and a
 * DatasetReadFinished event carrying dataset arguments.
 */
using System;
using Business.Entities;
using Business.Jobs;

namespace Protocol.WBUS
{
    public interface IReadEOL :IBlockMode,IAbstractJob
        {
            event EventHandler<DataSetEventArgs> DatasetReadFinished;       // Event: Datensatz gelesen

            void StopJob();

            void Execute();

        }
}
