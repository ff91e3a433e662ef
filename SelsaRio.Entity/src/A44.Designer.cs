using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A44")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class A44 : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new A44 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A44 CreateA44(global::System.Int32 transactionID)
        {
            A44 a44 = new A44();
            a44.TransactionID = transactionID;
            return a44;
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
        public Nullable<global::System.Int32> A441
        {
            get
            {
                return _A441;
            }
            set
            {
                ReportPropertyChanging("A441");
                _A441 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A441");
            }
        }
        private Nullable<global::System.Int32> _A441;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A442
        {
            get
            {
                return _A442;
            }
            set
            {
                ReportPropertyChanging("A442");
                _A442 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A442");
            }
        }
        private Nullable<global::System.Int32> _A442;

        #endregion

    }
    
    #endregion
    
}
