using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Common;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
using MelteBex.WeltaTro.Facade.Exceptions;
using MelteBex.WeltaTro.Facade.MyUml.ProfilesApplication;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml;
using Microsoft.Extensions.Logging;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2
{
	internal class MyUmlElement : ModelObject, IMyUmlElement, IConnectable
	{
		public override ModelType ModelType => ModelType.Uml;
		/// <summary>
		/// Subclasses may override this to remap the type. UmlTypeNoRemapping below is non-virtual
		/// and always returns the raw type.
		/// </summary>
		public virtual AllUmlTypes UmlType => IntermediateObject.GetUmlType();
		public AllUmlTypes UmlTypeNoRemapping => IntermediateObject.GetUmlType();

		public IMyUmlElement Owner
		{
			get => ParentObject as IMyUmlElement;
			// A null owner is passed through as a null identifier.
			set => Repository.SetOwner(Identifier, value is not null ? value.Identifier : null);
		}

		public IEnumerable<IMyUmlElement> OwnedElements
		{
			// Children sort by the "pos" info tag as an ordinal string, then by the numeric "pos"
			// tagged value (0 when missing or not an integer), then by identifier. The identifier
			// tie-break keeps the order repeatable when positions are equal.
			get => OwnedElementsUnordered.OrderBy(x => x.IntermediateObject.MetaInfo.GetInfoTag(@"pos"), StringComparer.Ordinal)
										 .ThenBy(x => int.TryParse(x.IntermediateObject.GetTagValue(@"pos", Values.Uml), out var pos) ? pos : 0)
										 .ThenBy(x => x.Identifier);
		}

		internal IEnumerable<MyUmlElement> OwnedElementsUnordered => ChildObjects.OfType<MyUmlElement>();

		protected MyUmlElement OwnerInternal => ParentObject as MyUmlElement;

		public IMyLiteralString CreateValueSpecification(string value, string idSuffix)
		{
			IMyLiteralString literal;
			// The id is derived from this element's identifier and the suffix, so the same suffix
			// always maps to the same id.
			var id = GuidGenerator.GetGuid((string)Identifier, idSuffix);
			literal = OwningFacade.CreateNewModelObject<IMyLiteralString>(Identifier, (Identifier)id);
			literal.Value = value;
			return literal;
		}

		internal IMyLiteralString AssignStringToValueSpecification(IMyValueSpecification valueSpecification, string value, string idSuffix)
		{
			// An existing literal is updated in place. Any other specification is deleted and
			// replaced by a new literal owned by this element.
			if (valueSpecification is IMyLiteralString)
				(valueSpecification as IMyLiteralString).Value = value;
			else
			{
				if (valueSpecification != null)
					valueSpecification.OwningFacade.DeleteModelObjects(new Identifier[] { valueSpecification.Identifier });
				valueSpecification = CreateValueSpecification(value, idSuffix);
			}

			return valueSpecification as IMyLiteralString;
		}

		internal void SetInfoTag(string key, string value)
		{
			// The intermediate object is immutable, so every change replaces it.
			IntermediateObject = IntermediateObject.WithMetaTag(key, value);
		}

		public string StereotypeString
		{
			get => GetTagsByName(Values.StereotypeString, Values.Uml)
						.Select(tag => tag.Value)
						.FirstOrDefault() ?? "";
		}

		public IMyStereotype Stereotype
		{
			// An explicit AppliedStereotype reference wins. Otherwise the first ProfileApplication
			// stereotype is used.
			get
			{
				var stereotype = GetNullableSingleReference<IMyStereotype>(Relation.AppliedStereotype);
				if (stereotype is not null)
				{
					return stereotype;
				}

				return Stereotypes.FirstOrDefault();
			}
			set
			{
				if (value is null)
				{
					// Clearing when nothing is applied is a no-op.
					if (Stereotype is null)
						return;

					Repository.DeleteReference(IntermediateObject.Identifier, Relation.AppliedStereotype, Stereotype.Identifier);
					Repository.DeleteReferences(IntermediateObject.Identifier, Relation.Stereotype);
					AddOrUpdateTaggedValue(Values.Stereotype, null);
					return;
				}

				// Setting a stereotype adds a Stereotype reference and a tag. It does not create a
				// ProfileApplication link.
				AddReference(Relation.Stereotype, value);
				AddOrUpdateTaggedValue(Values.Stereotype, value.Name);
			}

		}

		public IEnumerable<ITaggedValue> OwnedTaggedValues
		{
			get => PublicTags.Select(CreateTaggedValue);
		}

		public IEnumerable<IGrouping<IMyStereotype, ITaggedValue>> GroupedTaggedValues
		{
			get => OwnedTaggedValues.GroupBy(taggedValue => taggedValue.Stereotype);
		}

		/// <summary>
		/// Removal steps: reassign the primary stereotype if needed, drop the ProfileApplication
		/// link, clean tags and meta info, resync AppliedStereotype and the stereotype string, then
		/// drop the profile's tagged values. A null argument does nothing.
		/// </summary>
		public void RemoveStereotype(IMyStereotype stereotype)
		{
			// The local copy is captured by the lambda below, which reads IntermediateObject after
			// it may have been replaced.
			var uml = this;
			if (stereotype is null)
				return;

			// When the primary stereotype is being removed, another applied stereotype takes its
			// place. With none left, the setter receives null and clears it.
			if (Stereotype == stereotype)
			{
				Stereotype = Stereotypes.FirstOrDefault(c => c.Identifier != stereotype.Identifier);
			}

			Repository.DeleteReference(IntermediateObject.Identifier, Relation.ProfileApplication, stereotype.Identifier);

			// Only the first tag whose value equals the stereotype's qualified name is removed.
			var removeTag = IntermediateObject.Tags.FirstOrDefault(tag => tag.Value.Equals(stereotype.QualifiedName));
			if (removeTag is not null)
				IntermediateObject = IntermediateObject.DeleteTags(removeTag.Name);

			var applicable = IntermediateObject.MetaInfo.GetInfoTag(Relation.ProfileApplication);
			if (applicable is not null)
			{
				if (applicable.Equals(stereotype.Name))
				{
					// MetaInfo is rebuilt without the "appliedStereotype" key, because the
					// intermediate object is replaced rather than edited in place.
					var unapplied = IntermediateObject.MetaInfo.Keys
						.Select(key => new KeyValuePair<string, string>(key, uml.IntermediateObject.MetaInfo.GetInfoTag(key)))
						.Where(entry => !entry.Key.Equals(@"appliedStereotype"))
						.ToArray();

					var metaInfo = new MetaInfo(unapplied);

					IntermediateObject = new IntermediateObject(metaInfo,
																	IntermediateObject.Identifier,
																	IntermediateObject.PropertyBag.ToArray(),
																	IntermediateObject.Tags.ToArray());
				}
			}

			// Stereotypes is read again here, after the ProfileApplication reference was deleted,
			// so it reflects the remaining stereotypes.
			if (!Stereotypes.Any())
			{
				Repository.DeleteReferences(IntermediateObject.Identifier, Relation.AppliedStereotype);
				AddOrUpdateTaggedValue(Values.StereotypeString, @"");
			}
			else
			{
				var firstAppliedStereotype = Stereotypes.FirstOrDefault();
				if (firstAppliedStereotype != null)
				{
					// Existing AppliedStereotype references are cleared first so exactly one
					// points at the new first stereotype.
					Repository.DeleteReferences(IntermediateObject.Identifier, Relation.AppliedStereotype);
					Repository.AddReference(IntermediateObject.Identifier, Relation.AppliedStereotype, firstAppliedStereotype.Identifier);

					AddOrUpdateTaggedValue(Values.StereotypeString, firstAppliedStereotype.Name);
				}
			}

			var profileName = stereotype.QualifiedName;
			foreach (var tag in ((IMyStereotypeExt)stereotype).OwnedTags)
			{
				// Tagged values owned by the removed stereotype are named "<qualified
				// name>::<tag>".
				var taggedValuesQn = string.Format(@"{0}::{1}", profileName, tag.Name);
				RemoveTaggedValue(taggedValuesQn);
			}

			// Edits to IntermediateObject in this method are local until this call writes the
			// object back to the repository.
			Repository.AddObject(IntermediateObject);
		}

		/// <summary>
		/// Resolution order: an applicable stereotype already in the model, then a new stereotype
		/// for an unqualified name, then a "Profile::Name" definition. Names with more than one
		/// "::" fall through without any effect.
		/// </summary>
		private void AddStereotypeInternal(string stereotypeName, bool withoutV2Prefix)
		{
			var fullQualifiedStereotypeName = stereotypeName;
			var stereotype = IntermediateObject.MetaInfo.GetInfoTag(Values.StereotypeDefinition);
			var type = IntermediateObject.GetUmlType();

			var metaamodelSource = IntermediateObject.MetaInfo.GetInfoTag(Values.UmlSource);
			if (metaamodelSource == null)
				metaamodelSource = IntermediateObject.MetaInfo.GetInfoTag(@"StereotypeSource");
			var profileStereotypeSource = metaamodelSource;

			if (fullQualifiedStereotypeName == null)
				fullQualifiedStereotypeName = @"";

			// Only stereotypes directly owned by root named elements are searched, and the name
			// must match exactly.
			var availableStereotypes = OwningFacade.GetRootModelObjects()
													.OfType<IMyNamedElement>().SelectMany(element => element.OwnedElements
																									.OfType<IMyStereotype>()
																									.Where(c => c.Name == fullQualifiedStereotypeName));

			var overlay = EaSpecificTools.GetStereotypeApplicable(availableStereotypes,
																  candidate => ((IMyStereotypeExt)candidate).AppliesTo,
																  stereotype,
																  profileStereotypeSource,
																  type);
			if (overlay is not null)
			{
				ApplyStereotype(overlay);
				return;
			}

			var fullQualifiedParts = Regex.Split(fullQualifiedStereotypeName, @"::");
			if (fullQualifiedParts.Length == 1)
			{
				var profileReference = ((IModelReader)Repository).ReferenceDataRoot();
				if (profileReference == null)
				{
					throw new Exception(@"Unknown current profile reference");
				}

				// The id is derived from the name and the prefix flag. Adding the same unqualified
				// name twice yields the same id, while prefixed and unprefixed forms get different
				// ones.
				var id = GuidGenerator.GetGuid(@"FullyQualifiedStereotypeName", fullQualifiedStereotypeName, withoutV2Prefix.ToString());

				overlay = OwningFacade.CreateNewModelObject<IMyStereotype>((Identifier)"", (Identifier)id);
				if (overlay == null)
				{
					throw new FacadeElementException(
						string.Format(
							@"The referenced Stereotype '{0}' could not be loaded by weltatro. It was not found in profile definition.",
							fullQualifiedStereotypeName), IntermediateObject.Identifier, IntermediateObject.MetaInfo);
				}

				if (overlay is MyNamedElement item)
					item.IntermediateObject = item.IntermediateObject.AddOrUpdateProperty(@"ea_localid", @"profileDefintion", fullQualifiedStereotypeName);

				// The new stereotype is attached to the current profile root. Without that root
				// the method throws before creating anything.
				Repository.AddReference(overlay.Identifier, Relation.ProfileDefinition, profileReference);
				overlay.Name = fullQualifiedStereotypeName;
				((IMyStereotypeExt)overlay).AppliesTo = IntermediateObject.MetaInfo.GetInfoTag(Values.UmlSource) ?? IntermediateObject.GetUmlType().ToStringFast();

				ApplyStereotype(overlay);
				return;
			}

			if (fullQualifiedParts.Length == 2)
			{
				// Two-part names look up their definition under a fixed identifier pattern built
				// from the qualified name.
				var stereotypeDefinitionId = Identifier.Create(@"Values.Stereotype." + fullQualifiedStereotypeName + @".Definition");
				var stereotypeDefinition = OwningFacade.GetModelObject(stereotypeDefinitionId) as IMyStereotype;

				if (stereotypeDefinition is not null
					&& EaSpecificTools.IsStereotypeApplicable(((IMyStereotypeExt)stereotypeDefinition).AppliesTo, stereotype, profileStereotypeSource, type))
				{
					ApplyStereotype(stereotypeDefinition);

					// Tag defaults are added only for tags not yet present, so existing values are
					// never overwritten.
					foreach (var tag in ((IMyStereotypeExt)stereotypeDefinition).OwnedTags)
					{
						var tvQualifiedName = string.Format(@"uml.{0}::{1}", fullQualifiedStereotypeName, tag.Name);
						if (OwnedTaggedValues.All(taggedValue => taggedValue.Name != tvQualifiedName))
						{
							AddOrUpdateTaggedValue(tvQualifiedName, tag.Default);
						}
					}
				}
				else
				{
					throw new FacadeElementException(
						string.Format(
							@"The StereotypeDefinition-Object '{0}' which is referenced by the analyzed stereotype is not a valid stereotype.",
							fullQualifiedStereotypeName), IntermediateObject.Identifier, IntermediateObject.MetaInfo);
				}
			}
		}

		public void AddStereotype(string stereotypeName)
		{
			// The flag is true when the name lacks the V2 prefix. It only feeds the generated
			// stereotype id.
			AddStereotypeInternal(stereotypeName, !stereotypeName.StartsWith(Values.V2Prefix, StringComparison.Ordinal));
		}

		public bool HasStereotype(string stereotypeName, StringComparison comparison = StringComparison.Ordinal)
		{
			if (GetStereotypeByName(stereotypeName, comparison).Any())
				return true;

			// Falls back to comparing names against the stored stereotype string after stripping a
			// leading profile qualifier from both.
			var name = ProfileNameWithSeparatorRegex.Replace(stereotypeName, "");
			var appliedName = ProfileNameWithSeparatorRegex.Replace(StereotypeString, "");
			return string.Equals(name, appliedName, comparison);
		}

		public bool HasStereotype(string stereotypeName, string profileName, StringComparison comparison = StringComparison.Ordinal)
		{
			if (GetStereotypeByName(stereotypeName, profileName, comparison).Any())
				return true;

			// With an empty profile name the bare stereotype name is compared against the
			// stereotype string.
			var qualifiedStereotypeName = string.IsNullOrEmpty(profileName) ? stereotypeName : string.Format(@"{0}::{1}", profileName, stereotypeName);
			return string.Equals(qualifiedStereotypeName, StereotypeString, comparison);
		}

		public IEnumerable<IMyStereotype> GetStereotypeByName(string stereotypeName, StringComparison comparison = StringComparison.Ordinal)
		{
			if (!string.IsNullOrEmpty(stereotypeName))
			{
				try
				{
					return ElementsQueries.GetStereotypesByName(this, stereotypeName, comparison);
				}
				catch
				{
					throw new FacadeElementException(
						@"The stereotype relationship could not be loaded due to an unknown error given from EA.",
						IntermediateObject.Identifier,
						IntermediateObject.MetaInfo);
				}
			}

			return Enumerable.Empty<IMyStereotype>();
		}

		public IEnumerable<IMyStereotype> GetStereotypeByName(string stereotypeName, string profileName, StringComparison comparison = StringComparison.Ordinal)
		{
			if (!string.IsNullOrEmpty(stereotypeName))
			{
				var qualifiedStereotypeName = string.IsNullOrEmpty(profileName) ? stereotypeName : string.Format(@"{0}::{1}", profileName, stereotypeName);
				try
				{
					return ElementsQueries.GetStereotypesByQualifiedName(this, qualifiedStereotypeName, comparison);
				}
				catch
				{
					throw new FacadeElementException(
						@"The stereotype relationship could not be loaded due to an unknown error given from EA.",
						IntermediateObject.Identifier,
						IntermediateObject.MetaInfo);
				}
			}

			return Enumerable.Empty<IMyStereotype>();
		}

		public IEnumerable<ITaggedValue> GetTaggedValuesByStereotype(string stereotypeName)
		{
			var profileAndStereotypeName = stereotypeName;

			return OwnedTaggedValues.Where(taggedValue => taggedValue.Stereotype.QualifiedName == profileAndStereotypeName);
		}

		/// <summary>
		/// One match means Available. More than one means the name is ambiguous and returns
		/// PropertyNotAvailable.
		/// </summary>
		public TaggedValueAvailabilityTypes HasTaggedValue(string name)
		{
			var count = GetTagsByName(name).Count();
			if (count == 0)
				return TaggedValueAvailabilityTypes.No;
			if (count == 1)
				return TaggedValueAvailabilityTypes.Once;

			return TaggedValueAvailabilityTypes.MultipleTimes;
		}

		public TaggedValueAvailabilityTypes HasTaggedValue(string name, string profileName)
		{
			var count = GetTagsByName(name, profileName).Count();
			if (count == 0)
				return TaggedValueAvailabilityTypes.No;
			if (count == 1)
				return TaggedValueAvailabilityTypes.Once;

			return TaggedValueAvailabilityTypes.MultipleTimes;
		}

		private IEnumerable<IIntermediateTag> GetTagsByName(string name)
		{
			if (!string.IsNullOrEmpty(name))
			{
				try
				{
					// Names containing "::" are matched against the full qualified tag name,
					// others against the simple name.
					if (name.Contains(@"::"))
					{
						return PublicTags.Where(tag => tag.Name == name);
					}

					return PublicTags.Where(tag => tag.SimpleName == name);
				}
				catch
				{
					throw new FacadeElementException(
						@"The stereotype Properties relationship could not be loaded due to an unknown error given from EA.",
						IntermediateObject.Identifier, IntermediateObject.MetaInfo);
				}
			}

			return Enumerable.Empty<IIntermediateTag>();
		}

		public IEnumerable<ITaggedValue> GetTaggedValueByName(string name)
		{
			return GetTagsByName(name).Select(CreateTaggedValue);
		}

		private TaggedValue CreateTaggedValue(IIntermediateTag tag)
		{
			return new TaggedValue(this, tag.Name, tag.Id);
		}

		/// <summary>
		/// Returns IntermediateTag.Empty instead of null when no tag matches.
		/// </summary>
		internal IIntermediateTag GetTagByIdentifier(string name, string id)
		{
			var tag = IntermediateObject.GetTagById(name, id);
			if (tag == null)
				tag = MelteBex.WeltaTro.Contracts.IntermediateTag.Empty;

			return tag;
		}

		/// <summary>
		/// Does nothing when no tag has this name and id.
		/// </summary>
		internal void UpdateTagByIdentifier(string name, string id, string value)
		{
			var tag = IntermediateObject.GetTagById(name, id);
			if (tag != null)
			{
				IntermediateObject = IntermediateObject.UpdateTag(tag, value);
			}
		}

		internal IEnumerable<IIntermediateTag> GetTagsByName(string name, string profileName)
		{
			if (!string.IsNullOrEmpty(name))
			{
				var qualifiedName = name;

				if (!string.IsNullOrEmpty(profileName))
				{
					// With an empty profile name, the bare name must equal the full tag name.
					qualifiedName = profileName + @"::" + name;
				}

				try
				{
					return PublicTags.Where(tag => tag.Name == qualifiedName);
				}
				catch
				{
					throw new FacadeElementException(
						@"The stereotype Properties relationship could not be loaded due to an unknown error given from EA.",
						IntermediateObject.Identifier, IntermediateObject.MetaInfo);
				}
			}

			return Enumerable.Empty<IIntermediateTag>();
		}

		public IEnumerable<ITaggedValue> GetTaggedValueByName(string name, string profileName)
		{
			return GetTagsByName(name, profileName).Select(CreateTaggedValue);
		}

		/// <summary>
		/// Only the first applied stereotype gets the AppliedStereotype link and the stereotype
		/// tag. Every stereotype gets a ProfileApplication link.
		/// </summary>
		private void ApplyStereotype(IMyStereotype stereotype)
		{
			if (!HasStereotype(stereotype.QualifiedName, ""))
			{
				// Support StereotypeString only for first Stereotype
				if (!Stereotypes.Any())
				{
					Repository.AddReference(IntermediateObject.Identifier, Relation.AppliedStereotype, stereotype.Identifier);
					AddOrUpdateTaggedValue(Values.Stereotype, stereotype.Name);
				}

				Repository.AddReference(IntermediateObject.Identifier, Relation.ProfileApplication,
										stereotype.Identifier);
			}

			// Re-syncs the stereotype tag with the primary stereotype whenever the two differ,
			// including when the stereotype was already applied.
			if (Stereotype != null)
			{
				if (Stereotype.Name != GetTagsByName(Values.Stereotype, Values.Uml)
										.Select(tag => tag.Value)
										.FirstOrDefault())
				{
					AddOrUpdateTaggedValue(Values.Stereotype, Stereotype.Name);
				}
			}
		}

		public void AddTaggedValues(string name, IEnumerable<string> values)
		{
			// Tags are added to a local copy and assigned once at the end. Null values are
			// skipped.
			var updatedObject = IntermediateObject;
			foreach (var intTag in values)
			{
				if (intTag != null)
				{
					// The id comes from name and value, so duplicate values produce the same id.
					var id = GuidGenerator.GetGuid(name, intTag);
					updatedObject = updatedObject.AddTag(name, intTag, id);
				}
			}

			IntermediateObject = updatedObject;
		}

		/// <summary>
		/// When a metadata object exists, its tag definition is added first. In that case a null
		/// value leaves the tag value untouched. Without metadata, null is stored as "".
		/// </summary>
		public void AddOrUpdateTaggedValue(string name, string value)
		{
			var metaId = Identifier.Create(@"Values." + name + @".Metadata");
			var tagMeta = ((IModelReader)Repository).GetObject(metaId);
			if (tagMeta != null)
			{
				IntermediateObject = IntermediateObject.AddTaggedValue(tagMeta);
			}
			else if (value == null)
			{
				value = "";
			}

			if (value != null)
			{
				IntermediateObject = IntermediateObject.AddOrUpdateTag(name, value);
			}
		}

		public void RemoveTaggedValue(string name)
		{
			IntermediateObject = IntermediateObject.DeleteTags(name);
		}

		private IEnumerable<IIntermediateTag> PublicTags
		{
			// Tags whose names start with "_" are internal and hidden from every public tag query.
			get => IntermediateObject.Tags.Where(tag => !tag.Name.StartsWith(@"_", StringComparison.Ordinal));
		}

		public IEnumerable<IConnection> Incomings
		{
			get
			{
				// Evaluated lazily. References to missing objects or non-connections are logged
				// and skipped.
				var sources = Repository.GetInReferences(IntermediateObject.Identifier, Relation.Source)
										.Select(reference => reference.Source);
				foreach (var source in sources)
				{
					var modelObject = OwningFacade.GetModelObject(source);
					if (modelObject is null)
					{
						Logger.LogWarning($"Reference '{Relation.Source}' points to missing object {source}.");
						continue;
					}

					if (modelObject is not IConnection connection)
					{
						Logger.LogWarning($"Reference '{Relation.Source}' points to object {source} of type {modelObject.GetType().Name}, which is no connection.");
						continue;
					}

					yield return connection;
				}
			}
		}

		public IEnumerable<IConnection> Outgoings
		{
			get
			{
				// Yields connections whose Target reference points at this element.
				var targets = Repository.GetInReferences(IntermediateObject.Identifier, Relation.Target)
										.Select(reference => reference.Source);
				foreach (var target in targets)
				{
					var modelObject = OwningFacade.GetModelObject(target);
					if (modelObject is null)
					{
						Logger.LogWarning($"Reference '{Relation.Target}' points to missing object {target}.");
						continue;
					}

					if (modelObject is not IConnection connection)
					{
						Logger.LogWarning($"Reference '{Relation.Target}' points to object {target} of type {modelObject.GetType().Name}, which is no connection.");
						continue;
					}

					yield return connection;
				}
			}
		}

		public IEnumerable<IConnection> Connections
		{
			// Origin references come from objects owned by a connection, so that owner is
			// resolved. Distinct drops connections found through more than one route.
			get => Incomings.Concat(Outgoings)
							.Concat(
									Repository.GetInReferences(IntermediateObject.Identifier, Relation.Origin)
												.Select(reference => Repository.GetOwner(reference.Source))
												.Select(owner => OwningFacade.GetModelObject(owner))
												.OfType<IConnection>()).Distinct();
		}

		internal static IEnumerable<IConnectionEnd> GetOwnedEnds(MyUmlElement connector)
		{
			return connector.OwnedElementsUnordered.OfType<IConnectionEnd>()
							.OfType<MyUmlElement>()
							.OrderBy(o => connector.Repository.GetOutReferences(o.Identifier, Relation.Role).Any())
							.ThenBy(o => o.Identifier)
							.OfType<IConnectionEnd>();
		}

		/// <summary>
		/// Matches a run of non-colon characters plus the first colon of a "::" separator. For
		/// example, "Prof::Block" becomes ":Block". Both sides of the comparison in HasStereotype
		/// are stripped the same way.
		/// </summary>
		private static readonly Regex ProfileNameWithSeparatorRegex = new Regex(@"(?:[^:]+(?:[:](?=[:][^:])))", RegexOptions.Compiled);

		public MyUmlElement(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		public IEnumerable<IMyStereotype> Stereotypes
		{
			get => GetOutReferences<IMyStereotype>(Relation.ProfileApplication);
		}
	}
}
