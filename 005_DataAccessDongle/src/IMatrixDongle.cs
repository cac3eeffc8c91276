using System;

namespace DataAccess.Dongle
{
    public interface IMatrixDongle
    {
        /// <summary> The dongle state changed event </summary>
        event EventHandler<DongleEventArgs> DongleStateChanged;
        void AddDongleInformation(MatrixDongleInformation dongleinformation);
    }
}
