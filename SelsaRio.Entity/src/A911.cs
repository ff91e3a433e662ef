/*
 * Describes an Entity Framework entity object that has only one column, the integer key A0188. The
 * factory CreateA911 sets it through the guarded setter, so an equal value raises no change
 * notification.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SelsaRio.Entity
{
    [Serializable()]
    [EdmEntityType(NamespaceName = "SelsaRio.Entity.DraviRa20111001Model", Name = "A911")]
    [DataContract(IsReference = true)]
    public class A911: EntityObject
    {	
    
        /// <summary>
        /// Create a new A911 object.
        /// </summary>
        /// <param name="a0188">Initial value of the A0188 property.</param>
        public static A911 CreateA911(global::System.Int32 a0188)
        {
            A911 a911 = new A911();
            a911.A0188 = a0188;
            return a911;
        }
	
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 A0188
        {
            get
            {
                return _A0188;
            }
            set
            {
                // Reassigning the current key raises nothing. A real change is reported around the
                // field write, and Entity Framework rejects it on a tracked entity that is not
                // newly added.
                if (_A0188 != value)
                {
                    ReportPropertyChanging("A0188");
                    _A0188 = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("A0188");
                }
            }
        }
        private global::System.Int32 _A0188;

    }
}
