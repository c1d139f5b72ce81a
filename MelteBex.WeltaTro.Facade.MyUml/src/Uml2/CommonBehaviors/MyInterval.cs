#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.UmlConstants;
#endif
using MelteBex.DataModels.MyUml.Uml2;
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
	/// Generated UmlConstructor for MyInterval
	/// </summary>
	internal class MyInterval
		:  MyValueSpecification
		, IMyInterval
	{
		public override string ValueString
		{
			get
			{
				var l = Min?.ValueString;
				var r = Max?.ValueString;

				// Equal bounds, or both missing, collapse to one value, e.g. min "5", max "5"
				// gives "5".
				if (l == r)
				{
					return l ?? "";
				}

				// Brackets appear only when max has text, e.g. "[1..5]"; a missing min still gives
				// "[..5]".
				if(!string.IsNullOrEmpty(r))
				{
					return $"[{l}..{r}]";
				}

				// With no usable max only the min text is shown, or an empty string.
				return l ?? "";
			}
		}
		public MyInterval(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.Interval;
		public IMyValueSpecification Max { get => GetSingleReference<IMyValueSpecification>("max"); set => AddReference("max", value); }
		public IMyValueSpecification Min { get => GetSingleReference<IMyValueSpecification>("min"); set => AddReference("min", value); }
	}
}
