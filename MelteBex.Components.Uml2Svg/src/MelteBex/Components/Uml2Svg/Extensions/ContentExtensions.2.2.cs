/*
 * Builds the display text for diagram graph nodes: a label assembled from an import prefix,
 * operator, alias or name, classifier, represented element, signal, redefinition and type parts,
 * plus helpers for opaque action bodies, action kind names, call-operation labels and pin labels.
 * Name is the core. XLabelString falls back to Name and wraps the result in an XHTML div, and
 * NameDecoration repeats the type-equals-name check that Name uses. Model text is HTML-encoded
 * before any <wbr/> or <br/> markup is inserted, so those tags stay markup.
 */
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using System.Linq;
using System.Text;
using System.Xml.Linq;
#pragma warning disable 1591

namespace MelteBex.Components.Uml2Svg.Extensions
{
	public static partial class ContentExtensions
	{
		/// <summary>
		/// The name of this graph node.
		/// </summary>
		public static string Name(this IMyGraphNode graphNode)
		{
			var umlType = ((IMyNamedElementExt)graphNode.Element).UmlType;
			// The graph node's own owner is the diagram, while the element's owner is used below
			// for the import prefix.
			IMyDiagram diagram = ((IMyNamedElement)graphNode).Owner as IMyDiagram;
            IMyNamedElement owner = graphNode.Element.Owner;
            var diagramType = diagram.DiagramType;
            StringBuilder sb = new StringBuilder();
			// Lifelines and interactions count as lifelines only on sequence and communication
			// diagrams.
			bool isLifeLine = umlType == AllUmlTypes.UmlLifeline;
			if (!isLifeLine && umlType == AllUmlTypes.UmlInteraction)
			{
				isLifeLine = true;
			}
			if (isLifeLine && diagramType != DiagramTypes.SequenceDiagram && diagramType != DiagramTypes.CommunicationDiagram)
			{
				isLifeLine = false;
			}
			if (isLifeLine)
			{
				// When the element belongs to an owner other than the diagram's owner and the
				// diagram highlights imports, the owner name is prefixed, e.g. "Pkg::Obj".
				if (((IModelObject)owner).Guid != ((IModelObject)((IMyNamedElement)diagram).Owner).Guid && diagram.HighlightImports)
				{
					sb.Append(owner.Name).Append("::");
				}
			}
			if (graphNode.Element is IMyCombinedFragment combinedFragment)
			{
				// Combined fragments start with the lowercased operator enum name and a space.
				sb.Append(combinedFragment.InteractionOperator.ToString().ToLower()).Append(' ');
			}
			var alias = ((IMyNamedElementExt)graphNode.Element).Alias;
			// The alias replaces the name only when the diagram's AliasNames property reads
			// "affirmative". Otherwise properties with an alias show "name::alias".
			if (!string.IsNullOrWhiteSpace(alias) && GetPropertyValue(diagram, "AliasNames", "ConvertByOmg") == "affirmative")
			{
				sb.Append(alias);
			}
			else
			{
				sb.Append(graphNode.Element.Name);
				if(umlType == AllUmlTypes.UmlProperty)
				{
					if (!string.IsNullOrWhiteSpace(alias))
					{
						sb.Append("::").Append(alias);
					}
				}
			}
			string collaborationUseType = (graphNode.Element is IMyCollaborationUse collaborationUse && collaborationUse.Type != null)
			? collaborationUse.Type.Name : string.Empty;
			// Append type string collaboration uses if any.
			if (collaborationUseType.Length > 0)
			{
				sb.Append(" : ").Append(collaborationUseType);
			}


			// Append classifier names if applicable.
			AppendClassifierText(sb, graphNode.Element);

			// Append represented element name if applicable.
			string representedName = ((IMyNamedElementExt)graphNode.Element).GetTaggedValueByName("Represented", "").Select(x => x.Value).FirstOrDefault();
			// The Represented tagged value holds a Guid resolved through the owning factory. A
			// Guid that resolves to nothing adds no text.
			if (!string.IsNullOrEmpty(representedName))
			{
				IMyNamedElement represented = graphNode.Element.OwningFactory.GetModelObjectByGuid(representedName) as IMyNamedElement;
				if (represented != null)
				{
					sb.Append(" : ").Append(represented.Name);
				}
			}

			// Append send signal action/broadcast signal action signal name
			if ((graphNode.Element as IMyBroadcastSignalAction)?.Signal != null)
			{
				sb.Append(" : ").Append(((IMyNamedElement)(graphNode.Element as IMyBroadcastSignalAction).Signal).Name);
			}

			if ((graphNode.Element as IMySendSignalAction)?.Signal != null)
			{
				sb.Append(" : ").Append(((IMyNamedElement)(graphNode.Element as IMySendSignalAction).Signal).Name);
			}
			if ((graphNode.Element as IMyCallBehaviorAction)?.Behavior != null)
			{
				// The called behavior's name is used only when nothing else has been written so
				// far.
				if (sb.Length == 0)
				{
					sb.Append(((IMyCallBehaviorAction)graphNode.Element).Behavior.Name);
				}
			}
            if (graphNode.Element is IMyPort myPort)
            {
                var redefinedPort = myPort.RedefinedPort;
                var redefinedPortName = redefinedPort?.Name;
                // The redefined port is skipped when the label already equals its name. The
                // separator is " : " on an empty label and "::" otherwise.
                if (!string.IsNullOrWhiteSpace(redefinedPortName) && sb.ToString() != redefinedPortName)
                {
                    sb.Append(sb.Length == 0 ? " : " : "::").Append(redefinedPortName);
                }
            }
            else if (graphNode.Element is IMyProperty prop)
            {
                // Several redefined property names are joined with " :: ", and blank names are
                // dropped.
                string redefinedPropName = string.Join(" :: ", prop.RedefinedProperties.Select(x => x.Name).Where(x => !string.IsNullOrWhiteSpace(x)));
                if (!string.IsNullOrWhiteSpace(redefinedPropName))
                {
                    sb.Append(sb.Length == 0 ? " : " : "::").Append(redefinedPropName);
                }
            }
            // DPType is read from the graph node itself, not its element. The value "dp_Decision"
            // suppresses every type suffix below.
            var dpType = ((IMyNamedElementExt)graphNode).GetTaggedValueByName("DPType").Select(x => x.Value).FirstOrDefault();
			if (dpType != "dp_Decision")
			{
				bool typeAppended = false;
				if (graphNode.Element is IMyTypedElement typedElement)
				{
					string typeString = TypeString(typedElement);
					if (!string.IsNullOrWhiteSpace(typeString))
					{
						// The type is omitted when it equals the element name, which is the same
						// case where NameDecoration drops its break hint.
						if (graphNode.Element.Name != typeString)
						{
							sb.Append(" : ");
							// Conjugated ports show their type with a leading "~", e.g. " :
							// ~Proto".
							if (graphNode.Element is IMyPort conjugatedPort && (conjugatedPort != null && conjugatedPort.IsConjugated))
							{
								sb.Append("~" + typeString);
							}
							else
							{
								sb.Append(typeString);
							}
							typeAppended = true;
						}
					}
				}
				// The represented classifier is the fallback only when no type was appended, and
				// it uses ':' without spaces.
				if (!typeAppended && graphNode.Element is IClassifierRepresenter r)
				{
					if (r.Represents is { } represented && !string.IsNullOrWhiteSpace(represented.Name))
					{
						sb.Append(':').Append(represented.Name);
					}
				}
			}
			// Encoding happens first so the inserted <wbr/> is not escaped. Every "::", including
			// import prefixes and redefinition separators, becomes a break opportunity.
			return HtmlEncode(sb.ToString()).Replace("::", "<wbr/>::");
		}

		/// <summary>
		/// Picks the classifier name or names by element kind. Instance specifications and
		/// components join several names with StereotypeSeparator. The result is written after
		/// StereotypeBegin only when it is non-empty.
		/// </summary>
		private static void AppendClassifierText(StringBuilder sb, IMyNamedElement element)
		{
			string st;
			if (element is IMyCreateObjectAction createObjectAction)
			{
				st = createObjectAction.Classifier?.Name;
			}
			else if (element is IMyReadExtentAction readExtentAction)
			{
				st = readExtentAction.Classifier?.Name;
			}
			else if (element is IMyReadIsClassifiedObjectAction isClassifiedObjectAction)
			{
				st = isClassifiedObjectAction.Classifier?.Name;
			}
			else if (element is IMyState myState)
			{
				st = ((IMyStateExt)myState).Classifier?.Name;
			}
			else if (element is IMyInstanceSpecification mySpec)
			{
				st = string.Join(StereotypeSeparator, mySpec.Classifiers.Select(c => c.Name));
			}
			else if (element is IMyComponent component)
			{
				st = string.Join(StereotypeSeparator, ((IMyComponentExt)component).Classifiers.Select(c => c.Name));
			}
			else
			{
				st = null;
			}

			if (!string.IsNullOrEmpty(st))
			{
				sb.Append(StereotypeBegin).Append(st);
			}
		}

		public static string GetOpaqueActionBody(this IMyGraphNode graphNode)
		{
			if (graphNode.Element is IMyOpaqueAction opaqueAction)
			{
				// Multiple body strings are joined with LineBreak and encoded as one string.
				// Non-opaque elements give null.
				return HtmlEncode(string.Join(LineBreak, opaqueAction.Bodies));
			}
			return null;
		}

		public static string GetOpaqueActionBodyDisplay(this IMyGraphNode graphNode)
		{
			// Any InformationDisplay value other than "Name" selects "BodyAndName".
			return GetPropertyValue(graphNode.Element, "InformationDisplay", "defaultValue") == "Name" ? "Name" : "BodyAndName";
		}

		public static string GetActionUmlName(this IMyGraphNode graphNode)
		{
			// The kind name is trimmed at both ends, e.g. UmlCallBehaviorAction gives
			// CallBehaviorAction and then CallBehavior.
			string val = ((IMyNamedElementExt)graphNode.Element).UmlType.ToString();
			val = val.StartsWith("Uml") ? val.Substring("Uml".Length) : val;
			val = val.Substring(0, val.Length - "Action".Length);
			return val;
		}

		public static string GetCallOperationAction_OperationName(this IMyGraphNode graphNode)
		{
			if (graphNode.Element is IMyCallOperationAction callAction)
			{
				var operation = callAction.Operation;
				// Without an operation, both the owner name and the operation name are null, and
				// string.Format renders them as empty.
				string name = operation?.Owner.Name;
				return string.Format(Resources.CallAction_OpMask,
					name == null ? null : HtmlEncode(name),
					operation?.Name == null ? null : HtmlEncode(operation.Name)
				);
			}
			return null;
		}

		public static string NameDecoration(this IMyGraphNode graphNode)
		{
			IMyNamedElement element = graphNode.Element;
			string decoration = "";
			// Only properties get a "<wbr/>" hint. It is cleared when the type is an enumeration
			// or when the type string equals the element name.
			switch (((IMyNamedElementExt)element).UmlType)
			{
				case AllUmlTypes.UmlProperty:
					decoration = "<wbr/>";
					IMyTypedElement typedElement = element as IMyTypedElement;
					if (typedElement != null)
					{
						var type = typedElement.Type;
						if (type != null && ((IMyNamedElementExt)type).UmlType == AllUmlTypes.UmlEnumeration)
						{
							decoration = "";
						}
						var typeStr = TypeString(typedElement);
						if (!string.IsNullOrWhiteSpace(typeStr) && element.Name == typeStr)
						{
							decoration = "";
						}
					}
					break;
			}
			return decoration;
		}

		public static XElement XLabelString(this IMyGraphNode graphNode)
		{
			XElement style = null;
			var str = string.Empty;
			if (graphNode.Element is IMyPin pin)
			{
				var param = ((IMyPinExt)pin).Parameter;
				if (param != null)
				{
					// A pin bound to a parameter is labelled by the parameter name, ParameterColon
					// and its type, joined through AppendIfAny.
					str = AppendIfAny(param.Name, Resources.ParameterColon, TypeString(param));
				}
				else
				{
					str = graphNode.Element.Name;

					string lower = pin.Lower;
					string upper = pin.Upper;
					// Unequal bounds use MultObject2, with an empty upper shown as "*", e.g. lower
					// "0" and upper "" give MultObject2("0", "*"). Equal non-empty bounds use
					// MultObject with lower, and equal empty bounds add nothing.
					string bounds = lower != upper
						? string.Format(Resources.MultObject2, lower, string.IsNullOrEmpty(upper) ? "*" : upper)
						: string.IsNullOrEmpty(lower) ? "" : string.Format(Resources.MultObject, lower);
					str = JoinNonEmpty(" ", str, bounds);

					// Append isControl stereotype information.
					string isControlStereotypeName = ((IMyNamedElementExt)pin).GetTaggedValueByName("isControl").Select(x => x.Value).FirstOrDefault();
					// The isControl tagged value is appended wrapped in stereotype delimiters when
					// present.
					str = JoinNonEmpty(" ", str, SurroundIfAny(isControlStereotypeName, StereotypeBegin, StereotypeEnd));
				}
			}
			// Fall back to Name
			if (str.Length == 0)
			{
				// Name's output is already encoded, so its <wbr/> hints become hard <br/> breaks
				// here, and the stereotype element is kept for the div.
				str = Name(graphNode).Replace("<wbr/>", "<br/>");
				style = XStereotype(graphNode);
			}
			else
			{
				// Pin text is raw model text, so it is encoded here to match the encoded fallback
				// branch.
				str = HtmlEncode(str);
			}


			// The leading "<br/>" and the already encoded label are parsed as markup, so the
			// breaks become elements and the entities are not escaped a second time.
			var div = XElement.Parse("<div xmlns=\"" + DiagramGenerator.XHtmlNs.NamespaceName + "\"><br/>" + str + "</div>", LoadOptions.PreserveWhitespace);
			// The stereotype element goes before the leading <br/>. When it is null, AddFirst adds
			// nothing.
			div.AddFirst(style);
			return div;
		}
	}
}
#pragma warning restore 1591
