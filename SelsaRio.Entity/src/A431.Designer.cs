using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A431")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class A431 : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new A431 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A431 CreateA431(global::System.Int32 transactionID)
        {
            A431 a431 = new A431();
            a431.TransactionID = transactionID;
            return a431;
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
        public global::System.String A4311
        {
            get
            {
                return _A4311;
            }
            set
            {
                ReportPropertyChanging("A4311");
                _A4311 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4311");
            }
        }
        private global::System.String _A4311;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4312
        {
            get
            {
                return _A4312;
            }
            set
            {
                ReportPropertyChanging("A4312");
                _A4312 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4312");
            }
        }
        private global::System.String _A4312;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A4313
        {
            get
            {
                return _A4313;
            }
            set
            {
                ReportPropertyChanging("A4313");
                _A4313 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4313");
            }
        }
        private Nullable<global::System.Int32> _A4313;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A4314
        {
            get
            {
                return _A4314;
            }
            set
            {
                ReportPropertyChanging("A4314");
                _A4314 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4314");
            }
        }
        private Nullable<global::System.Int32> _A4314;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4315
        {
            get
            {
                return _A4315;
            }
            set
            {
                ReportPropertyChanging("A4315");
                _A4315 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4315");
            }
        }
        private global::System.String _A4315;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A4316
        {
            get
            {
                return _A4316;
            }
            set
            {
                ReportPropertyChanging("A4316");
                _A4316 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4316");
            }
        }
        private Nullable<global::System.Int32> _A4316;

        #endregion

    }
    
    #endregion
    
}
