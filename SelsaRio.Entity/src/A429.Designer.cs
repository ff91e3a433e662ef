using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A429")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class A429 : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new A429 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A429 CreateA429(global::System.Int32 transactionID)
        {
            A429 a429 = new A429();
            a429.TransactionID = transactionID;
            return a429;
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
        public global::System.String A4291
        {
            get
            {
                return _A4291;
            }
            set
            {
                ReportPropertyChanging("A4291");
                _A4291 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4291");
            }
        }
        private global::System.String _A4291;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4292
        {
            get
            {
                return _A4292;
            }
            set
            {
                ReportPropertyChanging("A4292");
                _A4292 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4292");
            }
        }
        private global::System.String _A4292;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4293
        {
            get
            {
                return _A4293;
            }
            set
            {
                ReportPropertyChanging("A4293");
                _A4293 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4293");
            }
        }
        private global::System.String _A4293;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4294
        {
            get
            {
                return _A4294;
            }
            set
            {
                ReportPropertyChanging("A4294");
                _A4294 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4294");
            }
        }
        private global::System.String _A4294;

        #endregion

    }
    
    #endregion
    
}
