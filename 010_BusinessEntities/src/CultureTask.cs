namespace Business.Entities
{
    using System;
    using System.Globalization;
    using System.Threading.Tasks;

    /// <summary>
    /// Class to start a new Task with current UI culture
    /// </summary>
    public class CultureTask
    {
        /// <summary>
        /// Method to start a new Task with current ui culture
        /// </summary>
        /// <param name="action"></param>
        /// <returns>return the new task</returns>
        public static Task StartNew(Action action)
        {
            return StartNew(action, TaskCreationOptions.None);
        }

        /// <summary>
        /// Method to start a new Task with current ui culture
        /// </summary>
        /// <param name="action"></param>
        /// <param name="options"></param>
        /// <returns>return the new task</returns>
        public static Task StartNew(Action action, TaskCreationOptions options)
        {
            return Task.Factory.StartNew(
                new Action(
                    () =>
                    {
                        // set the culture global settings
                        if (GlobalDataProvider.Instance.UserSettings != null)
                        {
                            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Language);
                        }

                        action();
                    }), options);
        }

        /// <summary>
        /// Method to start a new Task with current ui culture
        /// </summary>
        /// <param name="action"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>return the new task</returns>
        public static Task StartNew(Action action, System.Threading.CancellationToken cancellationToken)
        {
            return Task.Factory.StartNew(
                new Action(
                    () =>
                    {
                        // set the culture global settings
                        if (GlobalDataProvider.Instance.UserSettings != null)
                        {
                            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(GlobalDataProvider.Instance.UserSettings.GlobalSettings.Language);
                        }

                        action();
                    }), cancellationToken);
        }
    }
}
