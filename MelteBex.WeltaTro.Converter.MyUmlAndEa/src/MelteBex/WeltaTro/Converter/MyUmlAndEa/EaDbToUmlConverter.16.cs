/*
 * Turns the packages described in the notes of top-level model roots into intermediate UML package
 * objects and the references around them. ConvertClasses is a lazy iterator: nothing is read, and
 * no error is recorded, until the caller enumerates it. For each package it yields, in order: an
 * optional parent-package reference, then objects from reference-id lists, then any nested
 * elements, then the package object, and last a reference from the package to the supplied
 * identifier. Read problems are recorded through AddError, and the package is still emitted.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.MetaData.Extensions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
{
    /// <summary>
    /// The modelRoots collection is scanned again for every package entry, so a large collection
    /// costs quadratic time.
    /// </summary>
    private IEnumerable<IIntermediateElement> ConvertClasses(
        ICollection<IIntermediateObject> modelRoots,
        Identifier identifier)
    {
        // Only roots whose parent id equals AT_ROOT_LEVEL_GUID supply package definitions; all
        // other roots are used only as child notes below.
        foreach (var modelRoot in modelRoots.Where(i => (string)i.GetPropertyValue(PARENT_ID_STRING) == AT_ROOT_LEVEL_GUID))
        {
            string packageString = modelRoot.GetPropertyValue("Notes", "ModelProperty");
            // The notes are split on both "|" and ";" with empty pieces dropped, so "a|b;" gives
            // two entries and an empty string gives none.
            string[] packageParts = packageString.Split(new[] { "|", ";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var packageEntry in packageParts)
            {
                var stringProperties = new PropertyString(packageEntry);
                string existingGuid = stringProperties.Get("GUID");
                if (string.IsNullOrEmpty(existingGuid))
                {
                    // The fallback id is derived from the entry text plus the root's
                    // identifier. Rerunning on the same data gives the same id.
                    existingGuid = GuidGenerator.GetGuid(HASH_ALGORITHM_ID, packageEntry, (string)modelRoot.Identifier);
                }

                // The builder's identifier becomes the package id, and every reference yielded for
                // this entry uses it as its source.
                ConversionObjectBuilder builder = new ConversionObjectBuilder((Identifier)(existingGuid), new MetaInfoBuilder(), Options);

                // The notes of all roots whose parent id is this package's id are joined with no
                // separator and parsed below as one property text.
                string objectNames = string.Join("", modelRoots
                    .Where(o => (string)o.GetPropertyValue(PARENT_ID_STRING) == existingGuid)
                    .Select(o => o.GetPropertyValue("Notes", "ModelProperty")));

                var value = stringProperties.Get("Value");
                builder.SetUmlType(AllUmlTypes.Package);

                var vParentPackage = stringProperties.Get("ParentPackage");
                if (!string.IsNullOrEmpty(vParentPackage))
                {                
                    // A reference is yielded only when the parent package exists in the source
                    // repository. Otherwise a missing-reference error is recorded against the
                    // supplied identifier and the package is converted anyway.
                    var destination = SourceRepository.GetObject((Identifier)vParentPackage);
                    if (destination != null)
                    {
                        var reference = new IntermediateReference((Identifier)existingGuid, (Identifier)vParentPackage, PARENT_PACKAGE);
                        yield return reference;
                    }
                    else
                    {
                        AddError(identifier, new MissingReferenceErrorInfo(MelteBex.WeltaTro.Contracts.ErrorHandling.Category.Other, PARENT_PACKAGE, vParentPackage));
                    }
                }

                var vProperty = stringProperties.Get(StringTable.ResolveString(23149));
                var vDefaultDiagram = stringProperties.Get("DefaultDiagram");
                var elementKind = stringProperties.Get(StringTable.ResolveString(23067));
                var vTag = stringProperties.Get(StringTable.ResolveString(23053));
                var vReferenceIds = stringProperties.Get(StringTable.ResolveString(23044));
                var statusText = stringProperties.Get(StringTable.ResolveString(23063));
                var vText = stringProperties.Get(StringTable.ResolveString(23091)) ?? "";

                builder.SetProperty("Value", value);
                builder.SetProperty(StringTable.ResolveString(23075), vText);
                builder.SetTag(StringTable.ResolveString(23094), vTag, null);
                builder.SetProperty(StringTable.ResolveString(23249), vProperty);
                builder.SetTag("DefaultDiagram", vDefaultDiagram, null);

                // The trailing true and the index 0 are passed unchanged to
                // CreateGuidObjectWithReference; its objects are yielded before the package
                // itself.
                foreach (var element in CreateGuidObjectWithReference(builder.Identifier, vReferenceIds, new IndexedName(StringTable.ResolveString(23044), 0), true))
                {
                    yield return element;
                }

                builder.SetProperty(StringTable.ResolveString(23063), StringTable.ResolveString(23243), statusText, (string)null);

                // Visibility is not read from the entry: every package gets the enum's default
                // (zero) value as text.
                var visibilityKinds = default(VisibilityKinds);
                builder.SetProperty("VisibilityKind", visibilityKinds.ToString());

                var propertyBag = new PropertyStore();
                // Parse errors in the child notes are attributed to the model root, not to the
                // supplied identifier.
                propertyBag.ParseEntries(objectNames, error => AddError(modelRoot.Identifier, error), null);

                // Each of the two reference lists is expanded only when present and non-empty;
                // otherwise nothing is yielded for it.
                var vFirstReferences = propertyBag.TakeValue(StringTable.ResolveString(23295), null);
                if (!string.IsNullOrEmpty(vFirstReferences))
                {
                    foreach (var element in CreateGuidObjectWithReference(builder.Identifier, vFirstReferences, new IndexedName(StringTable.ResolveString(23285), 0), true))
                    {
                        yield return element;
                    }
                }

                var vSecondReferences = propertyBag.TakeValue(StringTable.ResolveString(23278), null);
                if (!string.IsNullOrEmpty(vSecondReferences))
                {
                    foreach (var element in CreateGuidObjectWithReference(builder.Identifier, vSecondReferences, new IndexedName(StringTable.ResolveString(23268), 0), true))
                    {
                        yield return element;
                    }
                }

                // Both link names pass through NormalizeLinkName before they are stored, even when
                // TakeValue returns the null default.
                builder.SetProperty(StringTable.ResolveString(23185), UmlTextMapper.NormalizeLinkName(propertyBag.TakeValue(StringTable.ResolveString(23179), null)));
                builder.SetProperty(StringTable.ResolveString(23173), UmlTextMapper.NormalizeLinkName(propertyBag.TakeValue(StringTable.ResolveString(23228), null)));

                // Nested elements are converted only when the normalized element kind matches one
                // specific kind; they are yielded before the package object.
                if (UmlTextMapper.NormalizeLinkName(elementKind) == StringTable.ResolveString(23223))
                {
                    foreach (var element in ConvertElements(builder, StringTable.ResolveString(23210), null))
                    {
                        yield return element;
                    }
                }

                // The package object is yielded only after all properties and tags are set on the
                // builder.
                yield return builder.Object;

                // The package is linked to the supplied identifier last, so a consumer sees the
                // package object before this link.
                yield return new IntermediateReference(builder.Identifier, identifier, StringTable.ResolveString(23202));
            }
        }
    }
}
