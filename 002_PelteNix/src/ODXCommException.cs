/*
 * Carries an error of the communication library as a COM-visible exception with a category, the
 * name of the class that defines the error, a number within that class, the runtime type name of
 * the object that raised it, and extra data given as alternating names and values. The first
 * Exception among those extra values becomes the InnerException. Create wraps any other exception,
 * choosing INTERN or EXTERN by the assembly of the method that threw it, and hands an
 * ODXCommException back unchanged. Message and ToString fold category, code and the name/value
 * data into one string.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PelteNix
{
    /// <summary>
    /// Fehler der ODX_CommLib: Kategorie, definierende Klasse, Fehlernummer und Zusatzdaten (Name/Wert-Paare)
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0D4C2A3E-6B1F-4C55-9E0A-3F2B7C8D1E61")]
    public class ODXCommException : Exception, IODXCommException
    {
        private readonly ODXErrorCategory errorCategory;
        private readonly string defClassName;
        private readonly string execClassName;
        private readonly int errNo;
        private readonly object[] keyValuePairs;

        /// <param name="cat">Fehlerkategorie</param>
        /// <param name="execObject">ausführendes Objekt</param>
        /// <param name="defClassName">Klasse, die den Fehler definiert</param>
        /// <param name="errNo">Fehlernummer innerhalb der Klasse</param>
        /// <param name="message">Meldung</param>
        /// <param name="keyValuePairs">Zusatzdaten, abwechselnd Name und Wert</param>
        public ODXCommException(ODXErrorCategory cat, object execObject, string defClassName, int errNo, string message,
            params object[] keyValuePairs)
            : base(message, FindInnerException(keyValuePairs))
        {
            this.errorCategory = cat;
            // Only the simple type name is kept, without namespace; a null execObject leaves it
            // null, which ToString treats like a matching class name.
            this.execClassName = execObject == null ? null : execObject.GetType().Name;
            this.defClassName = defClassName;
            this.errNo = errNo;
            // An explicit null array becomes empty, so Data2AsString and Message can loop over it
            // without a null check.
            this.keyValuePairs = keyValuePairs ?? new object[0];
        }

        /// <summary>
        /// Verpackt eine fremde Exception; eine ODXCommException wird unverändert zurückgegeben.
        /// Stammt die Exception aus der ODX_CommLib selbst, ist sie INTERN, sonst EXTERN.
        /// </summary>
        public static ODXCommException Create(Exception inner, object execObject, string defClassName, int errNo, string context)
        {
            // Existing library exceptions keep their own category and code; the other arguments
            // are then ignored.
            if (inner is ODXCommException)
            {
                return (ODXCommException)inner;
            }
            // inner must not be null, since TargetSite is read on it. TargetSite is the method
            // that threw; a null TargetSite or declaring type yields EXTERN.
            bool intern = inner.TargetSite != null && inner.TargetSite.DeclaringType != null &&
                inner.TargetSite.DeclaringType.Assembly == typeof(ODXCommException).Assembly;
            return new ODXCommException(intern ? ODXErrorCategory.INTERN : ODXErrorCategory.EXTERN, execObject, defClassName,
                errNo, context + ": " + inner.Message, "Fehler", inner);
        }

        /// <summary>
        /// Runs before the fields are set, as the base constructor argument, so it may only use its
        /// parameter. The first Exception in the array wins, whether it stands at a name or a value
        /// position.
        /// </summary>
        private static Exception FindInnerException(object[] keyValuePairs)
        {
            if (keyValuePairs != null)
            {
                foreach (object o in keyValuePairs)
                {
                    if (o is Exception)
                    {
                        return (Exception)o;
                    }
                }
            }
            return null;
        }

        public ODXErrorCategory ErrorCategory { get { return errorCategory; } }
        public string ErrorCategoryName { get { return errorCategory.ToString(); } }
        public string DefClassName { get { return defClassName; } }
        public string ExecClassName { get { return execClassName; } }
        /// <summary>
        /// For example class "ODXCommJob" with number 101 gives "ODXCommJob-101".
        /// </summary>
        public string ErrorCode { get { return defClassName + "-" + errNo; } }
        public string MessageOnly { get { return base.Message; } }

        public string Data2AsString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < keyValuePairs.Length; i += 2)
                {
                    // An odd-length array leaves the last name without value, which appends as
                    // "name=" because appending null adds nothing.
                    object value = i + 1 < keyValuePairs.Length ? keyValuePairs[i + 1] : null;
                    if (value is Exception)
                    {
                        value = ((Exception)value).Message;
                    }
                    else if (value is byte[])
                    {
                        value = Tools.Coder.ByteArrayToHexString((byte[])value, " ");
                    }
                    // Pairs are joined with ", ", e.g. ("Job", "X", "ParamName", "p") gives
                    // "Job=X, ParamName=p".
                    sb.Append(sb.Length == 0 ? "" : ", ").Append(keyValuePairs[i]).Append('=').Append(value);
                }
                return sb.ToString();
            }
        }

        public override string Message
        {
            get
            {
                string data = Data2AsString;
                // Without extra data the base message is returned as is; otherwise it is followed
                // by the pairs in parentheses, e.g. "Parameter ist nicht gesetzt (ParamName=p)".
                return data.Length == 0 ? base.Message : base.Message + " (" + data + ")";
            }
        }

        public override string ToString()
        {
            // The exec class is shown in brackets only when it differs from the defining class,
            // e.g. an ODXCommJob failing in getParamWithEx gives "ARGUMENT ODXCommObject-101
            // [ODXCommJob]: ...".
            return ErrorCategoryName + " " + ErrorCode + (execClassName == null || execClassName == defClassName ? "" : " [" + execClassName + "]") +
                ": " + Message;
        }

        public string toStringWithStackTrace()
        {
            return ToString() + System.Environment.NewLine + StackTrace;
        }
    }
}
