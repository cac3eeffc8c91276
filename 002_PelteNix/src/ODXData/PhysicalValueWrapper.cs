/*
 * Pairs a physical value with the data object property that defines its type. Every non-null value
 * is converted to that type when set, and two wrappers are compared through the DOP. A wrapper is
 * either writable and starts with a null value, or read-only with its value fixed at construction.
 */
using System;

using PelteNix.Tools;


namespace PelteNix.ODXData
{
    /// <summary>
    /// speichert zu einem physical-Value auch die zugehörige DOP
    /// => dadurch können Vergleichsoperationen auch mit anderen DOPs durchgeführt werden 
    ///    (-> CompareTo) vom child-DOP aus (zusätzliche Überprüfung mit getThisStruct) 
    ///    um zusätzliche Elements des Child-DOP mit einzubeziehen (z.B. zusätzliche
    ///    Bit-Position und Bit-Länge, ...)
    /// </summary>
    public class PhysicalValueWrapper : IComparable<PhysicalValueWrapper>
    {
        private ODXDataObjectProperty dop;
        public ODXDataObjectProperty Dop { get { return dop; } }

        private object physicalValue;
        /// <summary>
        /// Set only by the three-argument constructor; the one-argument constructor leaves it
        /// false.
        /// </summary>
        private readonly bool isReadOnly;
        public bool IsReadOnly { get { return isReadOnly; } }
        public object PhysicalValue
        {
            get { return physicalValue; }
            set { setPhysicalValue(value); }
        }

        public PhysicalValueWrapper(ODXDataObjectProperty dop)
        {
            if (dop == null)
            {
                throw new ArgumentException("\"dop\" darf nicht null sein");
            }
            this.dop = dop;
        }
        public PhysicalValueWrapper(ODXDataObjectProperty dop, bool isReadOnly, object physicalValue)
        {
            if (dop == null)
            {
                throw new ArgumentException("\"dop\" darf nicht null sein");
            }
            this.dop = dop;
            // The value must be set before isReadOnly. setPhysicalValue rejects writes once the
            // flag is true, so swapping these lines would make every read-only wrapper throw.
            setPhysicalValue(physicalValue);
            this.isReadOnly = isReadOnly;
        }

        public override string ToString()
        {
            return Dop.PhysicalType.ToString() + "<" + physicalValue + ">";
        }
        public string toValueDisplayString(bool withUnit)
        {
            return dop.getPhysicalValueDisplayString(physicalValue, withUnit);
        }

        /// <summary>
        /// Null is stored as is. Any other value goes through Coder.ConvertToPhysicalDataType with
        /// the DOP's physical type, so later comparisons work on values that are already converted.
        /// </summary>
        private void setPhysicalValue(object newPhysicalValue)
        {
            if (isReadOnly)
            {
                throw new Exception("Dieser PhysicalValueWrapper ist ReadOnly");
            }
            if (newPhysicalValue == null)
            {
                this.physicalValue = null;
            }
            else
            {
                this.physicalValue = Coder.ConvertToPhysicalDataType(newPhysicalValue, dop.PhysicalType);
            }
        }

        /// <summary>
        /// Throws ArgumentException for a null other, differing physical types, or a null value on
        /// either side. Otherwise the result comes from this wrapper's DOP, and the other wrapper's
        /// DOP only supplies its type for the check.
        /// </summary>
        public int CompareTo(PhysicalValueWrapper other)
        {
            if (other == null)
            {
                throw new ArgumentException("\"other\" darf nicht null sein");
            }
            if (dop.PhysicalType != other.dop.PhysicalType)
            {
                throw new ArgumentException("\"PhysicalType\" beider PhysicalValueWrapper muss gleich sein " +
                    "(this: " + dop.PhysicalType + ", other: " + other.dop.PhysicalType + ")");
            }
            if (physicalValue == null || other.physicalValue == null)
            {
                throw new ArgumentException("Einer der beiden PhysicalValueWrapper hat NULL als PhysicalValue");
            }
            return dop.comparePhysicalValues(physicalValue, other.physicalValue);
        }
    } // PhysicalValueWrapper 
}
