/*
 * Builds short, human-readable display names for UML model elements, diagrams, connectors and
 * diagram nodes and edges. GetReadableName is the entry point: it picks a format by element kind,
 * and sends connectors through GetFullName, which uses GetConnectedElements and GetName. When an
 * element has no name, GetNodeNameByUmlType derives one from what the element refers to.
 * GetUnformattedDocumentationText supplies a shortened documentation snippet as secondary text.
 */
using AlraNex.Backend.DataContracts.Models;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity; 
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlraNex.Backend.DataContracts.Utils;

public static class MyUmlUtils
{
    /// <summary>
    /// Placeholder used when a name is blank and when no name can be derived from the element's
    /// kind.
    /// </summary>
    public static readonly string Unnamed = "[unnamed]";

    /// <summary>
    /// Keeps only owned ends whose connected element is non-null and named, and joins their names
    /// with ", ". The result is an empty string when there are none.
    /// </summary>
    public static string GetConnectedElements(this IConnection connection, bool fullQualifiedName = false, bool unnamedIfEmpty = false)
    {
        return string.Join(", ",
            connection.OwnedEnds.Select(e => e.ConnectedElement).Where(a => a != null)
                                .OfType<IMyNamedElement>().Select(a => a.GetName(fullQualifiedName, unnamedIfEmpty)));            
    }

    public static string GetFullName(this IConnection myConnector, string name, string type, bool fullQualifiedName = false, bool unnamedIfEmpty = false)
    {
        var connected = myConnector.GetConnectedElements(fullQualifiedName, unnamedIfEmpty);
        // A directed connector whose source and target both resolve is shown as "Source → Target",
        // and its own name and connected list are ignored.
        if (myConnector is IDirectable directable)
        {
            var sourceName = directable.Source != null ? directable.Source.GetReadableName(fullQualifiedName).Name : null;
            var targetName = directable.Target != null ? directable.Target.GetReadableName(fullQualifiedName).Name : null;
            if (sourceName != null && targetName != null)
            {
                return $"{sourceName} → {targetName}";
            }
        }
        // Example: a blank name with connected elements A and B gives "[unnamed] - { A, B }".
        return (string.IsNullOrWhiteSpace(name) ? Unnamed : name) + " - { " + connected + " }";          
    }


    public static string GetName(this IMyNamedElement element, bool useFullQualifiedName, bool unnamedIfEmpty = false)
    {
        // Stereotypes are always shown by qualified name, whatever the caller asked for.
        if (element is IMyStereotype)
        {
            useFullQualifiedName = true;
        }

        var name = useFullQualifiedName ? element.QualifiedName : element.Name;
        // With unnamedIfEmpty, a blank name is replaced by one derived from the element's kind,
        // which may itself be Unnamed.
        if (unnamedIfEmpty && string.IsNullOrWhiteSpace(name))
        {
            name = GetNodeNameByUmlType(element);
        }
        return name;
    }

    public static ReadableElementName GetReadableName(this IMyNamedElement element, bool fullQualifiedName = false, bool includeType = true)
    {
        if (element is null)
        {
            // Null input gives null instead of throwing.
            return null;
        }

        if (element is IMyDiagram d)
        {
            // Example: a diagram named Main whose DiagramType is Class gives "Main:ClassDiagram".
            return new ReadableElementName(d.GetName(fullQualifiedName, true) + (includeType ? ":" + d.DiagramType.ToString() + "Diagram" : ""));
        }
        else if (element is IConnection o){
            return new ReadableElementName(
                o.GetFullName(element.GetName(fullQualifiedName, true), element.UmlType.ToString(), fullQualifiedName, true));
        }
        else if (element is IMyState state && state.Classifier != null)
        {
            // A state with a classifier is shown as "state:classifier", both names falling back as
            // in GetName.
            return new ReadableElementName(
                    element.GetName(fullQualifiedName, true) + ":" + state.Classifier.GetName(fullQualifiedName, true));
        }
        else if (element is IMyGraphEdge myedge)
        {
            // Graph edges and nodes show the model element they display, always by its simple
            // name.
            var edgeElement = myedge.Element;
            return edgeElement == null 
                ? new ReadableElementName("Edge: n/a") 
                : edgeElement.GetReadableName(false);
        }
        else if (element is IMyGraphNode mynode)
        {
            var nodeElement = mynode.Element;
            return nodeElement == null 
                ? new ReadableElementName("Node: n/a") 
                : nodeElement.GetReadableName(false);
        }

        // Unlike the branches above, this call does not replace a blank name, so the type-based
        // cases below can still apply.
        var elementName = element.GetName(fullQualifiedName);
        var readableElementName = new ReadableElementName(elementName);
        // Computed once here, but used only when neither a name nor a type is available.
        var documentationText = GetUnformattedDocumentationText(element.Documentation);

        if(includeType)
        {
            string type = null;

            if (element is IMyTypedElement typedElement)
            {
                type = typedElement.Type?.Name;
            }

            if (string.IsNullOrEmpty(type))
            {
                // Requires the element to implement IMyNamedElementExt, or the cast throws. The
                // first value of the tagged value with this name is used as the type.
                type = ((IMyNamedElementExt)element).GetTaggedValueByName("EA Specifics 1.0::TypeString").Select(x => x.Value).FirstOrDefault();
            }

            var extendedType = element.UmlType.ToString();

            string owner = null;
            if (element is IMyProperty property)
            {
                owner = ((IMyPropertyExt)property).OwningClassifier?.Name;
            }

            // For instance specifications, the type becomes the name of the first classifier, or
            // null when there is none.
            if (element is IMyInstanceSpecification lifelineRepresents)
            {
                if (lifelineRepresents.Classifiers != null)
                {
                    var lifelineClassifier = lifelineRepresents.Classifiers.FirstOrDefault();
                    if (lifelineClassifier != null)
                    {
                        owner = lifelineClassifier.Name;
                    }
                }
                type = owner;
            }

            // Examples: name x with type int gives "x:int"; no name with type int gives ":int".
            if (!string.IsNullOrEmpty(elementName))
            {
                if (!string.IsNullOrEmpty(type))
                {
                    readableElementName.SetName(elementName + ":" + type);
                }
                else
                {
                    readableElementName.SetName(elementName);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(type))
                {
                    readableElementName.SetName(":" + type);
                }
                else
                {
                    var nodeType = GetNodeNameByUmlType(element);
                    if (!string.IsNullOrWhiteSpace(documentationText))
                    {
                        readableElementName.SetName(nodeType, documentationText);
                    }
                    else
                    {
                        readableElementName.SetName(nodeType);
                    }
                    
                }
            }
        }

        // Last fallback: it also covers includeType being false and names made only of whitespace.
        if (string.IsNullOrEmpty(readableElementName.Name?.Trim()))
        {
            var nodeType = GetNodeNameByUmlType(element);            
            if (!string.IsNullOrWhiteSpace(documentationText))
            {
                readableElementName.SetName(nodeType, documentationText);
            }
            else
            {
                readableElementName.SetName(nodeType);
            }
        }

        return readableElementName;
    }

    private static string GetNodeNameByUmlType(IMyNamedElement node)
    {
        try
        {
            // Derives a name from what the node refers to. Components join their classifier names
            // with ", ", giving an empty string when there are none.
            var type = node switch
            {
                IMyCallOperationAction o => o.Operation.Name,
                IMySendSignalAction s => s.Signal.Name,
                IMyCallBehaviorAction b => b.Behavior.Name,
                IMyActivityPartition a => a.Represents.Name,
                IMyLifeline l => l.Represents.Name,
                IMyValueSpecification v => v.ValueString,
                IMyComponent c => string.Join(", ", c.Classifiers?.Select(x => x.Name) ?? Array.Empty<string>()),
                _ => Unnamed,
            };
            return type;
        }
        catch (Exception ex)
        {
            
            // Any failure, such as a referenced operation being null, is written to standard
            // error, and Unnamed is returned.
            Console.Error.WriteLine(ex);
        }
        return Unnamed;
    }

    public static string GetUnformattedDocumentationText(string text)
    {
        // https://stackoverflow.com/a/2845368
        text = Regex.Replace(text, "<.+?>", "");
        // Removes all line breaks, so the snippet stays on one line.
        text = Regex.Replace(text, "(\\n\\r|\\n|\\r)*", "");
        // Tabs and &nbsp; entities become plain spaces.
        text = Regex.Replace(text, "(\\t|&nbsp;)", " ");

        var maxLength = 15;
        // Example: "Helloworld this is long" (23 characters) becomes "Helloworld this...", that
        // is, the first 15 characters, trimmed, plus an ellipsis.
        if (text.Trim().Length > maxLength)
        {
            return text.Substring(0, maxLength).Trim() + "...";
        }
        return text;
    }
}
