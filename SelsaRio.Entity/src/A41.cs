/*
 * Defines three Entity Framework entity classes of the SelsaRio.Entity.DraviRa20111001Model
 * conceptual model, A41, A410 and A416, each keyed by an Int32 TransactionID with every other
 * property nullable. Each Create method takes only the TransactionID, since nothing else has to be
 * present for a valid instance. All setters run the same five steps in order: an OnXChanging hook,
 * ReportPropertyChanging to the EntityObject base, storage through StructuralObject.SetValidValue,
 * ReportPropertyChanged and an OnXChanged hook. The TransactionID setters alone skip all five when
 * the value is unchanged. The change reports go to the base class, which feeds Entity Framework
 * change tracking and the PropertyChanging and PropertyChanged events.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A41")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A41 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A41 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A41 CreateA41(global::System.Int32 transactionID)
        {
            // A fresh A41 has TransactionID 0 and every other member null; nothing else is
            // required for a valid instance.
            A41 a41 = new A41();
            // The key setter compares with that default: CreateA41(0) writes nothing and calls no
            // hooks, while CreateA41(12) runs the full sequence once.
            a41.TransactionID = transactionID;
            return a41;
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
                // Reads the field directly; the getter has no side effects and raises no events.
                return _TransactionID;
            }
            set
            {
                // TransactionID is the key (EntityKeyProperty=true); an equal value returns at
                // once, so repeated assignments raise neither hooks nor change reports.
                if (_TransactionID != value)
                {
                    // The hook receives the new key while TransactionID still returns the old one.
                    this.OnTransactionIDChanging(value);
                    // Must precede the write so the base class learns of the change while the
                    // original key is still in the field.
                    this.ReportPropertyChanging("TransactionID");
                    // SetValidValue returns the Int32 unchanged; zero and negative keys are
                    // accepted by this setter.
                    _TransactionID = StructuralObject.SetValidValue(value);
                    // Issued after the write, so listeners reading TransactionID in response see
                    // the new key.
                    this.ReportPropertyChanged("TransactionID");
                    this.OnTransactionIDChanged();
                }
            }
        }
        /// <summary>
        /// Starts at 0; within this class only the guarded setter writes it.
        /// </summary>
        private global::System.Int32 _TransactionID;
        partial void OnTransactionIDChanging(global::System.Int32 value);
        partial void OnTransactionIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A411
        {
            get
            {
                return _A411;
            }
            set
            {
                // No comparison precedes this hook, so it runs even when the incoming string
                // equals the stored one.
                this.OnA411Changing(value);
                this.ReportPropertyChanging("A411");
                // The true flag lets null through: assigning null stores null and reports a
                // change, where false would have made SetValidValue throw instead.
                _A411 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A411");
                this.OnA411Changed();
            }
        }
        private global::System.String _A411;
        partial void OnA411Changing(global::System.String value);
        partial void OnA411Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A412
        {
            get
            {
                return _A412;
            }
            set
            {
                // The hook is called with the pending value before anything else; if it throws,
                // the assignment stops before any report or write.
                this.OnA412Changing(value);
                this.ReportPropertyChanging("A412");
                // Strings of any length, empty ones included, are stored as given; this class
                // applies no limit.
                _A412 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A412");
                this.OnA412Changed();
            }
        }
        private global::System.String _A412;
        partial void OnA412Changing(global::System.String value);
        partial void OnA412Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A413
        {
            get
            {
                return _A413;
            }
            set
            {
                // The two reports surround the write, so listeners see the old value on
                // PropertyChanging and the new one on PropertyChanged.
                this.OnA413Changing(value);
                this.ReportPropertyChanging("A413");
                // Same null-permitting string path as A411 and A412.
                _A413 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A413");
                this.OnA413Changed();
            }
        }
        private global::System.String _A413;
        partial void OnA413Changing(global::System.String value);
        partial void OnA413Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> A414
        {
            get
            {
                return _A414;
            }
            set
            {
                // The hook gets a nullable DateTime, so it must handle null as well as a date.
                this.OnA414Changing(value);
                this.ReportPropertyChanging("A414");
                // Stored as passed, with no clamping and no change of Kind.
                _A414 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A414");
                this.OnA414Changed();
            }
        }
        private Nullable<global::System.DateTime> _A414;
        partial void OnA414Changing(global::System.Nullable<global::System.DateTime> value);
        partial void OnA414Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> A415
        {
            get
            {
                return _A415;
            }
            set
            {
                // A nullable Int32; null and any Int32 value reach the field unchanged.
                this.OnA415Changing(value);
                this.ReportPropertyChanging("A415");
                _A415 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A415");
                this.OnA415Changed();
            }
        }
        private Nullable<global::System.Int32> _A415;
        partial void OnA415Changing(global::System.Nullable<global::System.Int32> value);
        partial void OnA415Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> A416
        {
            get
            {
                // This nullable Int32 member shares its name with the A416 class further down, but
                // nothing in this code links the two.
                return _A416;
            }
            set
            {
                this.OnA416Changing(value);
                this.ReportPropertyChanging("A416");
                // Every assignment reports a change, even one that repeats the current number.
                _A416 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A416");
                this.OnA416Changed();
            }
        }
        private Nullable<global::System.Int32> _A416;
        partial void OnA416Changing(global::System.Nullable<global::System.Int32> value);
        partial void OnA416Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> A417
        {
            get
            {
                return _A417;
            }
            set
            {
                this.OnA417Changing(value);
                this.ReportPropertyChanging("A417");
                // Independent of A414: no order between the two dates is checked here.
                _A417 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A417");
                this.OnA417Changed();
            }
        }
        /// <summary>
        /// Null until assigned, since CreateA41 sets only the key.
        /// </summary>
        private Nullable<global::System.DateTime> _A417;
        partial void OnA417Changing(global::System.Nullable<global::System.DateTime> value);
        partial void OnA417Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A418
        {
            get
            {
                return _A418;
            }
            set
            {
                // If this hook throws, neither report runs and _A418 keeps its old value.
                this.OnA418Changing(value);
                this.ReportPropertyChanging("A418");
                // Null is accepted through the true flag, matching IsNullable=true on the
                // attribute.
                _A418 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A418");
                this.OnA418Changed();
            }
        }
        private global::System.String _A418;
        partial void OnA418Changing(global::System.String value);
        /// <summary>
        /// Partial hook called after both change reports; the language removes the call when no
        /// implementing declaration exists.
        /// </summary>
        partial void OnA418Changed();

        #endregion
    
    
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A410")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A410 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A410 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A410 CreateA410(global::System.Int32 transactionID)
        {
            // A410 needs only its key; its twelve other members all start null.
            A410 a410 = new A410();
            // Passing 0 leaves the guarded key setter idle, so no TransactionID hook runs; any
            // other number triggers the hooks and both reports.
            a410.TransactionID = transactionID;
            return a410;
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
                // Key guard: identical values skip the whole sequence, so reassigning the same
                // TransactionID never reports a key change.
                if (_TransactionID != value)
                {
                    this.OnTransactionIDChanging(value);
                    // Reached only when the key differs, so a key-change report always stands for
                    // a real change.
                    this.ReportPropertyChanging("TransactionID");
                    _TransactionID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("TransactionID");
                    this.OnTransactionIDChanged();
                }
            }
        }
        /// <summary>
        /// Backing field of the key, 0 until the first differing assignment.
        /// </summary>
        private global::System.Int32 _TransactionID;
        partial void OnTransactionIDChanging(global::System.Int32 value);
        partial void OnTransactionIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4101
        {
            get
            {
                return _A4101;
            }
            set
            {
                // The hook sees the incoming string, possibly null, before anything is reported.
                this.OnA4101Changing(value);
                this.ReportPropertyChanging("A4101");
                // Passing true permits null, so clearing this member is done by assigning null.
                _A4101 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A4101");
                this.OnA4101Changed();
            }
        }
        private global::System.String _A4101;
        partial void OnA4101Changing(global::System.String value);
        partial void OnA4101Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4102
        {
            get
            {
                return _A4102;
            }
            set
            {
                // An exception from this hook leaves A4102 untouched and unreported, since it runs
                // first.
                this.OnA4102Changing(value);
                this.ReportPropertyChanging("A4102");
                // No trimming or length check happens here; the string is stored as given.
                _A4102 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A4102");
                this.OnA4102Changed();
            }
        }
        private global::System.String _A4102;
        partial void OnA4102Changing(global::System.String value);
        partial void OnA4102Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> A4103
        {
            get
            {
                return _A4103;
            }
            set
            {
                this.OnA4103Changing(value);
                this.ReportPropertyChanging("A4103");
                // A nullable Int32 passes through SetValidValue unchanged, null included.
                _A4103 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A4103");
                this.OnA4103Changed();
            }
        }
        private Nullable<global::System.Int32> _A4103;
        partial void OnA4103Changing(global::System.Nullable<global::System.Int32> value);
        partial void OnA4103Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> A4104
        {
            get
            {
                return _A4104;
            }
            set
            {
                this.OnA4104Changing(value);
                this.ReportPropertyChanging("A4104");
                // Like A4103, a repeated value still produces a change report, since no comparison
                // precedes it.
                _A4104 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A4104");
                this.OnA4104Changed();
            }
        }
        private Nullable<global::System.Int32> _A4104;
        partial void OnA4104Changing(global::System.Nullable<global::System.Int32> value);
        partial void OnA4104Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4105
        {
            get
            {
                return _A4105;
            }
            set
            {
                this.OnA4105Changing(value);
                this.ReportPropertyChanging("A4105");
                // Same null-permitting store as the other strings of A410.
                _A4105 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A4105");
                this.OnA4105Changed();
            }
        }
        private global::System.String _A4105;
        partial void OnA4105Changing(global::System.String value);
        partial void OnA4105Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> A4106
        {
            get
            {
                return _A4106;
            }
            set
            {
                // The hook receives a nullable DateTime and must allow for null.
                this.OnA4106Changing(value);
                this.ReportPropertyChanging("A4106");
                // The date is stored as passed; no time-zone conversion or range check occurs.
                _A4106 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("A4106");
                this.OnA4106Changed();
            }
        }
        private Nullable<global::System.DateTime> _A4106;
        partial void OnA4106Changing(global::System.Nullable<global::System.DateTime> value);
        partial void OnA4106Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4107
        {
            get
            {
                return _A4107;
            }
            set
            {
                this.OnA4107Changing(value);
                this.ReportPropertyChanging("A4107");
                // Strings A4107 through A41012 all follow the same unguarded, null-permitting
                // path.
                _A4107 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A4107");
                this.OnA4107Changed();
            }
        }
        private global::System.String _A4107;
        partial void OnA4107Changing(global::System.String value);
        partial void OnA4107Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4108
        {
            get
            {
                return _A4108;
            }
            set
            {
                // The hook runs before ReportPropertyChanging, so the property still returns the
                // old text while it executes.
                this.OnA4108Changing(value);
                this.ReportPropertyChanging("A4108");
                _A4108 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A4108");
                this.OnA4108Changed();
            }
        }
        private global::System.String _A4108;
        partial void OnA4108Changing(global::System.String value);
        partial void OnA4108Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4109
        {
            get
            {
                return _A4109;
            }
            set
            {
                // No comparison: assigning the text already held still marks a change through both
                // reports.
                this.OnA4109Changing(value);
                this.ReportPropertyChanging("A4109");
                _A4109 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A4109");
                this.OnA4109Changed();
            }
        }
        private global::System.String _A4109;
        partial void OnA4109Changing(global::System.String value);
        partial void OnA4109Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A41010
        {
            get
            {
                return _A41010;
            }
            set
            {
                this.OnA41010Changing(value);
                this.ReportPropertyChanging("A41010");
                // Empty strings are kept as given rather than turned into null.
                _A41010 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A41010");
                this.OnA41010Changed();
            }
        }
        private global::System.String _A41010;
        partial void OnA41010Changing(global::System.String value);
        partial void OnA41010Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A41011
        {
            get
            {
                return _A41011;
            }
            set
            {
                this.OnA41011Changing(value);
                this.ReportPropertyChanging("A41011");
                _A41011 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A41011");
                // Called after the field is written and the change reported, so the hook can read
                // the new A41011.
                this.OnA41011Changed();
            }
        }
        private global::System.String _A41011;
        partial void OnA41011Changing(global::System.String value);
        partial void OnA41011Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A41012
        {
            get
            {
                return _A41012;
            }
            set
            {
                this.OnA41012Changing(value);
                this.ReportPropertyChanging("A41012");
                _A41012 = StructuralObject.SetValidValue(value, true);
                // Reported only after the write, so PropertyChanged listeners read the updated
                // A41012.
                this.ReportPropertyChanged("A41012");
                this.OnA41012Changed();
            }
        }
        private global::System.String _A41012;
        partial void OnA41012Changing(global::System.String value);
        partial void OnA41012Changed();

        #endregion
    
    
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SelsaRio.Entity.DraviRa20111001Model", Name="A416")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class A416 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new A416 object.
        /// </summary>
        /// <param name="transactionID">Initial value of the TransactionID property.</param>
        public static A416 CreateA416(global::System.Int32 transactionID)
        {
            // As with A41 and A410, only the key is required; A4161 through A4163 start null.
            A416 a416 = new A416();
            // With the default key 0 already in place, CreateA416(0) calls no TransactionID hook;
            // CreateA416(4) calls both hooks and both reports once.
            a416.TransactionID = transactionID;
            return a416;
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
                // An equal key ends the setter at once, so neither hook nor report runs for a
                // repeated value.
                if (_TransactionID != value)
                {
                    this.OnTransactionIDChanging(value);
                    // Told before the write, while the field still holds the original key that
                    // change tracking records.
                    this.ReportPropertyChanging("TransactionID");
                    _TransactionID = StructuralObject.SetValidValue(value);
                    // Raised after the field holds the new key, so readers see it.
                    this.ReportPropertyChanged("TransactionID");
                    this.OnTransactionIDChanged();
                }
            }
        }
        private global::System.Int32 _TransactionID;
        partial void OnTransactionIDChanging(global::System.Int32 value);
        partial void OnTransactionIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4161
        {
            get
            {
                return _A4161;
            }
            set
            {
                // Runs on every assignment; this member has no equality guard.
                this.OnA4161Changing(value);
                this.ReportPropertyChanging("A4161");
                // The true flag lets null through to the field without an exception.
                _A4161 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A4161");
                this.OnA4161Changed();
            }
        }
        private global::System.String _A4161;
        partial void OnA4161Changing(global::System.String value);
        partial void OnA4161Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4162
        {
            get
            {
                return _A4162;
            }
            set
            {
                // Throwing from this hook aborts the assignment before the change is reported or
                // stored.
                this.OnA4162Changing(value);
                this.ReportPropertyChanging("A4162");
                // Stored exactly as passed; no length or format check applies in this class.
                _A4162 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A4162");
                this.OnA4162Changed();
            }
        }
        private global::System.String _A4162;
        partial void OnA4162Changing(global::System.String value);
        partial void OnA4162Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String A4163
        {
            get
            {
                return _A4163;
            }
            set
            {
                this.OnA4163Changing(value);
                this.ReportPropertyChanging("A4163");
                // Same path as A4161 and A4162: null permitted, no comparison with the old value.
                _A4163 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("A4163");
                this.OnA4163Changed();
            }
        }
        /// <summary>
        /// Null until assigned, since CreateA416 sets only TransactionID.
        /// </summary>
        private global::System.String _A4163;
        partial void OnA4163Changing(global::System.String value);
        partial void OnA4163Changed();

        #endregion
    
    
    }

    #endregion

}
