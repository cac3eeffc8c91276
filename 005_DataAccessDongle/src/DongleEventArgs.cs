/*
 * Carries both dongle presence flags; Dongle raises it with its freshly checked values when either
 * differs from the last recorded state.
 */
using System;

namespace DataAccess.Dongle
{
    public class DongleEventArgs : EventArgs
    {
        public bool IsMatrixDongle { get;  set; }
        public bool IsHaspDongle { get;  set; }

        public DongleEventArgs(bool isMatrixDongle, bool isHaspDongle)
        {
            IsMatrixDongle = isMatrixDongle;
            IsHaspDongle = isHaspDongle;
        }
    }
}
