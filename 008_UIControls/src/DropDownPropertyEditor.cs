/*
 * Supplies a dropdown editor built from a given object and keeps an optional filter. The filter is
 * applied to every new editor and also forwarded to the current one when it changes.
 */
namespace UIControls
{
    using System;
    using System.ComponentModel;

    using DevComponents.DotNetBar;

    public class DropDownPropertyEditor : PropertyValueEditor, IDisposable
    {
        private Object _object;
        private DropDownEditor _editor;
        /// <summary>
        /// Null until ApplyFilter is called, and passed as-is to the first editors created.
        /// </summary>
        private Func<Object, Boolean> _selector = null;

        public DropDownPropertyEditor(object obj)
        {
            this._object = obj;
        }

        public void Dispose()
        {
            if (this._editor != null)
            {
                this._editor.Dispose();
            }
        }

        public override IPropertyValueEditor CreateEditor(PropertyDescriptor propertyDescriptor, object targetObject)
        {
            this._editor = new DropDownEditor(_object);
            // enable input of expanded numeric
            this._editor.AutoSize = false;
            this._editor.Height = 16;

            // Reapplies the stored filter so an editor created after ApplyFilter shows the same
            // filtered choices.
            this._editor.ApplyFilter(this._selector);

            return this._editor;
        }

        /// <summary>
        /// Stores the selector for future editors and pushes it to the current editor at once, if
        /// one exists.
        /// </summary>
        public void ApplyFilter(Func<Object, Boolean> selector)
        {
            this._selector = selector;

            if (this._editor != null)
            {
                this._editor.ApplyFilter(selector);
            }
        }
    }
}
