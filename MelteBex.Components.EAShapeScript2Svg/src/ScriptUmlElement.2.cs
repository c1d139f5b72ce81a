/*
 * Wraps one diagram node or edge, together with the model element it shows, so that shape-script
 * queries can read tags and properties of that element as strings. Property names are lowercased
 * and looked up in a table of lambdas. A name not in the table is looked up instead in per-object
 * options that the diagram stores under the object's DUID tag. Which constructor was used decides
 * what data is there: nodes supply geometry and node tags, while edges supply the main segment
 * angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Commonalities;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.Components.EAShapeScript2Svg
{
    /// <summary>
    /// Every answer is a string; a missing value usually comes back as an empty string, but some
    /// table entries can return null.
    /// </summary>
    internal class ScriptUmlElement
    {
        /// <summary>
        /// Signature of each table entry: it takes the instance being queried and returns that
        /// property's text.
        /// </summary>
        private delegate string MappingReturn(ScriptUmlElement scriptUmlElement);

        /// <summary>
        /// Comes from Element of whichever node or edge was passed in, so it is set by both
        /// constructors.
        /// </summary>
        private readonly IMyNamedElement _umlElement;
        /// <summary>
        /// Set only by the node constructor; table entries that read it apply to elements built
        /// from a node.
        /// </summary>
        private readonly IMyGraphNode _graphNode;
        private readonly IMyGraphEdge _graphEdge;
        /// <summary>
        /// Set only by the edge constructor, so it stays 0 for nodes; rotationdirection splits it
        /// into 90-unit quadrants.
        /// </summary>
        private readonly double _mainSegmentAngle;

        /// <summary>
        /// IsGraphNode = true makes Diagram and the DUID lookup use the node instead of the edge.
        /// </summary>
        public ScriptUmlElement(IMyGraphNode graphNode)
        {
            IsGraphNode = true;
            _graphNode = graphNode;
            _umlElement = graphNode.Element;
        }

        /// <summary>
        /// The caller passes in the angle of the edge's main segment; this class does not compute
        /// it.
        /// </summary>
        public ScriptUmlElement(IMyGraphEdge graphEdge, double mainSegmentAngle)
        {
            IsGraphNode = false;
            _graphEdge = graphEdge;
            _umlElement = graphEdge.Element;
            _mainSegmentAngle = mainSegmentAngle;
        }

        /// <summary>
        /// The owner of the node or edge is cast to a diagram, so the owner is expected to be one.
        /// </summary>
        private IMyDiagram Diagram => (IMyDiagram)(IsGraphNode ? _graphNode.Owner : _graphEdge.Owner);

        public bool IsGraphNode { get; }

        public DiagramTypes DiagramType => Diagram.DiagramType;

        public AllUmlTypes UmlType => _umlElement.UmlType;

        public string Guid => _umlElement.Guid;

        /// <summary>
        /// Tag names are matched case-insensitively, so "Phase" and "phase" find the same tags.
        /// </summary>
        private IEnumerable<ITaggedValue> GetTaggedValueByName(string name)
        {
            return _umlElement.OwnedTaggedValues.GetTaggedValuesByName(name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A null value asks only whether a tag with that name exists. An empty value needs a tag
        /// whose value is exactly empty. Any other value is a case-insensitive suffix match: a tag
        /// value "Profile::Actor" matches "actor".
        /// </summary>
        public bool HasTag(string tagName, string value)
        {
            return value == null
                ? GetTaggedValueByName(tagName).Any()
                : value == ""
                    ? GetTaggedValueByName(tagName)
                        .Any(item => item.Value == "")
                    : GetTaggedValueByName(tagName)
                        .Any(item => item.Value.EndsWith(value, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Tags with empty values are skipped, and the first non-empty value wins; if none is found
        /// the result is an empty string, never null.
        /// </summary>
        public string GetTagValue(string tagName)
        {
            var value = GetTaggedValueByName(tagName).Select(tv => tv.Value).FirstOrDefault(v => !string.IsNullOrEmpty(v));
            return value ?? string.Empty;
        }

        /// <summary>
        /// A null value checks only that the property is non-empty. Otherwise the property must
        /// equal the value, ignoring case, so "TRUE" matches "true".
        /// </summary>
        public bool HasProperty(string propertyName, string value)
        {
            var propertyValue = GetPropertyValue(propertyName);
            return value != null ? string.Equals(propertyValue, value, StringComparison.OrdinalIgnoreCase) : !string.IsNullOrEmpty(propertyValue);
        }

        /// <summary>
        /// Keys are all lowercase because GetPropertyValue lowercases the name first. Many entries
        /// simply return the element's ToString(). For rotationdirection, (angle + 45 − 0.0001) /
        /// 90 is cut to an integer and taken mod 4. An angle of 0 gives 0.4999, so 0, "right". 45
        /// gives 0.99999, still "right"; the small subtraction keeps an exact boundary in the lower
        /// quadrant. 350 gives 4.39, so 4 mod 4 = 0, "right". partition returns "Vertical" only
        /// when the node's VPartition tag is non-empty and not "0". rectanglenotation defaults to
        /// "0".
        /// </summary>
        private readonly Dictionary<string, MappingReturn> _propertyMapping = new()
        {
            { "alias", scriptUmlElement => ((IMyNamedElementExt)scriptUmlElement._umlElement).Alias },

            { "author", scriptUmlElement => scriptUmlElement._umlElement.GetTaggedValueByName("EA Specifics 1.0::Author").Select(t => t.Value).FirstOrDefault() },
            { "cardinality", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "classifier", scriptUmlElement => GetClassifier(scriptUmlElement._umlElement)?.Name ?? string.Empty },
            { "classifier.alias", scriptUmlElement => GetClassifier(scriptUmlElement._umlElement)?.Alias ?? string.Empty },
            { "classifier.metatype", scriptUmlElement => GetClassifier(scriptUmlElement._umlElement) is { } classifier ? Utils.GetEaObjectType(classifier) : string.Empty },
            { "classifier.name", scriptUmlElement => GetClassifier(scriptUmlElement._umlElement)?.Name ?? string.Empty },
            { "classifier.stereotype", scriptUmlElement => Utils.GetStereotypeName(GetClassifier(scriptUmlElement._umlElement)) },
            { "classifier.type", scriptUmlElement => (GetClassifier(scriptUmlElement._umlElement)?.UmlType.ToString() ?? string.Empty) },
            { "complexity", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "concurrency", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "datecreated", scriptUmlElement => scriptUmlElement._umlElement.CreatedDate() },
            { "datemodified", scriptUmlElement => scriptUmlElement._umlElement.ModifiedDate(false) },
            { "diagram.handdrawn", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "diagram.mdgtype", scriptUmlElement => Utils.ExtractPropertyValue(scriptUmlElement.Diagram, "StyleEx::MDGDgm", "") },
            { "diagram.name", scriptUmlElement => scriptUmlElement.Diagram.Name },
            { "diagram.stereotype", scriptUmlElement => Utils.GetStereotypeName(scriptUmlElement.Diagram) },
            { "diagram.type", scriptUmlElement => scriptUmlElement.DiagramType.ToString() },
            { "haslinkeddocument", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "incomingedge", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "isabstract", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "isactive", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "iscomposite", scriptUmlElement =>
                scriptUmlElement._umlElement is IDiagramOwner element && element.HasCompositeDiagram && element.CompositeDiagram != null ? "true" : "false"},
            { "isdrawcompositelinkicon", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "isembedded", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "isinparent", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "isleaf", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "islocked", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "isroot", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "isspec", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "istagged", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "isvisible", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "keywords", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "language", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "metatype", scriptUmlElement => Utils.GetEaObjectType(scriptUmlElement._umlElement) },
            { "multiplicity", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "name", scriptUmlElement => scriptUmlElement._umlElement.Name },
            { "notes", scriptUmlElement => scriptUmlElement._umlElement.Documentation },
            { "outgoingedge", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "packagename", scriptUmlElement => scriptUmlElement._umlElement.Owner.Name },
            { "parentedge", scriptUmlElement => scriptUmlElement.ParentEdge().ToString() },
            { "parent.metatype", scriptUmlElement => Utils.GetEaObjectType(scriptUmlElement._umlElement.Owner) },
            { "partition", scriptUmlElement => scriptUmlElement._graphNode.GetTaggedValueByName("EA Specifics 1.0::ObjectStyle::VPartition").Select(t => t.Value).FirstOrDefault() is { } partition && !string.IsNullOrEmpty(partition) && partition != "0" ? "Vertical" : "Horizontal" },
            { "persistence", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "phase", scriptUmlElement => scriptUmlElement._umlElement.GetTaggedValueByName("EA Specifics 1.0::Phase").Select(t => t.Value).FirstOrDefault() },
            { "priority", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "rectanglenotation", scriptUmlElement => scriptUmlElement._graphNode.GetTaggedValueByName("EA Specifics 1.0::ObjectStyle::UCRect").Select(t => t.Value).FirstOrDefault() is { } notation && !string.IsNullOrEmpty(notation) ? notation : "0" },
            { "scope", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "showcomposeddiagram", scriptUmlElement => scriptUmlElement._graphNode.GetTaggedValueByName("EA Specifics 1.0::ObjectStyle::SCD").Select(t => t.Value).FirstOrDefault() is { } scd && !string.IsNullOrEmpty(scd) && scd != "0" && scriptUmlElement._umlElement is IDiagramOwner element && element.HasCompositeDiagram && element.CompositeDiagram != null ? "true" : "false" },
            { "status", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "stereotype", scriptUmlElement => Utils.GetStereotypeName(scriptUmlElement._umlElement) },
            { "subtype", scriptUmlElement => scriptUmlElement._umlElement.ToString() },
            { "type", scriptUmlElement => scriptUmlElement._umlElement.UmlType.ToString() },
            { "version", scriptUmlElement => scriptUmlElement._umlElement.GetTaggedValueByName("EA Specifics 1.0::Version").Select(t => t.Value).FirstOrDefault() },
            { "visibility", scriptUmlElement => scriptUmlElement._umlElement.Visibility.ToString() },

            // connections
            { "direction", scriptUmlElement => scriptUmlElement._umlElement is IConnection ? ContextExtensions.GetConnectionDirection((IConnection)scriptUmlElement._umlElement) : "Unspecified" },
            { "rotationdirection", scriptUmlElement => ((int)((scriptUmlElement._mainSegmentAngle + 45 - 0.0001) / 90) % 4) switch
            {
                0 => "right",
                1 => "down",
                2 => "left",
                3 => "up",
                _ => "up"
            } },
            { "source.alias", scriptUmlElement => Utils.GetConnSource(scriptUmlElement._umlElement) is { } connSource ? connSource.Alias : "" },
            { "source.metatype", scriptUmlElement => Utils.GetConnSource(scriptUmlElement._umlElement) is { } connSource ? Utils.GetEaObjectType(connSource) : "" },
            { "source.name", scriptUmlElement => Utils.GetConnSource(scriptUmlElement._umlElement) is { } connSource ? connSource.Name : "" },
            { "source.stereotype", scriptUmlElement => Utils.GetStereotypeName(Utils.GetConnSource(scriptUmlElement._umlElement)) },
            { "target.alias", scriptUmlElement => Utils.GetConnTarget(scriptUmlElement._umlElement) is { } connTarget ? connTarget.Alias : "" },
            { "target.metatype", scriptUmlElement => Utils.GetConnTarget(scriptUmlElement._umlElement) is { } connTarget ? Utils.GetEaObjectType(connTarget) : "" },
            { "target.name", scriptUmlElement => Utils.GetConnTarget(scriptUmlElement._umlElement) is { } connTarget ? connTarget.Name : "" },
            { "target.stereotype", scriptUmlElement => Utils.GetStereotypeName(Utils.GetConnTarget(scriptUmlElement._umlElement)) },
        };

        /// <summary>
        /// The table is searched with the lowercased name, but the fallback gets the name exactly
        /// as the caller wrote it.
        /// </summary>
        public string GetPropertyValue(string propertyName)
        {
            return _propertyMapping.TryGetValue(propertyName.ToLower(), out var mappingReturn)
                ? mappingReturn(this)
                : ElementPropertiesStoredInDiagram(propertyName);
        }

        /// <summary>
        /// The node or edge's DUID tag is used as the key for "StyleEx::OPTIONS_&lt;id&gt;" in the
        /// diagram's properties. The stored text is split by the KeyValColonSpear regex into
        /// key/value pairs (groups 1 and 2). The property name is then looked up in those pairs
        /// with exact case.
        /// </summary>
        private string ElementPropertiesStoredInDiagram(string propertyName)
        {
            IMyNamedElement element = IsGraphNode ? _graphNode : _graphEdge;
            // This can be null when the tag is missing; the check further down then returns an
            // empty string.
            var objectID = element.GetTaggedValueByName("EA Specifics 1.0::ObjectStyle::DUID").Select(t => t.Value).FirstOrDefault(); // get object ID

            // This read happens even when objectID is null, but its result is used only if both
            // strings are non-empty.
            var objectProperties = Utils.ExtractPropertyValue(Diagram, $"StyleEx::OPTIONS_{objectID}", ""); // get object-related properties stored in the diagram

            if (!string.IsNullOrEmpty(objectID) && !string.IsNullOrEmpty(objectProperties))
            {
                // ToDictionary throws if the same key appears twice in the options string.
                var dictionary = Utils.KeyValColonSpear.Matches(objectProperties).Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);



                return dictionary.TryGetValue(propertyName, out var val) ? val : string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// The checks run in order and the first match wins. For an instance specification, its
        /// first classifier is returned. For a typed element, its type is returned. For a
        /// representer, what it represents is returned. In the last two cases the result is null if
        /// that object is not a classifier, and null is also returned when nothing matches.
        /// </summary>
        public static IMyClassifier GetClassifier(IMyNamedElement element)
        {
            // Both a non-null Classifiers collection and at least one entry are needed, so an
            // empty list falls through to the next checks.
            if (element is IMyInstanceSpecification { Classifiers: { } } instance &&
                instance.Classifiers.Any())
                return instance.Classifiers.First();
            if (element is IMyTypedElement { Type: { } } typedElement)
                return typedElement.Type as IMyClassifier;
            if (element is IClassifierRepresenter { Represents: { } } representer)
                return representer.Represents as IMyClassifier;
            return null;
        }

        /// <summary>
        /// Side of the parent's shape that ParentEdge reports; its ToString() is the text of the
        /// parentedge property.
        /// </summary>
        private enum Edge
        {
            Left,
            Right,
            Top,
            Bottom
        }

        // Determine on which edge of its owning node this element lies
        private Edge ParentEdge()
        {
            // On deployment diagrams, a node is always placed on the bottom side, with no geometry
            // checked.
            if (DiagramType is DiagramTypes.deploymentPackageDiagram && _umlElement.UmlType is AllUmlTypes.umlNode)
                return Edge.Bottom;

            // Left is the default when no parent shape is found on the diagram.
            Edge edge = Edge.Left;

            // This looks for the graph node on the same diagram that shows the owner of this
            // element. The lookup uses _graphNode, so it works only for instances built from a
            // node.
            IMyGraphNode sibling = ((IMyDiagram)_graphNode.Owner).GraphNodes.FirstOrDefault(e => e.Element.Guid == _graphNode.Element.Owner.Guid);
            if (sibling != null)
            {
                // The horizontal tests run first: sticking out past the parent's left gives Left,
                // then past its right gives Right. Only if neither holds is Top compared: a Top
                // greater than the parent's Top gives Top, otherwise Bottom. For example, with the
                // node's Left at 10 and the parent's Left at 20, the result is Left.
                if (_graphNode.Left < sibling.Left)
                    edge = Edge.Left;
                else if (_graphNode.Right > sibling.Right)
                    edge = Edge.Right;
                else edge = (-_graphNode.Top < -sibling.Top) ? Edge.Top : Edge.Bottom;
            }

            return edge;
        }
    }
}
