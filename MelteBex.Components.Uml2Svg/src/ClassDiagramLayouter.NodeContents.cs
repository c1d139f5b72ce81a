/*
 * Fills named placeholder elements inside a node's generated XHTML fragment with content read from
 * the UML model: constraint lists, documentation HTML, state guards and operations, and the
 * occurrence specifications of instance specifications. Each writer first looks up its placeholder
 * with FindDescendantByName and returns if it is absent. The constraint and instance writers build
 * a list with CreateListSection and pass the result, which may be null, to MergeIntoReplacement.
 * The documentation and state writers fill the placeholder in place and detach it when nothing was
 * added.
 */
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;

internal partial class ClassDiagramLayouter : DiagramConverterBase
{
    /// <summary>
    /// The constraint list is built only when the profile property or the ShowConstraints tagged
    /// value equals "0". Otherwise argumentDiv stays null and is passed to MergeIntoReplacement as
    /// it is.
    /// </summary>
    private void WriteConstraintsLabel(XElement parent, IMyGraphNode node)
    {
      var target = FindDescendantByName(parent, "Constraints");
      if (target == null)
        return;

      XElement argumentDiv = null;

      if (ContentExtensions.GetPropertyValue(node.Owner, "UseModeller", "DocGen_Profile") == "0"
          || node.GetTaggedValueByName("ShowConstraints").Select(x => x.Value).FirstOrDefault() == "0")
      {
        var constraintHolder = node.Element;
        var constraints = constraintHolder.OwnedElements.OfType<IMyConstraint>().ToList();

        if (constraints.Any())
        {
          argumentDiv = CreateListSection(ResourceStrings.GetResourceString(25463),
            constraints.Select(arg => arg.Name), "constraints DocGen Rel Text");

          if (node.Element.UmlType == AllUmlTypes.Association)
          {
            argumentDiv.SetAttributeValue("class", "diagramarguments associationarguments");

            // Grows the tracked bounds to 10 units right of the node and (count + 2) * 10 below
            // its bottom. For example, 3 constraints reach bottom + 50.
            BoundsTracker.UpdateBounds(CoordinateExtensions.Right(node) + 10L,
              CoordinateExtensions.Bottom(node) + (constraints.Count + 2) * 10);
          }
        }
      }

      MergeIntoReplacement(target, argumentDiv);
    }

    private void WriteDocumentationNote(XElement parent, IMyGraphNode node)
    {
      var target = FindDescendantByName(parent, "DocumentationHolder");
      if (target == null)
        return;

      // Clears old text so that the HasElements check at the end sees only what this method adds.
      target.SetValue("");

      // Expects the placeholder to already carry a class attribute, and appends " sghide" to it.
      target.Attribute("class").Value += " sghide";

      var documentationMode =
        ContentExtensions.GetPropertyValue((IMyUmlElement) CurrentDiagram, "Documentation", "UseModeller");

      var documentationTaggedValue = node.GetTaggedValueByName("DocumentationHolder").Select(x => x.Value).FirstOrDefault();

      // A missing or non-numeric tagged value maps to -1, which means "not set". Any integer, "0"
      // included, enables documentation even when the mode does not match.
      var transformedDocumentation = int.TryParse(documentationTaggedValue, out var docu) ? docu : -1;
      var documentation = node.Element.Documentation;

      if (!string.IsNullOrEmpty(documentation)
          && (documentationMode == ResourceStrings.GetResourceString(25536) || transformedDocumentation != -1))
      {
        var docHtml = ContentExtensions.GetDocumentationAsHtml(node.Element);

        // XElement.Parse needs the HTML to be one well-formed root element and throws otherwise.
        var root = XElement.Parse(docHtml);

        foreach (var link in root.Descendants(DiagramGenerator.XHtmlNs + "a"))
        {
          // Every anchor opens in a new window and gets the diagram-link class, which overwrites
          // any class it had.
          link.SetAttributeValue("target", "_blank");
          link.SetAttributeValue("class", "diagram-link");
        }

        target.Add(root);
      }

      if (!target.HasElements)
      {
        if (target.Parent != null)
        {
          target.Remove();
        }
      }
    }

    /// <summary>
    /// Returns the number of rows added. For example, 2 guards plus 1 operation whose text splits
    /// into 2 lines gives 2 + 1 + 2 = 5. The "guards" heading div is not counted.
    /// </summary>
    private static int WriteStateContents(XElement nodeElement, IMyGraphNode node)
    {
      var returnCounter = 0;
      var behaviorHolder = FindDescendantByName(nodeElement, "state-behavior");
      if (behaviorHolder != null)
      {
        behaviorHolder.SetValue("");

        behaviorHolder.Attribute("class").Value += " DocGen Operation";

        // Operations are shown only when the property value is the literal "UseModeller".
        var showOps =
          ContentExtensions.GetPropertyValue(node.Owner, "DocGen_Profile", "UseModeller") == "UseModeller";

        if (showOps && node.Element is IMyState state)
        {
          // Guards come from the incoming transitions of the state; transitions without a guard
          // are skipped.
          var list = state.Incomings.Where(x => x.Guard != null).Select(x => x.Guard).ToList();

          if (list.Count > 0)
          {
            behaviorHolder.Add(new XElement(DiagramGenerator.XHtmlNs + "div", new XAttribute("class", "guards"), "guards"));

            foreach (var constrain in list)
            {
              behaviorHolder.Add(new XElement(DiagramGenerator.XHtmlNs + "div",
                new XAttribute("id", constrain.Identifier.Id),
                new XAttribute("class", ResourceStrings.GetResourceString(24660) + constrain.UmlType),
                ContentExtensions.HtmlEncode(constrain.Name)));
            }

            // Plain assignment works here because the counter is still 0 at this point.
            returnCounter = list.Count;
          }

          var ownedOperations = state.OwnedElements.OfType<IMyOperation>();

          foreach (var item in ownedOperations)
          {
            returnCounter++;

            var operationType = ContentExtensions.HtmlEncode(ContentExtensions.TypeString(item)) + " " +
                                ContentExtensions.HtmlEncode(item.Name);

            behaviorHolder.Add(new XElement(DiagramGenerator.XHtmlNs + "div",
              new XAttribute("id", item.Identifier.Id),
              new XAttribute("class", "verticalAlign" + item.UmlType), operationType));

            var showInDiagram =
              ContentExtensions.GetPropertyValue(item, "DocGen_Profile", "UseModeller") == "1";

            if (showInDiagram)
            {
              // SingleOrDefault throws if more than one matching tagged value exists.
              var taggedValue = item.GetTaggedValueByName("showInDiagram", "").SingleOrDefault();
              var type = taggedValue?.Value ?? "";

              // Falls back to the name of the behavior's method. The cast requires every owned
              // operation to be a behavioral feature.
              if (string.IsNullOrEmpty(type))
                type = ((IMyBehavioralFeature) item).Method?.Name ?? "";

              // Split always returns at least one item, so an empty text still produces one empty
              // operation div and adds 1 to the count.
              var operationsdata = type.Split('\n');
              var operations = operationsdata.Select(operation =>
                new XElement(DiagramGenerator.XHtmlNs + "div", new XAttribute("class", "operation"), operation)).ToList();

              if (operations.Count > 0)
              {
                returnCounter += operations.Count;

                behaviorHolder.Add(new XElement(DiagramGenerator.XHtmlNs + "div", new XAttribute("class", "operations"),
                  operations));
              }
            }
          }
        }

        if (!behaviorHolder.HasElements)
        {
          if (behaviorHolder.Parent != null)
          {
            behaviorHolder.Remove();
          }
        }
      }

      return returnCounter;
    }

    /// <summary>
    /// The list is built only when the element is an instance specification and HiddenDirection is
    /// not "MessageEndHidden". In every other case null goes to MergeIntoReplacement.
    /// </summary>
    private static void WriteInstanceSpecification(XElement nodeElement, IMyGraphNode node)
    {
      var target = FindDescendantByName(nodeElement, "message-end");

      if (target != null)
      {
        XElement result = null;
        var messageEnds = node.Element as IMyInstanceSpecification;

        if (messageEnds != null)
        {
          var hiddenDirection =
            node.GetTaggedValueByName("HiddenDirection").Select(x => x.Value).FirstOrDefault() ==
            "MessageEndHidden";

          if (!hiddenDirection)
          {
            var occurrenceSpecifications = messageEnds.OwnedElements.OfType<IMyOccurrenceSpecification>().ToList();

            if (occurrenceSpecifications.Any())
              result = CreateListSection(null, occurrenceSpecifications.Select(x => x.Name), "verticalAlignpost");
          }
        }

        MergeIntoReplacement(target, result);
      }
    }
}
