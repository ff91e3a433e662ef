using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A45")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class A45 : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new A45 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A45 CreateA45(global::System.Int32 transactionID)
        {
            A45 a45 = new A45();
            a45.TransactionID = transactionID;
            return a45;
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
        public Nullable<global::System.Int32> A451
        {
            get
            {
                return _A451;
            }
            set
            {
                ReportPropertyChanging("A451");
                _A451 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A451");
            }
        }
        private Nullable<global::System.Int32> _A451;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A452
        {
            get
            {
                return _A452;
            }
            set
            {
                ReportPropertyChanging("A452");
                _A452 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A452");
            }
        }
        private Nullable<global::System.Int32> _A452;

        #endregion

    }
    
    #endregion
    
}
