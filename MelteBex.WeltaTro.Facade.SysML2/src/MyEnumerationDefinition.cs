/*
 * Treats an enumeration definition as an attribute definition whose enumeration list is its owned
 * usages filtered to enumeration usages. It also carries a variation flag, stored on the
 * intermediate object as a Boolean property under the same name and type that the definition
 * facade uses.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;

    public class MyEnumerationDefinition : MyAttributeDefinition, IMyEnumerationDefinition
    {
        private readonly IEnumerable<IMyEnumerationUsage> enumeratedValue;

        public MyEnumerationDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IEnumerable<IMyEnumerationUsage> Enumeration
        {
            get
            {
                return this.OwnedUsage.OfType<IMyEnumerationUsage>();
            }
        }

        public IEnumerable<IMyEnumerationUsage> EnumeratedValue
        {
            get
            {
                return this.enumeratedValue;
            }
        }

        /// <summary>
        /// The setter assigns back the intermediate object returned by AddOrUpdateProperty and
        /// writes the value as culture-invariant text.
        /// </summary>
        public bool IsVariation
        {
            get
            {
                return this.IntermediateObject.GetPropertyValue("IsVariation", "Boolean", false);
            }

            set
            {
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("IsVariation", "Boolean", value.ToInvariantString());
            }
        }
    }
}
