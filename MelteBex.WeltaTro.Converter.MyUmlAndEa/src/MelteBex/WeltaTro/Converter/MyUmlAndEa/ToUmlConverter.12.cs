/*
 * Per-element handlers of the partial ToUmlConverter, each taking one ToUmlConversionData and
 * writing properties and tags onto data.New from data.Values or data.Original, registering
 * references in data.ConvertedReferences and adding extra results through data.AddToReturn. The
 * Pdata1, Pdata2 and Pdata3 slots act as shared scratch values: handlers read them, turn them into
 * tags or references, and then set them to null. Referenced identifiers are checked against
 * SourceRepository, and a missing target is recorded in ModelErrors rather than linked. Most
 * handlers return true; Convert_TimeExpression returns the result of data.WithYieldBreak(), and
 * two handlers delegate to AddTagAndReferenceOnParent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using NLog;
using AggregationKinds = MelteBex.DataModels.MyUml.Uml2.Classes.AggregationKinds;
using AllEaTypes = MelteBex.DataModels.EaDb.AllEaTypes;
using PropertyKinds = MelteBex.DataModels.MyUml.Uml2.Classes.PropertyKinds;
using PseudoState = MelteBex.DataModels.MyUml.Uml2.StateMachines.PseudoState;
using PseudoStateKinds = MelteBex.DataModels.MyUml.Uml2.StateMachines.PseudoStateKinds;
using Transition = MelteBex.DataModels.MyUml.Uml2.StateMachines.Transition;
using TransitionKind = MelteBex.DataModels.MyUml.Uml2.StateMachines.TransitionKind;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
	{
		/// <summary>
		/// Fixes visibility to Public and the kind to Port, and copies normalized values. It adds
		/// tags keyed by Object_ID and a State reference. It then turns Pdata3 into a Lower
		/// reference and Pdata1 into a PortType reference.
		/// </summary>
		protected override bool Convert_Port(ToUmlConversionData data)
		{
			data.New.SetProperty(nameof (Port.Visibility), "Public");
			data.New.SetProperty("PropertyKind", "EA_Format", PropertyKinds.Port.ToInvariantString());
			data.New.SetProperty(nameof (Port.Aggregation), EaValue.Normalize(data.Values.Get(nameof (Port.Aggregation))));
			data.New.SetProperty("IsDerived", EaValue.Normalize(data.Values.Get("IsDerived")));
			data.AddToReturn(AddTags(data.Identifier, data.Values.Get("Object_ID"), new TagMetaType("Tag", 0), true));
			data.New.SetProperty(nameof (Port.IsBehavior), EaValue.Normalize(data.Values.Get(nameof (Port.IsBehavior), "[1..1]")));
			data.New.SetProperty(nameof (Port.Multiplicity), EaValue.Normalize(data.Values.Get(nameof (Port.Multiplicity), "[1..1]")));
			data.New.SetProperty(nameof (Port.IsConjugate), EaValue.Normalize(data.Values.Get(nameof (Port.IsConjugate), "[1..1]")));
			data.New.SetProperty("IsService", EaValue.Normalize(data.Values.Get("IsService")));
			data.AddToReturn(AddReference(data.Original.Object, nameof (PseudoState.State), data.Identifier));


			// The identifier survives only in this local, because Pdata3 is cleared as soon as it
			// is read.
			string identifier = data.Pdata3;
			data.Pdata3 = null;
			
			if (!string.IsNullOrEmpty(identifier))
			{
                // A missing target records an error and adds no Lower reference, so the rewrite
                // below only sees a Lower reference that was already present.
                if (SourceRepository.GetObject((Identifier)identifier) == null) 
					ModelErrors.Add(data.Identifier, new MissingReferenceErrorInfo(nameof(Port.Lower), identifier));
				else
					data.ConvertedReferences.AddReference(data.Identifier, (Identifier)identifier, nameof(Port.Lower));
			}

            // Only the first Lower reference is handled, whether it was added just above or was
            // already there. It is replaced by a Type tag holding the target id and a
            // TypedLowerValueLink reference to the same target.
            if (data.ConvertedReferences.FirstOrDefault(r => r.Cause == nameof(Port.Lower)) is { } lower)
            {
                data.ConvertedReferences.Remove(lower);
                data.New.SetTag("Type", lower.Target.Id);
                data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, lower.Target, nameof(Port.TypedLowerValueLink)));
            }

			string value = data.Pdata1;
			data.Pdata1 = null;

			if (!string.IsNullOrEmpty(value))
			{
				if (SourceRepository.GetObject((Identifier)value) == null) 
					ModelErrors.Add(data.Identifier, new MissingReferenceErrorInfo("PortType", value));
				else
					data.ConvertedReferences.AddReference(data.Identifier, (Identifier)value, "PortType");
			}
			else if (string.IsNullOrEmpty(data.Original.GetProperty("Type", "")))
			{
				data.ConvertedReferences.RemoveAll(r=>r.Cause=="Type");
			}
			
			return true;
		}
		
		/// <summary>
		/// Fills defaults only for objects whose MetaInfo is flagged by VirtualObjects. Other
		/// primitive types get nothing set, yet still report success.
		/// </summary>
		protected override bool Convert_PrimitiveType(ToUmlConversionData data)
		{
			if (VirtualObjects.IsFlagged(data.Original.Object.MetaInfo))
			{
				data.New.SetProperty(nameof (PrimitiveType.Name), data.Original.GetProperty(nameof (PrimitiveType.Name)));
				data.New.SetProperty("Default", string.Empty);
				data.New.SetProperty("Bounds", "[1..*]");
				data.New.SetProperty(nameof (PrimitiveType.Multiplicity), "[0..1]");
				data.New.SetTagAsIs("JavaLibrary", bool.TrueString);
			}
			return true;
		}

		/// <summary>
		/// Sets the base values from data.Original first. For operation parameters, attributes and
		/// connectors, PropertyKind, Type and Multiplicity are then overwritten with values taken
		/// from data.Values.
		/// </summary>
		protected override bool Convert_Property(ToUmlConversionData data)
		{
			MergeTags(data, "NamespacePackage", "Tag", setType: true);
			data.New.SetProperty("Aggregation", EaValue.ToAggregation(data.Original.GetProperty("Aggregation")));
			data.New.SetProperty(nameof (PrimitiveType.Multiplicity), EaValue.Normalize(data.Original.GetProperty(nameof (PrimitiveType.Multiplicity))));
			data.New.SetProperty("Type", EaValue.Normalize(data.Original.GetProperty("Type")));
			data.New.SetProperty("PropertyKind", "EA_Format", PropertyKinds.Attribute.ToInvariantString());
			data.New.SetProperty("DefaultValue", EaValue.Normalize(data.Values.Get("Default", "[1..1]")));
			if (data.ObjectType == "EA_OperationParameter" || data.ObjectType == "EA_Attribute" || data.ObjectType == "EA_Connector")
			{
				data.New.SetProperty("PropertyKind", "EA_Format", EaValue.ToPropertyKind(data.ObjectType));
                if (data.ObjectType == "EA_OperationParameter")
                {
                    // The target of the existing TypeLink out-reference becomes the TypeLink tag,
                    // or an empty string when there is none. A new TypeLink reference to Pdata1 is
                    // added. SingleOrDefault expects at most one such out-reference.
                    if (!string.IsNullOrEmpty(data.Pdata1))
                    {
                        IntermediateReference link = data.OutReferences.WithCause("TypeLink").SingleOrDefault();
						string value;
						if (link != null)
						{
							value = link.Target.Id;
							// In case the Operationparameter has already the correct Link to the EA_Classifier.
							// The old one has to be removed.
                            if (data.ConvertedReferences.Contains(link))
                            {
                                data.ConvertedReferences.Remove(link);
                            }
                        }
						else value = string.Empty;
                        
                        data.New.SetTag("TypeLink", value);
                        data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, (Identifier)data.Pdata1, "TypeLink"));
                    }
					var classifierId = data.Pdata3;
                    if (!string.IsNullOrEmpty(classifierId))
                    {
                        // The Owner tag is set even when the classifier is missing; in that case
                        // only an error is recorded.
                        if (SourceRepository.GetObject((Identifier)classifierId) == null)
                        {
                            ModelErrors.Add(data.Identifier, new MissingReferenceErrorInfo("Owner", classifierId));
                        }

                        data.New.SetTag("Owner", classifierId);
                    }

                    data.Pdata3 = null;
					data.Pdata1 = null;
					AggregationKinds res = AggregationKinds.None;
                    // Parsing ignores case, and the result replaces the Aggregation that was set
                    // earlier from data.Original.
                    Enum.TryParse(data.Values.Get("Aggregation", "AggregationKind_None"), true, out res);
					data.New.SetProperty("Aggregation", res.ToInvariantString());
                }
				data.New.SetTag("ClassifierObjectType", EaValue.Normalize(data.Values.Get("ClassifierObjectType", "[1..1]")));
				data.AddToReturn(AddTags(data.Identifier, data.Values.Get("Attribute_ID"), new TagMetaType("Tag", 0), true));
				data.New.SetProperty("Type", EaValue.Normalize(data.Values.Get("Type", "[1..1]")));
				data.New.SetProperty(nameof (PrimitiveType.Multiplicity), EaValue.Normalize(data.Values.Get(nameof (PrimitiveType.Multiplicity), "[1..1]")));
				data.AddToReturn(AddReference(data.Original.Object, nameof (PseudoState.State), data.Identifier));
            }
			else if (data.Type == AllEaTypes.Parameter)
			{
				data.New.SetProperty("Classifier", EaValue.Normalize(data.Values.Get("Classifier")));
			}
			return true;
		}

		/// <summary>
		/// Maps the EA type to a pseudostate kind. Any type not listed in the switch keeps Initial.
		/// </summary>
		protected override bool Convert_Pseudostate(ToUmlConversionData data)
		{
			PseudoStateKinds kind = PseudoStateKinds.Initial;
			switch (data.Type)
			{
				case AllEaTypes.StateEntry:
					kind = PseudoStateKinds.Entry;
					break;
				case AllEaTypes.ShallowHistoryState:
					kind = PseudoStateKinds.ShallowHistory;
					break;
				case AllEaTypes.StateExit:
					kind = PseudoStateKinds.Exit;
					break;
				case AllEaTypes.Choice:
					kind = PseudoStateKinds.Choice;
					break;
				case AllEaTypes.DeepHistoryState:
					kind = PseudoStateKinds.DeepHistory;
					break;
				case AllEaTypes.JoinNode:
					kind = PseudoStateKinds.Join;
					break;
				case AllEaTypes.Junction:
					kind = PseudoStateKinds.Junction;
					break;
				case AllEaTypes.ForkNode:
					kind = PseudoStateKinds.Fork;
					// A fork node whose Maintype is uml:ActivityPartition is written as a Join
					// with a Horizontal PartitionKind tag instead of a Fork.
					if (data.Original.GetMetaInfo("Maintype") == "uml:ActivityPartition")
					{
						kind = PseudoStateKinds.Join;
						data.New.SetTag("PartitionKind", "Horizontal");
					}
					break;
				case AllEaTypes.DecisionPoint:
					kind = PseudoStateKinds.Conditional;
					break;
			}
			data.New.SetProperty(nameof (PseudoState.Kind), kind.ToInvariantString());
			return true;
		}

		protected override bool Convert_Reception(ToUmlConversionData data)
		{
			// spec is a semicolon-separated list of key=value pairs. A missing spec defaults to
			// "", which splits into one empty entry and yields no link.
			string[] args = data.Original.GetProperty("spec", "").Split(new char[1]
			{
				';'
			});
			data.New.SetProperty(nameof (Reception.Specification), EaValue.Normalize(data.Original.GetProperty(nameof (Reception.Specification))));
			// Example: spec "A=1;OperationLink=X42" gives value "X42" and an OperationLink
			// reference. With no OperationLink entry, FirstOrDefault gives null, the ?. yields
			// null, and nothing is added.
			string value = (
				from a in args
				where a.StartsWith("OperationLink=")
				select a).FirstOrDefault()?.Substring("OperationLink=".Length);
			if (!string.IsNullOrEmpty(value))
			{
				data.ConvertedReferences.AddReference(data.Identifier, (Identifier)value, "OperationLink");
			}
			return true;
		}

		protected override bool Convert_ReadIsClassifiedObjectAction(ToUmlConversionData data)
		{
			data.New.SetProperty(nameof (ReadIsClassifiedObjectAction.Classifier), EaValue.Normalize(data.Values.Get(nameof (ReadIsClassifiedObjectAction.Classifier))));
			return true;
		}

		/// <summary>
		/// Realizations are handled entirely by the shared AddTagAndReferenceOnParent.
		/// </summary>
		protected override bool Convert_Realization(ToUmlConversionData data)
		{
			return AddTagAndReferenceOnParent(data);
		}

		protected override bool Convert_RemoveVariableValueAction(ToUmlConversionData data)
		{
			data.New.SetProperty(nameof (RemoveVariableValueAction.RemoveAt), EaValue.Normalize(data.Values.Get("RemoveAt")));
			return true;
		}

		protected override bool Convert_RemoveStructuralFeatureValueAction(ToUmlConversionData data)
		{
			data.New.SetProperty(nameof (RemoveStructuralFeatureValueAction.RemoveAt), EaValue.Normalize(data.Values.Get("RemoveAt")));
			return true;
		}

		protected override bool Convert_SequenceNode(ToUmlConversionData data)
		{
			return true;
		}

		protected override bool Convert_State(ToUmlConversionData data)
		{
			// Pdata1 and Pdata2 are cleared only when they hold the literal "SubmachineState";
			// other values are left in place.
			if (data.Pdata1 == "SubmachineState")
			{
				data.Pdata1 = null;
			}
			if (data.Pdata2 == "SubmachineState")
			{
				data.Pdata2 = null;
			}
			return true;
		}

		protected override bool Convert_StructuredActivityNode(ToUmlConversionData data)
		{
			// Same rule as for states: only the literal "StructuredNodeType" in Pdata1 is cleared.
			if (data.Pdata1 == "StructuredNodeType") data.Pdata1 = null;
			data.New.SetProperty(nameof (StructuredActivityNode.Mode), data.Values.Get("Mode"));
			return true;
		}

		protected override bool Convert_TemplateBinding(ToUmlConversionData data)
		{
			return AddTagAndReferenceOnParent(data);
		}

		protected override bool Convert_TimeExpression(ToUmlConversionData data)
		{
			// Success is whatever WithYieldBreak reports; no properties are set here.
			return data.WithYieldBreak();
		}

		protected override bool Convert_Transition(ToUmlConversionData data)
		{
			// The default covers a missing Kind, and the check below also covers a Kind that is
			// present but empty. Both end up as External.
			string value = data.Values.Get("Kind", TransitionKind.External.ToInvariantString());
			if (string.IsNullOrEmpty(value))
			{
				value = TransitionKind.External.ToInvariantString();
			}
			data.New.SetProperty(nameof (Transition.Kind), value);
			// RIN_2 defaults to "1" when absent. DiagramIndex falls back to an empty string when
			// Pdata2 is null.
			data.New.SetProperty("Rectilinear", "EA_Format", EaValue.Normalize(data.Values.Get("RIN_2", "1")));
			data.New.SetProperty("DiagramIndex", "EA_Format", data.Pdata2 ?? "");
			data.Pdata2 = null;
			// The Event tag is written only when no Event reference was converted already. Pdata3
			// is cleared afterwards either way.
			if (!data.ConvertedReferences.Any((IntermediateReference r) => r.Cause == "Event"))
			{
                if (!string.IsNullOrEmpty(data.Pdata3))
                {
                    data.New.SetTag("Event", data.Pdata3);
                }
			}
			data.Pdata3 = null;
			// Likewise, the Trigger tag from Pdata1 is written only when no Trigger ids are
			// present, and Pdata1 is always cleared.
			if (!data.ConvertedReferences.GetIds("Trigger").Any() && !string.IsNullOrEmpty(data.Pdata1))
			{
				data.New.SetTag("Trigger", data.Pdata1);
			}
			data.Pdata1 = null;
			return true;
		}
	}
}
