/*
 * Describes an Entity Framework entity object keyed by the integer TransactionID, with further
 * nullable string, date and integer columns. Each property keeps its value in a private backing
 * field. Each setter wraps the write in ReportPropertyChanging and ReportPropertyChanged, so an
 * ObjectContext tracking the object can record original and current values and raise change
 * events. Only the key setter first skips values equal to the current one. CreateA48 builds an
 * instance with just the required key, leaving the other columns null, and the class attributes
 * allow binary and data-contract serialization.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    /// <summary>
    /// Tính trị hàng ngày của từng NV
    /// </summary>
    [Serializable()]
    [EdmEntityType(NamespaceName = "SelsaRio.Entity.DraviRa20111001Model", Name = "A48")]
    [DataContract(IsReference = true)]
    public class A48: EntityObject
    {	
        /// <summary>
        /// Create a new A48 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A48 CreateA48(global::System.Int32 transactionID)
        {
            // The object is created empty and the key is then assigned through its property, so
            // the factory takes the same notification path as any later assignment.
            A48 a48 = new A48();
            // The new object's key field is 0, so CreateA48(7) finds 0 != 7 and reports the
            // change, while CreateA48(0) passes the guard without events and leaves the key at 0.
            a48.TransactionID = transactionID;
            return a48;
        }
	
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 TransactionID
        {
            get
            {
                return _TransactionID;
            }
            set
            {
                // Assigning the key its current value raises no events. Entity Framework throws
                // when a key property of a tracked entity that is not newly added reports a
                // change, so only a genuinely new key reaches that point.
                if (_TransactionID != value)
                {
                    // Must run before the field write, because the tracker reads the still-current
                    // value here to keep it as the original.
                    ReportPropertyChanging("TransactionID");
                    // For a non-nullable Int32, SetValidValue has nothing to reject and returns
                    // the value unchanged.
                    _TransactionID = StructuralObject.SetValidValue(value);
                    // Raised after the write, so PropertyChanged listeners and the tracker already
                    // read the new key.
                    ReportPropertyChanged("TransactionID");
                }
            }
        }
        /// <summary>
        /// Backing store of the key; it holds 0 until the setter writes it.
        /// </summary>
        private global::System.Int32 _TransactionID;
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A481
        {
            get
            {
                return _A481;
            }
            // Non-key setters have no equality guard, so assigning the same string again still
            // reports a change.
            set
            {
                ReportPropertyChanging("A481");
                // The second argument true declares the column nullable, so null is stored as is;
                // with false, SetValidValue would throw on a null string.
                _A481 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A481");
            }
        }
        private global::System.String _A481;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A482
        {
            get
            {
                return _A482;
            }
            set
            {
                ReportPropertyChanging("A482");
                _A482 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A482");
            }
        }
        private global::System.String _A482;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A483
        {
            get
            {
                return _A483;
            }
            set
            {
                ReportPropertyChanging("A483");
                _A483 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A483");
            }
        }
        private global::System.String _A483;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> A484
        {
            get
            {
                return _A484;
            }
            set
            {
                ReportPropertyChanging("A484");
                // A nullable DateTime passes through SetValidValue unchanged, so assigning null
                // clears the date, and no range or time zone adjustment happens here.
                _A484 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A484");
            }
        }
        private global::System.Nullable<global::System.DateTime> _A484;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> A485
        {
            get
            {
                return _A485;
            }
            set
            {
                ReportPropertyChanging("A485");
                _A485 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A485");
            }
        }
        private global::System.Nullable<global::System.Int32> _A485;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> A486
        {
            get
            {
                return _A486;
            }
            set
            {
                ReportPropertyChanging("A486");
                _A486 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A486");
            }
        }
        private global::System.Nullable<global::System.Int32> _A486;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> A487
        {
            get
            {
                return _A487;
            }
            set
            {
                ReportPropertyChanging("A487");
                _A487 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A487");
            }
        }
        /// <summary>
        /// Like every nullable field in this class, it stays null until a value is assigned.
        /// </summary>
        private global::System.Nullable<global::System.DateTime> _A487;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A488
        {
            get
            {
                return _A488;
            }
            set
            {
                ReportPropertyChanging("A488");
                // Same rule as the other text columns: null and empty strings are both kept
                // exactly as given.
                _A488 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A488");
            }
        }
        private global::System.String _A488;


        #endregion

    }
}
