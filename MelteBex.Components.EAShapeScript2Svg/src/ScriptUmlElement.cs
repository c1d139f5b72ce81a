/*
 * Wraps one diagram node or diagram edge, together with the UML element it shows, so callers can
 * query it by string through tag tests, tag values and named properties. A property name is
 * lowercased and looked up in a table of lambdas, and each lambda reads one value off the element,
 * its diagram, its classifier, its connector ends or the node's style tags. A name missing from
 * the table falls back to a key/value options string that the diagram stores under the element's
 * DUID tag. The constructor used sets either the node or the edge field, and IsGraphNode decides
 * which of the two the diagram lookup and the fallback read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.Components.EAShapeScript2Svg
{
    internal class ScriptUmlElement
    {
        /// <summary>
        /// Set by both constructors from the node's or edge's Element, so every property lambda can
        /// read it whichever kind of diagram object was wrapped.
        /// </summary>
        private readonly IMyNamedElement _umlElement;
        private readonly IMyGraphNode _graphNode;

        /// <summary>
        /// Set only by the edge constructor; when a node is wrapped, this field stays null and
        /// IsGraphNode is true.
        /// </summary>
        private readonly IMyGraphEdge _graphEdge;




        /// <summary>
        /// Angle of the edge's main segment, used only by the "rotationdirection" entry; instances
        /// built from a node leave it at 0, which that entry maps to "right".
        /// </summary>
        private readonly double _mainSegmentAngle;
        /// <summary>
        /// Result of ParentEdge; its name is turned into text by the "parentedge" entry, so
        /// renaming a member changes the string callers compare against.
        /// </summary>
        private enum Edge
        {
            Left,
            Right,
            Top,
            Bottom
        }

        /// <summary>
        /// Node form: _graphEdge stays null and _mainSegmentAngle stays 0.
        /// </summary>
        public ScriptUmlElement(IMyGraphNode graphNode)
        {
            IsGraphNode = true;

            _graphNode = graphNode;
            _umlElement = graphNode.Element;
        }

        /// <summary>
        /// Edge form: _graphNode stays null, so entries that read the node fields (partition,
        /// rectanglenotation, showcomposeddiagram, parentedge) depend on an instance built from a
        /// node.
        /// </summary>
        public ScriptUmlElement(IMyGraphEdge graphEdge, double mainSegmentAngle)
        {
            IsGraphNode = false;

            _graphEdge = graphEdge;
            _umlElement = graphEdge.Element;

            _mainSegmentAngle = mainSegmentAngle;
        }

        /// <summary>
        /// Casts the wrapped object's owner to a diagram, choosing the node or edge owner by
        /// IsGraphNode; "diagram.*" entries and DiagramType all go through here.
        /// </summary>
        private IMyDiagram Diagram
            => (IMyDiagram)(IsGraphNode ? _graphNode.Owner : _graphEdge.Owner);

        public bool IsGraphNode { get; }
        public DiagramTypes DiagramType => Diagram.DiagramType;
        public AllUmlTypes UmlType => _umlElement.UmlType;

        public string Guid => _umlElement.Identifier.Id;

        /// <summary>
        /// Tag names match case-insensitively, so "Stereo" and "stereo" select the same tagged
        /// values.
        /// </summary>
        private IEnumerable<ITaggedValue> GetTaggedValueByName(string name)
            => ElementsQueries.GetTaggedValuesByName(_umlElement.OwnedTaggedValues, name, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Three modes by value: null asks only whether a tag of that name exists, "" asks for one
        /// whose value is exactly empty, and any other text asks for a value that ends with it,
        /// ignoring case. For example, value "Component" matches a tag value "MyComponent" as well
        /// as "component".
        /// </summary>
        public bool HasTag(string tagName, string value)
        {
            IEnumerable<ITaggedValue> taggedValues = GetTaggedValueByName(tagName);

            bool result = value switch {
                null => taggedValues.Any(),
                "" => taggedValues.Any(item => item.Value == ""),
                _ => taggedValues.Any(item => item.Value.EndsWith(value, StringComparison.OrdinalIgnoreCase))
            };

            return result;
        }

        /// <summary>
        /// Several tags can share a name; empty or null values are skipped and the first non-empty
        /// one wins, and when none has a value the result is an empty string, never null.
        /// </summary>
        public string GetTagValue(string tagName)
        {
            IEnumerable<ITaggedValue> taggedValues = GetTaggedValueByName(tagName);
            string taggedValue = taggedValues.Select(tv => tv.Value).FirstOrDefault(v => !string.IsNullOrEmpty(v));

            return taggedValue ?? string.Empty;
        }

        /// <summary>
        /// Signature of every property-table entry: it receives the wrapper itself, so a single
        /// lambda body can reach the private fields of whichever instance is queried.
        /// </summary>
        private delegate string MappingReturn(ScriptUmlElement scriptUmlElement);

        /// <summary>
        /// Keys are lowercase and GetPropertyValue lowercases the requested name before lookup, so
        /// a new entry must be added with a lowercase key or it can never be found. The table is an
        /// instance field, so each wrapper builds its own copy.
        /// </summary>
        private readonly Dictionary<string, MappingReturn> _propertyMapping = new()
        {
            {
                "alias", scriptUmlElement =>
                {
                    return ((IMyNamedElementExt)scriptUmlElement._umlElement).Alias;
                }
            },
            {
                "author", scriptUmlElement =>
                {
                    // Takes the first value of the fully qualified tag, or null when the tag is
                    // missing; HasProperty treats that null as "no value".
                    return scriptUmlElement._umlElement.GetTaggedValueByName("EA Specifics 1.0::Author").Select(t => t.Value).FirstOrDefault();
                }
            },
            {
                "cardinality", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "classifier", scriptUmlElement =>
                {
                    // The classifier entries share GetClassifier; a null classifier yields an
                    // empty string in the name, alias, metatype and type entries.
                    IMyNamedElement classifier = ScriptUmlElement.GetClassifier(scriptUmlElement._umlElement);
                    return classifier != null ? classifier.Name : string.Empty;
                }
            },
            {
                "classifier.alias", scriptUmlElement =>
                {
                    IMyNamedElement classifier = ScriptUmlElement.GetClassifier(scriptUmlElement._umlElement);
                    return classifier != null ? ((IMyNamedElementExt)classifier).Alias : string.Empty;
                }
            },
            {
                "classifier.metatype", scriptUmlElement =>
                {
                    IMyNamedElement classifier = ScriptUmlElement.GetClassifier(scriptUmlElement._umlElement);
                    return classifier != null ? classifier.GetEaObjectType() : string.Empty;
                }
            },
            {
                "classifier.name", scriptUmlElement =>
                {
                    IMyNamedElement classifier = ScriptUmlElement.GetClassifier(scriptUmlElement._umlElement);
                    return classifier != null ? classifier.Name : string.Empty;
                }
            },
            {
                "classifier.stereotype", scriptUmlElement =>
                {
                    IMyNamedElement classifier = ScriptUmlElement.GetClassifier(scriptUmlElement._umlElement);
                    return classifier.GetStereotypeName();
                }
            },
            {
                "classifier.type", scriptUmlElement =>
                {
                    IMyNamedElement classifier = ScriptUmlElement.GetClassifier(scriptUmlElement._umlElement);
                    return classifier != null ? classifier.UmlType.ToString() : string.Empty;
                }
            },
            {
                "complexity", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "concurrency", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "datecreated", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.CreatedDate();
                }
            },
            {
                "datemodified", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ModifiedDate(false);
                }
            },
            {
                "diagram.handdrawn", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "diagram.mdgtype", scriptUmlElement =>
                {
                    // Reads one named property stored on the owning diagram rather than on the
                    // element.
                    return scriptUmlElement.Diagram.ExtractPropertyValue("StyleEx::MDGDgm");
                }
            },
            {
                "diagram.name", scriptUmlElement =>
                {
                    return scriptUmlElement.Diagram.Name;
                }
            },
            {
                "diagram.stereotype", scriptUmlElement =>
                {
                    return scriptUmlElement.Diagram.GetStereotypeName();
                }
            },
            {
                "diagram.type", scriptUmlElement =>
                {
                    return scriptUmlElement.DiagramType.ToString();
                }
            },
            {
                "haslinkeddocument", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "incomingedge", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "isabstract", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "isactive", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "iscomposite", scriptUmlElement =>
                {
                    // "true" only when the element owns diagrams, reports having a composite
                    // diagram and that diagram is actually set; any other element, including one
                    // that is not a diagram owner, gives "false".
                    return scriptUmlElement._umlElement is IDiagramOwner { HasCompositeDiagram: true, CompositeDiagram: not null } ? "true" : "false";
                }
            },
            {
                "isdrawcompositelinkicon", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "isembedded", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "isinparent", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "isleaf", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "islocked", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "isroot", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "isspec", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "istagged", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "isvisible", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "keywords", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "language", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "metatype", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.GetEaObjectType();
                }
            },
            {
                "multiplicity", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "name", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.Name;
                }
            },
            {
                "notes", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.Documentation;
                }
            },
            {
                "outgoingedge", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "packagename", scriptUmlElement =>
                {
                    // The package name is taken from the element's owner, not from the element.
                    return scriptUmlElement._umlElement.Owner.GetSafeName();
                }
            },
            {
                "parentedge", scriptUmlElement =>
                {
                    return scriptUmlElement.ParentEdge().ToString();
                }
            },
            {
                "parent.metatype", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.Owner.GetEaObjectType();
                }
            },
            {
                "partition", scriptUmlElement =>
                {
                    // Read from the node's style tags: any non-empty value other than "0" means
                    // "Vertical", and a missing tag, an empty value or "0" all give "Horizontal".
                    string partitionValue = scriptUmlElement._graphNode.GetTaggedValueByName("EA Specifics 1.0::ObjectStyle::VPartition").Select(t => t.Value).FirstOrDefault();
                    return !string.IsNullOrEmpty(partitionValue) && partitionValue != "0" ? "Vertical" : "Horizontal";
                }
            },
            {
                "persistence", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "phase", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.GetTaggedValueByName("EA Specifics 1.0::Phase").Select(t => t.Value).FirstOrDefault();
                }
            },
            {
                "priority", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "rectanglenotation", scriptUmlElement =>
                {
                    // Returns the node's style tag value as is, defaulting to "0" when the tag is
                    // missing or empty.
                    string rectTagValue = scriptUmlElement._graphNode.GetTaggedValueByName("EA Specifics 1.0::ObjectStyle::UCRect").Select(t => t.Value).FirstOrDefault();
                    return !string.IsNullOrEmpty(rectTagValue) ? rectTagValue : "0";
                }
            },
            {
                "scope", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "showcomposeddiagram", scriptUmlElement =>
                {
                    // Two conditions must both hold for "true": the node's style tag is set to
                    // something other than "0", and the element has a composite diagram as in the
                    // "iscomposite" entry.
                    string value = scriptUmlElement._graphNode.GetTaggedValueByName("EA Specifics 1.0::ObjectStyle::SCD").Select(t => t.Value).FirstOrDefault();
                    if (string.IsNullOrEmpty(value) || value == "0")
                    {
                        return "false";
                    }

                    return scriptUmlElement._umlElement is IDiagramOwner { HasCompositeDiagram: true, CompositeDiagram: not null } ? "true" : "false";
                }
            },
            {
                "status", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "stereotype", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.GetStereotypeName();
                }
            },
            {
                "subtype", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.ToString();
                }
            },
            {
                "type", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.UmlType.ToString();
                }
            },
            {
                "version", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.GetTaggedValueByName("EA Specifics 1.0::Version").Select(t => t.Value).FirstOrDefault();
                }
            },
            {
                "visibility", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.Visibility.ToString();
                }
            },
            {
                "direction", scriptUmlElement =>
                {
                    // Only connector elements have a direction; everything else reports
                    // "Unspecified".
                    return scriptUmlElement._umlElement is IConnection connection ? connection.GetConnectionDirection() : "Unspecified";
                }
            },
            {
                "rotationdirection", scriptUmlElement =>
                {
                    // Splits the angle into four 90-degree sectors centred on 0, 90, 180 and 270.
                    // Adding 45 shifts the sector borders onto multiples of 90, and subtracting
                    // 0.0001 puts an exact border into the lower sector. Example: 90 gives
                    // 134.9999 / 90 = 1.49, so 1 and "down"; 45 gives 89.9999 / 90 = 0.99, so 0
                    // and "right"; 350 gives 394.9999 / 90 = 4.38, so 4 % 4 = 0 and "right" again.
                    return ((int)((scriptUmlElement._mainSegmentAngle + 45 - 0.0001) / 90) % 4) switch {
                        0 => "right",
                        1 => "down",
                        2 => "left",
                        _ => "up"
                    };
                }
            },
            {
                "source.alias", scriptUmlElement =>
                {
                    // The alias, metatype and name entries for source and target return "" when
                    // the connector end cannot be resolved.
                    IMyNamedElement source = scriptUmlElement._umlElement.GetConnSource();
                    return source != null ? ((IMyNamedElementExt)source).Alias : "";
                }
            },
            {
                "source.metatype", scriptUmlElement =>
                {
                    IMyNamedElement source = scriptUmlElement._umlElement.GetConnSource();
                    return source != null ? source.GetEaObjectType() : "";
                }
            },
            {
                "source.name", scriptUmlElement =>
                {
                    IMyNamedElement source = scriptUmlElement._umlElement.GetConnSource();
                    return source != null ? source.Name : "";
                }
            },
            {
                "source.stereotype", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.GetConnSource().GetStereotypeName();
                }
            },
            {
                "target.alias", scriptUmlElement =>
                {
                    IMyNamedElement target = scriptUmlElement._umlElement.GetConnTarget();
                    return target != null ? ((IMyNamedElementExt)target).Alias : "";
                }
            },
            {
                "target.metatype", scriptUmlElement =>
                {
                    IMyNamedElement target = scriptUmlElement._umlElement.GetConnTarget();
                    return target != null ? target.GetEaObjectType() : "";
                }
            },
            {
                "target.name", scriptUmlElement =>
                {
                    IMyNamedElement target = scriptUmlElement._umlElement.GetConnTarget();
                    return target != null ? target.Name : "";
                }
            },
            {
                "target.stereotype", scriptUmlElement =>
                {
                    return scriptUmlElement._umlElement.GetConnTarget().GetStereotypeName();
                }
            }
        };

        /// <summary>
        /// With no value, this tests only that the property resolves to non-empty text; with a
        /// value, it compares ignoring case, so HasProperty("partition", "vertical") is true when
        /// the entry returns "Vertical".
        /// </summary>
        public bool HasProperty(string propertyName, string value = null)
        {
            string propertyValue = GetPropertyValue(propertyName);
            return value != null
                ? string.Equals(propertyValue, value, StringComparison.OrdinalIgnoreCase)
                : !string.IsNullOrEmpty(propertyValue);
        }

        /// <summary>
        /// Entries in the table take precedence; a name not in the table is passed on unchanged, so
        /// the diagram options lookup keeps its original case.
        /// </summary>
        public string GetPropertyValue(string propertyName)
        {
            bool valid = _propertyMapping.TryGetValue(propertyName.ToLower(), out MappingReturn mappingFunction);
            if (!valid)
            {
                // Keys from the diagram options string are stored in a dictionary built with the
                // default comparer, so here the caller's casing must match the stored key exactly.
                return ElementPropertiesStoredInDiagram(propertyName);
            }
            return mappingFunction(this);
        }

        /// <summary>
        /// Finds a per-object options string on the diagram: the object's DUID tag value is
        /// appended to "StyleEx::OPTIONS_" to form the diagram property name, and that property's
        /// text is then parsed into key/value pairs.
        /// </summary>
        private string ElementPropertiesStoredInDiagram(string propertyName)
        {
            string connRef;
            string connStyle;
            if (!IsGraphNode)
            {
                // Edge and node branches do the same work and differ only in which wrapped object
                // supplies the DUID tag and the owning diagram.
                connRef = _graphEdge.GetTaggedValueByName("EA Specifics 1.0::ObjectStyle::DUID").Select(t => t.Value).FirstOrDefault();
                connStyle = _graphEdge.Owner.ExtractPropertyValue("StyleEx::OPTIONS_" + connRef);
            }
            else
            {
                connRef = _graphNode.GetTaggedValueByName("EA Specifics 1.0::ObjectStyle::DUID").Select(t => t.Value).FirstOrDefault();
                connStyle = _graphNode.Owner.ExtractPropertyValue("StyleEx::OPTIONS_" + connRef);
            }

            // A missing DUID or a diagram with no options for it returns an empty string without
            // parsing.
            if (!string.IsNullOrEmpty(connRef) && !string.IsNullOrEmpty(connStyle))
            {
                MatchCollection connStyleMatch = Utils.KeyValColonSpear.Matches(connStyle);
                // Regex group 1 is the key and group 2 the value; ToDictionary throws if the same
                // key appears twice in one options string.
                Dictionary<string, string> connKvp = connStyleMatch.Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
                return connKvp.TryGetValue(propertyName, out string value) ? value : string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Tries three sources in order and returns the first that applies: an instance
        /// specification's first classifier, a typed element's type, then the element a representer
        /// stands for.
        /// </summary>
        public static IMyClassifier GetClassifier(IMyUmlElement element)
        {
            if (element is IMyInstanceSpecification instanceSpecification && instanceSpecification.Classifiers != null && instanceSpecification.Classifiers.Any())
            {
                return instanceSpecification.Classifiers.First();
            }

            // A typed element whose type is set but is not a classifier returns null here, and the
            // representer check below is not reached.
            if (element is IMyTypedElement myTypedElement && myTypedElement.Type != null)
            {
                return myTypedElement.Type as IMyClassifier;
            }

            if (element is IClassifierRepresenter representer && representer.Represents is not null)
            {
                return representer.Represents as IMyClassifier;
            }

            return null;
        }

        /// <summary>
        /// Picks which side of the owner's box the node lies on, comparing the node's bounds with
        /// those of its owner's node on the same diagram.
        /// </summary>
        private Edge ParentEdge()
        {
            // A structured activity node on an activity diagram always reports Bottom, without
            // looking at any geometry.
            if (DiagramType == DiagramTypes.Activity && _umlElement.UmlType == AllUmlTypes.StructuredActivityNode)
            {
                return Edge.Bottom;
            }

            Edge result = Edge.Left;
            // The owner's node is found by matching element identifiers among the diagram's graph
            // nodes; when the owner is not drawn there, the result stays Left.
            IMyGraphNode ownerGraphNode = ((IMyDiagram)_graphNode.Owner).GraphNodes.FirstOrDefault(e => e.Element.Identifier.Id == _graphNode.Element.Owner.Identifier.Id);
            if (ownerGraphNode != null)
            {
                // If the element is to the left of the parent, draw the left wall first
                if (_graphNode.Left < ownerGraphNode.Left)
                {
                    result = Edge.Left;
                    // If the element is over the right of the parent then draw the right wall first
                }
                else if (_graphNode.Right > ownerGraphNode.Right)
                {
                    result = Edge.Right;
                    // Else the element is inside the parent between the top and bottom and will draw the top wall first
                }
                else
                {
                    // Negating both Top values flips the comparison: Top is chosen when the node's
                    // Top is greater than the owner's, otherwise Bottom, including when they are
                    // equal. For example, node Top -10 and owner Top -20 give 10 < 20, so Top;
                    // node Top -50 and owner Top -20 give 50 < 20 false, so Bottom.
                    result = -_graphNode.Top < -ownerGraphNode.Top ? Edge.Top : Edge.Bottom;
                }
            }

            return result;
        }
    }
}
