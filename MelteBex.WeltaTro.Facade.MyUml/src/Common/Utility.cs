using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.WeltaTro.Common
{
    internal static class Utility
    {
        /// <summary>
        /// Whether the node shows a lifeline on a sequence diagram: a lifeline itself or a property
        /// or package drawn as one (the kinds the facade lays out as lifelines).
        /// </summary>
        public static bool IsOfLifelineKind(IMyGraphNode graphNode)
        {
            return graphNode?.Element is IMyUmlElement element
                && element.UmlTypeNoRemapping is AllUmlTypes.Lifeline or AllUmlTypes.Property or AllUmlTypes.Package;
        }
    }
}
