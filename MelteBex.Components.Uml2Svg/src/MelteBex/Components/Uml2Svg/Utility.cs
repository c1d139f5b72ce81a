using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.UseCases;
#endif
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Profiles;

namespace MelteBex.Components.Uml2Svg;

public static class Utility
{
    /// <summary>
    /// maps the element to an umlType which is usable by the templates selector
    /// this method also determines the kind property which could be an additional
    ///  filter argument in the output formatting
    /// </summary>
    public static string GetTemplateUmlType(IMyGraphNode graphNode, out string kind)
    {
        string templateUmlType = null;
        IMyNamedElement element = null;
        // kind is always empty unless a branch below sets it, including when the element is null,
        // in which case the result is null.
        kind= string.Empty;
        DiagramTypes diagramType = default;
        element = graphNode.Element;
        // This assumes the node's owner is a diagram; any other owner makes the cast throw.
        diagramType = ((IMyDiagram)((IMyUmlElement)graphNode).Owner).DiagramType;

        if (element != null)
        {
            // Element types without a case below keep this name and an empty kind.
            templateUmlType = ((IMyUmlElement)element).UmlType.ToString();
            switch (((IMyUmlElement)element).UmlType)
            {
                case AllUmlTypes.Property:
                    {
                        IMyTypedElement typedElement;
                        // Any property with a resolved type stops here, so only untyped properties
                        // reach the instance and stereotype checks below. A non-actor type keeps
                        // the "Property" template and an empty kind.
                        if ((typedElement = element as IMyTypedElement) != null && typedElement.Type != null)
                        {
                            if (((IMyUmlElement)typedElement.Type).UmlType == AllUmlTypes.Actor)
                            {
                                templateUmlType = AllUmlTypes.Actor.ToString();
                            }
                            break;
                        }
                        IMyInstanceSpecification instanceSpecification;
                        if ((instanceSpecification = element as IMyInstanceSpecification) != null && instanceSpecification.Classifiers.Any((IMyClassifier classifier) => ((IMyUmlElement)classifier).UmlType == AllUmlTypes.Actor))
                        {
                            templateUmlType = AllUmlTypes.Actor.ToString();
                            break;
                        }
                        if (((IMyUmlElement)element).HasStereotype("actor", StringComparison.OrdinalIgnoreCase))
                        {
                            kind = "user";
                        }
                        else if (((IMyUmlElement)element).HasStereotype("WSDLPort", StringComparison.OrdinalIgnoreCase))
                        {
                            kind = "soap";
                        }
                        else if (((IMyUmlElement)element).HasStereotype("WSDL", StringComparison.OrdinalIgnoreCase))
                        {
                            kind = "soap";
                        }
                        // On a requirements diagram the template becomes Class even when a
                        // stereotype set kind above, so kind is still returned.
                        if (diagramType == DiagramTypes.Custom)
                        {
                            templateUmlType = AllUmlTypes.Class.ToString();
                        }
                        else if (kind != string.Empty)
                        {
                            templateUmlType = AllUmlTypes.InformationItem.ToString();
                        }
                        break;
                    }
                case AllUmlTypes.InformationItem:
                    {
                        // GetRepositoryTaggedValue is queried only when the element lacks a
                        // "requirement" stereotype, because || short-circuits; either path gives
                        // the "user_story" template.
                        if (((IMyUmlElement)element).HasStereotype("requirement", StringComparison.OrdinalIgnoreCase) || GetRepositoryTaggedValue(element, "hasId") == "user_story")
                        {
                            templateUmlType = "user_story";
                            break;
                        }
                        else if (diagramType == DiagramTypes.Custom)
                        {
                            templateUmlType = AllUmlTypes.Class.ToString();
                            break;
                        }
                        else if (diagramType == DiagramTypes.UseCase)
                        {
                            templateUmlType = "actor";
                            break;
                        }
                        else
                        {
                            if (((IMyUmlElement)element).HasStereotype("actor", StringComparison.OrdinalIgnoreCase))
                            {
                                kind = "user";
                            }
                            else if (((IMyUmlElement)element).HasStereotype("WSDLPort", StringComparison.OrdinalIgnoreCase))
                            {
                                kind = "soap";
                            }
                            else if (((IMyUmlElement)element).HasStereotype("WSDL", StringComparison.OrdinalIgnoreCase))
                            {
                                kind = "soap";
                            }
                            else if (((IMyUmlElement)element).HasStereotype("application", StringComparison.OrdinalIgnoreCase))
                            {
                                kind = "application";
                            }
                            else if (((IMyUmlElement)element).HasStereotype("device", StringComparison.OrdinalIgnoreCase))
                            {
                                kind = "device";
                            }
                            else if (((IMyUmlElement)element).HasStereotype("hardware", StringComparison.OrdinalIgnoreCase))
                            {
                                kind = "device";
                            }
                            else if (((IMyUmlElement)element).HasStereotype("human", null, StringComparison.OrdinalIgnoreCase))
                            {
                                kind = "people";
                            }
                        }
                        // A node with a recognised stereotype keeps the "InformationItem" type and
                        // is told apart only by kind; the "actor" and "package" fallbacks apply
                        // only when kind is still empty.
                        if (kind != string.Empty)
                        {
                            break;
                        }
                        templateUmlType = "actor";
                        IEnumerable<string> stereotypeNames = GetStereotypeNames(element);
                        // The match is exact and case-sensitive, unlike the HasStereotype checks
                        // above. For example, a stereotype "Actor" does not select "package", but
                        // "actor" does.
                        if (stereotypeNames.FirstOrDefault((string name) => KnownProfileNames.Contains(name)) != null)
                        {
                            templateUmlType = "package";
                        }
                        break;
                    }
                case AllUmlTypes.Association:
                case AllUmlTypes.Connector:
                case AllUmlTypes.ControlFlow:
                case AllUmlTypes.Dependency:
                case AllUmlTypes.Generalization:
                case AllUmlTypes.Realization:
                    if (diagramType == DiagramTypes.Custom)
                    {
                        templateUmlType = AllUmlTypes.Class.ToString();
                    }
                    break;
                case AllUmlTypes.Class:
                    {
                        IEnumerable<ITaggedValue> taggedValues = ((IMyUmlElement)element).GetTaggedValueByName("Form");
                        string form = taggedValues.Select((ITaggedValue taggedValue) => taggedValue.Value).FirstOrDefault() ?? string.Empty;
                        // Only the first "Form" value counts, and an absent value is treated as
                        // empty. A "<<" prefix wins over all the checks below and leaves kind
                        // empty.
                        if (form.StartsWith("<<", StringComparison.Ordinal))
                        {
                            templateUmlType = "Activity";
                        }
                        else if (((IMyUmlElement)element).HasStereotype("actor", StringComparison.OrdinalIgnoreCase))
                        {
                            kind = "user";
                        }
                        else if (((IMyUmlElement)element).HasStereotype("WSDLPort", StringComparison.OrdinalIgnoreCase))
                        {
                            kind = "soap";
                        }
                        else if (((IMyUmlElement)element).HasStereotype("WSDL", StringComparison.OrdinalIgnoreCase))
                        {
                            kind = "soap";
                        }
                        else if (element is IMyLifeline lifeline && ((IClassifierRepresenter)lifeline).Represents != null && ((IMyUmlElement)((IClassifierRepresenter)lifeline).Represents).UmlType == AllUmlTypes.Actor)
                        {
                            templateUmlType = AllUmlTypes.Actor.ToString();
                        }
                        break;
                    }
                case AllUmlTypes.OpaqueAction:
                    if (diagramType == DiagramTypes.Custom)
                    {
                        templateUmlType = AllUmlTypes.Class.ToString();
                        kind = "procedural script";
                        break;
                    }
                    // These checks are ordinal and independent, so a later match overwrites kind:
                    // an element with both "upcast" and "dncast" gets "downcast", and
                    // "application" overrides both.
                    if (((IMyUmlElement)element).HasStereotype("upcast", StringComparison.Ordinal))
                    {
                        kind = "upcast";
                    }
                    if (((IMyUmlElement)element).HasStereotype("dncast", StringComparison.Ordinal))
                    {
                        kind = "downcast";
                    }
                    if (((IMyUmlElement)element).HasStereotype("application", StringComparison.Ordinal))
                    {
                        templateUmlType = AllUmlTypes.InformationItem.ToString();
                        kind = "application";
                    }
                    break;
            }
        }
    return templateUmlType;
    }
    #region Extension Methods

    private static object GetPropertyValue(this object target, string propertyName)
    {
        // Non-public properties are included, and a missing property gives null rather than an
        // exception. A null target throws here.
        PropertyInfo property = target.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
        if (property != null)
        { 
           return property.GetValue(target);
        }
        return null;
    }
    
    private static string GetRepositoryTaggedValue(this IMyNamedElement element, string tagName)
    {
        // The repository is found by reflection and matched by type name rather than by a
        // compile-time type. A missing repository, missing entries or a non-string tag value all
        // give null.
        object repository = GetPropertyValue(element, "MyObjectRepository");
        if (repository != null)
        {
            Type type = repository.GetType();
            if (type.Name == "MyObjectRepository")
            {
                object entries = type.GetProperty("MyEntries").GetValue(repository, null);
                if (entries != null)
                {
                    type = entries.GetType();
                    if (type.Name == "MyEntries" && type.GetMethod("GetTaggedValue").Invoke(entries, new object[1]
                    {
                        tagName
                    }) is string result)
                    {
                        return result;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The names are compared with default string equality, which is ordinal and case-sensitive.
    /// </summary>
    private static List<string> KnownProfileNames = new() { "actor", "user_story" };
    private static IEnumerable<string> GetStereotypeNames(IMyUmlElement element)
    {
        // Evaluation is deferred until enumeration, and a null element yields an empty sequence.
        if (element != null)
        {
            string stereotypeString = element.StereotypeString;
            if (!string.IsNullOrEmpty(stereotypeString))
            {
                // The primary stereotype string comes first. The later names skip entries equal to
                // it so that it is not yielded twice, but other repeated names are still yielded.
                yield return stereotypeString;
            }
            IEnumerable<string> allStereotypes = element.Stereotypes
                .Select(stereotype => stereotype.Name)
                .Where(name => name != stereotypeString);

            foreach (string stereotypeName in allStereotypes)
            {
                yield return stereotypeName;
            }
        }
    }

    #endregion
}
