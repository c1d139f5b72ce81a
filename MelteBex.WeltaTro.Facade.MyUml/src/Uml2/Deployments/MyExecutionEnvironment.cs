using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments;

/// <summary>
/// A node that reports itself as an execution environment. All deployment and nesting behaviour
/// comes from the node wrapper.
/// </summary>
internal class MyExecutionEnvironment : MyNode, IMyExecutionEnvironment
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MyExecutionEnvironment"/> class.
    /// </summary>
    /// <param name="intermediateObject">The Core WeltaTro Element</param>
    /// <param name="facade">The Core WeltaTro Facade</param>
    public MyExecutionEnvironment(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    /// <summary>
    /// Overrides the node kind so tools classify this element as an execution environment.
    /// </summary>
    public override AllUmlTypes UmlType => AllUmlTypes.ExecutionEnvironment;
}
