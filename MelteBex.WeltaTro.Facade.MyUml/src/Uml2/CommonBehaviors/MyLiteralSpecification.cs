#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.UmlConstants;
#endif
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.Diagrams;
#endif
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Diagrams;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyLiteralSpecification
	/// </summary>
	internal class MyLiteralSpecification
		:  MyValueSpecification
		, IMyLiteralSpecification
	{
		/// <summary>
		/// Reads the raw stored text of "value", whatever its typed form in a subclass.
		/// </summary>
		private string Value => IntermediateObject.GetPropertyValue("value", "string", string.Empty);

		/// <summary>
		/// Subclasses that do not override this show the stored text, e.g. a boolean shows its
		/// invariant form.
		/// </summary>
		public override string ValueString => Value;
		public MyLiteralSpecification(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}
	}
}
