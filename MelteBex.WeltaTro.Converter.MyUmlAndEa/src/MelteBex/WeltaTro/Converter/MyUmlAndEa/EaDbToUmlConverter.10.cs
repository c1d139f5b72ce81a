/*
 * Part of a converter that turns EA database objects into UML elements. Each Convert_ override
 * gets one ToUmlConversionData and writes properties and tags onto data.New, taken from
 * data.Original and from data.Context.srf lookups with fallbacks. It also records outgoing links
 * in data.ConvertedReferences. Several methods read the Pdata1, Pdata2 and Pdata3 slots and then
 * set them to null. Before a reference is added, its identifier is looked up in SourceRepository,
 * and an unknown target goes to ModelErrors instead. Every method returns true except
 * Convert_Realization, Convert_TemplateBinding and Convert_TimeExpression, which return their
 * helper's result.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Classes.ComponentInformation;
using MelteBex.DataModels.MyUml.Uml2.Classes.CompositeStructures.SimplePortSubsettingMechanism;
using MelteBex.DataModels.MyUml.Uml2.Common.StructuredClassifiers;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Common.Actions.IntermediateActions;
using MelteBex.DataModels.MyUml.Uml2.Common.Actions.BasicActions;
using MelteBex.DataModels.MyUml.Uml2.Common.BasicInformation;
using MelteBex.DataModels.MyUml.Uml2.Common.Activities;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Converters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	/// <summary>
	/// Converts elements of an EA database into UML elements.
	/// </summary>
	public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
	{
		/// <summary>
		/// Sets the port's fixed properties and emits its helper elements through AddToReturn. It
		/// then turns Pdata3 and Pdata1 into checked references and rewrites any reference that
		/// matches the context's group C predicate.
		/// </summary>
		protected override bool Convert_Port(ToUmlConversionData data)
		{
			// The context holds the conversion data so that its IsSourceOwnedGroupC and
			// IsSourceOwnedGroupD methods can be passed straight to FirstOrDefault and RemoveAll.
			var context = new ConversionContext();
			context.ConversionData = data;
			data.New.SetProperty(StringTable.ResolveString(208), StringTable.ResolveString(207), ((PropertyKinds)4).ToInvariantString(), null);
			data.New.SetProperty(StringTable.ResolveString(861), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(3914), null)));
			data.New.SetProperty(StringTable.ResolveString(136), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(130), null)));
			data.AddToReturn(CreateGuidObjectWithReference(data.Identifier, data.Context.srf(StringTable.ResolveString(45), null), new IndexedName(StringTable.ResolveString(37), 0), true));
			data.New.SetProperty(StringTable.ResolveString(238), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(157), StringTable.ResolveString(232))));
			data.New.SetProperty(StringTable.ResolveString(198), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(241), StringTable.ResolveString(232))));
			data.New.SetProperty(StringTable.ResolveString(188), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(169), StringTable.ResolveString(232))));
			data.New.SetProperty(StringTable.ResolveString(3953), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(3936), null)));
			data.AddToReturn(BuildRefElements(data.Original.Object, StringTable.ResolveString(3852), data.Identifier));
			// The slot is copied and cleared before the check, so it ends up null whether the
			// target is found, missing or empty.
			var pdata3 = data.Pdata3;
			data.Pdata3 = null;
			if (!string.IsNullOrEmpty(pdata3))
			{
				// An unknown target produces only a MissingReferenceErrorInfo and no reference, so
				// no link is added to an object the repository does not hold.
				if (this.SourceRepository.GetObject((Identifier)pdata3) == null)
				{
					this.ModelErrors.Add(data.Identifier, new MissingReferenceErrorInfo(StringTable.ResolveString(3881), pdata3));
				}
				else
				{
					data.ConvertedReferences.AddReference(data.Identifier, (Identifier)pdata3, StringTable.ResolveString(3881));
				}
			}
			// Only the first match is moved. Its target is stored as a tag and re-added under
			// another group name with the same source and target, and any further matches stay
			// unchanged.
			var possibleConnectorReference = data.ConvertedReferences.FirstOrDefault(context.IsSourceOwnedGroupC);
			if (possibleConnectorReference != null)
			{
				data.ConvertedReferences.Remove(possibleConnectorReference);
				data.New.SetTag(StringTable.ResolveString(4044), (string)possibleConnectorReference.Target);
				data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, possibleConnectorReference.Target, StringTable.ResolveString(4078)));
			}
			// Follows the same read, clear and validate pattern as Pdata3, under a different group
			// name.
			var pdata1 = data.Pdata1;
			data.Pdata1 = null;
			if (!string.IsNullOrEmpty(pdata1))
			{
				if (this.SourceRepository.GetObject((Identifier)pdata1) == null)
				{
					this.ModelErrors.Add(data.Identifier, new MissingReferenceErrorInfo(StringTable.ResolveString(4010), pdata1));
				}
				else
				{
					data.ConvertedReferences.AddReference(data.Identifier, (Identifier)pdata1, StringTable.ResolveString(4010));
				}
			}
			else
			{
				// Group D references are dropped only when Pdata1 was empty and the original has
				// no value under the same key that was set as a tag above; if either one is
				// present, they are kept.
				if (string.IsNullOrEmpty(data.Original.GetProperty(StringTable.ResolveString(4044), "")))
				{
					data.ConvertedReferences.RemoveAll(context.IsSourceOwnedGroupD);
				}
			}
			return true;
		}

		protected override bool Convert_PrimitiveType(ToUmlConversionData data)
		{
			// Only objects whose meta info is flagged as virtual get these five values. Any other
			// primitive type passes through unchanged and still returns true.
			if (MelteBex.WeltaTro.Adapter.ReadEaDB.VirtualObjects.IsFlagged(data.Original.Object.MetaInfo))
			{
				data.New.SetProperty(StringTable.ResolveString(3703), data.Original.GetProperty(StringTable.ResolveString(3703)));
				data.New.SetProperty(StringTable.ResolveString(3613), string.Empty);
				data.New.SetProperty(StringTable.ResolveString(3595), StringTable.ResolveString(3588));
				data.New.SetProperty(StringTable.ResolveString(3690), StringTable.ResolveString(3687));
				data.New.SetTagAsIs(StringTable.ResolveString(3645), StringTable.ResolveString(3628));
			}
			return true;
		}

		/// <summary>
		/// Writes the general property values first. For any object type other than the three
		/// compared below, it returns early. For those three, it overwrites the kind, aggregation
		/// and two link names already written and adds tags and helper elements.
		/// </summary>
		protected override bool Convert_Property(ToUmlConversionData data)
		{
			AddPropertyElement(data, StringTable.ResolveString(3806), StringTable.ResolveString(3791), true);
			data.New.SetProperty(StringTable.ResolveString(2378), UmlTextMapper.ResolveAggregationKind(data.Original.GetProperty(StringTable.ResolveString(2422))));
			data.New.SetProperty(StringTable.ResolveString(3732), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(3715))));
			data.New.SetProperty(StringTable.ResolveString(2309), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(2309))));
			// This kind value holds only on the early-return path. For the three special object
			// types, it is replaced by UmlTextMapper.MapPropertyKind.
			data.New.SetProperty(StringTable.ResolveString(3825), StringTable.ResolveString(3815), ((PropertyKinds)1).ToInvariantString(), null);
			data.New.SetProperty(StringTable.ResolveString(3765), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(3747), StringTable.ResolveString(2397))));
			if (data.ObjectType != StringTable.ResolveString(2324)
				&& data.ObjectType != StringTable.ResolveString(2348)
				&& data.ObjectType != StringTable.ResolveString(2511))
			{
				// On the early-return path, only EA type 15 gets this one extra property.
				if (data.Type == (AllEaTypes)15)
				{
					data.New.SetProperty(StringTable.ResolveString(2254), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(2247), null)));
				}
				return true;
			}
			data.New.SetProperty(StringTable.ResolveString(3825), StringTable.ResolveString(3815), UmlTextMapper.MapPropertyKind(data.ObjectType), null);
			if (data.ObjectType == StringTable.ResolveString(2324))
			{
				if (!string.IsNullOrEmpty(data.Pdata1))
				{
					// SingleOrDefault yields null when no out-reference has this group name and
					// throws when there are two or more.
					var association = MetaInfoExtensions.WhereGroupName(data.OutReferences, StringTable.ResolveString(2532)).SingleOrDefault();
					string navigable = string.Empty;
					if (association != null)
					{
						navigable = association.Target.Id;
						// The association's own reference is removed, and the line below adds one
						// with the same group name pointing at Pdata1 instead. The association's
						// target id survives only in the navigable tag, which is an empty string
						// when there is no association.
						if (data.ConvertedReferences.Contains(association))
						{
							data.ConvertedReferences.Remove(association);
						}
					}
					data.New.SetTag(StringTable.ResolveString(2448), navigable);
					data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, (Identifier)data.Pdata1, StringTable.ResolveString(2532)));
				}
				var possibleType = data.Pdata3;
				if (!string.IsNullOrEmpty(possibleType))
				{
					// A missing type is reported, but unlike in Convert_Port, the tag is still set
					// with the unresolved identifier.
					if (this.SourceRepository.GetObject((Identifier)possibleType) == null)
					{
						this.ModelErrors.Add(data.Identifier, new MissingReferenceErrorInfo(StringTable.ResolveString(2490), possibleType));
					}
					data.New.SetTag(StringTable.ResolveString(2490), possibleType);
				}
				// Both slots are cleared only on this branch. The other two special object types
				// keep Pdata1 and Pdata3 as they came in.
				data.Pdata3 = null;
				data.Pdata1 = null;
				AggregationKinds aggregation;
				// The TryParse result is ignored. If the text does not parse, aggregation holds
				// the enum's zero value, and that value replaces the one written near the top.
				Enum.TryParse(data.Context.srf(StringTable.ResolveString(2140), StringTable.ResolveString(2170)), true, out aggregation);
				data.New.SetProperty(StringTable.ResolveString(2378), aggregation.ToInvariantString());
			}
			// The lines from here to the end run only for the three special object types. They
			// write again the keys already set before the type check, so these later values win.
			data.New.SetTag(StringTable.ResolveString(2157), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(2157), StringTable.ResolveString(2397))));
			data.AddToReturn(CreateGuidObjectWithReference(data.Identifier, data.Context.srf(StringTable.ResolveString(2103), null), new IndexedName(StringTable.ResolveString(3791), 0), true));
			data.New.SetProperty(StringTable.ResolveString(2309), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(2264), StringTable.ResolveString(2397))));
			data.New.SetProperty(StringTable.ResolveString(3732), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(2095), StringTable.ResolveString(2397))));
			data.AddToReturn(BuildRefElements(data.Original.Object, StringTable.ResolveString(2259), data.Identifier));
			return true;
		}

		/// <summary>
		/// Maps the EA element type to a pseudostate kind, and any type not listed gets
		/// default(PseudoStateKinds). For example, EA type 62 gives kind 9.
		/// </summary>
		protected override bool Convert_Pseudostate(ToUmlConversionData data)
		{
			PseudoStateKinds kind;
			switch (data.Type)
			{
				case (AllEaTypes)22:
					kind = (PseudoStateKinds)7;
					break;
				case (AllEaTypes)42:
					kind = (PseudoStateKinds)2;
					break;
				case (AllEaTypes)56:
					kind = (PseudoStateKinds)8;
					break;
				case (AllEaTypes)62:
					kind = (PseudoStateKinds)9;
					break;
				case (AllEaTypes)77:
					kind = (PseudoStateKinds)1;
					break;
				case (AllEaTypes)87:
					kind = (PseudoStateKinds)6;
					break;
				case (AllEaTypes)124:
					kind = (PseudoStateKinds)3;
					break;
				case (AllEaTypes)137:
					kind = (PseudoStateKinds)4;
					// EA type 137 normally gives kind 4. When this meta info matches, it gives
					// kind 6, the same as EA type 87, and also gets a tag that marks the
					// difference.
					if (data.Original.GetMetaInfo(StringTable.ResolveString(2953)) == StringTable.ResolveString(2950))
					{
						kind = (PseudoStateKinds)6;
						data.New.SetTag(StringTable.ResolveString(3006), StringTable.ResolveString(2654));
					}
					break;
				case (AllEaTypes)146:
					kind = (PseudoStateKinds)10;
					break;
				default:
					kind = default(PseudoStateKinds);
					break;
			}
			// Exactly one kind is written per element, including the default for unmapped types.
			data.New.SetProperty(StringTable.ResolveString(2637), kind.ToInvariantString());
			return true;
		}

		protected override bool Convert_Reception(ToUmlConversionData data)
		{
			// A missing property gives an empty string, so Split returns a single empty entry and
			// no reference is created.
			var vals = data.Original.GetProperty(StringTable.ResolveString(5361), "").Split(';');
			data.New.SetProperty(StringTable.ResolveString(5353), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(5353))));
			// Takes the first entry accepted by the cached predicate and drops as many leading
			// characters as the string at index 5274 has. For example, with a three-character
			// prefix, the entry "abcX12" leaves "X12".
			var action = vals.FirstOrDefault(DelegateCache.Instance.StartsWithPrefixA);
			var realAction = action?.Substring(StringTable.ResolveString(5274).Length);
			// If no entry matches or nothing remains after the prefix is removed, no reference is
			// added.
			if (!string.IsNullOrEmpty(realAction))
			{
				data.ConvertedReferences.AddReference(data.Identifier, (Identifier)realAction, StringTable.ResolveString(5979));
			}
			return true;
		}

		protected override bool Convert_ReadIsClassifiedObjectAction(ToUmlConversionData data)
		{
			data.New.SetProperty(StringTable.ResolveString(6002), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(5939), null)));
			return true;
		}

		protected override bool Convert_Realization(ToUmlConversionData data)
		{
			return ConvertTemplateParameters(data);
		}

		protected override bool Convert_RemoveVariableValueAction(ToUmlConversionData data)
		{
			data.New.SetProperty(StringTable.ResolveString(6109), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(6139), null)));
			return true;
		}

		protected override bool Convert_RemoveStructuralFeatureValueAction(ToUmlConversionData data)
		{
			data.New.SetProperty(StringTable.ResolveString(6031), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(6063), null)));
			return true;
		}

		protected override bool Convert_SequenceNode(ToUmlConversionData data)
		{
			return true;
		}

		protected override bool Convert_State(ToUmlConversionData data)
		{
			// A slot holding exactly this string is cleared. Any other value, including an empty
			// one, is left alone.
			if (data.Pdata1 == StringTable.ResolveString(5712))
			{
				data.Pdata1 = null;
			}
			if (data.Pdata2 == StringTable.ResolveString(5712))
			{
				data.Pdata2 = null;
			}
			return true;
		}

		protected override bool Convert_StructuredActivityNode(ToUmlConversionData data)
		{
			var action = data.Pdata1;
			// Only this one value of Pdata1 is discarded. The property below is set in every case,
			// from the context with a null fallback.
			if (action == StringTable.ResolveString(5753))
			{
				data.Pdata1 = null;
			}
			data.New.SetProperty(StringTable.ResolveString(5755), data.Context.srf(StringTable.ResolveString(5751), null));
			return true;
		}

		protected override bool Convert_TemplateBinding(ToUmlConversionData data)
		{
			return ConvertTemplateParameters(data);
		}

		protected override bool Convert_TimeExpression(ToUmlConversionData data)
		{
			return data.WithYieldBreak();
		}

		/// <summary>
		/// Writes the transition kind and two value properties. Pdata3 and Pdata1 become tags only
		/// when no converted reference already covers them, and all three slots are cleared at the
		/// end.
		/// </summary>
		protected override bool Convert_Transition(ToUmlConversionData data)
		{
			var filter = new SourceFilterThree();
			filter.ConversionData = data;
			var kind = data.Context.srf(StringTable.ResolveString(5731), default(TransitionKind).ToInvariantString());
			// srf already receives the default kind as its fallback, but an empty result is
			// replaced here as well, so the kind property is never empty.
			if (string.IsNullOrEmpty(kind))
			{
				kind = default(TransitionKind).ToInvariantString();
			}
			data.New.SetProperty(StringTable.ResolveString(5734), kind);
			data.New.SetProperty(StringTable.ResolveString(5661), StringTable.ResolveString(5633), UmlTextMapper.NormalizeLinkName(data.Context.srf(StringTable.ResolveString(5688), StringTable.ResolveString(5683))), null);
			var pdata2 = data.Pdata2;
			// A null Pdata2 is written as an empty string rather than null.
			data.New.SetProperty(StringTable.ResolveString(5685), StringTable.ResolveString(5633), pdata2 ?? "", null);
			data.Pdata2 = null;
			// Pdata3 becomes a tag only when no converted reference matches the filter's group E
			// predicate. The slot is cleared on the next step in both cases.
			if (!data.ConvertedReferences.Any(filter.IsSourceOwnedGroupE))
			{
				if (!string.IsNullOrEmpty(data.Pdata3))
				{
					data.New.SetTag(StringTable.ResolveString(5669), data.Pdata3);
				}
			}
			data.Pdata3 = null;
			// In the same way, Pdata1 becomes a tag only when no converted reference targets the
			// group at index 5826.
			if (!MetaInfoExtensions.GetTargetIdentifiers(data.ConvertedReferences, StringTable.ResolveString(5826)).Any())
			{
				if (!string.IsNullOrEmpty(data.Pdata1))
				{
					data.New.SetTag(StringTable.ResolveString(5877), data.Pdata1);
				}
			}
			data.Pdata1 = null;
			return true;
		}
	}
}
