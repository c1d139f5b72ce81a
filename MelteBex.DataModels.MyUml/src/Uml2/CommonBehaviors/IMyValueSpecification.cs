/*
 * Declares the base value specification, a typed element marked with RA.Class(true). Its
 * ValueString has only a getter and carries DefinitionIgnore.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	[RA.Class(true)]
	public partial interface IMyValueSpecification : Uml2.Classes.IMyTypedElement, IModelObject
    {
        [RA.DefinitionIgnore]
        string ValueString
        {
            get;
        }
    }
}
