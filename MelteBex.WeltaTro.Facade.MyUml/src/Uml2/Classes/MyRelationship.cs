using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.WeltaTro.ModelTyping.UmlMetaData;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    class MyRelationship : MyNamedConnectorBase, IMyRelationship
    {
        /// <summary>
        /// Prefers the direct source and target references; if either is missing, the elements
        /// connected at owned ends are used instead.
        /// </summary>
        public IEnumerable<IMyUmlElement> RelatedElements
        {
            get
            {
                var source = GetNullableSingleReference<IMyUmlElement>(UmlMetaData2.UmlConnection.source);
                var target = GetNullableSingleReference<IMyUmlElement>(UmlMetaData2.UmlConnection.target);
                if (source is null || target is null)
                {
                    // Ends whose connected element is null or not a UML element are dropped by
                    // OfType, so the result can have fewer than two items.
                    return OwnedElements
                        .OfType<IConnectionEnd>()
                        .Select(end=>end.ConnectedElement)
                        .OfType<IMyUmlElement>();
                }
                // The order is target first, then source.
                return new[]{target, source};
            }
        }

        public MyRelationship(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
    }
}
