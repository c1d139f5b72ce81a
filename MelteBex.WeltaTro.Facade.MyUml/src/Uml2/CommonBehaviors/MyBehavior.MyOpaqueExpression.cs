using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Common.Exceptions;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
    internal class MyOpaqueExpression : MyValueSpecification, IMyOpaqueExpression
    {
        /// <summary>
        /// Bodies are joined with single spaces, so two bodies "a" and "b" give "a b"; no bodies
        /// gives an empty string.
        /// </summary>
        public override string ValueString
        {
            get { return string.Join(" ", Bodies); }
        }

        public MyOpaqueExpression(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.OpaqueExpression; } }

        public IEnumerable<string> Bodies
        {
            get
            {
                return IntermediateObject.GetPropertyValue("Bodies", "Bodies", Enumerable.Empty<string>());
            }
            set
            {
                // The update returns a new intermediate object that replaces the held one; without
                // the reassignment the write would be lost.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty("Bodies", "Bodies", value);
            }
        }
        public IEnumerable<string> Languages
        {
            get
            {
                return IntermediateObject.GetPropertyValue("Languages", "Languages", Enumerable.Empty<string>());
            }
            set
            {
                // Same reassignment rule as Bodies; the sequence is stored as given.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty("Languages", "Languages", value);
            }
        }
    }
}
