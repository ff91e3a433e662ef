using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A417")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class A417 : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new A417 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A417 CreateA417(global::System.Int32 transactionID)
        {
            A417 a417 = new A417();
            a417.TransactionID = transactionID;
            return a417;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 TransactionID
        {
            get
            {
                return _TransactionID;
            }
            set
            {
                if (_TransactionID != value)
                {
                    ReportPropertyChanging("TransactionID");
                    _TransactionID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TransactionID");
                }
            }
        }
        private global::System.Int32 _TransactionID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> A4171
        {
            get
            {
                return _A4171;
            }
            set
            {
                ReportPropertyChanging("A4171");
                _A4171 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4171");
            }
        }
        private Nullable<global::System.Decimal> _A4171;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> A4172
        {
            get
            {
                return _A4172;
            }
            set
            {
                ReportPropertyChanging("A4172");
                _A4172 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4172");
            }
        }
        private Nullable<global::System.Decimal> _A4172;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4173
        {
            get
            {
                return _A4173;
            }
            set
            {
                ReportPropertyChanging("A4173");
                _A4173 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4173");
            }
        }
        private global::System.String _A4173;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> A4174
        {
            get
            {
                return _A4174;
            }
            set
            {
                ReportPropertyChanging("A4174");
                _A4174 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4174");
            }
        }
        private Nullable<global::System.DateTime> _A4174;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4175
        {
            get
            {
                return _A4175;
            }
            set
            {
                ReportPropertyChanging("A4175");
                _A4175 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4175");
            }
        }
        private global::System.String _A4175;

        #endregion

    }
    
    #endregion
    
}
