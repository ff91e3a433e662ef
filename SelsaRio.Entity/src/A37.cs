/*
 * Maps the A37 entity type of the SelsaRio.Entity.DraviRa20111001Model conceptual model onto one
 * Entity Framework EntityObject class with typed properties over private fields. CreateA37 assigns
 * the two non-nullable members, A0188 and the key RecordID, through their setters; all other
 * members start null. Every setter runs the OnXChanging hook, ReportPropertyChanging, a store
 * through StructuralObject.SetValidValue, ReportPropertyChanged and then the OnXChanged hook, in
 * that order. Only the RecordID setter checks the current value first and does nothing when it is
 * unchanged. The class is serializable and a reference-preserving data contract in which each
 * property is a data member.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A37")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A37 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A37 object.
        /// </summary>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        /// <param name="recordID">Initial value of the RecordID property.</param>
        public static A37 CreateA37(global::System.Int32 a0188, global::System.Int32 recordID)
        {
            // A newly constructed object is not attached to any context yet; its fields hold 0 or
            // null until assigned.
            A37 a37 = new A37();
            // The two assignments are independent: neither setter reads the other's field, so
            // their order does not matter.
            a37.A0188 = a0188;
            // Passing 0 changes nothing and runs no hooks, because the key setter compares with
            // the field's default 0; CreateA37(1, 9) runs the full sequence for RecordID.
            a37.RecordID = recordID;
            return a37;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 A0188
        {
            get
            {
                return _A0188;
            }
            set
            {
                // A0188 is not in A37's key, so this hook and both reports run on every
                // assignment, including one that repeats the stored value.
                this.OnA0188Changing(value);
                this.ReportPropertyChanging("A0188");
                // The Int32 comes back unchanged from SetValidValue; negative and zero values are
                // stored like any other.
                _A0188 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A0188");
                this.OnA0188Changed();
            }
        }
        private global::System.Int32 _A0188;
        partial void OnA0188Changing(global::System.Int32 value);
        /// <summary>
        /// Called after both change reports; the language removes the call when this partial method
        /// has no implementing declaration.
        /// </summary>
        partial void OnA0188Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> A_ID
        {
            get
            {
                return _A_ID;
            }
            set
            {
                // A_ID and the ID member further down are separate nullable Int32 fields; no code
                // in this class keeps them in step.
                this.OnA_IDChanging(value);
                this.ReportPropertyChanging("A_ID");
                // SetValidValue returns the nullable Int32 as given, so null reaches the field
                // like any number.
                _A_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A_ID");
                this.OnA_IDChanged();
            }
        }
        private Nullable<global::System.Int32> _A_ID;
        partial void OnA_IDChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnA_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A37101
        {
            get
            {
                return _A37101;
            }
            set
            {
                this.OnA37101Changing(value);
                this.ReportPropertyChanging("A37101");
                // Passing true allows null, matching IsNullable=true; an empty string is also
                // stored as given.
                _A37101 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A37101");
                this.OnA37101Changed();
            }
        }
        private global::System.String _A37101;
        partial void OnA37101Changing(global::System.String value);
        partial void OnA37101Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> A37102
        {
            get
            {
                return _A37102;
            }
            set
            {
                // The hook receives the nullable DateTime, so an implementation must allow for
                // null as well as a date.
                this.OnA37102Changing(value);
                this.ReportPropertyChanging("A37102");
                // The value is stored as passed; this setter neither clamps the date nor changes
                // its Kind.
                _A37102 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A37102");
                this.OnA37102Changed();
            }
        }
        private Nullable<global::System.DateTime> _A37102;
        partial void OnA37102Changing(global::System.Nullable<global::System.DateTime> value);
        partial void OnA37102Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> A37103
        {
            get
            {
                return _A37103;
            }
            set
            {
                this.OnA37103Changing(value);
                this.ReportPropertyChanging("A37103");
                // Each date member is set independently; no relation between A37102 and A37103 is
                // checked in this class.
                _A37103 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A37103");
                this.OnA37103Changed();
            }
        }
        private Nullable<global::System.DateTime> _A37103;
        partial void OnA37103Changing(global::System.Nullable<global::System.DateTime> value);
        partial void OnA37103Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A37104
        {
            get
            {
                return _A37104;
            }
            set
            {
                this.OnA37104Changing(value);
                this.ReportPropertyChanging("A37104");
                // No length check happens here, so any string reaches the field and the change
                // report unaltered.
                _A37104 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A37104");
                this.OnA37104Changed();
            }
        }
        private global::System.String _A37104;
        partial void OnA37104Changing(global::System.String value);
        partial void OnA37104Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A37105
        {
            get
            {
                return _A37105;
            }
            set
            {
                this.OnA37105Changing(value);
                this.ReportPropertyChanging("A37105");
                // Same null-permitting path as the other strings of A37.
                _A37105 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A37105");
                this.OnA37105Changed();
            }
        }
        private global::System.String _A37105;
        partial void OnA37105Changing(global::System.String value);
        partial void OnA37105Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A37106
        {
            get
            {
                return _A37106;
            }
            set
            {
                // Reassigning the same text still reports a change, since no comparison precedes
                // these calls.
                this.OnA37106Changing(value);
                this.ReportPropertyChanging("A37106");
                _A37106 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A37106");
                this.OnA37106Changed();
            }
        }
        private global::System.String _A37106;
        partial void OnA37106Changing(global::System.String value);
        partial void OnA37106Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> A37107
        {
            get
            {
                return _A37107;
            }
            set
            {
                // The hook sees the incoming decimal before any report, while the getter still
                // returns the previous value.
                this.OnA37107Changing(value);
                this.ReportPropertyChanging("A37107");
                // No rounding or scale check is applied: the decimal, or null, is stored exactly
                // as passed.
                _A37107 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A37107");
                this.OnA37107Changed();
            }
        }
        private Nullable<global::System.Decimal> _A37107;
        partial void OnA37107Changing(global::System.Nullable<global::System.Decimal> value);
        partial void OnA37107Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> Signed
        {
            get
            {
                return _Signed;
            }
            set
            {
                this.OnSignedChanging(value);
                this.ReportPropertyChanging("Signed");
                // Int16 holds -32768 through 32767 or null; the caller must narrow a wider number
                // before assigning it.
                _Signed = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Signed");
                this.OnSignedChanged();
            }
        }
        private Nullable<global::System.Int16> _Signed;
        partial void OnSignedChanging(global::System.Nullable<global::System.Int16> value);
        partial void OnSignedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RecordID
        {
            get
            {
                return _RecordID;
            }
            set
            {
                // RecordID is the key; an equal value ends the setter at once, so a repeated key
                // assignment raises no hooks and no reports.
                if (_RecordID != value)
                {
                    this.OnRecordIDChanging(value);
                    // Reached only for a differing value, so the base class is told of a key
                    // change only when the key really changes.
                    this.ReportPropertyChanging("RecordID");
                    _RecordID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("RecordID");
                    this.OnRecordIDChanged();
                }
            }
        }
        /// <summary>
        /// Key backing field; it stays 0 when CreateA37 is given 0, since the guarded setter then
        /// writes nothing.
        /// </summary>
        private global::System.Int32 _RecordID;
        partial void OnRecordIDChanging(global::System.Int32 value);
        partial void OnRecordIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Unlike RecordID, this ID is neither the key nor guarded, and its hooks run on
                // every assignment, null included.
                this.OnIDChanging(value);
                this.ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
                this.OnIDChanged();
            }
        }
        private Nullable<global::System.Int32> _ID;
        partial void OnIDChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A37108
        {
            get
            {
                return _A37108;
            }
            set
            {
                this.OnA37108Changing(value);
                this.ReportPropertyChanging("A37108");
                // Nullable string stored with the flag that permits null, in the same way as
                // A37101.
                _A37108 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A37108");
                this.OnA37108Changed();
            }
        }
        private global::System.String _A37108;
        partial void OnA37108Changing(global::System.String value);
        partial void OnA37108Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A37109
        {
            get
            {
                return _A37109;
            }
            set
            {
                this.OnA37109Changing(value);
                this.ReportPropertyChanging("A37109");
                // Stored unchanged; empty and whitespace-only strings are kept as given.
                _A37109 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A37109");
                this.OnA37109Changed();
            }
        }
        private global::System.String _A37109;
        partial void OnA37109Changing(global::System.String value);
        partial void OnA37109Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> A37110
        {
            get
            {
                return _A37110;
            }
            set
            {
                this.OnA37110Changing(value);
                this.ReportPropertyChanging("A37110");
                // A second nullable decimal, stored as passed with no rounding, just as A37107.
                _A37110 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A37110");
                // Called last, after the field and both change reports are updated, so the hook
                // can read the new A37110.
                this.OnA37110Changed();
            }
        }
        private Nullable<global::System.Decimal> _A37110;
        partial void OnA37110Changing(global::System.Nullable<global::System.Decimal> value);
        partial void OnA37110Changed();

        #endregion
    
    
    }

    #endregion

}
