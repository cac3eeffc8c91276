/*
 * Implements ITelegramSequenceOperation without sending anything: every SendSequence call throws
 * NotSupportedException.
 */
using System;
using Ionic.Zip;

namespace Business.Entities
{
    public class TelegramSequenceOperation : ITelegramSequenceOperation
    {
        #region ITelegramSequenceOperation Members

        public void SendSequence(TelegramSequence sequence)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
