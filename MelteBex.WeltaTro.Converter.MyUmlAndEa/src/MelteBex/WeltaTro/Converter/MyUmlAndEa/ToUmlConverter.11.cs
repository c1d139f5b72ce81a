/*
 * Per-element-type hooks that copy selected values from the source element (data.Original and
 * data.PropertyValues) onto the UML object being built (data.New), each returning true. Several
 * hooks also edit data.ConvertedReferences, adding, renaming or replacing references keyed by the
 * element's Identifier. Some ask SourceRepository for owners, owned objects and outgoing
 * references, and use them to pick the resulting UML type, such as turning a fork into a
 * pseudostate or a state invariant into a message. Child objects are either passed on through
 * data.AddToReturn or kept in per-behavior dictionaries on data so they are handled with their
 * interaction.
 */
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructures;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

	public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
	{
		/// <summary>
		/// Convert ExpansionRegion
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_ExpansionRegion(ToUmlConversionData data)
		{
			// The source value goes through ResolvePropertyValue with this element's identifier;
			// when the source has no value, the invariant string of ExpansionKind.Iterative is
			// passed as the fallback.
			data.New.SetProperty(global::nwb.egl(64238), ResolvePropertyValue(data.Identifier, data.PropertyValues.GetValue(global::nwb.egl(64229), ExpansionKind.Iterative.ToInvariantString())));
			return true;
		}
		/// <summary>
		/// Convert Extension
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_Extension(ToUmlConversionData data)
		{
			data.New.SetProperty(global::nwb.egl(64216), EaValueConverter.ToUml(data.PropertyValues.GetValue(global::nwb.egl(64213))));
			return true;
		}
		/// <summary>
		/// Convert ForkNode
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_ForkNode(ToUmlConversionData data)
		{
			bool isPseudoState = false;
			// Only the first matching incoming reference is used; if there is none, the whole
			// block is skipped and the element keeps the type it already has.
			var sourceOfFlow = data.InReferences.MetaInfoOrDefault(global::nwb.egl(64206)).FirstOrDefault();
			if (sourceOfFlow != null)
			{
				// The activity is found as the owner of the flow's source, not as the owner of
				// this node.
				var parentActivity = SourceRepository.GetObject(SourceRepository.GetOwner(sourceOfFlow));
				if (parentActivity != null)
				{
					var typeOfFlow = parentActivity.MetaInfo?.GetInfoTag(global::nwb.egl(64187));
					if (!string.IsNullOrEmpty(typeOfFlow)) //we can simply modify the converted object by setting an apropriate MetaInfo entry 
					{
						if (typeOfFlow.Equals(global::nwb.egl(64182), System.StringComparison.OrdinalIgnoreCase))
						{
							isPseudoState = true;
							// Changing the UML type in the builder's meta info makes the same
							// converted object a pseudostate, so no new object is created.
							data.New.ObjectBuilder.MetaInfo.SetUmlType(AllUmlTypes.Pseudostate);
						}
					}
				}

				// This counts incoming references of a second meta-info name; two or more are
				// treated as a branching node in both branches below.
				int targetReferences = data.InReferences.MetaInfoOrDefault(global::nwb.egl(64163)).Count();
				if (isPseudoState)
				{
					// Join is the default; a matching meta-info value on the original gives
					// Junction (and adds a tag), otherwise two or more counted references give
					// Fork. For example, three references and no match give Fork, while one
					// reference and no match stays Join.
					PseudoStateKinds pseudoStateKind = PseudoStateKinds.Join;
					if (data.Original.GetMetaInfo(global::nwb.egl(64152)) == global::nwb.egl(64158))
					{
						pseudoStateKind = PseudoStateKinds.Junction;
						data.New.SetTag(global::nwb.egl(64144), global::nwb.egl(64133), null);
					}
					else if (targetReferences >= 2)
					{
						pseudoStateKind = PseudoStateKinds.Fork;
					}
					data.New.SetProperty(global::nwb.egl(64120), pseudoStateKind.ToInvariantString());
				}
				else if (targetReferences >= 2)
				{
					// Outside the pseudostate case the type becomes ForkNode only with two or more
					// counted references; with zero or one the earlier type is kept.
					data.New.ObjectBuilder.MetaInfo.SetUmlType(AllUmlTypes.ForkNode);
				}
			}
			return true;
		}
		/// <summary>
		/// Convert Generalization
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_Generalization(ToUmlConversionData data)
		{
			ConvertGeneralization(data);
			return true;
		}
		/// <summary>
		/// Convert Interaction
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_Interaction(ToUmlConversionData data)
		{
			// Contained parameters are not returned; each is wrapped in a ConversionObjectBuilder
			// using Options and stored by its Id, so a later parameter with the same Id replaces
			// the earlier one.
			foreach (var childObject in GetContainedObjects(data.Identifier, data.XRefEntries))
			{
				// Children that are not intermediate objects cannot be checked for their UML type
				// and are returned unchanged.
				var intElement = childObject as IIntermediateObject;
				if (intElement != null)
				{
					if (intElement.GetUmlType() == AllUmlTypes.Parameter)
					{
						data.InteractionParametersByBehavior[intElement.Identifier.Id] = new ConversionObjectBuilder(intElement.ToBuilder(), Options); //handle this as part of the interaction object
					}
					else
					{
						data.AddToReturn(childObject);
					}
				}
				else
				{
					data.AddToReturn(childObject);
				}
			}
			return true;
		}
		/// <summary>
		/// Convert InteractionUse
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_InteractionUse(ToUmlConversionData data)
		{
			// Same split as for interactions, but contained arguments are stored as plain builders
			// without the ConversionObjectBuilder wrapper.
			foreach (var childObject in GetContainedInteractionUseObjects(data.Identifier, data.XRefEntries))
			{
				var intElement = childObject as IIntermediateObject;
				if (intElement != null)
				{
					if (intElement.GetUmlType() == AllUmlTypes.Argument)
					{
						data.InteractionUseArgumentsByBehavior[intElement.Identifier.Id] = intElement.ToBuilder(); //handle this as part of the interaction object
					}
					else
					{
						data.AddToReturn(childObject);
					}
				}
				else
				{
					data.AddToReturn(childObject);
				}
			}
			return true;
		}
		/// <summary>
		/// Convert StateInvariant
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_StateInvariant(ToUmlConversionData data)
		{
			// Only when the original's meta info matches this value is the type switched to
			// Message; otherwise the state invariant keeps its type.
			if (data.Original.GetMetaInfo(global::nwb.egl(64127)) == global::nwb.egl(64117))
			{
				data.New.SetUmlType(AllUmlTypes.Message);
			}
			return true;
		}
		/// <summary>
		/// Convert InstanceSpecification
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_InstanceSpecification(ToUmlConversionData data)
		{
			// The matches are copied into a list first because the loop adds to and removes from
			// ConvertedReferences while it runs.
			var iReferencesDuplicate = data.ConvertedReferences
				.Where(x => x.Name == global::nwb.egl(66424))
				.ToList();
			foreach (var reference in iReferencesDuplicate)
			{
				// Each match is renamed: a reference with the same source and target is added
				// under the new name, then the old one is removed.
				data.ConvertedReferences.AddReference(reference.Source,reference.Target,global::nwb.egl(64119));
				data.ConvertedReferences.Remove(reference);
			}
			return true;
		}
		/// <summary>
		/// Convert a classifier - its type depends on the role it is used in and the elements it references
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_Lifeline(ToUmlConversionData data)
		{
			// The port check runs after the classifier conversion, so it sees data.Type as it
			// stands once Convert_Classifier has finished.
			Convert_Classifier(data);
			if (data.Type == AllUmlTypes.Port)
			{
				ConvertPort(data);
			}
			return true;
		}
		/// <summary>
		/// Convert LoopNode
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_LoopNode(ToUmlConversionData data)
		{
			data.New.SetProperty(global::nwb.egl(64096), EaValueConverter.ToUml(data.PropertyValues.GetValue(global::nwb.egl(64094))));
			return true;
		}
		/// <summary>
		/// Convert NamedElement
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_NamedElement(ToUmlConversionData data)
		{
			// The same key is read from the original and written to the new object after value
			// conversion.
			data.New.SetProperty(global::nwb.egl(64076), EaValueConverter.ToUml(data.Original.GetProperty(global::nwb.egl(64076))));
			// A missing stereotype is passed as an empty string, not null.
			ConvertStereotype(data, data.Original.GetProperty(global::nwb.egl(64069), string.Empty), null);
			data.New.SetProperty(global::nwb.egl(64062), global::nwb.egl(64052), data.Original.GetProperty(global::nwb.egl(64062)));
			return true;

		}
		/// <summary>
		/// Convert ObjectFlow
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_ObjectFlow(ToUmlConversionData data)
		{
			data.Pdata2 = null;

			// The trailing true is passed through to ConvertValueSpecification, as in the
			// parameter conversion.
			ConvertValueSpecification(data, global::nwb.egl(64023), global::nwb.egl(64012), true);
			data.New.SetProperty(global::nwb.egl(64047), EaValueConverter.ToUml(data.PropertyValues.GetValue(global::nwb.egl(64027))));
			data.New.SetProperty(global::nwb.egl(64002), EaValueConverter.ToUml(data.PropertyValues.GetValue(global::nwb.egl(64499))));
			return true;
		}
		/// <summary>
		/// Convert ObjectNode
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_ObjectNode(ToUmlConversionData data)
		{
			data.New.SetProperty(global::nwb.egl(64480), EaValueConverter.ToUml(data.PropertyValues.GetValue(global::nwb.egl(64478))));
			// Unlike the line above, this value is copied as is, without EaValueConverter.
			data.New.SetProperty(global::nwb.egl(64460), data.PropertyValues.GetValue(global::nwb.egl(64455)));
			return true;
		}
		/// <summary>
		/// Convert OpaqueAction
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_OpaqueAction(ToUmlConversionData data)
		{
			var constraint = data.PropertyValues.Entries.FirstOrDefault(x => x.GetName() == global::nwb.egl(66787));
			// A tag is added when the first matching entry's value is null or empty; the body
			// property below is set in every case.
			if (string.IsNullOrEmpty(constraint.Value))
			{
				data.New.SetTag(global::nwb.egl(64446), global::nwb.egl(64422), null);
			}
			data.New.SetProperty(global::nwb.egl(64413), data.PropertyValues.GetValue(global::nwb.egl(64400)));
			return true;
		}
		/// <summary>
		/// Convert an operation
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_Operation(ToUmlConversionData data)
		{
			// Both variables read the same property, so foundGuid is that text when it parses as a
			// GUID and empty otherwise.
			string targetGuid = data.Original.GetProperty(global::nwb.egl(64393), "");
			string foundGuid = System.Guid.TryParse(targetGuid, out _) ? targetGuid : string.Empty;
			string targetGlobalGuid = data.Original.GetProperty(global::nwb.egl(64393), "");

			// A GUID text becomes a converted reference from this operation to that identifier;
			// any other non-empty text is kept only as a tag.
			if (!string.IsNullOrEmpty(foundGuid))
			{
				data.ConvertedReferences.AddReference(data.Identifier, (Identifier)foundGuid, global::nwb.egl(64387));
			}
			else if (!string.IsNullOrEmpty(targetGlobalGuid))
			{
				data.New.SetTag(global::nwb.egl(64363), targetGlobalGuid);
			}

			// Owner references are added only for owners whose source type is Class or Interface,
			// and only for the recognized operation kinds; other kinds add nothing.
			var ownerIdentifier = SourceRepository.GetOwner(data.Identifier);
			if (ownerIdentifier != default)
			{
				var ownerObject = SourceRepository.GetObject(ownerIdentifier);
				if (ownerObject != default && (ownerObject.GetEaType() == AllEaTypes.Class || ownerObject.GetEaType() == AllEaTypes.Interface))
				{
					string operationKind = data.Original.GetProperty(global::nwb.egl(64343), string.Empty);
					if (operationKind == global::nwb.egl(64330))
					{
						// These references point from the owner to the operation, and each kind
						// adds one reference under its own name.
						data.ConvertedReferences.AddReference(ownerIdentifier, data.Identifier, global::nwb.egl(64309));
					}
					else if (operationKind == global::nwb.egl(64320) || operationKind == global::nwb.egl(64325))
					{
						data.ConvertedReferences.AddReference(ownerIdentifier, data.Identifier, global::nwb.egl(64302));
					}
					else if (operationKind == global::nwb.egl(64318))
					{
						data.ConvertedReferences.AddReference(ownerIdentifier, data.Identifier, global::nwb.egl(64294));
					}
				}
			}
			// A missing source property falls back to the default value, which is then converted
			// like a real value.
			data.New.SetTag(global::nwb.egl(64272), EaValueConverter.ToUml(data.Original.GetProperty(global::nwb.egl(64272), global::nwb.egl(64268))), null);
			// Each pair holds the target tag name first and the source property name second; both
			// use the same default as the line above.
			foreach (var pdata in new[]
			         {
				         new[] { global::nwb.egl(64258), global::nwb.egl(64763) },
				         new[] { global::nwb.egl(64766), global::nwb.egl(64758) },
			         })
			{
				data.New.SetTag(pdata[0], EaValueConverter.ToUml(data.Original.GetProperty(pdata[1], global::nwb.egl(64268))), null);
			}
			return true;
		}
		/// <summary>
		/// Convert a package
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_Package(ToUmlConversionData data)
		{
			data.New.SetProperty(global::nwb.egl(64748), data.PropertyValues.GetValue(global::nwb.egl(64748)));
			return true;
		}
		/// <summary>
		/// Convert a parameter
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_Parameter(ToUmlConversionData data)
		{
			// Two parameter-type references, each at index 0, are converted, and both results are
			// added to the returned objects.
			data.AddToReturn(ConvertParameterType(data.Identifier, data.PropertyValues.GetValue(global::nwb.egl(64736)), new ParameterTypeReference(global::nwb.egl(64742), 0), true));
			data.AddToReturn(ConvertParameterType(data.Identifier, data.PropertyValues.GetValue(global::nwb.egl(64653)), new ParameterTypeReference(global::nwb.egl(64643), 0), true));
			data.New.SetProperty(global::nwb.egl(64723), EaValueConverter.ToUml(data.PropertyValues.GetValue(global::nwb.egl(64717))));
			data.New.SetProperty(global::nwb.egl(64667), EaValueConverter.ToUml(data.PropertyValues.GetValue(global::nwb.egl(64658))));
			ConvertValueSpecification(data, global::nwb.egl(64711), global::nwb.egl(64703), true);
			data.New.SetProperty(global::nwb.egl(64682), data.Original.GetProperty(global::nwb.egl(64676)));
			return true;
		}
		/// <summary>
		/// Convert Pin
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		protected override bool Convert_Pin(ToUmlConversionData data)
		{
			data.Pdata1 = null;
			data.New.SetProperty(global::nwb.egl(64636), data.PropertyValues.GetValue(global::nwb.egl(64619)));
			data.New.SetProperty(global::nwb.egl(64607), EaValueConverter.ToUml(data.PropertyValues.GetValue(global::nwb.egl(64585))));

			// The default of the lookup equals one of the accepted values, so a pin without this
			// custom property still passes the check and has the property copied.
			string queue = data.Identifier.GetCustomPropertyValue(global::nwb.egl(64579), global::nwb.egl(64601), SourceRepository);
			if (queue == global::nwb.egl(64601) || queue == global::nwb.egl(64582))
			{
				data.New.SetProperty(global::nwb.egl(64579), data.PropertyValues.GetValue(global::nwb.egl(64579)));
			}
			// The object built by ConvertPin_GetRef is returned together with the pin.
			data.AddToReturn(ConvertPin_GetRef(data.Original.Object, global::nwb.egl(64575), data.Identifier));
			string baseId = data.PropertyValues.GetValue(global::nwb.egl(64554));
			if (!string.IsNullOrEmpty(baseId))
			{
				data.New.SetTag(global::nwb.egl(64550), baseId, null);
			}
			Identifier parentIdentifier = SourceRepository.GetOwner(data.Identifier);
			// For the owner's type the lookup default is empty, which matches neither accepted
			// value, so an owner without the property skips this block.
			if (parentIdentifier != null)
			{
				string parentObjectType = parentIdentifier.GetCustomPropertyValue(global::nwb.egl(64579), string.Empty, SourceRepository);

				if (parentObjectType == global::nwb.egl(64521) || parentObjectType == global::nwb.egl(64519))
				{
					// References of this name from the pin are always removed here; they come back
					// below only when a substitute is found.
					string typeId = data.Original.GetProperty(global::nwb.egl(65010));
					data.ConvertedReferences.RemoveAll(x => x.Source == data.Identifier && x.Name == global::nwb.egl(65006));
					string substitutedBy = string.Empty;

					// The first outgoing reference target in the source repository is taken as the
					// referenced parent; if there is none, parentObject is expected to be null and
					// the later branches are skipped.
					var parentReferenced = SourceRepository.GetOutReferences(data.Identifier, global::nwb.egl(65003)).Select(x => x.Target).FirstOrDefault();
					var parentObject = SourceRepository.GetObject(parentReferenced);
					// When the original has a type id, any existing reference of this name is
					// replaced by one pointing at that id, so at most one remains from this step.
					if (!string.IsNullOrEmpty(typeId))
					{
						data.ConvertedReferences.RemoveAll(x => x.Source == data.Identifier && x.Name == global::nwb.egl(65003));
						data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, (Identifier)typeId, global::nwb.egl(65003)));
					}

					if (parentObject != null)
					{
						var objectType = parentObject.GetEaType();
						// Only ObjectType and CallAction parents become the substitute; any other
						// type leaves substitutedBy empty.
						switch (objectType)
						{
							case AllEaTypes.ObjectType:
							case AllEaTypes.CallAction:
								substitutedBy = parentObject.Identifier.Id;
								break;
						}
					}
					// A substitute gives a reference from the pin to it; otherwise a known parent
					// plus a type id is kept only as a tag holding the parent's Id.
					if (!string.IsNullOrEmpty(substitutedBy))
					{
						data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, (Identifier)substitutedBy, global::nwb.egl(65006)));
					}
					else if (parentObject != null && !string.IsNullOrEmpty(typeId))
					{
						data.New.SetTag(global::nwb.egl(64984), parentObject.Identifier.Id, null);
					}
				}
			}
			return true;
		}
	}
