/*
 * Looks up texts and bitmaps by name through two resource managers tied to the assembly of the
 * type passed in, and walks a control tree to set each control's Text. A missing name makes a
 * lookup throw. The control walk swallows that error, so controls without a translation keep their
 * current text.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

namespace Business.MultiLanguage
{
    public class ResourceHandler: IRessourceHandler
    {
        /// <summary>
        /// rmStrings reads the base name itself and rmBitmaps reads the base name plus ".Images",
        /// e.g. "App.Texts" and "App.Texts.Images".
        /// </summary>
        ResourceManager rmStrings;
        ResourceManager rmBitmaps;

        public ResourceHandler(Type callingType, string resourceNamespace)
        {
            GetResourceManager(callingType, resourceNamespace);
        }

        public void GetResourceManager(Type callingType, string resourceNamespace)
        {
            Assembly myAssembly = callingType.Assembly;
            rmStrings = new ResourceManager(resourceNamespace, myAssembly);
            rmBitmaps = new ResourceManager(resourceNamespace + ".Images", myAssembly);
        }

        public string GetString(string resourceName)
        {
            string value = rmStrings.GetString(resourceName);
            // An empty text counts as missing and throws, just like an absent one.
            if ((value == null) || (String.IsNullOrEmpty(value)))
            {
                throw new Exception("Resource '" + resourceName + " not found");
            }
            return value;
        }

        public string GetString(string resourceName, params object[] args)
        {
            string value = rmStrings.GetString(resourceName);
            if ((value == null) || (String.IsNullOrEmpty(value)))
            {
                throw new Exception("Resource '" + resourceName + " not found");
            }
            // Placeholders are filled from args: "{0} of {1}" with 2 and 5 gives "2 of 5"; a
            // placeholder with no matching argument throws FormatException.
            return string.Format(value, args);
        }

        public Bitmap GetBitmap(string resourceName)
        {
            object value = null;
            value = rmBitmaps.GetObject(resourceName);
            // A missing entry or any object that is not a Bitmap leads to the throw.
            if (value is System.Drawing.Bitmap)
            {
                return (Bitmap)value;
            }
            throw new Exception("Resource '" + resourceName + " not found or no Bitmap");
        }

        public void SetControlTexts(Control container)
        {
            setControlText(container, container.Name);
        }

        private void setControlText(Control control, string containerName)
        {
            try
            {
                // The key always uses the top container's name, not the direct parent's: in
                // container "Main", a button "Ok" inside a panel looks up "Main_Ok", and the
                // container itself looks up "Main_Main".
                string resourceName = containerName + "_" + control.Name;
                // A missing text throws here and is caught below, so this control keeps its text
                // and its children are still visited.
                string textName = GetString(resourceName);
                if (textName != null)
                {
                    control.Text = textName;
                }                
            }
            catch { }

            for (int i = 0; i < control.Controls.Count; i++)
            {
                setControlText(control.Controls[i], containerName);
            }
        }

    }
}
