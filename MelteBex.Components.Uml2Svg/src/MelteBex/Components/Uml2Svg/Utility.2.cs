/*
 * Maps a diagram graph node to a template UML type name, plus an optional kind string, for
 * choosing how the element is drawn as SVG. GetTemplateUmlType starts from the element's own
 * UmlType name. It then branches on that type, the owning diagram's type, stereotypes and tagged
 * values to override the name. Private helpers read a tagged value through reflection and list
 * stereotype names, with the element's stereotype string first. coreProfiles holds the exact names
 * that mark an object as a core profile element.
 */
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MelteBex.Components.Uml2Svg
{
    /// <summary>
    /// Generate decorated SVG of a model element or a diagram.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Gets the Template UML type based on UmlType of a IMyGraphNode 
        /// <param name="graphNode">The Graph Element</param> 
        /// <param name="kind">Additional Kind information like Tracer,Commander</param> 
        /// <returns>Template UML type</returns>
        /// </summary>
        public static string GetTemplateUmlType(IMyGraphNode graphNode, out string kind)
        {
            // The element may be null; then umlType is null, the switch on a null UmlType matches
            // no case, and the method returns null with kind empty.
            IMyNamedElement element = graphNode.Element;
            kind = string.Empty;
            // The owner is cast straight to IMyDiagram, so a node whose owner is not a diagram
            // throws InvalidCastException here.
            var diagramType = ((IMyDiagram)graphNode.Owner).DiagramType;
            var umlType = element?.UmlType.ToString();
            var umltypeAbstract = element?.UmlType;
            switch (umltypeAbstract)
            {
                case AllUmlTypes.InstanceSpecification:
                {
                    var typedElement = element as IMyTypedElement;
                    var instanceSpec = element as IMyInstanceSpecification;
                    // A typed element with a non-null Type leaves the switch at once, whether or
                    // not the type is a Class. Stereotype and diagram rules are then skipped, and
                    // umlType stays "InstanceSpecification" unless the Type is a Class.
                    if (typedElement != null)
                    {
                        if (typedElement.Type != null)
                        {
                            if (typedElement.Type.UmlType == AllUmlTypes.Class)
                            {
                                umlType = AllUmlTypes.Class.ToString();
                            }
                            break;
                        }
                    }

                    if (instanceSpec != null)
                    {
                        var classifiers = instanceSpec.Classifiers;
                        // Any single classifier of UmlType Class is enough to render the instance
                        // as a Class; otherwise control falls through to the stereotype rules.
                        if (classifiers.Any(cls => cls.UmlType == AllUmlTypes.Class))
                        { 
                            umlType = AllUmlTypes.Class.ToString();
                            break;
                        }
                    
                    }

                    if (element.HasStereotype("software_component"))
                    {
                        kind = "Commander";
                    }
                    else if (element.HasStereotype("gateway_server"))
                    {
                        kind = "Tracer";
                    }
                    else if (element.HasStereotype("other_system"))
                    {
                        kind = "OtherSystem";
                    }
                    // The deployment rule wins over kind: a software_component instance on a
                    // deployment diagram returns "Node" with kind "Commander". Off deployment, a
                    // set kind keeps umlType as "InstanceSpecification".
                    if (diagramType == DiagramTypes.Deployment)
                    {
                        umlType = AllUmlTypes.Node.ToString();
                    }
                    else if (kind == string.Empty)
                    {
                        umlType = AllUmlTypes.Object.ToString();
                    }

                    break;
                }
                case AllUmlTypes.Object:
                {
                    // The Artifact check runs before the diagram-type checks, so an artifact
                    // object is "Artifact" on every diagram. A tagged value named Type equal to
                    // "Artifact" counts the same as the stereotype.
                    if (element.HasStereotype("Artifact") || GetProperty(element,"Type")== "Artifact")
                    {
                        umlType = "Artifact";
                        break;
                    }
                    // Deployment and component diagrams return before any stereotype is read, so
                    // kind stays empty for those objects.
                    if (diagramType == DiagramTypes.Deployment)
                    {
                        umlType = AllUmlTypes.Node.ToString();
                        break;
                    }
                    if (diagramType == DiagramTypes.Component)
                    {
                        umlType = "Component";
                        break;
                    }

                    if (element.HasStereotype("software_component"))
                    {
                        kind = "Commander";
                    }
                    else if (element.HasStereotype("gateway_server"))
                    {
                        kind = "Tracer";
                    }
                    else if (element.HasStereotype("other_system"))
                    {
                        kind = "OtherSystem";
                    }
                    else if (element.HasStereotype("mobile_device"))
                    {
                        kind = "MobileDevice";
                    }
                    else if (element.HasStereotype("cam_device"))
                    {
                        kind = "CAMDevice";
                    }
                    else if (element.HasStereotype("desktop"))
                    {
                        kind = "Desktop";
                    }
                    else if (element.HasStereotype("cloud", null, StringComparison.OrdinalIgnoreCase))
                    {
                        kind = "Cloud";
                    }

                    // With no recognised stereotype, an object becomes "Component", or
                    // "CoreProfiles" if any stereotype name exactly equals an entry of
                    // coreProfiles (List.Contains, case-sensitive).
                    if (kind == string.Empty)
                    {
                        umlType = "Component";
                        var firstOrDefault = GetStereotypes(element).FirstOrDefault(s => coreProfiles.Contains(s));
                        if (firstOrDefault != null)
                        {
                            umlType = "CoreProfiles";
                        }
                    }

                    break;
                }
                // These connector and port types keep their own UmlType name except on deployment
                // diagrams.
                case AllUmlTypes.Port:
                case AllUmlTypes.Association:
                case AllUmlTypes.Dependency:
                case AllUmlTypes.Manifestation:
                case AllUmlTypes.ConnectableElement:
                {
                    if (diagramType == DiagramTypes.Deployment)
                    {
                        umlType = AllUmlTypes.Node.ToString();
                    }
                    break;
                }
                case AllUmlTypes.Node:
                {
                    const AllUmlTypes represents = AllUmlTypes.Class;

                    // Only the first tagged value named Part is used, and a missing one becomes an
                    // empty string so StartsWith never sees null. An ordinal prefix match means a
                    // value such as "PartA" also yields "Part".
                    var taggedValue = element.GetTaggedValueByName("Part").Select(t => t.Value).FirstOrDefault() ?? string.Empty;
                    if (taggedValue.StartsWith("Part", StringComparison.Ordinal))
                    {
                        umlType = "Part";
                        break;
                    }

                    if (element.HasStereotype("software_component"))
                    {
                        kind = "Commander";
                    }
                    else if (element.HasStereotype("gateway_server"))
                    {
                        kind = "Tracer";
                    }
                    else if (element.HasStereotype("other_system"))
                    {
                        kind = "OtherSystem";
                    }
                    else if (element is IMyLifeline lifeline &&
                             lifeline.Represents != null &&
                             lifeline.Represents.UmlType == represents)
                    {
                        umlType = represents.ToString();
                    }
                    break;
                }
                case AllUmlTypes.Behavior:
                {
                    // On deployment diagrams a behavior is drawn as a Node with the fixed kind
                    // "component behavior", and its stereotypes are ignored.
                    if (diagramType == DiagramTypes.Deployment)
                    {
                        umlType = AllUmlTypes.Node.ToString();
                        kind = "component behavior";
                        break;
                    }

                    // These checks are separate ifs, so later matches overwrite kind. An element
                    // stereotyped both OpaqueBehavior and Activity ends with "Activity", and
                    // mobile_device overrides both and also switches umlType to "Object".
                    if (element.HasStereotype("OpaqueBehavior", StringComparison.Ordinal))
                    {
                        kind = "OpaqueBehavior";
                    }
                    if (element.HasStereotype("Activity", StringComparison.Ordinal))
                    {
                        kind = "Activity";
                    }
                    if (element.HasStereotype("mobile_device", StringComparison.Ordinal))
                    {
                        umlType = AllUmlTypes.Object.ToString();
                        kind = "MobileDevice";
                    }

                    break;
                }
                case AllUmlTypes.Activity:
                {
                    if (diagramType == DiagramTypes.Deployment)
                    {
                        umlType = AllUmlTypes.Node.ToString();
                    }
                    break;
                }
            }
            return umlType;
        }

        /// <summary>
        /// Searches public and non-public instance properties, including inherited ones. It returns
        /// null when no property of that name exists rather than throwing.
        /// </summary>
        private static object GetPropertyValue(this object obj, string property)
        {
            PropertyInfo propertyInfo = obj.GetType().GetProperty(property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            return propertyInfo == null ? null : propertyInfo.GetValue(obj);
        }

        /// <summary>
        /// Reaches a tagged value by walking TaggedValues, then its Query property, then calling
        /// GetTaggedValues(property), matching the types only by simple name. It returns null when
        /// TaggedValues is absent, a type name differs, Query is null, or the call's result is not
        /// a string.
        /// </summary>
        private static string GetProperty(this IMyNamedElement obj, string property)
        {
            var val = GetPropertyValue(obj, "TaggedValues");
            if(val != null)
            {
                var collectionType = val.GetType();
                if (collectionType.Name == "TaggedValues")
                {
                    var prop = collectionType.GetProperty("Query");
                    var query = prop.GetValue(val);
                    if (query != null)
                    {
                        var queryType = query.GetType();
                        if (queryType.Name == "Query")
                        {
                            var method = queryType.GetMethod("GetTaggedValues");
                            var result = method.Invoke(query, new object[] { property }) as string;
                            return result;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Names compared case-sensitively against stereotype names to pick the "CoreProfiles"
        /// template.
        /// </summary>
        private static List<string> coreProfiles = new List<string> { "staticprofiles", "stdlib" };

        /// <summary>
        /// Lazy iterator: nothing runs until enumerated, and a null element yields an empty
        /// sequence, not null.
        /// </summary>
        private static IEnumerable<string>? GetStereotypes(IMyNamedElement element)
        {
            if (element == null)
            {
                yield break;
            }

            // The element must also implement IMyNamedElementExt; otherwise the cast throws when
            // enumeration reaches this line.
            var stereotypeString = ((IMyNamedElementExt)element).StereotypeString;
            if (!string.IsNullOrEmpty(stereotypeString))
            {
                yield return stereotypeString;
            }

            // Names equal to the stereotype string are skipped so that value is not yielded twice.
            // Other duplicates among Stereotypes are still yielded.
            foreach (var value in ((IMyNamedElementExt)element).Stereotypes.Select(s => s.Name)
                         .Where(s => s != stereotypeString))
            {
                yield return value;
            }
        }
    }
}
