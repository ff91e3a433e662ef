/*
 * Describes an Entity Framework entity object whose key is the integer RecordID and which also
 * requires a non-null integer A0188. Its other columns are nullable strings, decimals, dates and a
 * small integer. Each property stores into its own private field, and each setter announces the
 * write to the change tracker before and after it. Only the RecordID setter first checks whether
 * the value differs. CreateA55 fills the two non-nullable columns and leaves the rest null, and
 * the class attributes allow binary and data-contract serialization with reference identity kept
 * in data-contract graphs.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    /// <summary>
    /// Bảng lưu trữ kết quả tính toán công ngừng sản xuất (tức bảng # công cư trú)
    /// </summary>
    [Serializable()]
    [EdmEntityType(NamespaceName = "SelsaRio.Entity.DraviRa20111001Model", Name = "A55")]
    [DataContract(IsReference = true)]
    public class A55: EntityObject
    {	
    
        /// <summary>
        /// Create a new A55 object.
        /// </summary>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        /// <param name="recordID">Initial value of the RecordID property.</param>
        public static A55 CreateA55(global::System.Int32 a0188, global::System.Int32 recordID)
        {
            // Both required values are assigned through their properties rather than the fields,
            // so the new object already raises change notifications for them.
            A55 a55 = new A55();
            // A0188 has no equality guard, so this assignment always reports a change, even for
            // CreateA55(0, 5) where the field already holds 0.
            a55.A0188 = a0188;
            // RecordID is guarded: CreateA55(3, 0) leaves the key at its default 0 without raising
            // events, while CreateA55(3, 9) reports a change from 0 to 9.
            a55.RecordID = recordID;
            return a55;
        }
	
    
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
            // A0188 is required but not part of the key, so it can be changed on a tracked entity,
            // and every assignment, equal or not, is reported.
            set
            {
                ReportPropertyChanging("A0188");
                // An Int32 can never be null, so the type itself meets the IsNullable=false rule
                // and SetValidValue returns the value unchanged.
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
                // The nullable Int32 is stored as given, null included.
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
        public global::System.Nullable<global::System.DateTime> A5505
        {
            get
            {
                return _A5505;
            }
            set
            {
                ReportPropertyChanging("A5505");
                // Null clears the date; SetValidValue makes no range or time zone change.
                _A5505 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A5505");
            }
        }
        private global::System.Nullable<global::System.DateTime> _A5505;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A5515
        {
            get
            {
                return _A5515;
            }
            set
            {
                ReportPropertyChanging("A5515");
                // Passing true allows null, so an absent text value is stored as null instead of
                // raising a constraint error.
                _A5515 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A5515");
            }
        }
        private global::System.String _A5515;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A5520
        {
            get
            {
                return _A5520;
            }
            set
            {
                ReportPropertyChanging("A5520");
                _A5520 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A5520");
            }
        }
        private global::System.String _A5520;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> A5525
        {
            get
            {
                return _A5525;
            }
            set
            {
                // Reported before the write so the tracker can capture the old amount as the
                // original value for a later update.
                ReportPropertyChanging("A5525");
                // The decimal keeps the precision the caller supplies; SetValidValue neither
                // rounds nor rescales it.
                _A5525 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A5525");
            }
        }
        private global::System.Nullable<global::System.Decimal> _A5525;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> A5530
        {
            get
            {
                return _A5530;
            }
            set
            {
                ReportPropertyChanging("A5530");
                _A5530 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A5530");
            }
        }
        private global::System.Nullable<global::System.Decimal> _A5530;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A5535
        {
            get
            {
                return _A5535;
            }
            set
            {
                ReportPropertyChanging("A5535");
                // As with the other text columns, an empty string stays empty and is not turned
                // into null.
                _A5535 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A5535");
            }
        }
        private global::System.String _A5535;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> A5540
        {
            get
            {
                return _A5540;
            }
            set
            {
                ReportPropertyChanging("A5540");
                _A5540 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A5540");
            }
        }
        private global::System.Nullable<global::System.Decimal> _A5540;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> A5545
        {
            get
            {
                return _A5545;
            }
            set
            {
                ReportPropertyChanging("A5545");
                // This second nullable date column follows the same always-report rule as A5505,
                // with no equality check.
                _A5545 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A5545");
            }
        }
        private global::System.Nullable<global::System.DateTime> _A5545;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A5550
        {
            get
            {
                return _A5550;
            }
            set
            {
                ReportPropertyChanging("A5550");
                _A5550 = StructuralObject.SetValidValue(value, true);
                // Raised after the field is updated, so a handler reading A5550 sees the new text.
                ReportPropertyChanged("A5550");
            }
        }
        private global::System.String _A5550;
    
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
                // Signed is a nullable Int16, so only null or values from -32768 to 32767 fit, and
                // a caller holding an int must narrow it first.
                ReportPropertyChanging("Signed");
                _Signed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Signed");
            }
        }
        private global::System.Nullable<global::System.Int16> _Signed;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 RecordID
        {
            get
            {
                return _RecordID;
            }
            set
            {
                // Only a new key value triggers notifications. Entity Framework rejects a reported
                // key change on a tracked entity that is not newly added, so reassigning the same
                // RecordID raises nothing.
                if (_RecordID != value)
                {
                    ReportPropertyChanging("RecordID");
                    _RecordID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("RecordID");
                }
            }
        }
        /// <summary>
        /// Backing field of the key; it is 0 until assigned.
        /// </summary>
        private global::System.Int32 _RecordID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A551
        {
            get
            {
                return _A551;
            }
            set
            {
                // The notification pair surrounds the write in the same order as the other
                // setters: changing, store, changed.
                ReportPropertyChanging("A551");
                _A551 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A551");
            }
        }
        private global::System.String _A551;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> A553
        {
            get
            {
                return _A553;
            }
            set
            {
                ReportPropertyChanging("A553");
                // Null and any decimal value pass through unchanged.
                _A553 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A553");
            }
        }
        private global::System.Nullable<global::System.Decimal> _A553;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String A554
        {
            get
            {
                return _A554;
            }
            set
            {
                ReportPropertyChanging("A554");
                // The true argument lets this last text column accept null.
                _A554 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A554");
            }
        }
        private global::System.String _A554;

    }
}
