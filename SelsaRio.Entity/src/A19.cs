/*
 * Maps two entity types of the SelsaRio.Entity.DraviRa20111001Model conceptual model, A19 and A20,
 * onto Entity Framework EntityObject classes whose typed properties sit over private backing
 * fields. Each static Create method builds an instance and assigns only its non-nullable members,
 * going through the setters so the hooks and change reports fire. Every setter runs the same
 * sequence: the OnXChanging hook, ReportPropertyChanging to the base class, a store through
 * StructuralObject.SetValidValue, ReportPropertyChanged, then the OnXChanged hook. Only the key
 * setters, RecordID in A19 and A0188 in A20, first compare against the current value and do
 * nothing when it is unchanged.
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
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A19")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A19 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A19 object.
        /// </summary>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        /// <param name="recordID">Initial value of the RecordID property.</param>
        public static A19 CreateA19(global::System.Int32 a0188, global::System.Int32 recordID)
        {
            // A new instance holds default field values, 0 for the Int32 members and null for
            // every nullable and string member, so anything the factory does not assign reads as
            // null.
            A19 a19 = new A19();
            // A0188 is not part of A19's key, so this assignment runs the full hook and report
            // sequence even when a0188 is 0, the value the field already holds.
            a19.A0188 = a0188;
            // The RecordID setter compares with the field's current 0: CreateA19(5, 7) runs the
            // hooks and reports for the key, while CreateA19(5, 0) leaves the field as it was and
            // calls neither OnRecordIDChanging nor OnRecordIDChanged.
            a19.RecordID = recordID;
            return a19;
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
                // The hook runs before anything is reported or stored, so an implementation sees
                // the incoming value while the property still returns the old one.
                this.OnA0188Changing(value);
                // Must come before the write: the base class is told of the change while the old
                // value is still in the field, which lets change tracking capture the original
                // value.
                this.ReportPropertyChanging("A0188");
                // For a plain Int32, SetValidValue returns the value as passed; there is no range
                // or sign check.
                _A0188 = StructuralObject.SetValidValue(value);
                // Raised only after the field is updated, so PropertyChanged listeners that read
                // A0188 see the new value.
                this.ReportPropertyChanged("A0188");
                this.OnA0188Changed();
            }
        }
        private global::System.Int32 _A0188;
        /// <summary>
        /// A partial method call is removed by the language, argument evaluation included, when the
        /// method has no implementing declaration.
        /// </summary>
        partial void OnA0188Changing(global::System.Int32 value);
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
                // No equality check guards this setter, so assigning the value already held still
                // calls both hooks and reports a change.
                this.OnA_IDChanging(value);
                this.ReportPropertyChanging("A_ID");
                // Null is a legal value, in line with IsNullable=true on the attribute; the
                // nullable Int32 is stored as passed.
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
                // Int16 limits the stored value to -32768 through 32767 or null; a wider number
                // must be narrowed by the caller before it can be assigned.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> A1905
        {
            get
            {
                return _A1905;
            }
            set
            {
                this.OnA1905Changing(value);
                this.ReportPropertyChanging("A1905");
                // The DateTime is stored as passed, Kind included; this setter performs no
                // time-zone conversion.
                _A1905 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A1905");
                this.OnA1905Changed();
            }
        }
        private Nullable<global::System.DateTime> _A1905;
        partial void OnA1905Changing(global::System.Nullable<global::System.DateTime> value);
        partial void OnA1905Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> A1910
        {
            get
            {
                return _A1910;
            }
            set
            {
                this.OnA1910Changing(value);
                this.ReportPropertyChanging("A1910");
                _A1910 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A1910");
                this.OnA1910Changed();
            }
        }
        private Nullable<global::System.DateTime> _A1910;
        partial void OnA1910Changing(global::System.Nullable<global::System.DateTime> value);
        partial void OnA1910Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A1915
        {
            get
            {
                return _A1915;
            }
            set
            {
                this.OnA1915Changing(value);
                this.ReportPropertyChanging("A1915");
                // The true argument is the nullability flag: it lets null through, where false
                // would make SetValidValue throw on null. Empty strings are stored unchanged.
                _A1915 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A1915");
                this.OnA1915Changed();
            }
        }
        private global::System.String _A1915;
        partial void OnA1915Changing(global::System.String value);
        partial void OnA1915Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A1920
        {
            get
            {
                return _A1920;
            }
            set
            {
                this.OnA1920Changing(value);
                this.ReportPropertyChanging("A1920");
                // No length or content check is made in this class; any string, null included, is
                // stored as given.
                _A1920 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A1920");
                this.OnA1920Changed();
            }
        }
        private global::System.String _A1920;
        partial void OnA1920Changing(global::System.String value);
        partial void OnA1920Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A1925
        {
            get
            {
                return _A1925;
            }
            set
            {
                this.OnA1925Changing(value);
                this.ReportPropertyChanging("A1925");
                // Same nullable string path as A1915 and A1920, so the three members behave
                // identically on null and empty input.
                _A1925 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A1925");
                this.OnA1925Changed();
            }
        }
        private global::System.String _A1925;
        partial void OnA1925Changing(global::System.String value);
        partial void OnA1925Changed();
    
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
                // RecordID is the entity key (EntityKeyProperty=true); assigning the value it
                // already holds skips the hooks and the change reports entirely.
                if (_RecordID != value)
                {
                    this.OnRecordIDChanging(value);
                    this.ReportPropertyChanging("RecordID");
                    _RecordID = StructuralObject.SetValidValue(value);
                    // Reached only for a real change, so key-change notifications never fire for a
                    // repeated assignment.
                    this.ReportPropertyChanged("RecordID");
                    this.OnRecordIDChanged();
                }
            }
        }
        /// <summary>
        /// Key backing field; it keeps its default 0 until the guarded setter receives a different
        /// value.
        /// </summary>
        private global::System.Int32 _RecordID;
        partial void OnRecordIDChanging(global::System.Int32 value);
        partial void OnRecordIDChanged();

        #endregion
    
    
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A20")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A20 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A20 object.
        /// </summary>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        public static A20 CreateA20(global::System.Int32 a0188)
        {
            // A20's only non-nullable member is its key, so the factory takes just that; photo and
            // type stay null.
            A20 a20 = new A20();
            // Because the key setter compares against the default 0, CreateA20(0) runs no hooks or
            // reports, while CreateA20(3) runs them all once.
            a20.A0188 = a0188;
            return a20;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 A0188
        {
            get
            {
                return _A0188;
            }
            set
            {
                // A0188 is the key of A20 though an ordinary member of A19, so only here does its
                // setter carry the equality guard.
                if (_A0188 != value)
                {
                    this.OnA0188Changing(value);
                    this.ReportPropertyChanging("A0188");
                    _A0188 = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("A0188");
                    this.OnA0188Changed();
                }
            }
        }
        private global::System.Int32 _A0188;
        partial void OnA0188Changing(global::System.Int32 value);
        partial void OnA0188Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] photo
        {
            get
            {
                // The only getter in these two classes that passes its field through
                // StructuralObject.GetValidValue instead of returning it directly.
                return StructuralObject.GetValidValue(_photo);
            }
            set
            {
                this.OnphotoChanging(value);
                this.ReportPropertyChanging("photo");
                // Byte arrays take the same nullability flag as strings; true lets a null photo be
                // stored without an exception.
                _photo = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("photo");
                this.OnphotoChanged();
            }
        }
        private global::System.Byte[] _photo;
        partial void OnphotoChanging(global::System.Byte[] value);
        partial void OnphotoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String type
        {
            get
            {
                return _type;
            }
            set
            {
                this.OntypeChanging(value);
                this.ReportPropertyChanging("type");
                // Stored with the null-permitting flag like the other strings; this class gives
                // the value no fixed set of allowed entries.
                _type = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("type");
                this.OntypeChanged();
            }
        }
        private global::System.String _type;
        partial void OntypeChanging(global::System.String value);
        partial void OntypeChanged();

        #endregion
    
    
    }

    #endregion

}
