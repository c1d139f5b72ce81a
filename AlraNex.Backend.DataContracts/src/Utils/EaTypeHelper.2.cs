using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Facades;

namespace AlraNex.Backend.DataContracts.Utils;

public static class EaTypeHelper
{
	/// <summary>
	/// Returns default(AllEaTypes) for a null element, an element not owned by an
	/// IWeltaTroFactory, or one whose Guid the model view does not resolve.
	/// </summary>
	public static AllEaTypes GetEaType(IMyNamedElement element)
	{
		var ret = default(AllEaTypes);
		if (element is not null &&
		    element.OwningFactory is IWeltaTroFactory factory)
		{
			var intermediateElement = factory.ModelView.GetObject(element.Guid);
			if (intermediateElement is not null)
			{
				ret = intermediateElement.GetEaType();
			}
		}

		return ret;
	}

	/// <summary>
	/// A non-null element must implement IMyNamedElementExt, or the cast throws
	/// InvalidCastException.
	/// </summary>
	public static AllUmlTypes GetUmlType(IMyNamedElement element)
	{
		if (element is null)
		{
			return default;
		}

		return ((IMyNamedElementExt)element).UmlType;

	}

	/// <summary>
	/// Parsing is case-sensitive. Unknown, null or empty strings give default(AllUmlTypes).
	/// </summary>
	public static AllUmlTypes GetUmlTypeByString(string typeString)
		=> System.Enum.TryParse(typeString, false, out AllUmlTypes result) ? result : default;
}
