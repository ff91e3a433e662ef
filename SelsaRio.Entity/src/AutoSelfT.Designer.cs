namespace SelsaRio.Entity
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="AutoSelfT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class AutoSelfT : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new AutoSelfT object.
        /// </summary>
        /// <param name="tSID">Initial value of the TSID property.</param>
        public static AutoSelfT CreateAutoSelfT(global::System.Int32 tSID)
        {
            AutoSelfT autoSelfT = new AutoSelfT();
            autoSelfT.TSID = tSID;
            return autoSelfT;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 TSID
        {
            get
            {
                return _TSID;
            }
            set
            {
                if (_TSID != value)
                {
                    ReportPropertyChanging("TSID");
                    _TSID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TSID");
                }
            }
        }
        private global::System.Int32 _TSID;
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TSName
        {
            get
            {
                return _TSName;
            }
            set
            {
                ReportPropertyChanging("TSName");
                _TSName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TSName");
            }
        }
        private global::System.String _TSName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Receivers
        {
            get
            {
                return _Receivers;
            }
            set
            {
                ReportPropertyChanging("Receivers");
                _Receivers = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Receivers");
            }
        }
        private global::System.String _Receivers;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TSContent
        {
            get
            {
                return _TSContent;
            }
            set
            {
                ReportPropertyChanging("TSContent");
                _TSContent = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TSContent");
            }
        }
        private global::System.String _TSContent;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TSSql
        {
            get
            {
                return _TSSql;
            }
            set
            {
                ReportPropertyChanging("TSSql");
                _TSSql = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TSSql");
            }
        }
        private global::System.String _TSSql;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TSType
        {
            get
            {
                return _TSType;
            }
            set
            {
                ReportPropertyChanging("TSType");
                _TSType = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TSType");
            }
        }
        private global::System.String _TSType;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TSTypeValue
        {
            get
            {
                return _TSTypeValue;
            }
            set
            {
                ReportPropertyChanging("TSTypeValue");
                _TSTypeValue = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TSTypeValue");
            }
        }
        private global::System.String _TSTypeValue;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TSLastTime
        {
            get
            {
                return _TSLastTime;
            }
            set
            {
                ReportPropertyChanging("TSLastTime");
                _TSLastTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TSLastTime");
            }
        }
        private Nullable<global::System.DateTime> _TSLastTime;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TSCreaterA0188
        {
            get
            {
                return _TSCreaterA0188;
            }
            set
            {
                ReportPropertyChanging("TSCreaterA0188");
                _TSCreaterA0188 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TSCreaterA0188");
            }
        }
        private global::System.String _TSCreaterA0188;

        #endregion
    
    }
}
