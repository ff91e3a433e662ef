using System.Data.EntityClient;
using System.Data.Objects;

namespace SelsaRio.Entity
{
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class DraviRa20111001Entities : ObjectContext
    {
        #region Private Fields
    
        /// <summary>
        /// Each set field starts null and is filled on first access by its matching property, so a
        /// context that never touches a table never builds an ObjectSet for it.
        /// </summary>
        private ObjectSet<A04> _A04;
        private ObjectSet<A10> _A10;
        private ObjectSet<A11> _A11;
        private ObjectSet<A14> _A14;
        private ObjectSet<A17> _A17;
        private ObjectSet<A19> _A19;
        private ObjectSet<A20> _A20;
        private ObjectSet<A37> _A37;
        private ObjectSet<A41> _A41;
        private ObjectSet<A410> _A410;
        private ObjectSet<A416> _A416;
        private ObjectSet<A417> _A417;
        private ObjectSet<A421> _A421;
        private ObjectSet<A424> _A424;
        private ObjectSet<A427> _A427;
        private ObjectSet<A428> _A428;
        private ObjectSet<A429> _A429;
        private ObjectSet<A430> _A430;
        private ObjectSet<A431> _A431;
        private ObjectSet<A44> _A44;
        private ObjectSet<A45> _A45;
        private ObjectSet<A48> _A48;
        private ObjectSet<A55> _A55;
        private ObjectSet<A64> _A64;
        private ObjectSet<A810> _A810;
        private ObjectSet<A82> _A82;
        private ObjectSet<A911> _A911;
        private ObjectSet<A99> _A99;
        private ObjectSet<AutoSelfT> _AutoSelfTS;

        #endregion
        #region Constructors
    
        /// <summary>
        /// Initializes a new DraviRa20111001Entities object using the connection string found in the 'DraviRa20111001Entities' section of the application configuration file.
        /// </summary>
        public DraviRa20111001Entities() : base("name=DraviRa20111001Entities", "DraviRa20111001Entities")
        {
            // Lazy loading is switched on in every constructor so related data is fetched on first
            // navigation; a new constructor that skips this line would give a context that behaves
            // differently from the other three.
            this.ContextOptions.LazyLoadingEnabled = true;
            // The hook runs after lazy loading is set, so a partial implementation sees the final
            // option value; with no implementation the compiler drops the call.
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new DraviRa20111001Entities object.
        /// </summary>
        public DraviRa20111001Entities(string connectionString) : base(connectionString, "DraviRa20111001Entities")
        {
            // Same option as the parameterless constructor; the connection string here is used as
            // given instead of being looked up by name in the configuration file.
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Initialize a new DraviRa20111001Entities object.
        /// </summary>
        public DraviRa20111001Entities(EntityConnection connection) : base(connection, "DraviRa20111001Entities")
        {
            // Same option again; the context runs over the caller's EntityConnection instead of
            // building its own from configuration.
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        #endregion
        #region Partial Methods
    
        /// <summary>
        /// Optional hook for the other half of this partial class; it returns nothing, so it can
        /// only adjust the already built context, not replace it.
        /// </summary>
        partial void OnContextCreated();
    
        #endregion

        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A04> A04
        {
            // The string passed to CreateObjectSet is the entity set name in the model and must
            // match it exactly; the property name itself could differ without effect.
            get { return _A04  ?? (_A04 = CreateObjectSet<A04>("A04")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A10> A10
        {
            // Not thread safe: two threads hitting the first access at once can each create a set,
            // and the last assignment wins, so one context should stay on one thread.
            get { return _A10  ?? (_A10 = CreateObjectSet<A10>("A10")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A11> A11
        {
            get { return _A11  ?? (_A11 = CreateObjectSet<A11>("A11")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A14> A14
        {
            get { return _A14  ?? (_A14 = CreateObjectSet<A14>("A14")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A17> A17
        {
            get { return _A17  ?? (_A17 = CreateObjectSet<A17>("A17")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A19> A19
        {
            get { return _A19  ?? (_A19 = CreateObjectSet<A19>("A19")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A20> A20
        {
            get { return _A20  ?? (_A20 = CreateObjectSet<A20>("A20")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A37> A37
        {
            get { return _A37  ?? (_A37 = CreateObjectSet<A37>("A37")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A41> A41
        {
            get { return _A41  ?? (_A41 = CreateObjectSet<A41>("A41")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A410> A410
        {
            // A41 and A410 are separate sets with separate fields; they differ only by a trailing
            // digit and are easy to confuse in an edit.
            get { return _A410  ?? (_A410 = CreateObjectSet<A410>("A410")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A416> A416
        {
            get { return _A416  ?? (_A416 = CreateObjectSet<A416>("A416")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A417> A417
        {
            get { return _A417  ?? (_A417 = CreateObjectSet<A417>("A417")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A421> A421
        {
            get { return _A421  ?? (_A421 = CreateObjectSet<A421>("A421")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A424> A424
        {
            get { return _A424  ?? (_A424 = CreateObjectSet<A424>("A424")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A427> A427
        {
            get { return _A427  ?? (_A427 = CreateObjectSet<A427>("A427")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A428> A428
        {
            get { return _A428  ?? (_A428 = CreateObjectSet<A428>("A428")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A429> A429
        {
            get { return _A429  ?? (_A429 = CreateObjectSet<A429>("A429")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A430> A430
        {
            get { return _A430  ?? (_A430 = CreateObjectSet<A430>("A430")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A431> A431
        {
            get { return _A431  ?? (_A431 = CreateObjectSet<A431>("A431")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A44> A44
        {
            get { return _A44  ?? (_A44 = CreateObjectSet<A44>("A44")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A45> A45
        {
            get { return _A45  ?? (_A45 = CreateObjectSet<A45>("A45")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A48> A48
        {
            get { return _A48  ?? (_A48 = CreateObjectSet<A48>("A48")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A55> A55
        {
            get { return _A55  ?? (_A55 = CreateObjectSet<A55>("A55")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A64> A64
        {
            get { return _A64  ?? (_A64 = CreateObjectSet<A64>("A64")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A810> A810
        {
            // A810 and A82 are distinct sets even though they sort next to each other here.
            get { return _A810  ?? (_A810 = CreateObjectSet<A810>("A810")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A82> A82
        {
            get { return _A82  ?? (_A82 = CreateObjectSet<A82>("A82")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A911> A911
        {
            get { return _A911  ?? (_A911 = CreateObjectSet<A911>("A911")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<A99> A99
        {
            get { return _A99  ?? (_A99 = CreateObjectSet<A99>("A99")); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<AutoSelfT> AutoSelfTS
        {
            // Here the set name is the plural "AutoSelfTS" while the entity type is AutoSelfT, so
            // both the string and the field follow the set name, not the type name.
            get { return _AutoSelfTS  ?? (_AutoSelfTS = CreateObjectSet<AutoSelfT>("AutoSelfTS")); }
        }

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A04 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA04(A04 a04)
        {
            // AddObject takes the set name as a string, so it must match the name used in the
            // matching property; the entity is only marked Added in this context and reaches the
            // database on the next SaveChanges.
            base.AddObject("A04", a04);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A10 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA10(A10 a10)
        {
            // Adding the same A10 instance twice, or one whose key is already tracked, makes the
            // context throw instead of quietly merging the two.
            base.AddObject("A10", a10);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A11 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA11(A11 a11)
        {
            base.AddObject("A11", a11);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A14 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA14(A14 a14)
        {
            base.AddObject("A14", a14);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A17 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA17(A17 a17)
        {
            base.AddObject("A17", a17);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A19 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA19(A19 a19)
        {
            base.AddObject("A19", a19);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A20 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA20(A20 a20)
        {
            base.AddObject("A20", a20);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A37 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA37(A37 a37)
        {
            base.AddObject("A37", a37);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A41 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA41(A41 a41)
        {
            base.AddObject("A41", a41);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A410 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA410(A410 a410)
        {
            // "A410" here and "A41" above name different sets; copying one line to make another
            // needs the string changed as well as the type.
            base.AddObject("A410", a410);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A416 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA416(A416 a416)
        {
            base.AddObject("A416", a416);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A417 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA417(A417 a417)
        {
            base.AddObject("A417", a417);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A421 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA421(A421 a421)
        {
            base.AddObject("A421", a421);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A424 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA424(A424 a424)
        {
            base.AddObject("A424", a424);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A427 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA427(A427 a427)
        {
            base.AddObject("A427", a427);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A428 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA428(A428 a428)
        {
            base.AddObject("A428", a428);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A429 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA429(A429 a429)
        {
            base.AddObject("A429", a429);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A430 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA430(A430 a430)
        {
            base.AddObject("A430", a430);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A431 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA431(A431 a431)
        {
            base.AddObject("A431", a431);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A44 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA44(A44 a44)
        {
            base.AddObject("A44", a44);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A45 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA45(A45 a45)
        {
            base.AddObject("A45", a45);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A48 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA48(A48 a48)
        {
            base.AddObject("A48", a48);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A55 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA55(A55 a55)
        {
            base.AddObject("A55", a55);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A64 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA64(A64 a64)
        {
            base.AddObject("A64", a64);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A810 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA810(A810 a810)
        {
            base.AddObject("A810", a810);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A82 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA82(A82 a82)
        {
            base.AddObject("A82", a82);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A911 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA911(A911 a911)
        {
            base.AddObject("A911", a911);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the A99 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToA99(A99 a99)
        {
            base.AddObject("A99", a99);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the AutoSelfTS EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAutoSelfTS(AutoSelfT autoSelfT)
        {
            // Same pattern as the other AddTo methods, but the set name is "AutoSelfTS" while the
            // parameter type is AutoSelfT; the string must follow the set name.
            base.AddObject("AutoSelfTS", autoSelfT);
        }

        #endregion
    }

    #endregion
}
