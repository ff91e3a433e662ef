/*
 * Describes an Entity Framework entity object keyed by the integer A0188, with nullable text
 * columns, one nullable date and a nullable small-integer Signed column. The key setter reports a
 * change only when the value differs. The other setters report every assignment to the change
 * tracker, before and after the field write. CreateA64 sets only the key, so a new instance has
 * all other columns null. The attributes expose each property to binary and data-contract
 * serialization.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    /// <summary>
    /// Bảng lưu trữ loại phép
    /// </summary>
    [Serializable()]
    [EdmEntityType(NamespaceName = "SelsaRio.Entity.DraviRa20111001Model", Name = "A64")]
    [DataContract(IsReference = true)]
    public class A64: EntityObject
    {	
        /// <summary>
        /// Create a new A64 object.
        /// </summary>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        public static A64 CreateA64(global::System.Int32 a0188)
        {
            // Created empty so the key passes through its guarded setter.
            A64 a64 = new A64();
            // With the field at 0, CreateA64(12) reports a change from 0 to 12, while CreateA64(0)
            // raises nothing and keeps the default.
            a64.A0188 = a0188;
            return a64;
        }
	
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 A0188
        {
            get
            {
                return _A0188;
            }
            set
            {
                // Here A0188 is the entity key. The guard keeps a same-value assignment on a
                // tracked object from reporting a key change, which Entity Framework refuses
                // unless the entity is newly added.
                if (_A0188 != value)
                {
                    ReportPropertyChanging("A0188");
                    // An Int32 has no null to reject, so the value is returned as is.
                    _A0188 = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("A0188");
                }
            }
        }
        private global::System.Int32 _A0188;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A6405
        {
            get
            {
                return _A6405;
            }
            set
            {
                ReportPropertyChanging("A6405");
                // Null and empty strings are both stored without conversion, because true marks
                // the column nullable.
                _A6405 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A6405");
            }
        }
        private global::System.String _A6405;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> A6410
        {
            get
            {
                return _A6410;
            }
            set
            {
                ReportPropertyChanging("A6410");
                // Assigning null clears the date; the value is otherwise stored unchanged.
                _A6410 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A6410");
            }
        }
        private global::System.Nullable<global::System.DateTime> _A6410;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A6415
        {
            get
            {
                return _A6415;
            }
            set
            {
                // There is no equality check, so rewriting the same text still signals a change to
                // the tracker.
                ReportPropertyChanging("A6415");
                _A6415 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A6415");
            }
        }
        private global::System.String _A6415;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A6420
        {
            get
            {
                return _A6420;
            }
            set
            {
                ReportPropertyChanging("A6420");
                _A6420 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A6420");
            }
        }
        private global::System.String _A6420;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A6425
        {
            get
            {
                return _A6425;
            }
            set
            {
                ReportPropertyChanging("A6425");
                _A6425 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A6425");
            }
        }
        private global::System.String _A6425;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A6430
        {
            get
            {
                return _A6430;
            }
            set
            {
                ReportPropertyChanging("A6430");
                _A6430 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A6430");
            }
        }
        private global::System.String _A6430;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A6435
        {
            get
            {
                return _A6435;
            }
            set
            {
                ReportPropertyChanging("A6435");
                _A6435 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A6435");
            }
        }
        private global::System.String _A6435;
    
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
                // The nullable Int16 holds null or values from -32768 to 32767, and wider integers
                // must be narrowed by the caller.
                _Signed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Signed");
            }
        }
        /// <summary>
        /// Null until assigned, like the other nullable fields in this class.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _Signed;

    }
}
