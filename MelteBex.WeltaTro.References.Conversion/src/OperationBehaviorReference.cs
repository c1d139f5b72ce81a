/*
 * Holds a behavior and an operation in readonly fields, exposed only through private properties.
 */
using MelteBex.WeltaTro.References.DataModels;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using DataModelsCommonBehaviors = MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Uml = MelteBex.DataModels.MyUml;

/// <summary>
/// With no constructor of its own, the class uses the parameterless base constructor, which
/// resolves no source or target.
/// </summary>
[ReferenceName(DisplayName = "Operation Behavior Reference")]
internal class OperationBehaviorReference : ReferenceBase
{
   private readonly DataModelsCommonBehaviors.IMyBehavior behavior;
   private readonly DataModelsClasses.IMyOperation operation;
   private DataModelsCommonBehaviors.IMyBehavior Behavior => behavior;
   private DataModelsClasses.IMyOperation Operation => operation;
}
