using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A424")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class A424 : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new A424 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A424 CreateA424(global::System.Int32 transactionID)
        {
            A424 a424 = new A424();
            a424.TransactionID = transactionID;
            return a424;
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
        public global::System.String A4241
        {
            get
            {
                return _A4241;
            }
            set
            {
                ReportPropertyChanging("A4241");
                _A4241 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4241");
            }
        }
        private global::System.String _A4241;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4242
        {
            get
            {
                return _A4242;
            }
            set
            {
                ReportPropertyChanging("A4242");
                _A4242 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4242");
            }
        }
        private global::System.String _A4242;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4243
        {
            get
            {
                return _A4243;
            }
            set
            {
                ReportPropertyChanging("A4243");
                _A4243 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4243");
            }
        }
        private global::System.String _A4243;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4244
        {
            get
            {
                return _A4244;
            }
            set
            {
                ReportPropertyChanging("A4244");
                _A4244 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4244");
            }
        }
        private global::System.String _A4244;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4245
        {
            get
            {
                return _A4245;
            }
            set
            {
                ReportPropertyChanging("A4245");
                _A4245 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4245");
            }
        }
        private global::System.String _A4245;

        #endregion

    }
    
    #endregion
    
}
