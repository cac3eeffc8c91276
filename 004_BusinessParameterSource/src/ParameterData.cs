/*
 * Stores one parameter's name, address, value, drive value, limits, ID and description as XML
 * attributes. Text fields start empty and the numbers start at zero. A string indexer reads and
 * writes most fields by name, parsing text into the two integer fields, and Dispose returns every
 * field to its starting value.
 */
namespace Business.Parameter.Source
{
	using System;
	using System.Xml.Serialization;

	[Serializable]
	public class ParameterData : IDisposable
	{
		#region Construction

		public ParameterData()
		{
			Name = string.Empty;
			Value = string.Empty;
			DriveValue = string.Empty;
			Min = string.Empty;
			Max = string.Empty;

			ID = 0;
			Address = 0;
            Description = string.Empty;
		}
		#endregion
		
		#region XmlAttributes

		[XmlAttribute("Name")]
		public string Name { get; set; }

		[XmlAttribute("Address")]
		public int Address { get; set; }

		[XmlAttribute("Value")]
		public string Value { get; set; }

		[XmlAttribute("DriveValue")]
		public string DriveValue { get; set; }

		[XmlAttribute("Min")]
		public string Min { get; set; }

		[XmlAttribute("Max")]
		public string Max { get; set; }

		[XmlAttribute("ID")]
		public int ID { get; set; }

		[XmlAttribute("Description")]
		public string Description { get; set; }
		#endregion

		/// <summary>
		/// Keys are exact, case-sensitive field names. Any other key reads as an empty string and
		/// is ignored on write. ID and Address go out through int.ToString and come back by
		/// parsing, so this["Address"] = "12" stores 12.
		/// </summary>
		[XmlIgnore]
		public virtual string this[string name]
        {
			get
			{
                switch (name)
                {
					case "Name":
                        return Name;

					case "Value":
                        return Value;

					case "Min":
                        return Min;

                    case "Max":
                        return Max;

                    case "ID":
                        return ID.ToString();

                    case "Address":
                        return Address.ToString();

                    case "DriveValue":
                        return DriveValue;

                    default:
                        return string.Empty;
                }
			}

			set
			{
				switch (name)
				{
					case "Name":
                        this.Name = value;
						break;

					case "Value":
                        this.Value = value;
						break;

					case "Min":
                        this.Min = value;
						break;

					case "Max":
                        this.Max = value;
						break;

					case "DriveValue":
						this.DriveValue = value;
						break;

					case "ID":
						int id;
						// TryParse leaves ID unchanged on bad input, and the throw reports it. For
						// example, "7" sets 7, while "7a", null or a value beyond int range throws
						// ArgumentException.
						if (int.TryParse(value, out id))
						{
							this.ID = id;
						}
						else
						{
							throw new ArgumentException();
						}
						break;

					case "Address":
                        // Int32.Parse throws its own exceptions instead: FormatException for
                        // "abc", OverflowException for "3000000000", and ArgumentNullException for
                        // null.
                        this.Address = Int32.Parse(value);
						break;
				}
			}
		}

		/// <summary>
		/// Holds no resources and only resets every property to its constructor value, so the same
		/// object can be filled again.
		/// </summary>
		public virtual void Dispose()
		{
			ID = 0;
			Name = string.Empty;
			Min = string.Empty;
			Max = string.Empty;
			Value = string.Empty;
			Address = 0;
            Description = string.Empty;
			DriveValue = string.Empty;
		}
	}
}
