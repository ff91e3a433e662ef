using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A428")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class A428 : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new A428 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A428 CreateA428(global::System.Int32 transactionID)
        {
            A428 a428 = new A428();
            a428.TransactionID = transactionID;
            return a428;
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
        public global::System.String A4281
        {
            get
            {
                return _A4281;
            }
            set
            {
                ReportPropertyChanging("A4281");
                _A4281 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4281");
            }
        }
        private global::System.String _A4281;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4282
        {
            get
            {
                return _A4282;
            }
            set
            {
                ReportPropertyChanging("A4282");
                _A4282 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4282");
            }
        }
        private global::System.String _A4282;

        #endregion

    }
    
    #endregion
    
}
