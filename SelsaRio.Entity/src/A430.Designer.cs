using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A430")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class A430 : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new A430 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A430 CreateA430(global::System.Int32 transactionID)
        {
            A430 a430 = new A430();
            a430.TransactionID = transactionID;
            return a430;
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
        public global::System.String A4301
        {
            get
            {
                return _A4301;
            }
            set
            {
                ReportPropertyChanging("A4301");
                _A4301 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4301");
            }
        }
        private global::System.String _A4301;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4302
        {
            get
            {
                return _A4302;
            }
            set
            {
                ReportPropertyChanging("A4302");
                _A4302 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4302");
            }
        }
        private global::System.String _A4302;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4303
        {
            get
            {
                return _A4303;
            }
            set
            {
                ReportPropertyChanging("A4303");
                _A4303 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4303");
            }
        }
        private global::System.String _A4303;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4304
        {
            get
            {
                return _A4304;
            }
            set
            {
                ReportPropertyChanging("A4304");
                _A4304 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4304");
            }
        }
        private global::System.String _A4304;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A4305
        {
            get
            {
                return _A4305;
            }
            set
            {
                ReportPropertyChanging("A4305");
                _A4305 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4305");
            }
        }
        private Nullable<global::System.Int32> _A4305;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4306
        {
            get
            {
                return _A4306;
            }
            set
            {
                ReportPropertyChanging("A4306");
                _A4306 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4306");
            }
        }
        private global::System.String _A4306;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4307
        {
            get
            {
                return _A4307;
            }
            set
            {
                ReportPropertyChanging("A4307");
                _A4307 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A4307");
            }
        }
        private global::System.String _A4307;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> A4308
        {
            get
            {
                return _A4308;
            }
            set
            {
                ReportPropertyChanging("A4308");
                _A4308 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4308");
            }
        }
        private Nullable<global::System.DateTime> _A4308;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A4309
        {
            get
            {
                return _A4309;
            }
            set
            {
                ReportPropertyChanging("A4309");
                _A4309 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A4309");
            }
        }
        private Nullable<global::System.Int32> _A4309;

        #endregion

    }
    
    #endregion
    
}
