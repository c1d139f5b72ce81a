/*
 * Computes the write tasks that carry changes between the two model readers given to the base
 * class into an EaDb store, then hands them to a writer. Write drops identifiers with the EAPK
 * prefix, lets the base class Prepare a transaction and runs it through the writer only when it
 * holds write tasks. The GetUpdateTasks override turns some updates into a delete-then-update
 * pair, based on the sys.ee.type tag. IsAlwaysWritten keeps certain attribute rows in the update
 * set even when nothing changed. DetectIdenticalElements pairs new and deleted diagram object rows
 * that share an owner key and have equal property bags, ignoring the rename marker property.
 */
namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TransactionBuilder;

using System.Data;

using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;

using Microsoft.Extensions.Logging;

public class EaDbTransactionCoordinator : TransactionCoordinatorBase
{
    private static readonly ILogger Logger = LogManager.CreateLogger<EaDbTransactionCoordinator>();

    /// <summary>
    /// Receives every transaction this instance builds; the same writer serves all Write calls.
    /// </summary>
    private readonly EaDbWriterBase _writer;

    /// <summary>Namespace:Name of the property that only marks a rename.</summary>
    private const string NameChangeHelperPath = "sys.Attribute:NameChangeHelper";

    public EaDbTransactionCoordinator(IModelReader fromModel, IModelReader toModel, EaDbWriterBase writer) : base(fromModel, toModel)
    {
        _writer = writer;
    }

    public override ISet<Identifier> Write(IEnumerable<Identifier> identifiers, SaveOptions options)
    {
        Logger.LogDebug("Invoked : " + nameof(EaDbTransactionCoordinator) + "." + nameof(Write));
        // Identifiers whose Id begins with EAPK (ordinal, so case-sensitive) never reach Prepare,
        // so they get no tasks. The deleted identifiers come back from Prepare through the out
        // parameter.
        var writeTransaction = Prepare(identifiers.Where(i=>!i.Id.StartsWith("EAPK", StringComparison.Ordinal)).ToList(), out ISet<Identifier> deletedElementIdentifier);
        Logger.LogDebug($"{nameof(ITaskTransaction)} contains writing tasks.");
        var task = new TaskTransaction(writeTransaction);
        // An empty transaction is not sent to the writer, but the deleted identifiers are still
        // returned.
        if (task.WriteTasks.HasAny)
        {
            _writer.ExecuteTask(task, options);
        }
        return deletedElementIdentifier;
    }

    /// <summary>
    /// No correction is needed for this store: elements pass through unchanged for both the current
    /// and the old model.
    /// </summary>
    protected override IEnumerable<IIntermediateElement> PostConversionCorrection(bool currentModel, IEnumerable<IIntermediateElement> convertedElements)
    {
        return convertedElements;
    }

    protected override IEnumerable<IWriteTask> GetUpdateTasks(IIntermediateObject updatedObject, IEnumerable<IntermediateProperty> modifiedProperties, List<IntermediateReference> references, Identifier ownerOfUpdatedObject, HashSet<IntermediateReference> currentReferences, IIntermediateObject oldObject, HashSet<IntermediateReference> oldReferences, Identifier ownerOfOldObject)
    {
        // The element is skipped only when nothing changed at all: no modified properties, no
        // references, the same owner and IsAlwaysWritten false. Any one difference falls through
        // to the type-based handling below.
        if (modifiedProperties.Count() == 0)
        {
            if (references.Count == 0)
            {
                if (ownerOfOldObject == ownerOfUpdatedObject)
                {
                    if (!IsAlwaysWritten(updatedObject))
                    {
                        return Enumerable.Empty<IWriteTask>();
                    }
                }
            }
        }

        // The sys.ee.type tag is matched against EaTable values. Package and Diagram rows skip
        // this block and take the connector path further down.
        var elementType = updatedObject.MetaInfo.GetInfoTag("sys.ee.type");
        if (elementType != EaTable.Package.ToInvariantString() && elementType != EaTable.Diagram.ToInvariantString())
        {
            var referenceNamesAndOwnerAttributes = new string[] { EaTable.Package.ToString(), EaTable.Connector.ToString(), EaTable.Diagram.ToString(), EaTable.diagramobjectsTableName.ToString(), EaTable.Element.ToString(), EaTable.Attribute.ToString(), EaTable.Operation.ToString(), EaTable.xref.ToString(), EaTable.FileName.ToString() };
            // Types outside this list go to the base class update logic.
            if (!referenceNamesAndOwnerAttributes.Contains(elementType))
            {
                var referenceNamesOwnerAttributesAndRemoteRefProps = new (EaTable refTableName, string refGroupName, string refPropName)[]
                {
                    (EaTable.Connector, "ea_guid", "Src"),
                    (EaTable.Package, "ea_guid", "Package_ID"),
                };
                foreach (var current in referenceNamesOwnerAttributesAndRemoteRefProps)
                {
                    if (elementType == current.refTableName.ToString())
                    {
                        if (references.Any(r => r.GroupName == current.refGroupName))
                        {
                            if (!modifiedProperties.Any(p => p.Name == current.refPropName && p.Namespace == "sys.Attribute"))
                            {
                                modifiedProperties = modifiedProperties.Concat(new IntermediateProperty[] { oldObject.GetProperty(current.refPropName, "sys.Attribute") });
                            }
                        }
                    }
                }
                return base.GetUpdateTasks(updatedObject, modifiedProperties, references, ownerOfUpdatedObject, currentReferences, oldObject, oldReferences, ownerOfOldObject);
            }

            // Other listed types, such as Connector, Element or Attribute rows, are replaced
            // rather than updated in place. The old object is deleted and the new one written,
            // both with empty reference lists.
            return new IWriteTask[] {
                new ElementWriteTask(Contracts.Adapters.TaskType.Delete, oldObject.Identifier, oldObject.MetaInfo, oldObject, new IntermediateReference[] {}, ownerOfOldObject),
                new ElementWriteTask(Contracts.Adapters.TaskType.Update, updatedObject.Identifier, updatedObject.MetaInfo, updatedObject, new IntermediateReference[] {}, ownerOfUpdatedObject)
            };
        }

        // For Package and Diagram rows, connector references decide the path.
        var oldConnectorReferences = oldReferences.Where(r => r.GroupName == EaTable.Connector.ToString());
        // If either the new or the old side lacks connector references, the base class handles the
        // update. Only when both have them is the row deleted with its old connector references
        // and rewritten with all current references.
        if (!references.Any(r => r.GroupName == EaTable.Connector.ToString()) || !oldConnectorReferences.Any())
        {
            return base.GetUpdateTasks(updatedObject, modifiedProperties, references, ownerOfUpdatedObject, currentReferences, oldObject, oldReferences, ownerOfOldObject);
        }

        return new IWriteTask[] {
            new ElementWriteTask(Contracts.Adapters.TaskType.Delete, oldObject.Identifier, oldObject.MetaInfo, oldObject, oldConnectorReferences, ownerOfOldObject),
            new ElementWriteTask(Contracts.Adapters.TaskType.Update, updatedObject.Identifier, updatedObject.MetaInfo, updatedObject, currentReferences, ownerOfUpdatedObject)
        };
    }

    /// <summary>
    /// Returns true only for a non-null object that meets all of these: its sys.ee.type is
    /// Attribute, its sys.Attribute:Attribute value is False or 0, its AttributeDeclarationType is
    /// 1, and its RelatedElementMetaType contains Originator or Relationship. Missing properties
    /// read as empty strings and so fail these checks. GetUpdateTasks uses this to keep an
    /// otherwise unchanged element.
    /// </summary>
    public override bool IsAlwaysWritten(IIntermediateObject? element)
    {
        if (element is not null)
        {
            if (element.MetaInfo.GetInfoTag("sys.ee.type") == "Attribute")
            {
                if (element.GetPropertyValue("Attribute", "sys.Attribute", "") == "False" || element.GetPropertyValue("Attribute", "sys.Attribute", "") == "0")
                {
                    if (element.GetPropertyValue("AttributeDeclarationType", "sys.Attribute", "") == "1")
                    {
                        return element.GetPropertyValue("RelatedElementMetaType", "sys.Attribute", "").Contains("Originator") ||
                            element.GetPropertyValue("RelatedElementMetaType", "sys.Attribute", "").Contains("Relationship");
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Only diagram object rows with an owner key take part. moveInfos holds each deleted row that
    /// has an equal new row under the same key; copyInfos holds each new row that has an equal
    /// deleted row. Both sides of a pair are returned, with all new rows first. Example: if key K
    /// holds new row N and deleted row D with equal bags, the result is N then D.
    /// </summary>
    protected override IEnumerable<IIntermediateObject> DetectIdenticalElements(List<KeyValuePair<string, IIntermediateElement>> newElementsCandidates, List<KeyValuePair<string, IIntermediateElement>> deletedElementsCandidates)
    {
        var newElementsDictionary = IndexElementsByOwner(newElementsCandidates.Select(i => i.Value).OfType<IIntermediateObject>());
        var deletedElementsDictionary = IndexElementsByOwner(deletedElementsCandidates.Select(i => i.Value).OfType<IIntermediateObject>());

        var moveInfos = newElementsDictionary.Where(i => deletedElementsDictionary.ContainsKey(i.Key)).SelectMany(r => deletedElementsDictionary[r.Key].Where(e => newElementsDictionary[r.Key].Any(v => EqualIdentifierMap(v, e))));
        var copyInfos = deletedElementsDictionary.Where(i => newElementsDictionary.ContainsKey(i.Key)).SelectMany(r => newElementsDictionary[r.Key].Where(e => deletedElementsDictionary[r.Key].Any(v => EqualIdentifierMap(v, e))));
        return copyInfos.Concat(moveInfos);
    }

    /// <summary>
    /// Groups objects by GetEaIntermediateObjectOwnerId, keeping input order within each group.
    /// Objects without a key are dropped.
    /// </summary>
    private Dictionary<string, List<IIntermediateObject>> IndexElementsByOwner(IEnumerable<IIntermediateObject> objectList)
    {
        var resultDictionary = new Dictionary<string, List<IIntermediateObject>>();
        foreach (var element in objectList)
        {
            var ownerId = GetEaIntermediateObjectOwnerId(element);
            if (ownerId is not null)
            {
                if (!resultDictionary.ContainsKey(ownerId))
                {
                    resultDictionary[ownerId] = new List<IIntermediateObject>();
                }
                resultDictionary[ownerId].Add(element);
            }
        }
        return resultDictionary;
    }

    /// <summary>
    /// Keys each property as Namespace:Name and drops the rename marker, so two objects that differ
    /// only in that property still compare equal. Dictionary.Add throws ArgumentException if a bag
    /// holds the same Namespace:Name twice.
    /// </summary>
    private Dictionary<string, IntermediateProperty> IndexPropertyBagByPathString(IEnumerable<IntermediateProperty> propertyBag)
    {
        var resultDictionary = new Dictionary<string, IntermediateProperty>();
        foreach (var property in propertyBag)
        {
            var pathString = property.Namespace + ":" + property.Name;
            if (pathString != NameChangeHelperPath)
            {
                resultDictionary.Add(property.Namespace + ":" + property.Name, property);
            }
        }
        return resultDictionary;
    }

    /// <summary>
    /// Only diagram object rows that carry ea_localid, diagram_id, there and source get an owner key; every
    /// other element yields null and is left out of identical-element detection.
    /// </summary>
    private string? GetEaIntermediateObjectOwnerId(IIntermediateObject? inObject)
    {
        if (inObject is not null)
        {
            if (inObject.MetaInfo.GetInfoTag("sys.ee.type") != EaTable.diagramobjectsTableName.ToString())
            {
                return null;
            }
            if (!inObject.PropertyBag.Where(p => p.Name == "ea_localid" && p.Namespace == EaTable.diagramobjectsTableName.ToString()).Any())
            {
                return null;
            }
            if (!inObject.PropertyBag.Where(p => p.Name == "diagram_id" && p.Namespace == EaTable.diagramobjectsTableName.ToString()).Any())
            {
                return null;
            }
            if (!inObject.PropertyBag.Where(p => p.Name == "there" && p.Namespace == EaTable.diagramobjectsTableName.ToString()).Any())
            {
                return null;
            }
            if (!inObject.PropertyBag.Where(p => p.Name == "source" && p.Namespace == EaTable.diagramobjectsTableName.ToString()).Any())
            {
                return null;
            }
            // There, source and diagram_id were checked above, so none of them is null here.
            var there = inObject.GetPropertyValue("there", EaTable.diagramobjectsTableName.ToString(), null);
            var source = inObject.GetPropertyValue("source", EaTable.diagramobjectsTableName.ToString(), null);
            var diagram_id = inObject.GetPropertyValue("diagram_id", EaTable.diagramobjectsTableName.ToString(), null);
            // Each part is prefixed by its length, so different splits give different keys. For
            // example, there 1 with source 23 gives 11223, while there 12 with source 3 gives
            // 21213, each followed by the diagram_id part. ea_localid is required above but is not
            // part of the key.
            return (there.Length.ToString() + there + source.Length.ToString() + source + diagram_id.Length.ToString() + diagram_id);
        }
        return null;
    }

    /// <summary>
    /// Two objects match when, after the rename marker is removed, they have the same number of
    /// properties and every Namespace:Name in a is also in b with an equal property. Because the
    /// keys are unique, equal counts plus this one-way check cover both directions.
    /// </summary>
    private bool EqualIdentifierMap(IIntermediateObject a, IIntermediateObject b)
    {
        var aIndexDictionary = IndexPropertyBagByPathString(a.PropertyBag);
        var bIndexDictionary = IndexPropertyBagByPathString(b.PropertyBag);
        if (aIndexDictionary.Count != bIndexDictionary.Count)
        {
            return false;
        }
        foreach (var aIndexKeyValue in aIndexDictionary)
        {
            if (bIndexDictionary.ContainsKey(aIndexKeyValue.Key))
            {
                // This uses IntermediateProperty's == operator, which is reference equality unless
                // that type overloads it.
                if (aIndexKeyValue.Value == bIndexDictionary[aIndexKeyValue.Key])
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        return true;
    }
}
