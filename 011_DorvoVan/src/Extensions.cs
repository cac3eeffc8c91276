/*
 * Runs a delegate on a control's UI thread, directly when the caller is already on it, and
 * otherwise through Invoke or BeginInvoke. Both overloads return without running anything when the
 * control is null, disposing or disposed. Any exception from marshalling or from a synchronously
 * run action is swallowed, so callers on worker threads cannot tell whether the action ran.
 */
namespace DorvoVan
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Extenstions classes for common needs in WinForms applications.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Sends a BeginInvoke-Message thread safe to a view.
        /// </summary>
        /// <param name="control">The form or anything else..</param>
        /// <param name="action">Action delegate.</param>
        public static void ExecuteThreadSafe(this Control control, Action action)
        {
            if (control == null || control.Disposing || control.IsDisposed)
            {
                return;
            }

            // false selects the synchronous Invoke, so the calling thread blocks until the action
            // has finished.
            control.ExecuteThreadSafe(action, false);
        }

        /// <summary>
        /// Sends a BeginInvoke-Message thread safe to a view.
        /// </summary>
        /// <param name="control">The form or anything else..</param>
        /// <param name="action">Action delegate.</param>
        /// <param name="async">Invoke or BeginInvoke?</param>
        public static void ExecuteThreadSafe(this Control control, Action action, bool async)
        {
            if (control == null || control.Disposing || control.IsDisposed)
            {
                return;
            }

            try
            {
                // InvokeRequired is also false while the control has no handle yet; the action
                // then runs on the calling thread.
                if (control.InvokeRequired)
                {
                    if (async)
                    {
                        // BeginInvoke only queues the action, so an exception it throws later
                        // surfaces on the UI thread rather than in this catch.
                        control.BeginInvoke(action);
                    }
                    else
                    {
                        control.Invoke(action);
                    }
                }
                else
                {
                    action();
                }
            }
            catch (Exception)
            {
                // Nothing to do :/
            }
        }
    }
}
