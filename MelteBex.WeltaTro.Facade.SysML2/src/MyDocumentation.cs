/*
 * Finds the documented element by stepping from this comment to its owning relationship and then
 * to that relationship's owning related element, so an owning relationship must be present.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;

    public class MyDocumentation : MyComment, IMyDocumentation
    {
        public MyDocumentation(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMySysMLElement DocumentedElement
        {
            get
            {
                return this.OwningRelationship.OwningRelatedElement;
            }
        }
    }
}
