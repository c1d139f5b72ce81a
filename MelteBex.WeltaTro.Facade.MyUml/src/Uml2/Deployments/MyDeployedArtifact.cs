/*
 * Wraps an intermediate object as a deployed artifact and adds no members beyond those the
 * named-element base supplies.
 */
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments
{
    internal class MyDeployedArtifact : MyNamedElement, IMyDeployedArtifact
    {
        /// <summary>
        /// Passes both arguments unchanged to the base constructor.
        /// </summary>
        public MyDeployedArtifact(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
    }
}
