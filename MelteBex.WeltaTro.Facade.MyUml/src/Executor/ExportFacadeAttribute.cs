using System;
using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.WeltaTro.Facade.Executor
{
    /// <summary>
    /// Marks a facade class as the wrapper exported for a UML element kind.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExportFacadeAttribute(AllUmlTypes umlType) : Attribute
    {
        public AllUmlTypes UmlType { get; } = umlType;
    }
}
