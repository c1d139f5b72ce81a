/*
 * Turns intermediate class elements into SQL script text for an EA database, and streams the
 * resulting elements lazily. ConvertClass reads the name, notes, language, bounds and flags from
 * the element, builds a named-parameter call to an upsert stored procedure, and passes it, with an
 * optional update script, to CreateChildElements. When the source repository holds a
 * TemplateBinding out-reference, a reference to its target is yielded before each intermediate
 * object that the upsert produces. ConvertStructureModifier gathers AttributeValue targets into a
 * comma list for CreateTaggedElements. String values are embedded as quoted literals after single
 * quotes are doubled.
 */
#pragma warning disable 618

using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using ConversionObjectBuilder = MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion.ConversionObjectBuilder;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        private IEnumerable<IIntermediateElement> ConvertClass(IIntermediateObject element, List<IntermediateReference> references, IIntermediateObject target)
        {
            var instanceName = element.GetPropertyValue("Name", "xmi:value")!;
            var instanceSpecification = element.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter("srcInstanceSpecification", "EaDb", "intermediateObject"), "");
            var parent = GetReferenceTargetValue(element, references, "", false);
            var language = IntermediateObject_UmlAndModelReaderOrientedExtensions.GetReferencedValueSpecificationValue(element.Identifier, SourceRepository, MyUmlReference.LanguageDefinition);
            var concurrency = element.GetPropertyValue("ConcurrencyKind", "xmi:value", "")!;
            var notes = element.GetPropertyValue("Notes", "xmi:text", string.Empty);
            var documentation = element.GetPropertyValue("Documentation", "xmi:value", "");
            var upperBound = GetUpperBound(element);
            var lowerBound = GetLowerBound(element);

            // Only the exact value "true" counts; a missing property yields "" and so false.
            var isAbstract = element.GetPropertyValue("IsAbstract", "xmi:value", "") == "true";
            // Inverted default: anything but the exact value "false", including a missing
            // property, counts as a leaf, so @isLeaf = 0 is emitted only for an explicit "false".
            var isLeaf = element.GetPropertyValue("IsLeaf", "xmi:value", "") != "false";

            #region upsertScript

            // Create the upsert script
            List<string> upsertEntries = [];

            // The identifier is cast to string and inserted without quote escaping.
            upsertEntries.Add($"@GUID = N'{(string)element.Identifier}'");
            upsertEntries.Add($"@name = N'{EscapeSqlLiteral(instanceName)}'");
            upsertEntries.Add("@objectType = N'Class'");

            // Only the first TemplateBinding out-reference is used; any others are ignored.
            var templateBinding = SourceRepository.GetOutReferences(element.Identifier, "TemplateBinding").FirstOrDefault();

            if (templateBinding != null)
            {
                upsertEntries.Add($"@templateBinding_GUID = N'{EscapeSqlLiteral((string)templateBinding.Target)}'");
                upsertEntries.Add("@isTemplateBound = 1");
            }
            else
            {
                upsertEntries.Add("@isTemplateBound = 0");
            }

            upsertEntries.Add($"@instanceSpecification = N'{EscapeSqlLiteral(instanceSpecification)}'");
            upsertEntries.Add($"@concurrency = N'{EscapeSqlLiteral(concurrency)}'");
            // Unlike the other values, this literal has no N prefix.
            upsertEntries.Add($"@stereotypeSplit = '{(element.HasStereotype(SourceRepository, "InstanceSpecification") ? "Instance" : "Class")}'");

            // Optional parameters are left out of the call entirely when null or empty.
            if (!string.IsNullOrEmpty(notes))
                upsertEntries.Add($"@notes = N'{EscapeSqlLiteral(notes)}'");
            if (!string.IsNullOrEmpty(language))
                upsertEntries.Add($"@language_Name = N'{EscapeSqlLiteral(language)}'");
            if (!string.IsNullOrEmpty(parent))
                upsertEntries.Add($"@parent_IDs = '{EscapeSqlLiteral(parent)}'");
            if (!string.IsNullOrEmpty(documentation))
                upsertEntries.Add($"@documentation = N'{EscapeSqlLiteral(documentation)}'");

            // Entries are joined with " , ", for example "exec
            // usp_upsert_ObjectFromIntermediateObjectForUMC_v2 @GUID = N'x' , @name = N'y' , ...".
            string upsertScript = $"exec usp_upsert_ObjectFromIntermediateObjectForUMC_v2 {string.Join(" , ", upsertEntries)}";
            #endregion

            var extraScript = "";
            // Both bounds are written if either is present; a null one formats as empty, so
            // lowerBound "1" with no upper bound gives "@lowerBound = N'1' , @upperBound = N''".
            if (!string.IsNullOrEmpty(lowerBound) || !string.IsNullOrEmpty(upperBound))
                extraScript += string.Format("@lowerBound = N'{0}' , @upperBound = N'{1}'", EscapeSqlLiteral(lowerBound), EscapeSqlLiteral(upperBound));
            if (isAbstract)
                extraScript += " , @isAbstract = 1";
            if (!isLeaf)
                extraScript += " , @isLeaf = 0";
            // Strips the leading separator left when no bounds were written, so " , @isAbstract =
            // 1" becomes "@isAbstract = 1".
            extraScript = extraScript.TrimStart(' ', ',');

            // Update-script elements are yielded before any upsert-script elements.
            if (!string.IsNullOrEmpty(extraScript))
            {
                foreach (var conversionObject in CreateChildElements(target, EaTable.Object, "Object_ID", "", element.Identifier.Id, extraScript, "update", instanceSpecification))
                {
                    yield return conversionObject;
                }
            }
            foreach (var conversionObject in CreateChildElements(target, EaTable.Object, "Object_ID", element.Identifier.Id, "ParentID", upsertScript, "upsert", instanceSpecification))
            {
                // The template reference is yielded just before its child object.
                if (conversionObject is IIntermediateObject childObject && templateBinding != null)
                {
                    yield return new IntermediateReference(childObject.Identifier, templateBinding.Target, "TemplateBinding");
                }
                yield return conversionObject;
            }
        }

        protected override IEnumerable<IIntermediateElement> ConvertStructureModifier(IIntermediateObject element, string md, ConversionObjectBuilder conversionObjectBuilder, MelteBex.DataModels.EaDb.EaTable eaTable)
        {
            var targets = string.Empty;
            // References are looked up by the builder's identifier, not by the element's.
            var references = SourceRepository.GetOutReferences(conversionObjectBuilder.Identifier, "AttributeValue");
            foreach (var reference in references)
            {
                if (reference != null)
                    targets += "," + (string)reference.Target;
            }
            // Without any AttributeValue target, nothing is produced.
            if (string.IsNullOrEmpty(targets))
                yield break;

            // Every target was prefixed with a comma, so targets "a" and "b" accumulate as ",a,b"
            // and are trimmed to "a,b".
            targets = targets.Trim(',');
            foreach (var conversionObject in CreateTaggedElements(conversionObjectBuilder, eaTable, "Object_ID", targets, "Value"))
            {
                yield return conversionObject;
            }
        }

        private static string EscapeSqlLiteral(string value)
        {
            // A null input returns null through the null-conditional operator.
            return value?.Replace("'", "''");
        }
    }
}
