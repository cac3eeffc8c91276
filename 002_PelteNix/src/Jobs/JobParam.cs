using System;

using PelteNix.ODXData;
using PelteNix.Tools;

namespace PelteNix.Jobs
{
    public class JobParam
    {
        private readonly string fullName;
        /// <summary>
        /// der vollständige param-name
        /// </summary>
        public string FullName { get { return fullName; } }

        private readonly JobParamType type;
        /// <summary>
        /// der typ des jobparams
        /// </summary>
        public JobParamType Type { get { return type; } }

        private readonly object initValue;
        /// <summary>
        /// initialer wert des parameters
        /// </summary>
        public object InitValue { get { return initValue; } }


        private readonly bool isOptional;
        /// <summary>
        /// ist der parameter optional
        /// </summary>
        public bool IsOptional { get { return isOptional; } }

        private readonly ODXDataObjectProperty dop;
        /// <summary>
        /// bei int, double, string und bool; die interne, generische dop
        /// bei object null
        /// </summary>
        public ODXDataObjectProperty DOP { get { return dop; } }

        /// <param name="fullName">der name des parameters, ist jobspezifisch</param>
        /// <param name="type">der typ dieses parameters, mögliche typen stehen im JobParamType enum</param>
        /// <param name="initValue">der initwert, ein object</param>
        /// <param name="isOptional">ist der param optional</param>
        public JobParam(string fullName, JobParamType type, object initValue, bool isOptional = false)
        {
            this.fullName = fullName;
            this.type = type;
            this.initValue = initValue;
            this.isOptional = isOptional;

            checkConsistency();
            dop = getDOP();
        }

        private ODXDataObjectProperty getDOP()
        {
            switch (type)
            {
                case JobParamType.BOOL: return ODXDataObjectProperty.GetInternDOP_Bool();
                case JobParamType.DOUBLE: return ODXDataObjectProperty.GetInternDOP_Double();
                case JobParamType.INT: return ODXDataObjectProperty.GetInternDOP_Int();
                case JobParamType.STRING: return ODXDataObjectProperty.GetInternOP_String();
                case JobParamType.OBJECT: return null;
                default: throw new Exception("JobParamType " + type + " bei DOP-Bestimmung nicht berücksichtigt");
            }
        }

        private void checkConsistency()
        {
            if (string.IsNullOrEmpty(fullName))
            {
                throw new ArgumentException("Name darf nicht NULL sein");
            }
        }

        /// <summary>
        /// bestimmt ob der params wirklich gesetzt wurde (wenn er optional ist)
        /// die request und response enthalten ja immer alle die references auf die ganzen
        /// params, unabhängig ob sie vom benutzer aktiv überschrieben wurden
        /// </summary>
        /// <param name="parameters">die response an der der param gesucht wird</param>
        /// <returns>true, wenn der parameter tatsächlich angegeben wurde, sonst nicht</returns>
        public bool isValueSpecified(RequestResponseData parameters)
        {
            object value;
            string err;
            return getAndCheckJobParam(parameters, true /* checkExistenceOnly */, out value, out err);
        }

        /// <summary>
        /// wie oben, mit dem unterschied, dass eine mögliche fehlermeldung
        /// nicht in einer exception, sondern im errmsg-out-parameter auswertbar ist
        /// </summary>
        public bool isValueSpecified(RequestResponseData parameters, out string errMsg)
        {
            object value;
            return getAndCheckJobParam(parameters, true /* checkExistenceOnly */, out value, out errMsg);
        }
        
        /// <summary>
        /// gibt den param-wert als object zurück
        /// </summary>
        /// <param name="parameters">die response in der der param angegeben wurde</param>
        /// <returns>den im param angegebenen wert</returns>
        public object getValue(RequestResponseData parameters)
        {
            object value;
            string err;
            getAndCheckJobParam(parameters, false /* checkExistenceOnly */, out value, out err);

            if (!string.IsNullOrEmpty(err)) throw new Exception(err);

            return value;
        }

        /// <summary>
        /// wie oben, mit dem unterschied, dass eine mögliche fehlermeldung
        /// nicht in einer exception, sondern im errmsg-out-parameter auswertbar ist
        /// </summary>
        public object getValue(RequestResponseData parameters, out string errMsg)
        {
            object value;
            getAndCheckJobParam(parameters, false /* checkExistenceOnly */, out value, out errMsg);

            return value;
        }

        private bool getAndCheckJobParam(RequestResponseData parameters, bool checkExistenceOnly, out object value, out string errMsg)
        {
            value = null;
            errMsg = null;

            RequestResponseData.DataObject jobParamRefObj = parameters.getValueObject(FullName);
            if (jobParamRefObj == null || jobParamRefObj.CodedValue == null)
            {
                if(!IsOptional || !checkExistenceOnly) 
                     errMsg = "Job-Parameter \"" + FullName + "\" wurde nicht angegeben";
                return false;
            }

            if (checkExistenceOnly) return true;

            string dopName = (DOP != null) ? DOP.ShortName : "OBJECT";
            try
            {
                if (DOP != null)
                {
                    if (DOP.ShortName.CompareTo("BOOL") == 0)
                        jobParamRefObj.setCodedValue(Convert.ToBoolean(jobParamRefObj.CodedValue));
                    else
                        // den mitgelieferten param-wert in die spezifizierten datentypen konvertieren
                        jobParamRefObj.checkAndConvertValuesToOdxTypes(DOP.CodedType.BaseDataType, DOP.PhysicalType);
                }
            }
            catch (Exception e)
            {
                errMsg = string.Format("Job-Parameter \"{0}\" hat ungültigen Wert ({1}, Ist-Typ: {2}, Soll-Typ: {3}): {4}",
                    FullName, jobParamRefObj.CodedValue, jobParamRefObj.CodedValue.GetType().Name, dopName, e.Message);
                return false;
            }

            value = jobParamRefObj.CodedValue;
            
            return true;
        }


    }
}
