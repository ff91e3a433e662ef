using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A04")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A04 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A04 object.
        /// </summary>
        /// <param name="rECORDID">Initial value of the RECORDID property.</param>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        public static A04 CreateA04(global::System.Int32 rECORDID, global::System.Int32 a0188)
        {
            A04 a04 = new A04();
            a04.RECORDID = rECORDID;
            a04.A0188 = a0188;
            return a04;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RECORDID
        {
            get
            {
                return _RECORDID;
            }
            set
            {
                if (_RECORDID != value)
                {
                    OnRECORDIDChanging(value);
                    ReportPropertyChanging("RECORDID");
                    _RECORDID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("RECORDID");
                    OnRECORDIDChanged();
                }
            }
        }
        private global::System.Int32 _RECORDID;
        private global::System.Int32 _A0188;
        partial void OnRECORDIDChanging(global::System.Int32 value);
        partial void OnRECORDIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 A0188
        {
            get
            {
                return _A0188;
            }
            set
            {
                OnA0188Changing(value);
                ReportPropertyChanging("A0188");
                _A0188 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A0188");
                OnA0188Changed();
            }
        }
        partial void OnA0188Changing(global::System.Int32 value);
        partial void OnA0188Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A_ID
        {
            get
            {
                return _A_ID;
            }
            set
            {
                OnA_IDChanging(value);
                ReportPropertyChanging("A_ID");
                _A_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A_ID");
                OnA_IDChanged();
            }
        }
        private Nullable<global::System.Int32> _A_ID;
        partial void OnA_IDChanging(Nullable<global::System.Int32> value);
        partial void OnA_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> Signed
        {
            get
            {
                return _Signed;
            }
            set
            {
                OnSignedChanging(value);
                ReportPropertyChanging("Signed");
                _Signed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Signed");
                OnSignedChanged();
            }
        }
        private Nullable<global::System.Int16> _Signed;
        partial void OnSignedChanging(Nullable<global::System.Int16> value);
        partial void OnSignedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A0405
        {
            get
            {
                return _A0405;
            }
            set
            {
                OnA0405Changing(value);
                ReportPropertyChanging("A0405");
                _A0405 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A0405");
                OnA0405Changed();
            }
        }
        private global::System.String _A0405;
        partial void OnA0405Changing(global::System.String value);
        partial void OnA0405Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A0410
        {
            get
            {
                return _A0410;
            }
            set
            {
                OnA0410Changing(value);
                ReportPropertyChanging("A0410");
                _A0410 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A0410");
                OnA0410Changed();
            }
        }
        private global::System.String _A0410;
        partial void OnA0410Changing(global::System.String value);
        partial void OnA0410Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> A0415
        {
            get
            {
                return _A0415;
            }
            set
            {
                OnA0415Changing(value);
                ReportPropertyChanging("A0415");
                _A0415 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A0415");
                OnA0415Changed();
            }
        }
        private Nullable<global::System.DateTime> _A0415;
        partial void OnA0415Changing(Nullable<global::System.DateTime> value);
        partial void OnA0415Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A0425
        {
            get
            {
                return _A0425;
            }
            set
            {
                OnA0425Changing(value);
                ReportPropertyChanging("A0425");
                _A0425 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A0425");
                OnA0425Changed();
            }
        }
        private Nullable<global::System.Int32> _A0425;
        partial void OnA0425Changing(Nullable<global::System.Int32> value);
        partial void OnA0425Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> A0430
        {
            get
            {
                return _A0430;
            }
            set
            {
                OnA0430Changing(value);
                ReportPropertyChanging("A0430");
                _A0430 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A0430");
                OnA0430Changed();
            }
        }
        private Nullable<global::System.DateTime> _A0430;
        partial void OnA0430Changing(Nullable<global::System.DateTime> value);
        partial void OnA0430Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A0435
        {
            get
            {
                return _A0435;
            }
            set
            {
                OnA0435Changing(value);
                ReportPropertyChanging("A0435");
                _A0435 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A0435");
                OnA0435Changed();
            }
        }
        private global::System.String _A0435;
        partial void OnA0435Changing(global::System.String value);
        partial void OnA0435Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A0440
        {
            get
            {
                return _A0440;
            }
            set
            {
                OnA0440Changing(value);
                ReportPropertyChanging("A0440");
                _A0440 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A0440");
                OnA0440Changed();
            }
        }
        private global::System.String _A0440;
        partial void OnA0440Changing(global::System.String value);
        partial void OnA0440Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A0420
        {
            get
            {
                return _A0420;
            }
            set
            {
                OnA0420Changing(value);
                ReportPropertyChanging("A0420");
                _A0420 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A0420");
                OnA0420Changed();
            }
        }
        private global::System.String _A0420;
        partial void OnA0420Changing(global::System.String value);
        partial void OnA0420Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A0411
        {
            get
            {
                return _A0411;
            }
            set
            {
                OnA0411Changing(value);
                ReportPropertyChanging("A0411");
                _A0411 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A0411");
                OnA0411Changed();
            }
        }
        private global::System.String _A0411;
        partial void OnA0411Changing(global::System.String value);
        partial void OnA0411Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A0412
        {
            get
            {
                return _A0412;
            }
            set
            {
                OnA0412Changing(value);
                ReportPropertyChanging("A0412");
                _A0412 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A0412");
                OnA0412Changed();
            }
        }
        private global::System.String _A0412;
        partial void OnA0412Changing(global::System.String value);
        partial void OnA0412Changed();

        #endregion

    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A10")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A10 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A10 object.
        /// </summary>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        public static A10 CreateA10(global::System.Int32 a0188)
        {
            A10 a10 = new A10();
            a10.A0188 = a0188;
            return a10;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 A0188
        {
            get
            {
                return _A0188;
            }
            set
            {
                if (_A0188 != value)
                {
                    OnA0188Changing(value);
                    ReportPropertyChanging("A0188");
                    _A0188 = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("A0188");
                    OnA0188Changed();
                }
            }
        }
        private global::System.Int32 _A0188;
        partial void OnA0188Changing(global::System.Int32 value);
        partial void OnA0188Changed();

        #endregion

    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A11")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A11 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A11 object.
        /// </summary>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        public static A11 CreateA11(global::System.Int32 a0188)
        {
            A11 a11 = new A11();
            a11.A0188 = a0188;
            return a11;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 A0188
        {
            get
            {
                return _A0188;
            }
            set
            {
                if (_A0188 != value)
                {
                    OnA0188Changing(value);
                    ReportPropertyChanging("A0188");
                    _A0188 = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("A0188");
                    OnA0188Changed();
                }
            }
        }
        private global::System.Int32 _A0188;
        partial void OnA0188Changing(global::System.Int32 value);
        partial void OnA0188Changed();

        #endregion

    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A14")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A14 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A14 object.
        /// </summary>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        public static A14 CreateA14(global::System.Int32 a0188)
        {
            A14 a14 = new A14();
            a14.A0188 = a0188;
            return a14;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 A0188
        {
            get
            {
                return _A0188;
            }
            set
            {
                if (_A0188 != value)
                {
                    OnA0188Changing(value);
                    ReportPropertyChanging("A0188");
                    _A0188 = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("A0188");
                    OnA0188Changed();
                }
            }
        }
        private global::System.Int32 _A0188;
        partial void OnA0188Changing(global::System.Int32 value);
        partial void OnA0188Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A14101
        {
            get
            {
                return _A14101;
            }
            set
            {
                OnA14101Changing(value);
                ReportPropertyChanging("A14101");
                _A14101 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A14101");
                OnA14101Changed();
            }
        }
        private global::System.String _A14101;
        partial void OnA14101Changing(global::System.String value);
        partial void OnA14101Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> A14102
        {
            get
            {
                return _A14102;
            }
            set
            {
                OnA14102Changing(value);
                ReportPropertyChanging("A14102");
                _A14102 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A14102");
                OnA14102Changed();
            }
        }
        private Nullable<global::System.DateTime> _A14102;
        partial void OnA14102Changing(Nullable<global::System.DateTime> value);
        partial void OnA14102Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> A1403
        {
            get
            {
                return _A1403;
            }
            set
            {
                OnA1403Changing(value);
                ReportPropertyChanging("A1403");
                _A1403 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A1403");
                OnA1403Changed();
            }
        }
        private Nullable<global::System.DateTime> _A1403;
        partial void OnA1403Changing(Nullable<global::System.DateTime> value);
        partial void OnA1403Changed();

        #endregion

    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A17")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A17 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A17 object.
        /// </summary>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        /// <param name="recordID">Initial value of the RecordID property.</param>
        public static A17 CreateA17(global::System.Int32 a0188, global::System.Int32 recordID)
        {
            A17 a17 = new A17();
            a17.A0188 = a0188;
            a17.RecordID = recordID;
            return a17;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 A0188
        {
            get
            {
                return _A0188;
            }
            set
            {
                OnA0188Changing(value);
                ReportPropertyChanging("A0188");
                _A0188 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A0188");
                OnA0188Changed();
            }
        }
        private global::System.Int32 _A0188;
        partial void OnA0188Changing(global::System.Int32 value);
        partial void OnA0188Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A_ID
        {
            get
            {
                return _A_ID;
            }
            set
            {
                OnA_IDChanging(value);
                ReportPropertyChanging("A_ID");
                _A_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A_ID");
                OnA_IDChanged();
            }
        }
        private Nullable<global::System.Int32> _A_ID;
        partial void OnA_IDChanging(Nullable<global::System.Int32> value);
        partial void OnA_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> A17101
        {
            get
            {
                return _A17101;
            }
            set
            {
                OnA17101Changing(value);
                ReportPropertyChanging("A17101");
                _A17101 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A17101");
                OnA17101Changed();
            }
        }
        private Nullable<global::System.DateTime> _A17101;
        partial void OnA17101Changing(Nullable<global::System.DateTime> value);
        partial void OnA17101Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A17102
        {
            get
            {
                return _A17102;
            }
            set
            {
                OnA17102Changing(value);
                ReportPropertyChanging("A17102");
                _A17102 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("A17102");
                OnA17102Changed();
            }
        }
        private global::System.String _A17102;
        partial void OnA17102Changing(global::System.String value);
        partial void OnA17102Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> Signed
        {
            get
            {
                return _Signed;
            }
            set
            {
                OnSignedChanging(value);
                ReportPropertyChanging("Signed");
                _Signed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Signed");
                OnSignedChanged();
            }
        }
        private Nullable<global::System.Int16> _Signed;
        partial void OnSignedChanging(Nullable<global::System.Int16> value);
        partial void OnSignedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RecordID
        {
            get
            {
                return _RecordID;
            }
            set
            {
                if (_RecordID != value)
                {
                    OnRecordIDChanging(value);
                    ReportPropertyChanging("RecordID");
                    _RecordID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("RecordID");
                    OnRecordIDChanged();
                }
            }
        }
        private global::System.Int32 _RecordID;
        partial void OnRecordIDChanging(global::System.Int32 value);
        partial void OnRecordIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A17103
        {
            get
            {
                return _A17103;
            }
            set
            {
                OnA17103Changing(value);
                ReportPropertyChanging("A17103");
                _A17103 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A17103");
                OnA17103Changed();
            }
        }
        private Nullable<global::System.Int32> _A17103;
        partial void OnA17103Changing(Nullable<global::System.Int32> value);
        partial void OnA17103Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> A17104
        {
            get
            {
                return _A17104;
            }
            set
            {
                OnA17104Changing(value);
                ReportPropertyChanging("A17104");
                _A17104 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A17104");
                OnA17104Changed();
            }
        }
        private Nullable<global::System.Int32> _A17104;
        partial void OnA17104Changing(Nullable<global::System.Int32> value);
        partial void OnA17104Changed();

        #endregion

    }

    #endregion

}
