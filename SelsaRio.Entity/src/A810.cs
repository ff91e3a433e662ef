/*
 * Describes an Entity Framework entity object whose key is RECORDID and which also requires an
 * integer A0188, with nullable A_ID, Signed and A8101 columns. Each setter brackets its field
 * write with change notifications. Only the RECORDID setter first skips equal values. CreateA810
 * assigns both required integers through their setters, key first.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [EdmEntityType(NamespaceName = "SelsaRio.Entity.DraviRa20111001Model", Name = "A810")]
    [DataContract(IsReference = true)]
    public class A810: EntityObject
    {	
        /// <summary>
        /// Create a new A810 object.
        /// </summary>
        /// <param name="rECORDID">Initial value of the RECORDID property.</param>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        public static A810 CreateA810(global::System.Int32 rECORDID, global::System.Int32 a0188)
        {
            A810 a810 = new A810();
            // The key is assigned first; with the field at 0, CreateA810(0, 4) raises no key
            // events but still reports A0188.
            a810.RECORDID = rECORDID;
            // A0188 has no guard, so this always raises a change, whatever its value.
            a810.A0188 = a0188;
            return a810;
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
                // Equal values are skipped so a same-value assignment on a tracked entity does not
                // report a key change, which Entity Framework would reject.
                if (_RECORDID != value)
                {
                    ReportPropertyChanging("RECORDID");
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
                // A0188 is not a key here, so a tracked entity may change it, and each assignment
                // is reported.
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
                // Null is stored as is for this nullable Int32.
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
                // Only null or values in the Int16 range fit this column.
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
        public global::System.String A8101
        {
            get
            {
                return _A8101;
            }
            set
            {
                ReportPropertyChanging("A8101");
                // The true argument marks the column nullable, so null passes instead of throwing.
                _A8101 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A8101");
            }
        }
        private global::System.String _A8101;

    }
}
