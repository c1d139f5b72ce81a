/*
 * Resolves stereotype objects for the EA-to-UML conversion, builds conversion objects and sets
 * name tags on them. ReadMetaInfo turns metadata into a type name, path and UML type, and both
 * lookup methods use that triple to judge whether a candidate applies. ResolveIntermediateObject
 * tries the profiles first, then the source repository by id, then references to the name, then a
 * composed identifier. The first step that yields an object wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Common;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

// ReSharper disable once CheckNamespace
namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
	{
		/// <summary>
		/// The metadata gets the requested UML type plus default table and EA type tags. Two
		/// properties start as empty strings and a third gets a fixed resolved value.
		/// </summary>
		private ConversionObjectBuilder CreateConversionObject(Identifier containerId, AllUmlTypes type)
		{
			var metaInfo = new MetaInfoBuilder();
			metaInfo.SetUmlType(type);
			MetaInfoExtensions.SetTableTypeTag(metaInfo, default(EaTable));
			metaInfo.AddOrUpdateInfoTag(StringTable.ResolveString(21291), default(AllEaTypes).ToInvariantString());

			var cob = new ConversionObjectBuilder(containerId, metaInfo, Options);
			cob.SetProperty(StringTable.ResolveString(21300), string.Empty);
			cob.SetProperty(StringTable.ResolveString(21280), string.Empty);
			cob.SetProperty(StringTable.ResolveString(21470), StringTable.ResolveString(21451));
			return cob;
		}

		private void ReadMetaInfo(IReadOnlyMetaInfo metaInf, out string ncname, out string path, out AllUmlTypes umlType)
		{
			ncname = MetaInfoExtensions.GetTableTypeTag(metaInf);
			// The Package tag takes precedence, and FullPath is read only when Package is absent.
			path = metaInf.GetInfoTag(GlobalLiterals.Package) ?? metaInf.GetInfoTag(GlobalLiterals.FullPath);
			// The UML type is trusted only for the Uml2 namespace. Any other namespace is matched
			// as Class.
			if (metaInf.GetInfoTag(GlobalLiterals.Namespace) == Namespaces.Uml2)
			{
				umlType = metaInf.GetUmlType();
				// An Enumeration is matched as a Class, so a Uml2 Enumeration yields Class.
				if (umlType == AllUmlTypes.Enumeration)
				{
					umlType = AllUmlTypes.Class;
				}
			}
			else
			{
				umlType = AllUmlTypes.Class;
			}
		}

		private IIntermediateObject? FindExistingObject(IReadOnlyMetaInfo metaInf, string ncname, out IModelView? profileView)
		{
			profileView = null;

			// An empty name returns null before any profile is searched, leaving profileView null.
			if (string.IsNullOrEmpty(ncname))
			{
				return null;
			}

			ReadMetaInfo(metaInf, out var typeName, out var path, out var umlType);

			// Profiles are searched in order, and the first one with any inbound reference wins.
			foreach (var profileStorage in Profiles)
			{
				var findings = profileStorage
					.GetInReferences((Identifier)ncname, EaDbReferenceKind.EaDbToObjectIdentifierReferenceName)
					.Select(r => ResolveSource(profileStorage, r))
					.Select(ReadSplitTags)
					.ToList();
				// Candidates are ranked by stereotype match, then applicability, then having no
				// tags. Failing all of those, the first one is taken, so a non-empty list always
				// yields a result.
				var reference = findings.FirstOrDefault(c => ContainsStereotype(c, typeName, path, umlType))
					?? findings.FirstOrDefault(c => AnyApplicable(c, typeName, path, umlType))
					?? findings.FirstOrDefault(HasNoTags)
					?? findings.FirstOrDefault();

				if (reference is not null)
				{
					profileView = profileStorage;
					return reference.TargetObject;
				}
			}

			return null;
		}

		private IIntermediateObject? ResolveIntermediateObject(IReadOnlyMetaInfo metaInf, string ncname, string stereotypeName, Identifier id, out IModelView? profileView)
		{
			ReadMetaInfo(metaInf, out var typeName, out var path, out var umlType);
			var result = FindExistingObject(metaInf, ncname, out profileView);
			if (result is not null)
			{
				return result;
			}

			var target = SourceRepository.GetObject(id);
			if (target is not null)
			{
				// The repository object is accepted only if its metadata stereotype name equals
				// either the stereotype name or the name. Its UML type must also apply to the
				// triple from ReadMetaInfo.
				var metaData = target.GetPropertyValue(GlobalLiterals.METADATA_STEREOTYPE_NAME, GlobalLiterals.EAMETADATA, string.Empty);
				if (metaData == stereotypeName || metaData == ncname)
				{
					var umlFromAssoc = target.GetPropertyValue(GlobalLiterals.EaDbUmlTypePropertyName, GlobalLiterals.EAMETADATA, string.Empty);
					if (EaSpecificTools.IsStereotypeApplicable(umlFromAssoc, typeName, path, umlType))
					{
						// We have to return the IO this way and no profile was involved so we don't specify one
						return target;
					}
				}
			}

			// Objects referencing the name are kept only when available, and the first applicable
			// one by caption is returned.
			var candidates = SourceRepository
				.GetInReferences((Identifier)ncname, StringTable.ResolveString(21437))
				.Select(GetSourceObject)
				.Where(IsObjectAvailable);
			var applicable = EaSpecificTools.GetStereotypeApplicable(candidates, ReadCaptionProperty, typeName, path, umlType);
			if (applicable is not null)
			{
				return applicable;
			}

			// This step runs only when both name and id are empty and a stereotype name is given.
			// An identifier is composed with the lowercased path, and if nothing is found, again
			// with the lowercased UML type name. A null path leaves that segment empty.
			if (string.IsNullOrEmpty(ncname) && id.IsEmpty() && !string.IsNullOrEmpty(stereotypeName))
			{
				var fallback = SourceRepository.GetObject((Identifier)$"{StringTable.ResolveString(21419)}{stereotypeName}{StringTable.ResolveString(21421)}{path?.ToLowerInvariant()}{StringTable.ResolveString(21423)}")
					?? SourceRepository.GetObject((Identifier)$"{StringTable.ResolveString(21419)}{stereotypeName}{StringTable.ResolveString(21421)}{umlType.ToStringFast().ToLowerInvariant()}{StringTable.ResolveString(21423)}");
				if (fallback is not null)
				{
					return fallback;
				}
			}

			return null;
		}

		/// <summary>
		/// The name is prefixed with a delimiter before conversion, without a target name or owner.
		/// </summary>
		private IEnumerable<IIntermediateElement> ConvertElements(ConversionObjectBuilder cob, string ncname, TagMapping? tagMapping = null) => ConvertObject(cob, DelimitedStringExtensions.PrependWithDelimiter(ncname, StringTable.ResolveString(21409), StringTable.ResolveString(21072)), string.Empty, null, false, tagMapping);

		/// <summary>
		/// The builder's New object is converted, and the elements are added to its return set. The
		/// same instance is returned so calls can be chained.
		/// </summary>
		internal ToUmlConversionData AddConvertedElements(ToUmlConversionData cob, string ncname, TagMapping? tagMapping = null)
		{
			cob.AddToReturn(ConvertObject(cob.New, DelimitedStringExtensions.PrependWithDelimiter(ncname, StringTable.ResolveString(21077), StringTable.ResolveString(21060)), string.Empty, null, false, tagMapping));
			return cob;
		}

		private void SetNameTag(ConversionObjectBuilder cob, string value)
		{
			// Associations get no simple type tag at all.
			if (cob.ObjectBuilder.GetUmlType() == AllUmlTypes.Association)
			{
				return;
			}

			var relative = cob.GetMetaInfo(GlobalLiterals.TargetPath);
			// A target path ending in the type delimiter plus the value replaces the value. For
			// example, value Foo with a target path ending in delimiter+Foo stores the whole path.
			// The comparison is ordinal and therefore case-sensitive.
			if (relative is not null && relative.EndsWith(GlobalLiterals.TypeDelimiter + value, StringComparison.Ordinal))
			{
				value = relative;
			}

			cob.SetTag(GlobalLiterals.XMISIMPLETYPE, value, null);
		}
	}
}
