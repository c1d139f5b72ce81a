using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif

namespace MelteBex.WeltaTro.Facade.SysML2
{
    /// <summary>
    /// Annotating element that holds the text of its element in some language, with both values
    /// kept as store strings.
    /// </summary>
    public class MyTextualRepresentation : MyAnnotatingElement, IMyTextualRepresentation
    {
        public MyTextualRepresentation(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade) { }

        public IMySysMLElement RepresentedElement
        {
            get
            {
                // The represented element is the owner of the owning relationship; there is no
                // null check, so an unowned representation throws here.
                return this.OwningRelationship.OwningRelatedElement;
            }
        }
        
        public string Language 
        { 
            get
            {
                return this.IntermediateObject.GetPropertyValue("sysml.MySysML2", "language", null);
            }
            set
            {
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("sysml.MySysML2", "language", value.ToInvariantString());
            }
        }
        
        public string Body 
        { 
            get
            {
                return this.IntermediateObject.GetPropertyValue("sysml.MySysML2", "body", null);
            }
            set
            {
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("sysml.MySysML2", "body", value.ToInvariantString());
            }
        }
    }
}
