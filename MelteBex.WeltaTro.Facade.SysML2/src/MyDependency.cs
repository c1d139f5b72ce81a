/*
 * Gives a dependency client and supplier names that read and write the base relationship's source
 * and target collections, so each pair holds the same elements.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;

    public class MyDependency : MyRelationship, IMyDependency
    {
        public MyDependency(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IEnumerable<IMySysMLElement> Client
        {
            get
            {
                return this.Source;
            }

            // Assigns the whole given sequence to Source rather than adding to it.
            set
            {
                this.Source = value;
            }
        }

        public IEnumerable<IMySysMLElement> Supplier
        {
            get
            {
                return this.Target;
            }

            set
            {
                this.Target = value;
            }
        }
    }
}
