/*
 * Maps each listed SysML property to one text value taken from StringTable, through a static table
 * built once and shared by every instance. Properties absent from the table resolve to null.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Internals;

internal class SysMlPropertyResolver
{
    /// <summary>
    /// TryGetValue keeps a missing key from throwing, so callers get null for any PropSysML member
    /// not listed below and must handle it.
    /// </summary>
    public string GetSysMlPropertyValue(PropSysML property) => propertyValues.TryGetValue(property, out var value) ? value : null;
    /// <summary>
    /// Several properties share one StringTable entry: all the is-prefixed flags plus
    /// valueIsDefault and valueIsInitial use one; source and target another; body, the name
    /// properties, language, locale and operator a third; bounds, conditions, expressions,
    /// textualRepresentation and value a fourth; direction, portionKind and visibility each have
    /// their own. The indexer form of the initializer means a repeated key would replace the
    /// earlier value instead of throwing.
    /// </summary>
    private static Dictionary<PropSysML, string> propertyValues = new Dictionary<PropSysML, string>{[PropSysML.body] = StringTable.ResolveString(16168),[PropSysML.declaredShortName] = StringTable.ResolveString(16168),[PropSysML.direction] = StringTable.ResolveString(16294),[PropSysML.filterCondition] = StringTable.ResolveString(15982),[PropSysML.guardExpression] = StringTable.ResolveString(15982),[PropSysML.isAbstract] = StringTable.ResolveString(15875),[PropSysML.isComposite] = StringTable.ResolveString(15875),[PropSysML.isDerived] = StringTable.ResolveString(15875),[PropSysML.isEnd] = StringTable.ResolveString(15875),[PropSysML.isImportAll] = StringTable.ResolveString(15875),[PropSysML.isIndividual] = StringTable.ResolveString(15875),[PropSysML.isNegated] = StringTable.ResolveString(15875),[PropSysML.isOrdered] = StringTable.ResolveString(15875),[PropSysML.isParallel] = StringTable.ResolveString(15875),[PropSysML.isPortion] = StringTable.ResolveString(15875),[PropSysML.isRecursive] = StringTable.ResolveString(15875),[PropSysML.isStandard] = StringTable.ResolveString(15875),[PropSysML.isSufficient] = StringTable.ResolveString(15875),[PropSysML.isUnique] = StringTable.ResolveString(15875),[PropSysML.isVariation] = StringTable.ResolveString(15875),[PropSysML.language] = StringTable.ResolveString(16168),[PropSysML.locale] = StringTable.ResolveString(16168),[PropSysML.lowerBound] = StringTable.ResolveString(15982),[PropSysML.memberName] = StringTable.ResolveString(16168),[PropSysML.memberShortName] = StringTable.ResolveString(16168),[PropSysML.@operator] = StringTable.ResolveString(16168),[PropSysML.portionKind] = StringTable.ResolveString(50549),[PropSysML.resultExpression] = StringTable.ResolveString(15982),[PropSysML.source] = StringTable.ResolveString(50534),[PropSysML.target] = StringTable.ResolveString(50534),[PropSysML.textualRepresentation] = StringTable.ResolveString(15982),[PropSysML.upperBound] = StringTable.ResolveString(15982),[PropSysML.value] = StringTable.ResolveString(15982),[PropSysML.valueIsDefault] = StringTable.ResolveString(15875),[PropSysML.valueIsInitial] = StringTable.ResolveString(15875),[PropSysML.viewCondition] = StringTable.ResolveString(15982),[PropSysML.visibility] = StringTable.ResolveString(50455),};
}
