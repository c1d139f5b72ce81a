/*
 * Holds migration steps for UML model objects, each marked with the highest model version it
 * applies to; every step gets one object through MigrationArguments and returns early unless that
 * object's type, tags or references match. Matching steps build an updated object, store it
 * through View.AddObject, or change references and owners in View directly. Each change raises
 * args.Modifications. Tag and property updates return an object that is reassigned to obj, so a
 * change only reaches the model once that object is passed to View.AddObject.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ErrorHandling;
using System;
using System.Linq;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Migrations;

public partial class MyUmlMigrations : IMigration
{
    /// <summary>
    /// Runs only for activity nodes. string.IsNullOrEmpty treats a missing tag like an empty one,
    /// so both cases reach DeleteTag and count as one modification.
    /// </summary>
    [MigrationMethod(ApplyUpToVersion = "8.2", Description = "Remove empty event expressions")]
    public void RemoveEmptyEventExpressions(MigrationArguments args)
    {
        var obj = args.Object;
        if (args.UmlType != MdElement.AnyActivityXNode)
        {
            return;
        }

        // removing empty expressions
        if (!string.IsNullOrEmpty(obj.GetTagValue(MdTag.AnyEventExpression)))
        {
            return;
        }

        obj = obj.DeleteTag(MdTag.AnyEventExpression);
        View.AddObject(obj);
        args.Modifications++;
    }

    /// <summary>
    /// Only block aggregations, aggregations and part properties are checked. Each reference group
    /// contributes only its first target. When the classifier differs from the association source,
    /// the source becomes the owner: classifier A with source B moves the object under B.
    /// </summary>
    [MigrationMethod(ApplyUpToVersion = "9.0", Description = "UMint-731 correct owner of aggregations")]
    public void CorrectAggregationOwner(MigrationArguments args)
    {
        var obj = args.Object;
        var infoTag = obj.MetaInfo.GetInfoTag(MdInfo.AnyStereotypeInfo);
        if (!(infoTag == UmlStereotypes.BlockAggregation || infoTag == UmlStereotypes.Aggregation || infoTag == UmlStereotypes.PartProperty))
        {
            return;
        }

        var sources = View.GetOutReferences(obj.Identifier, MdReference.UmlAssociationSource).Select(x => x.Target).FirstOrDefault();
        var ends = View.GetOutReferences(obj.Identifier, MdReference.UmlAssociationEnd).Select(x => x.Target).FirstOrDefault();
        var classifier = View.GetOutReferences(obj.Identifier, MdReference.UmlClassifier).Select(x => x.Target).FirstOrDefault();
        if (classifier != sources)
        {
            View.SetOwner(obj.Identifier, sources);
            args.Modifications++;
        }
    }

    /// <summary>
    /// Only state transitions and activity edges are handled. The check is against null, so an
    /// existing value, even an empty one, is left alone; only an absent value gets the empty
    /// string.
    /// </summary>
    [MigrationMethod(ApplyUpToVersion = "9.0", Description = "Add empty guards")]
    public void AddEmptyGuards(MigrationArguments args)
    {
        var obj = args.Object;
        if (args.UmlType != UmlElements.StateTransition && args.UmlType != UmlElements.ActivityEdge)
        {
            return;
        }

        if (obj.GetPropertyValue(MdProperty.UmlInterruptible, MdPropertyMap.Name) == null)
        {
            obj = obj.AddOrUpdateProperty(MdProperty.UmlInterruptible, MdPropertyMap.Name, "");
            View.AddObject(obj);
            args.Modifications++;
        }
    }

    /// <summary>
    /// Needs both the ordinal prefix match and the template signature type. When there is no owner,
    /// ownerId is null and is still passed to GuidGenerator. RenameIdentifiers replaces the old id
    /// with the new one.
    /// </summary>
    [MigrationMethod(ApplyUpToVersion = "9.0.0", Description = "UMint-759 Remove semantic identifier for template signatures")]
    public void RemoveSemanticIdentifiersOfTemplateSignatures(MigrationArguments args)
    {
        var obj = args.Object;
        var id = obj.Identifier.Id;
        if (!id.StartsWith("umint4excel_", StringComparison.Ordinal))
        {
            return;
        }

        if (obj.MetaInfo.GetInfoTag(MdInfo.UmlType) != UmlElements.TemplateSignature)
        {
            return;
        }

        var ownerId = args.Owner.Value?.Identifier.Id;
        var newId = GuidGenerator.GetGuid(UmlElements.TemplateSignature, ownerId);
        RenameIdentifiers((Identifier)id, (Identifier)newId);
        args.Modifications++;
    }

    /// <summary>
    /// Takes the dependency's first UmlTarget and continues only for the meta class names listed in
    /// the switch.
    /// </summary>
    [MigrationMethod(ApplyUpToVersion = "9.0.0", Description = "LEE-1548 Add dependencies between diagram objects")]
    public void AddDependenciesBetweenDiagramObjects(MigrationArguments args)
    {
        var obj = args.Object;
        if (obj.MetaInfo.GetInfoTag(MdInfo.UmlType) != UmlElements.Dependency) return;
        var target = View.GetOutReferences(obj.Identifier, MdReference.UmlTarget).Select(x => View.GetObject(x.Target)).FirstOrDefault();
        if (target is null) return;
        var metaClassName = target.MetaInfo.GetInfoTag(MdInfo.UmlType);
        switch (metaClassName)
        {
            case "EDGE":
            case "ATTRIBUTE":
            case "ENUMERATION":
            case "OPERATION":
            case "ENUMERATION_IFR":
            case "OPERATION_IFR":
            case "ASSOCIATION_END":
            case "STATE_CONNECTION":
                break;
            default:
                return;
        }

        // The owners on both sides are compared next: a dependency owned by S whose target is
        // owned by T links to whichever object owned by S first has an out-reference to T.
        var targetOwner = View.GetOwner(target.Identifier);
        var source = View.GetOwner(obj.Identifier);

        if (source == null) return;

        var dependency = View.GetOwned(source).SelectMany(View.GetOutReferences)
            .Where(x => x.Target == targetOwner)
            .FirstOrDefault();

        if (dependency is null) return;

        // Points the dependency at the source of the matching reference, which is one of the
        // objects owned by the dependency's own owner.
        View.AddReference(obj.Identifier, MdReference.UmlDependency, dependency.Source);
        args.Modifications++;
    }

    /// <summary>
    /// Classes get UmlMode "Usual" only when it is empty. Block definitions are always rewritten:
    /// "C++" in any case becomes "Cpp", and any other value becomes "Usual".
    /// </summary>
    [MigrationMethod(ApplyUpToVersion = "9.0.0", Description = "UMint-752 Differences in table schemas yield differences in models")]
    public void RemoveSchemaDifferencesStereotypesDocuments(MigrationArguments args)
    {
        var obj = args.Object;
        if (obj.MetaInfo.GetInfoTag(MdInfo.UmlType) == UmlTagDefinitions.Class)
        {
            var mode = obj.GetTagValue(MdTag.UmlMode);
            if (string.IsNullOrEmpty(mode))
            {
                obj = obj.AddOrUpdateTag(MdTag.UmlMode, "Usual");
            }
        }
        else if (obj.MetaInfo.GetInfoTag(MdInfo.UmlType) == UmlTagDefinitions.BlockDefinition)
        {
            var lang = obj.GetTagValue(MdTag.UmlEntryFunction);
            obj = string.Compare(lang, "C++", StringComparison.OrdinalIgnoreCase) == 0
                ? obj.AddOrUpdateTag(MdTag.UmlEntryFunction, "Cpp")
                : obj.AddOrUpdateTag(MdTag.UmlEntryFunction, "Usual");
        }

        // A changed object is detected by reference identity, so an object that is still the one
        // passed in is neither counted nor stored again.
        if (!ReferenceEquals(args.Object, obj))
        {
            args.Modifications++;
            View.AddObject(obj);
        }
    }

    /// <summary>
    /// Only packages that have an owner are processed.
    /// </summary>
    [MigrationMethod(ApplyUpToVersion = "9.1.1", Description = "UMint-776 Tagged value references are missing.")]
    public void AddTaggedValueReferences(MigrationArguments args)
    {
        var obj = args.Object;
        if (args.UmlType != "Package")
        {
            return;
        }

        if (args.Owner.Value is null)
        {
            return;
        }

        bool restart;

        // Remove Tagged Value references to non-existing Values
        do
        {
            restart = false;
            foreach (var tagRef in View.GetOutReferences(obj.Identifier))
            {
                if (tagRef.GroupName != UmlReferenceDefinitions.NameTaggedValue &&
                    tagRef.GroupName != UmlReferenceDefinitions.UmlReferenceTaggedValue) continue;
                if (View.GetObject(tagRef.Target) is not null) continue;
                restart = true;
                View.DeleteReference(tagRef.Source, tagRef.GroupName, tagRef.Target);
                break;
            }
        } while (restart);

        // add Tagged Value references to existing Values
        foreach (var id in args.Owner.Value.Tags)
        {
            switch (id.Name)
            {
                case SchemaTags.IdIdentifiableTag:
                case SchemaTags.BaseIdentifiableTag:
                case SchemaTags.MetaModelIdentifiableTag:
                    break;
                default:
                    continue;
            }

            if (View.GetObject((Identifier)id.Value) is null) continue;
            View.AddReference(obj.Identifier, MdReference.UmlReferenceTaggedValue, (Identifier)id.Value);
            args.Modifications++;
        }
    }

    /// <summary>
    /// Only packages that have an owner are processed.
    /// </summary>
    [MigrationMethod(ApplyUpToVersion = "9.1.9", Description = "LEE-1856 Reverse Z-Order of diagram objects.")]
    public void ReverseZOrder(MigrationArguments args)
    {
        var obj = args.Object;
        if (args.UmlType != UmlElements.Package)
        {
            return;
        }

        if (args.Owner.Value is null)
        {
            return;
        }

        // The bitmap accumulates every rectangle added before, so the sort order decides each
        // diagram's offset. Diagrams come in descending visible Y order, with unparsable values
        // taken as 0, and ties are broken by identifier so the order is repeatable.
        var overlapCheck = new OverlapBitmap();
        foreach (var o in View.GetOwned(obj.Identifier).Select(View.GetObject)
                     .Where(x => x.MetaInfo.GetInfoTag(MdInfo.UmlType) == UmlTagDefinitions.Diagram)
                     .OrderByDescending(x => int.TryParse(x.GetPropertyValue(MdProperty.UmlVisibleYPosition, MdPropertyMap.Value), out var y) ? y : 0)
                     .ThenBy(x => x.Identifier))
        {
            // A missing or non-numeric coordinate or size leaves the value at 0 because TryParse
            // fails.
            int.TryParse(o.GetPropertyValue(MdProperty.UmlLeftPosition, MdPropertyMap.Value), out var left);
            int.TryParse(o.GetPropertyValue(MdProperty.UmlTopPosition, MdPropertyMap.Value), out var top);
            int.TryParse(o.GetPropertyValue(MdProperty.UmlWidth, MdPropertyMap.Value), out var width);
            int.TryParse(o.GetPropertyValue(MdProperty.UmlHeight, MdPropertyMap.Value), out var height);
            // The rectangle spans left to left+width and top to top+height, e.g. 10,20,30,40 gives
            // x 10..40 and y 20..60; the returned offset becomes the diagram's order number as an
            // invariant string.
            var offset = overlapCheck.AddRectangleWithShadow(left, left + width, top, top + height);
            View.AddObject(o.AddOrUpdateProperty(MdProperty.UmlOrderNumber, MdPropertyMap.Value, offset.ToInvariantString()));
            View.AddReference(o.Identifier, MdReference.UmlOwnerOfTheReferenceDiagram, obj.Identifier);
            args.Modifications++;
        }
    }

    /// <summary>
    /// Block properties move a non-empty IsStatic value from a property to a tag, and an empty
    /// value leaves the object unchanged.
    /// </summary>
    [MigrationMethod(ApplyUpToVersion = "9.1.12", Description = "LEE-1915 IsConst and ReturnArray")]
    public void IsConstReturnArray(MigrationArguments args)
    {
        var obj = args.Object;
        var tag = obj.MetaInfo.GetInfoTag(MdInfo.UmlType);
        if (tag == UmlTagDefinitions.BlockProperty)
        {
            var isStatic = obj.GetPropertyValue(MdProperty.UmlIsStatic, MdPropertyMap.Value, "");
            if (string.IsNullOrEmpty(isStatic))
            {
                return;
            }

            obj = obj.AddOrUpdateTag(MdTag.UmlIsStatic, isStatic);
            obj = obj.RemoveProperty(MdProperty.UmlIsStatic, MdPropertyMap.Value);
            View.AddObject(obj);
            args.Modifications++;
        }
        else if (tag == "PROPERTY")
        {
            // Objects of type "PROPERTY" get ReturnArray set to "false" with no check, so any
            // value already present is overwritten and each run counts a modification.
            obj = obj.AddOrUpdateTag(MdTag.UmlReturnArray, "false");
            View.AddObject(obj);
            args.Modifications++;
        }
    }
}
