/*
 * Extension methods the views use: ExecuteThreadSafe runs a delegate on a control's UI thread
 * (directly when already there, else through Invoke or BeginInvoke; nothing when the control is
 * gone; marshalling errors are swallowed), ToHex writes bytes as two-digit hex.
 */
namespace Business.Entities.Extension
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public static class Extensions
    {
        /// <summary>
        /// Sends an Invoke-Message thread safe to a view.
        /// </summary>
        public static void ExecuteThreadSafe(this Control control, Action action)
        {
            control.ExecuteThreadSafe(action, false);
        }

        /// <summary>
        /// Sends a BeginInvoke-Message (async) or an Invoke-Message thread safe to a view.
        /// </summary>
        public static void ExecuteThreadSafe(this Control control, Action action, bool async)
        {
            if (control == null || control.Disposing || control.IsDisposed)
            {
                return;
            }

            try
            {
                if (control.InvokeRequired)
                {
                    if (async)
                    {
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
            }
        }

        /// <summary>
        /// The bytes as two-digit hex, e.g. "0A FF" (with blanks) or "0AFF".
        /// </summary>
        public static string ToHex(this byte[] bytes, bool withBlanks)
        {
            return string.Join(withBlanks ? " " : string.Empty, bytes.Select(b => b.ToString("X2")));
        }
    }
}
