/*
 * Names where the nine stored Feature values (eight flags plus Direction) are found: each one has
 * a scope constant and a property-name constant, and every scope constant aliases
 * ConstFeatureScope, so all nine resolve to scope "Feature".
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    public partial class MyFeature
    {
        // Feature flags and direction are stored under the Feature metaclass scope.
        private const string ConstFeatureScope = "Feature";
        /// <summary>
        /// Example: IsUnique resolves to scope "Feature" and name "IsUnique". Pointing one scope
        /// constant at another value moves only that one property.
        /// </summary>
        private const string ConstIsUniqueScope = ConstFeatureScope, ConstIsUnique = "IsUnique";
        private const string ConstIsOrderedScope = ConstFeatureScope, ConstIsOrdered = "IsOrdered";
        private const string ConstIsCompositeScope = ConstFeatureScope, ConstIsComposite = "IsComposite";
        private const string ConstIsEndScope = ConstFeatureScope, ConstIsEnd = "IsEnd";
        private const string ConstIsDerivedScope = ConstFeatureScope, ConstIsDerived = "IsDerived";
        private const string ConstIsPortionScope = ConstFeatureScope, ConstIsPortion = "IsPortion";
        private const string ConstIsVariableScope = ConstFeatureScope, ConstIsVariable = "IsVariable";
        private const string ConstIsConstantScope = ConstFeatureScope, ConstIsConstant = "IsConstant";
        private const string ConstDirectionScope = ConstFeatureScope, ConstDirection = "Direction";
    }
}
