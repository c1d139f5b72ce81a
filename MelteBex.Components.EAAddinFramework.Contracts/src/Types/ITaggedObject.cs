/*
 * Declares the tagged-object contract, the ITypedObject type tag and the ObjectType enum used by
 * the add, update and remove interfaces to name a parent's kind. An ITaggedObject implementer
 * supplies both an int Id and a string Guid, because it inherits IEAIdObj and IIdentifiableObj. It
 * offers tagged values both as a settable IList and as a read-only sequence. ObjectType covers
 * every integer from 0 to 67 exactly once, 68 members with no gaps or duplicates. A few members
 * are declared out of numeric order.
 */
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Represents an object with tagged values.
    /// </summary>
    public interface ITaggedObject : IEABaseObj, IEAIdObj, IIdentifiableObj
    {
        /// <summary>
        /// Gets or sets the list of tagged values.
        /// </summary>
        /// <value>
        /// The tagged values.
        /// </value>
        IList<TaggedValue> TaggedValues { get; set; }

        /// <summary>
        /// Gets all tagged values (empty if none exist).
        /// </summary>
        IEnumerable<TaggedValue> Tags { get; }

    }
    /// <summary>   Base for all types with ObjectType. </summary>
    public interface ITypedObject
    {
        /// <summary>
        /// The only member here; every typed contract gets its kind from this value.
        /// </summary>
        ObjectType ObjType { get; }
    }


    /// <summary>   Values that represent ObjectType. </summary>
    public enum ObjectType
    {
        /// <summary>
        /// Zero is the default for an unset ObjectType field or property, so an uninitialised
        /// ObjType reads as otNone.
        /// </summary>
        otNone = 0,
        otProject = 1,
        otRepository = 2,
        otCollection = 3,
        otElement = 4,
        otPackage = 5,
        otModel = 6,
        otConnector = 7,
        otDiagram = 8,
        otRequirement = 9,
        otScenario = 10,
        otConstraint = 11,
        otTaggedValue = 12,
        otFile = 13,
        otEffort = 14,
        otMetric = 15,
        otIssue = 16,
        otRisk = 17,
        otTest = 18,
        otDiagramObject = 19,
        otDiagramLink = 20,
        otResource = 21,
        otConnectorEnd = 22,
        otAttribute = 23,
        otMethod = 24,
        otParameter = 25,

        /// <summary>
        /// Declaration order breaks here: otProjectIssues is 32 and otProjectResource is 39, both
        /// placed before 27. Enum.GetValues returns members sorted by value, not in this order.
        /// </summary>
        otClient = 26,
        otProjectIssues = 32,
        otProjectResource = 39,
        otAuthor = 27,
        otDatatype = 28,
        otStereotype = 29,
        otTask = 30,
        otTerm = 31,

        /// <summary>
        /// Numbering resumes at 33 because 32 is already taken above.
        /// </summary>
        otAttributeConstraint = 33,
        otAttributeTag = 34,
        otMethodConstraint = 35,
        otMethodTag = 36,
        otConnectorConstraint = 37,
        otConnectorTag = 38,

        /// <summary>
        /// 40 follows the 39 declared earlier. Check the whole list for collisions before adding a
        /// value.
        /// </summary>
        otReference = 40,
        otRoleTag = 41,
        otCustomProperty = 42,
        otPartition = 43,
        otTransition = 44,
        otEventProperty = 45,
        otEventProperties = 46,
        otPropertyType = 47,
        otProperties = 48,
        otProperty = 49,
        otSwimlaneDef = 50,
        otSwimlanes = 51,
        otSwimlane = 52,
        otModelWatcher = 53,
        otScenarioStep = 54,
        otScenarioExtension = 55,
        otParamTag = 56,
        otProjectRole = 57,
        otDocumentGenerator = 58,
        otMailInterface = 59,
        otSimulation = 60,
        otTemplateBinding = 61,
        otTemplateParameter = 62,
        otSearchWindow = 63,
        otSelection = 64,
        otContext = 65,
        otTypeInfoProperties = 66,
        /// <summary>
        /// 67 is the highest value. A new member after it would be 68.
        /// </summary>
        otTypeInfoProperty = 67
    }
}
