/*
 * Converts EA repository rows into UML conversion objects. It handles triggers,
 * value-specification actions, use cases, diagrams, components, comments and stereotypes, and each
 * override receives one ToUmlConversionData. Results leave in two ways: objects appended through
 * data.AddToReturn and links recorded in data.ConvertedReferences, while some overrides edit
 * data.New in place instead. Derived objects take identifiers from GuidGenerator, seeded with the
 * source identifier, which are then passed through GetExternalIdFromXRef. Convert_Stereotype is
 * the one override that can end early, through data.WithYieldBreak.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Extensions;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	public partial class ToUmlConverter : MelteBex.WeltaTro.Converters.UmlTypeConverter<ToUmlConversionData>
	{
		/// <summary>
		/// Builds a separate event object for the trigger, and the trigger row points at that
		/// object through an "event" reference.
		/// </summary>
		protected override bool Convert_Trigger(ToUmlConversionData data)
		{
			string eventId = string.Empty;
			string expression = string.Empty;
			// Only the first MofProp entry tagged "ea_guid" is scanned. In each match the "type"
			// group picks which local the "content" group fills, and a later match of the same
			// type overwrites an earlier one.
			var firstMofPropEnry = data.MofPropEntries.FirstOrDefault(_ => _.GetPropertyValueEx("Tag") == "ea_guid");
			foreach (Match match in fsp.Matches(firstMofPropEnry.GetPropertyValueEx("Value", "", string.Empty)))
			{
				var matchTag = match.Groups["type"].Value;
				var matchString = match.Groups["content"].Value;
				if (matchTag == "StereotypeEx")
				{
					eventId = matchString;
				}
				else if (matchTag == "Specification")
				{
					expression = matchString;
				}
			}
			
			// A row with an empty type but a StereotypeEx value is handled as "Trigger". For
			// example, type "" with eventId set yields a SignalEvent.
			var typeString = data.Row.GetValue("type", null)?.Trim();
			if (string.IsNullOrEmpty(typeString) && !string.IsNullOrEmpty(eventId))
			{
				typeString = "Trigger";
			}
			
			// When fsn does not contain typeString, nothing is added, yet the method still returns
			// true.
			if (fsn.Contains(typeString))
			{
				var metaInfo = new MetaInfoBuilder();

				// The seed combines the "_$Parent_" marker, the type and the trigger's own id, so
				// each trigger and type pair gets its own seed.
				var elementGuid = GuidGenerator.GetGuid("_$Parent_", typeString, data.Identifier.Id);
				var elementId = GetExternalIdFromXRef(data, elementGuid, "_$Parent_");

				var objectBuilder = new ConversionObjectBuilder(elementId, metaInfo, Options);

				// The event tags the trigger for identity, and the trigger links back to the event
				// under "event".
				data.ConvertedReferences.AddReference(objectBuilder.Identifier, data.Identifier, ReferenceType.TagForIdentity);
				data.ConvertedReferences.AddReference(data.Identifier, objectBuilder.Identifier, "event");

				objectBuilder.SetProperty("type", string.Empty);
				objectBuilder.SetProperty("body", string.Empty);
				objectBuilder.SetProperty("kind", "event");
				
				metaInfo.AddOrUpdateInfoTag(MinUmlKeys.MetaInfoType, AllEaTypes.Trigger.ToInvariantString());
				metaInfo.SetEaTable(EaTable.t_object);

				// The type chooses the UML event type and the role under which eventId is linked:
				// operation, changeTrigger, signal or timeTrigger. Change and Time also emit an
				// expression from the Specification text and may link the trigger to a
				// tagged-value target.
				if (typeString == "Call")
				{
					metaInfo.SetUmlType(AllUmlTypes.CallEvent);
					if (!string.IsNullOrEmpty(eventId))
					{
						data.ConvertedReferences.AddReference(objectBuilder.Identifier, (Identifier)eventId, "operation");
					}
				}
				else if (typeString == "Change")
				{
					metaInfo.SetUmlType(AllUmlTypes.ChangeEvent);
					data.AddToReturn(CreateOpaqueExpression(objectBuilder.Identifier, expression, new PropertyRef("changeExpression", 0), false));

					var eventTag = data.Identifier.GetTaggedValueByUnqualifiedName(SourceRepository, "changeEvent", StringComparison.Ordinal);
					if (!string.IsNullOrEmpty(eventTag))
					{
						data.ConvertedReferences.AddReference(data.Identifier, (Identifier)eventTag, "eventTarget");
					}

					if (!string.IsNullOrEmpty(eventId))
					{
						data.ConvertedReferences.AddReference(objectBuilder.Identifier, (Identifier)eventId, "changeTrigger");
					}
				}
				else if (typeString == "Trigger")
				{
					metaInfo.SetUmlType(AllUmlTypes.SignalEvent);
					if (!string.IsNullOrEmpty(eventId))
					{
						data.ConvertedReferences.AddReference(objectBuilder.Identifier, (Identifier)eventId, "signal");
					}
				}
				else if (typeString == "Time")
				{
					metaInfo.SetUmlType(AllUmlTypes.TimeEvent);
					data.AddToReturn(CreateValueExpression(objectBuilder.Identifier, expression, "when", false));

					var eventTag = data.Identifier.GetTaggedValueByUnqualifiedName(SourceRepository, "timeEvent", StringComparison.Ordinal);
					if (!string.IsNullOrEmpty(eventTag))
					{
						data.ConvertedReferences.AddReference(data.Identifier, (Identifier)eventTag, "eventTarget");
					}

					if (!string.IsNullOrEmpty(eventId))
					{
						data.ConvertedReferences.AddReference(objectBuilder.Identifier, (Identifier)eventId, "timeTrigger");
					}
				}
		
				// The event object is returned after any expression object created above.
				data.AddToReturn(objectBuilder.Object);
			}
			return true;
		}

		protected override bool Convert_ValueSpecificationAction(ToUmlConversionData data)
		{
			// Wraps the row's MofPropValue in an opaque expression placed at index 0 of the
			// action's value property.
			data.AddToReturn(CreateOpaqueExpression(data.Identifier, data.Row.GetValue(MinUmlKeys.MofPropValue, null), new PropertyRef(MinUmlKeys.ValueProperty, 0), true));

			return true;
		}

		protected override bool Convert_UseCase(ToUmlConversionData data)
		{
			if (!string.IsNullOrEmpty(data.Pdata1))
			{
				var mc = fsr.Matches(data.Pdata1);
				// Pdata1 is cleared once its matches have been taken.
				data.Pdata1 = null;
				var loop = 1;
				var operation = "";

				foreach (Match m in mc)
				{
					if (m.Length > 0)
					{
						operation = m.Groups["parameter"].Value;
						if (!string.IsNullOrEmpty(operation))
						{
							var elementId = GuidGenerator.GetGuid(loop.ToString(), data.Identifier.Id, "$Parameter_");
							var objectBuilder = this.NewObject(GetExternalIdFromXRef(data, elementId, "$Parameter_"), AllUmlTypes.ExtensionPoint);

							data.ConvertedReferences.AddReference(objectBuilder.Identifier, data.Identifier, ReferenceType.Parameter);

							objectBuilder.SetTag("position", loop.ToString(), null);
							
							objectBuilder.SetProperty(MinUmlKeys.NameProperty, operation);
							
							data.AddToReturn(objectBuilder.Object);
						}
					}

					// The counter advances for every match, including empty ones and ones without
					// a parameter, so positions can have gaps. For example, matches "", "a", "b"
					// give positions 2 and 3.
					loop++;
				}
			}

			return true;
		}

		protected override bool Convert_Diagram(ToUmlConversionData data)
		{
			// Takes the first ";"-separated Rfawatch2 entry that starts with "name=", prefix
			// included, or null if there is none.
			var name = data.Original.GetProperty(MinUmlKeys.Rfawatch2, "", null).Split(';').FirstOrDefault<string>(_ => _.StartsWith("name="));
			data.AddToReturn(CreateNameObject(data.Identifier, name));
			// Rewrites the tag without entries containing LMDTMShowOwner. For example,
			// "a;LMDTMShowOwner=1;b" becomes "a;b".
			data.New.SetTag(MinUmlKeys.Rfawatch2, string.Join(";", data.Original.GetProperty(MinUmlKeys.Rfawatch2, "", null).Split(';').Where(_ => !_.Contains("LMDTMShowOwner"))), null);

			return true;
		}

		protected override bool Convert_Component(ToUmlConversionData data)
		{
			// Stores the row's Notes, run through TextFormatter, as the BaseObjectFile property.
			data.New.SetProperty(MinUmlKeys.BaseObjectFile, TextFormatter.Format(data.Row.GetValue(MinUmlKeys.Notes, null)));

			return true;
		}

		protected override bool Convert_Comment(ToUmlConversionData data)
		{
			// Only the first TagForIdentity out-reference is used. Its target id becomes the
			// Annotates tag and is also recorded as an Annotates reference.
			var comment = data.OutReferences.FirstOrDefault(_ => _.Type == ReferenceType.TagForIdentity);
			if (comment != null)
			{
				data.New.SetTag("Annotates", comment.Target.Id, null);
				data.ConvertedReferences.AddReference(comment.Source, comment.Target, ReferenceType.Annotates);
			}

			return true;
		}
		
		protected override bool Convert_Stereotype(ToUmlConversionData data)
		{
			// If any profile reader already returns an object for this identifier, conversion ends
			// with WithYieldBreak's result and none of the properties below are set.
			foreach (var item in Profiles)
			{
				var intermediateObject = ((IModelReader)item).GetObject(data.Identifier);
				if (intermediateObject == null)
				{
					continue;
				}

				return data.WithYieldBreak();
			}

			// Otherwise the tag definitions and default applied tag are copied from the original,
			// the template and structure are cleared, and the MOF options are set to "EAStubs".
			data.New.SetProperty(MinUmlKeys.TagDefinitionList, "DP_StereotypeDef", data.Original.GetProperty(MinUmlKeys.TagDefinitionList, string.Empty, null));
			data.New.SetProperty(UmlPropertyKey.DefaultAppliedTag, data.Original.GetProperty(UmlPropertyKey.DefaultAppliedTag, string.Empty, null));
			data.New.SetProperty(MinUmlKeys.DpMOFTemplate, string.Empty);
			data.New.SetProperty(MinUmlKeys.DpCustomStructure, string.Empty);
			data.New.SetProperty(EaExporter.MofOptionsKey, "EAStubs");

			return true;
		}
	}
}
