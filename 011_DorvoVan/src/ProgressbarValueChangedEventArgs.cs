/*
 * Carries one progress step from ProgressPresenter to ProgressForm: Value is the amount to add to
 * the bar, and Install tells which log raised it, true for the installer log and false for the
 * uninstaller log. The form uses the flag to choose the cap, half the bar for uninstall and the
 * full bar for install.
 */
namespace DorvoVan
{
    using System;

    /// <summary>
    /// Event arguments for an progressbar value change.
    /// </summary>
    public class ProgressbarValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// It holds the value for the progressbar.
        /// </summary>
        private double value;

        /// <summary>
        /// This flag defines if the sender is a uninstall or an installation.
        /// </summary>
        private bool install;

        /// <summary>
        /// Gets the progressbar value.
        /// </summary>
        public double Value
        {
            get { return this.value; }
        }

        /// <summary>
        /// Gets the flag if the sender is a uninstall or installation.
        /// </summary>
        public bool Install
        {
            get { return this.install; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressbarValueChangedEventArgs" /> class.
        /// </summary>
        /// <param name="value">The progressabr value  .</param>
        /// <param name="install">defines if anything was installed or uninstalled.</param>
        public ProgressbarValueChangedEventArgs(double value, bool install)
        {
            // The form casts Value to int before adding it, so a fraction below 1 adds nothing.
            this.value = value;
            this.install = install;
        }
    }
}
