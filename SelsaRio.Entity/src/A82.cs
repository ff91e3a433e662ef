/*
 * Describes an Entity Framework entity object whose key is RECORDID and which requires a non-null
 * integer A0188. It also has nullable integer, small-integer, text and date columns. Setters
 * report each write to the change tracker before and after storing it. Only the RECORDID setter
 * skips a value equal to the current one. CreateA82 sets the two required integers and leaves
 * every other column null.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    /// <summary>
    /// Dữ liệu cho bảng 82
    /// </summary>
    [Serializable()]
    [EdmEntityType(NamespaceName = "SelsaRio.Entity.DraviRa20111001Model", Name = "A82")]
    [DataContract(IsReference = true)]
    public class A82: EntityObject
    {	
    
        /// <summary>
        /// Create a new A82 object.
        /// </summary>
        /// <param name="rECORDID">Initial value of the RECORDID property.</param>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        public static A82 CreateA82(global::System.Int32 rECORDID, global::System.Int32 a0188)
        {
            A82 a82 = new A82();
            // Set through the guarded key setter; CreateA82(0, 1) raises no key events because the
            // field already holds 0.
            a82.RECORDID = rECORDID;
            // The unguarded A0188 setter always reports, so the new object shows a change for it
            // even when a0188 is 0.
            a82.A0188 = a0188;
            return a82;
        }
	
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 RECORDID
        {
            get
            {
                return _RECORDID;
            }
            set
            {
                // This comparison keeps same-value key assignments silent; a reported key change
                // on a tracked entity that is not newly added is refused by Entity Framework.
                if (_RECORDID != value)
                {
                    ReportPropertyChanging("RECORDID");
                    // The key is an Int32, so SetValidValue has no null to reject and returns it
                    // unchanged.
                    _RECORDID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("RECORDID");
                }
            }
        }
        private global::System.Int32 _RECORDID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 A0188
        {
            get
            {
                return _A0188;
            }
            set
            {
                // A0188 is required but not a key, so it may change on a tracked entity, and every
                // assignment is reported.
                ReportPropertyChanging("A0188");
                _A0188 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A0188");
            }
        }
        private global::System.Int32 _A0188;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> A_ID
        {
            get
            {
                return _A_ID;
            }
            set
            {
                ReportPropertyChanging("A_ID");
                // Null or any Int32 is stored as given.
                _A_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A_ID");
            }
        }
        private global::System.Nullable<global::System.Int32> _A_ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int16> Signed
        {
            get
            {
                return _Signed;
            }
            set
            {
                ReportPropertyChanging("Signed");
                // A nullable Int16 keeps only null or values from -32768 to 32767.
                _Signed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Signed");
            }
        }
        private global::System.Nullable<global::System.Int16> _Signed;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A821
        {
            get
            {
                return _A821;
            }
            set
            {
                ReportPropertyChanging("A821");
                // Null is accepted because true marks the text column nullable; an empty string is
                // kept as empty.
                _A821 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A821");
            }
        }
        private global::System.String _A821;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A822
        {
            get
            {
                return _A822;
            }
            set
            {
                ReportPropertyChanging("A822");
                // Assigning the same text again still raises both notifications, since there is no
                // equality guard.
                _A822 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A822");
            }
        }
        private global::System.String _A822;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A823
        {
            get
            {
                return _A823;
            }
            set
            {
                ReportPropertyChanging("A823");
                // Reported only after the store, so change listeners read the new value.
                _A823 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A823");
            }
        }
        private global::System.String _A823;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> A824
        {
            get
            {
                return _A824;
            }
            set
            {
                ReportPropertyChanging("A824");
                // Null clears the date; no range or time zone change is made here.
                _A824 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A824");
            }
        }
        private global::System.Nullable<global::System.DateTime> _A824;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> A825
        {
            get
            {
                return _A825;
            }
            set
            {
                ReportPropertyChanging("A825");
                // The nullable Int32 passes through unchanged, null included.
                _A825 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A825");
            }
        }
        /// <summary>
        /// Null until assigned, like the other nullable fields in this class.
        /// </summary>
        private global::System.Nullable<global::System.Int32> _A825;

    }
}
