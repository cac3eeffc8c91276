/*
 * Loads stored user settings into the application. The abstract base class holds the settings and
 * raises WorkFinished exactly once, through Finish, which also drops all handlers and then runs
 * Cleanup. The derived class keeps the database services, model and presenter it is given, and a
 * State value that starts at Started. When an exception occurs while in the LoadingComPort state,
 * it ends the work through Finish.
 */
using System;
using Business.Entities;
using DataAccess.ASAMCommunication;
using DataAccess.FileIO;
using Business.MultiLanguage;

namespace Business.Services.Service
{
    public abstract class ApplicationUserSettingsLoader
    {
        /// <summary>
        /// Replaced freely through Settings; the base class reads it nowhere else.
        /// </summary>
        private UserSettings _settings;

        #region Event WorkFinished

        public event EventHandler WorkFinished;

        protected virtual void Finish()
        {
            // Invoking the event requires at least one handler to be attached. A second call to
            // Finish meets a null event, because the handlers are cleared below.
            WorkFinished(this, new EventArgs());
            // Clearing the handlers releases the subscribers' references before Cleanup runs.
            WorkFinished = null;//has been called, will not be called again, lets remove our references.
            Cleanup();
        }

        #endregion //Event WorkFinished
        #region property

        /// <summary>
        /// Current State of the User Settings
        /// </summary>
        public UserSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        #endregion
        #region Methoden

        /// <summary>
        /// Achtung: diese Methode muss so oder anders implementiert werden, da der Garbage Collector sehr träge ist (in manchen Situationen).
        /// Referenzen auf das UserSettings-Objekt, die durch einen sehr einfaches Handling Event der zweiten Ebene erzeugt wurden, führen zu 
        /// einem UserSettings-Objekt, das bis zum Exit-Aufruf im Speicher bleibt, weil der Garbage-Collector keine Chance hatte, abzuräumen.
        /// </summary>
        protected virtual void Cleanup() { }

        #endregion
        #region ctor

        /// <summary>
        /// Settings are given only here or later through Settings; the private parameterless
        /// constructor keeps derived classes from skipping this one.
        /// </summary>
        public ApplicationUserSettingsLoader(UserSettings settings)
        {
            this._settings = settings;
        }
        /// <summary>
        /// Forbids to use this constructor
        /// </summary>
        private ApplicationUserSettingsLoader()
        { }

        #endregion
    }

    public class ApplicationUserSettingsLoader_ODX_DiagLayer_COMPort
        : ApplicationUserSettingsLoader
    {
        #region fields

        IASAMDatabaseServices databaseServices;
        IApplicationModel model;
        IApplicationPresenter presenter;
        /// <summary>
        /// Set to Started by the constructor; handleException reads it to decide whether the load
        /// has to end.
        /// </summary>
        State state;

        #endregion
        #region enums

        enum State
        {
            Started,
            LoadingDatabase,
            LoadingDiagLayer,
            LoadingComPort,
            Finished
        }

        #endregion
        #region Methoden

        /// <summary>
        /// Only an exception in the LoadingComPort state ends the work by calling Finish and so
        /// raising WorkFinished. Exceptions in every other state are ignored here.
        /// </summary>
        void handleException()
        {
            switch (state)
            {
                case State.LoadingComPort:
                    Finish();
                    break;
            }
        }

        #endregion
        #region ctor

        /// <summary>
        /// Initializes a new instance of the ApplicationUserSettingsLoader_ODX_DiagLayer_COMPort class.
        /// </summary>
        /// <param name="settings">Settings, die geladen werden sollen</param>
        /// <param name="model">Model der Anwendung</param>
        /// <param name="databaseService">Datenbank</param>
        /// <param name="presenter">Presenter der Anwendung</param>
        public ApplicationUserSettingsLoader_ODX_DiagLayer_COMPort(UserSettings settings, IApplicationModel model, IASAMDatabaseServices databaseService, IApplicationPresenter presenter)
            : base(settings)
        {
            this.databaseServices = databaseService;
            this.model = model;
            this.presenter = presenter;
            this.state = State.Started;
        }

        #endregion
    }
}
