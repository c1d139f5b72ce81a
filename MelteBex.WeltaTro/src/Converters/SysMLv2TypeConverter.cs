/*
 * Runs a source object through chains of Convert_ calls, one chain per generator_Convert method,
 * each stopping at the first call that returns false. Each method calls its listed converters in a
 * fixed order, and only if every one returns true does it return the result of its final, most
 * specific converter. Otherwise it returns false without calling the rest of the chain. Many
 * chains share the same leading calls, so calling several generator methods on one object runs
 * converters such as Convert_SysMLElement once per method.
 */
using System;
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.MySysML2;

/// <summary>
/// Converts SysMLv2 specific types of the source model to types of the target model within the context of WeltaTro
/// </summary>
namespace MelteBex.WeltaTro.Converters
{
    public partial class SysMLv2TypeConverter<T> : ConverterBase where T : class
    {
		// Type converter 
		// typeMode: matching
        private bool generator_ConvertCollectExpression(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))
			if(Convert_InstantiationExpression(sourceObject))
			if(Convert_InvocationExpression(sourceObject))
			if(Convert_OperatorExpression(sourceObject))

			return Convert_CollectExpression(sourceObject);

            // Reached when any converter above returns false. The braceless nested ifs make the
            // return statement, despite the blank line before it, the body of the last if, so
            // inserting any statement there would detach the final call from the chain. For
            // example, if Convert_Step returns false, Convert_Expression through
            // Convert_CollectExpression never run and the method returns false here.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertLiteralBoolean(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))
			if(Convert_LiteralExpression(sourceObject))

			return Convert_LiteralBoolean(sourceObject);

            // Reached if any of the seven preceding converters returns false. Calls that already
            // returned true are not undone by this method, so a false result can follow earlier
            // converters having run.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertFeatureReferenceExpression(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))

			return Convert_FeatureReferenceExpression(sourceObject);

            // The chain ends at Convert_Expression without Convert_LiteralExpression, so this path
            // needs six earlier successes before the final call.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertMetadataAccessExpression(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))

			return Convert_MetadataAccessExpression(sourceObject);

            // Same six-step chain as the feature-reference method, so only the last converter
            // differs between the two.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertLiteralRational(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))
			if(Convert_LiteralExpression(sourceObject))

			return Convert_LiteralRational(sourceObject);

            // The rational, boolean, integer, string and infinity literal methods run the same
            // seven-step chain ending at Convert_LiteralExpression.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertLiteralInteger(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))
			if(Convert_LiteralExpression(sourceObject))

			return Convert_LiteralInteger(sourceObject);

            // A false from Convert_LiteralInteger itself reaches the caller through the return
            // above, not through this line. This line covers only failures earlier in the chain.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertLiteralString(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))
			if(Convert_LiteralExpression(sourceObject))

			return Convert_LiteralString(sourceObject);

            // Returned when the chain breaks before Convert_LiteralString is called.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertFeatureChainExpression(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))
			if(Convert_InstantiationExpression(sourceObject))
			if(Convert_InvocationExpression(sourceObject))
			if(Convert_OperatorExpression(sourceObject))

			return Convert_FeatureChainExpression(sourceObject);

            // Same nine-step chain, through Convert_OperatorExpression, as the collect-expression
            // method.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertLiteralExpression(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))

			return Convert_LiteralExpression(sourceObject);

            // This chain is the literal chains minus their last two steps. Calling this method and
            // a literal method on one object runs the six shared converters twice.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertLiteralInfinity(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))
			if(Convert_LiteralExpression(sourceObject))

			return Convert_LiteralInfinity(sourceObject);

            // Returned when any of the seven converters before Convert_LiteralInfinity returns
            // false.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertBooleanExpression(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))

			return Convert_BooleanExpression(sourceObject);

            // The invariant method runs this same chain and then adds Convert_Invariant, so it
            // repeats these converters on its own.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertReturnParameterMembership(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Relationship(sourceObject))
			if(Convert_Membership(sourceObject))
			if(Convert_OwningMembership(sourceObject))
			if(Convert_FeatureMembership(sourceObject))
			if(Convert_ParameterMembership(sourceObject))

			return Convert_ReturnParameterMembership(sourceObject);

            // This chain goes from Convert_SysMLElement to Convert_Relationship rather than
            // Convert_Namespace. A false from Convert_ParameterMembership, the sixth call, also
            // ends here.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertExpression(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))

			return Convert_Expression(sourceObject);

            // The shortest expression chain: four converters before Convert_Expression, and five
            // before the method's result.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertPredicate(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Classifier(sourceObject))
			if(Convert_Class(sourceObject))
			if(Convert_Behavior(sourceObject))
			if(Convert_Function(sourceObject))

			return Convert_Predicate(sourceObject);

            // The predicate chain goes through Convert_Classifier, Convert_Class, Convert_Behavior
            // and Convert_Function instead of the Feature and Step converters.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertInvariant(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Step(sourceObject))
			if(Convert_Expression(sourceObject))
			if(Convert_BooleanExpression(sourceObject))

			return Convert_Invariant(sourceObject);

            // Reached if Convert_BooleanExpression or any converter before it returns false. In
            // that case Convert_Invariant is never called.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertResultExpressionMembership(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Relationship(sourceObject))
			if(Convert_Membership(sourceObject))
			if(Convert_OwningMembership(sourceObject))
			if(Convert_FeatureMembership(sourceObject))

			return Convert_ResultExpressionMembership(sourceObject);

            // Same as the parameter-membership chain without Convert_ParameterMembership: five
            // converters, then the result-expression converter.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertFunction(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Classifier(sourceObject))
			if(Convert_Class(sourceObject))
			if(Convert_Behavior(sourceObject))

			return Convert_Function(sourceObject);

            // Reached when any of the six converters before Convert_Function returns false.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertStructure(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Classifier(sourceObject))
			if(Convert_Class(sourceObject))

			return Convert_Structure(sourceObject);

            // Shares its five-step chain with the behavior method. Only the final converter
            // differs.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertMultiplicityRange(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Multiplicity(sourceObject))

			return Convert_MultiplicityRange(sourceObject);

            // The multiplicity-range chain inserts Convert_Multiplicity after Convert_Feature and
            // skips Convert_Step.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertFeatureValue(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Relationship(sourceObject))
			if(Convert_Membership(sourceObject))
			if(Convert_OwningMembership(sourceObject))

			return Convert_FeatureValue(sourceObject);

            // Only four converters guard Convert_FeatureValue, ending at Convert_OwningMembership.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertClass(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Classifier(sourceObject))

			return Convert_Class(sourceObject);

            // Four-step chain up to Convert_Classifier, the same as the data-type method uses.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertDataType(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Classifier(sourceObject))

			return Convert_DataType(sourceObject);

            // Returned when Convert_SysMLElement, Convert_Namespace, Convert_Type or
            // Convert_Classifier returns false.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertBindingConnector(T sourceObject)
        {
			// generated converter
			if(Convert_Relationship(sourceObject))
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Connector(sourceObject))

			return Convert_BindingConnector(sourceObject);

            // Convert_Relationship runs first in the connector-style chains. If it returns false,
            // not even Convert_SysMLElement is called before this line is reached.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertConnector(T sourceObject)
        {
			// generated converter
			if(Convert_Relationship(sourceObject))
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))

			return Convert_Connector(sourceObject);

            // Reached when any of the five converters ahead of Convert_Connector returns false.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertSuccession(T sourceObject)
        {
			// generated converter
			if(Convert_Relationship(sourceObject))
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))
			if(Convert_Connector(sourceObject))

			return Convert_Succession(sourceObject);

            // Uses the same six-step chain as the binding-connector method before the succession
            // converter.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertStep(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Feature(sourceObject))

			return Convert_Step(sourceObject);

            // Returned when the four-step chain before Convert_Step breaks.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertBehavior(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Classifier(sourceObject))
			if(Convert_Class(sourceObject))

			return Convert_Behavior(sourceObject);

            // Reached if any of the five converters, through Convert_Class, returns false.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertParameterMembership(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Relationship(sourceObject))
			if(Convert_Membership(sourceObject))
			if(Convert_OwningMembership(sourceObject))
			if(Convert_FeatureMembership(sourceObject))

			return Convert_ParameterMembership(sourceObject);

            // Returned when the five-step membership chain fails before
            // Convert_ParameterMembership is called.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertAssociationStructure(T sourceObject)
        {
			// generated converter
			if(Convert_Class(sourceObject))
			if(Convert_Structure(sourceObject))
			if(Convert_Relationship(sourceObject))
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Classifier(sourceObject))
			if(Convert_Association(sourceObject))

			return Convert_AssociationStructure(sourceObject);

            // This is the longest chain, with eight calls before the result. It starts with
            // Convert_Class and Convert_Structure, ahead of Convert_Relationship and
            // Convert_SysMLElement, so a false from either of those two skips every other
            // converter.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertAssociation(T sourceObject)
        {
			// generated converter
			if(Convert_Relationship(sourceObject))
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Type(sourceObject))
			if(Convert_Classifier(sourceObject))

			return Convert_Association(sourceObject);

            // Reached when Convert_Relationship or any of the next four converters returns false.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertPackage(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))

			return Convert_Package(sourceObject);

            // The shortest chain here: only Convert_SysMLElement and Convert_Namespace must return
            // true before Convert_Package runs.
            return false;
		}

		// Type converter 
		// typeMode: matching
        private bool generator_ConvertLibraryPackage(T sourceObject)
        {
			// generated converter
			if(Convert_SysMLElement(sourceObject))
			if(Convert_Namespace(sourceObject))
			if(Convert_Package(sourceObject))

			return Convert_LibraryPackage(sourceObject);

            // The library-package chain is the package chain plus Convert_Package as a guard, so
            // Convert_LibraryPackage runs only after Convert_Package returns true.
            return false;
		}
	}
}
