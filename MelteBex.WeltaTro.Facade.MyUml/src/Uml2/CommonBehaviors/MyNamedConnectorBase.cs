#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.UmlConstants;
#endif
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.Diagrams;
#endif
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Diagrams;
#endif
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyNamedConnectorBase
	/// </summary>
	internal class MyNamedConnectorBase
		:  MyNamedElement
		, IMyNamedConnectorBase
	{
		public MyNamedConnectorBase(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		/// <summary>
		/// Information flows found as outgoing "abstraction" references from this connector.
		/// </summary>
		public IEnumerable<IMyInformationFlow> Abstractions => GetOutReferences<IMyInformationFlow>("abstraction");
		/// <summary>
		/// Ends are computed by the base helper on every read, not stored here.
		/// </summary>
		public IEnumerable<IConnectionEnd> OwnedEnds => GetOwnedEnds(this);
	}
}
