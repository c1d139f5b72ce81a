/*
 * Holds one enum of property IDs; members get implicit values from zero in declaration order, so
 * inserting or reordering members changes any stored numeric value.
 */
namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Internals
{
	/// <summary>
	/// The IDs of properties as defined in the SysMLv2 specification
	/// </summary>
	public enum PropSysML
	{
		body,
		declaredShortName,
		direction,
		filterCondition,
		guardExpression,
		isAbstract,
		isComposite,
		isDerived,
		isEnd,
		isImportAll,
		isIndividual,
		isNegated,
		isOrdered,
		isParallel,
		isPortion,
		isRecursive,
		isStandard,
		isSufficient,
		isUnique,
		isVariation,
		kind,
		language,
		locale,
		lowerBound,
		memberName,
		memberShortName,
		/// <summary>
		/// The @ prefix lets the C# keyword serve as a member name; ToString still yields
		/// "operator".
		/// </summary>
		@operator,
		portionKind,
		resultExpression,
		source,
		target,
		textualRepresentation,
		upperBound,
		value,
		valueIsDefault,
		valueIsInitial,
		viewCondition,
		visibility,
	}
}
