using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A427")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class A427 : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new A427 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A427 CreateA427(global::System.Int32 transactionID)
        {
            A427 a427 = new A427();
            a427.TransactionID = transactionID;
            return a427;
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
        public global::System.String A4271
        {
            get
            {
                return _A4271;
            }
            set
            {
                ReportPropertyChanging("A4271");
                _A4271 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4271");
            }
        }
        private global::System.String _A4271;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4272
        {
            get
            {
                return _A4272;
            }
            set
            {
                ReportPropertyChanging("A4272");
                _A4272 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4272");
            }
        }
        private global::System.String _A4272;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4273
        {
            get
            {
                return _A4273;
            }
            set
            {
                ReportPropertyChanging("A4273");
                _A4273 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4273");
            }
        }
        private global::System.String _A4273;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4274
        {
            get
            {
                return _A4274;
            }
            set
            {
                ReportPropertyChanging("A4274");
                _A4274 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4274");
            }
        }
        private global::System.String _A4274;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4275
        {
            get
            {
                return _A4275;
            }
            set
            {
                ReportPropertyChanging("A4275");
                _A4275 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4275");
            }
        }
        private global::System.String _A4275;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A4276
        {
            get
            {
                return _A4276;
            }
            set
            {
                ReportPropertyChanging("A4276");
                _A4276 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4276");
            }
        }
        private Nullable<global::System.Int32> _A4276;

        #endregion

    }
    
    #endregion
    
}
