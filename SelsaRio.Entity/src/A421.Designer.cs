using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A421")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class A421 : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new A421 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A421 CreateA421(global::System.Int32 transactionID)
        {
            A421 a421 = new A421();
            a421.TransactionID = transactionID;
            return a421;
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
        public Nullable<global::System.Int32> A4211
        {
            get
            {
                return _A4211;
            }
            set
            {
                ReportPropertyChanging("A4211");
                _A4211 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4211");
            }
        }
        private Nullable<global::System.Int32> _A4211;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A4212
        {
            get
            {
                return _A4212;
            }
            set
            {
                ReportPropertyChanging("A4212");
                _A4212 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4212");
            }
        }
        private Nullable<global::System.Int32> _A4212;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4213
        {
            get
            {
                return _A4213;
            }
            set
            {
                ReportPropertyChanging("A4213");
                _A4213 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4213");
            }
        }
        private global::System.String _A4213;

        #endregion

    }
    
    #endregion
    
}
