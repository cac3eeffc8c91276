/*
 * Helpers shared by the UI tests for reading non-public designer fields, pumping window messages,
 * default user settings and temporary directories.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace UI.Tests
{
    /// <summary>Reaches a form's designer fields and lets its window process its messages.</summary>
    internal static class Ui
    {
        internal static T Field<T>(object owner, string name)
        {
            // Walks up the base types because GetField on a derived type does not return private
            // fields of its bases; throws MissingFieldException when no type in the chain has the
            // name.
            for (var t = owner.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>The user settings the application loads at its start (defaults here).</summary>
        internal static void Settings()
        {
            if (Business.Entities.GlobalDataProvider.Instance.UserSettings == null)
                Business.Entities.GlobalDataProvider.Instance.UserSettings = new Business.Entities.UserSettings();
        }

        internal static void Pump()
        {
            // Several DoEvents passes also handle messages that were posted while earlier ones
            // were being handled.
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }

        internal static string TempDir()
        {
            // The GUID suffix gives each call a new directory, and nothing here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "uitests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
