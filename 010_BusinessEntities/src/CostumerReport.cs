/*
 * Builds a report record that callers fill step by step: the parameterless constructor stamps the
 * local time, empties the text fields and creates both lists, and the Add methods then append to
 * them. Each shorter AddParameter overload passes its arguments on to the four-argument one with
 * defaults, and the string-based AddError wraps its values in an Error before appending it.
 */
using System;
using System.Collections.Generic;

namespace Business.Entities
{
    public class CostumerReport
    {
        public CostumerReport()
        {
            DateTime = DateTime.Now;
            Description = string.Empty;
            Applicationame = string.Empty;

            ListOfErrors = new List<Error>();
            ListOfParameter = new List<Parameter>();
        }

        /// <summary>
        /// A customer report (true) or a customer service report (false).
        /// </summary>
        public CostumerReport(bool isCustomerReport)
            : this()
        {
            // The flag is set after this() has already created both lists.
            IsCustomerReport = isCustomerReport;
        }

        public bool IsCustomerReport { get; set; }
              
        public DateTime DateTime { get; set; }
        public string Description { get; set; }
        public List<Parameter> ListOfParameter { get; set; }
        public List<Error> ListOfErrors { get; set; }
        public string Applicationame { get; set; }      
        public void AddParameter(string name, string value, string unit, string category){
            // The list has a public setter, so a caller may have set it to null; it is recreated
            // before adding.
            if(ListOfParameter == null)
            {
                ListOfParameter = new List<Parameter>();
            }
            ListOfParameter.Add(new Parameter() { Category = category, Name = name, Unit = unit, Value = value });
        }
        public void AddParameter(string name, string value, string unit)
        {
            // For example, AddParameter("Speed", "50", "km/h") stores Category "Diverses".
            AddParameter(name, value, unit, "Diverses");
        }
        public void AddParameter(string name, string value)
        {
            // A two-argument call ends up with an empty Unit and Category "Diverses".
            AddParameter(name, value, String.Empty);
        }
        public void AddError(Error error)
        {
            if (ListOfErrors == null)
            {
                ListOfErrors = new List<Error>();
            }
            ListOfErrors.Add(error);

        }
        public void AddError(string name, string value,List<Parameter> parameter)
        {
            // Info stays null, and the given list replaces the one the Error constructor created,
            // so Parameters is null when null is passed.
            Error tmp = new Error() { Name = name,Parameters = parameter,Value = value};
            AddError(tmp);
        }
        public String Name { get; set; }

        public class Parameter
        {
            public string Name { get; set; }
            public string Value { get; set; }
            public string Unit { get; set; }
            public string Category { get; set; }
        }
        public class Error
        {
            public Error()
            {
                Parameters = new List<Parameter>();
            }
            public string Name { get; set; }
            public string Info { get; set; }
            public string Value { get; set; }
            public List<Parameter> Parameters { get; set; }
        }

    }
}
