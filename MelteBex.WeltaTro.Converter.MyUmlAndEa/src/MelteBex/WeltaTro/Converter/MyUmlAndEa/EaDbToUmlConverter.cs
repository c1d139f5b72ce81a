/*
 * Converts intermediate objects from an EA-style database model into UML conversion objects, as
 * one part of a partial converter class. The regex patterns, lookup lists and table-mapping
 * delegate are static and shared by all instances, while each instance owns a table helper built
 * over the same source repository. The methods here check whether a source table is handled, tag
 * converted objects with their object type, and copy stereotype tagged values onto intermediate
 * objects, adding references to their targets. They also shift offset ranges and return lazy
 * element sequences that call back into this converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	/// <summary>
	/// The converter is used to convert MelteBex.DataModels.EaDb to MelteBex.DataModels.MyUml.Uml2 instances.
	/// </summary>
	public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
	{
		/// <summary>
		/// Static, so one logger serves every converter instance; LogUnresolvedGuid writes its
		/// warnings through it.
		/// </summary>
		internal static ILogger Logger
		{
			get { return logger; }
			private set { logger = value; }
		}

		/// <summary>
		/// Receives this converter and its source repository, so the helper reads from the same
		/// model as the converter.
		/// </summary>
		private UmlTableConverter converterHelper;

		/// <summary>
		/// Maps a table type tag taken from an object's meta info to an EaTable value;
		/// IsEaTableSupported depends on it.
		/// </summary>
		private static Func<string, EaTable> EaTableGetter;

		private static ILogger logger;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="EaDbToUmlConverter"/> class.
		/// </summary>
		/// <param name="sourceRepository">The <see cref="IModelReader"/> which provides the source elements.</param>
		public EaDbToUmlConverter(IModelReader sourceRepository)
			: this(sourceRepository, new ConversionOptions(StringTable.ResolveString(16819), StringTable.ResolveString(16822), StringTable.ResolveString(16812)))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EaDbToUmlConverter"/> class.
		/// </summary>
		/// <param name="sourceRepository">The <see cref="IModelReader"/> which provides the source elements.</param>
		/// <param name="options">The conversion options</param>
		public EaDbToUmlConverter(IModelReader sourceRepository, ConversionOptions options)
			: base(sourceRepository, options)
		{
			// Runs after the base constructor, so SourceRepository is already set when it is
			// passed to the helper.
			converterHelper = new UmlTableConverter(this, SourceRepository);
		}

		private static readonly string[] IgnoredElementNames = { UmlObjectTypes.ArchimateConstraint, UmlObjectTypes.ArchimateValue };
		private static readonly AllUmlTypes[] relevantUmlTypes = { AllUmlTypes.Requirement };

		private static readonly Regex KeyValuePattern = new Regex(StringTable.ResolveString(16829), RegexOptions.Singleline);
		private static readonly Regex GuidPattern = new Regex(StringTable.ResolveString(16835), RegexOptions.Singleline);
		
		private static readonly Regex RowPattern = new Regex(StringTable.ResolveString(16838), RegexOptions.Singleline);
		private static readonly Regex NamePattern = new Regex(StringTable.ResolveString(16867), RegexOptions.Singleline);

		private static readonly Regex PathPattern = new Regex(StringTable.ResolveString(16897), RegexOptions.Singleline);
		private static readonly Regex TemplateRegex = new Regex(StringTable.ResolveString(16909), RegexOptions.Singleline);
		/// <summary>
		/// Anchored only at the start: a prefix such as Message must be followed directly by
		/// "GUID=" and at least one more character, so "MessageGUID=x" matches while "GUID=x" or
		/// "MessageGUID=" do not.
		/// </summary>
		public static readonly Regex TimelineStateRegex = new Regex("^(?:StateInvariant|ActionExecution|BehaviorExecution|Message|Create|Destroy|Lost|Found)GUID=.", RegexOptions.Singleline);
		private static readonly Regex InvalidCharacterPattern = new Regex(StringTable.ResolveString(16948), RegexOptions.Singleline);
		private static readonly Regex IdRangeRegex = new Regex(StringTable.ResolveString(16969), RegexOptions.Singleline);
		private static readonly Regex KeyValueRegex = new Regex(StringTable.ResolveString(17012), RegexOptions.Singleline);
		/// <summary>
		/// Not readonly, yet static initializers run in textual order, so it must stay above
		/// diagramTypeNames; moved below, the list's first entry would be null.
		/// </summary>
		private static string fallbackMetaInfo = StringTable.ResolveString(17033);
		private static readonly List<string> diagramTypeNames = new List<string> { fallbackMetaInfo, StringTable.ResolveString(17037), StringTable.ResolveString(17054), StringTable.ResolveString(17073), StringTable.ResolveString(17091) };

		private const string SignalGuidPrefix = "SignalGUID=";
		
		/// <summary>
		/// True only for the five listed tables; any other mapped table makes the object
		/// unsupported.
		/// </summary>
		private bool IsEaTableSupported(IIntermediateObject sourceObject)
		{
			var eaType = EaTableGetter(MetaInfoExtensions.GetTableTypeTag(sourceObject.MetaInfo));

			return eaType == EaTable.t_connector
			       || eaType == EaTable.t_diagram
			       || eaType == EaTable.t_object
			       || eaType == EaTable.t_package
			       || eaType == EaTable.t_xref;
		}

		/// <summary>
		/// Nothing is read until the result is enumerated; the iterator calls back into this
		/// converter for each step.
		/// </summary>
		internal IEnumerable<IIntermediateElement> EnumerateElements(IIntermediateObject sourceObject)
		{
			return new ElementIterator(-2) { Converter = this, SourceObject = sourceObject };
		}

		/// <summary>
		/// Sets the object-type tag on the converted object, or records a type mismatch instead. If
		/// the original has no object-type property and the object is not a forced root package, no
		/// tag is set.
		/// </summary>
		internal void ApplyReferenceTag(ToUmlConversionData conversionData, IConversionObject convertedObject = null, bool isRootPackage = false)
		{
			var objectTypeReference = conversionData.OutReferences
				.FirstOrDefault(reference => reference.Type == UmlReferenceTypes.ObjectType);
			// An empty default means a missing property and a blank value are handled the same
			// way.
			string elementObjectType = conversionData.Original.GetProperty(StringTable.ResolveString(18537), "", null);
			
			convertedObject ??= conversionData.New;
			IIntermediateObject objectType = null;
			if (objectTypeReference != null)
			{
				objectType = SourceRepository.GetObject(objectTypeReference.Target);
			}

			// A root package is forced when the original's own object type already equals the root
			// value.
			bool forceRootPackage = isRootPackage && elementObjectType == StringTable.ResolveString(18540);
			// Otherwise a root is still forced when its referenced object type is a package or a
			// model in EA terms.
			if (!forceRootPackage && isRootPackage && objectType != null)
			{
				var eaType = objectType.GetEaType();
				if (eaType == AllEaTypes.Package || eaType == AllEaTypes.Model)
				{
					forceRootPackage = true;
				}
			}

			if (forceRootPackage)
			{
				convertedObject.SetTag(StringTable.ResolveString(18532), StringTable.ResolveString(18540));
				return;
			}

			if (!string.IsNullOrEmpty(elementObjectType))
			{
				// With no referenced object to compare against, the original's value is trusted
				// and used as the tag.
				if (objectType is null)
				{
					convertedObject.SetTag(StringTable.ResolveString(18532), elementObjectType);
					return;
				}

				// check if intermediate object type and object type of EA are the same
				string eaObjectType = objectType.GetPropertyValue(StringTable.ResolveString(18449), StringTable.ResolveString(18452), "");
				if (elementObjectType != eaObjectType)
				{
					// objectTypeReference cannot be null here, because objectType is only loaded
					// when the reference exists. On a mismatch the tag is left unset.
					AddError(convertedObject.Identifier, new TypeMismatchErrorInfo(elementObjectType, eaObjectType, objectTypeReference.Target));
				}
				else
				{
					convertedObject.SetTag(StringTable.ResolveString(18532), elementObjectType);
				}
			}
		}

		/// <summary>
		/// Null or empty stereotypes are ignored; otherwise the entry keyed by the object
		/// identifier is overwritten, so the last call wins.
		/// </summary>
		private void SetPrimaryStereotype(ToUmlConversionData conversionData, string primaryStereotype, ConversionObjectBuilder conversionObject = null)
		{
			conversionObject ??= conversionData.New;
			
			if (!string.IsNullOrEmpty(primaryStereotype))
			{
				conversionData.PrimaryStereotypes[conversionObject.Identifier] = primaryStereotype;
				SetNameTag(conversionObject, primaryStereotype);
			}
		}

		private void SetPropertyTag(IIntermediateObject eaObject, ConversionObjectBuilder conversionObject, string kind, string subDiagramId)
		{
			// The tag key is a fixed prefix joined to kind; a missing property yields an empty tag
			// value rather than no tag.
			conversionObject.SetTag(StringTable.ResolveString(18443) + kind, eaObject.GetPropertyValue(kind, subDiagramId, ""));
		}

		/// <summary>
		/// Adds one extended tag to the intermediate object for each stereotype source. Each target
		/// that exists in the repository is also appended to associatedStereotypes as a reference.
		/// </summary>
		private void AddTaggedValues(IEnumerable<IIntermediateObject> eaStereotypes, IntermediateObjectBuilder intermediateObject, List<IntermediateReference> associatedStereotypes, IReadOnlyCollection<string> archimateConverterStereotypeBlacklist)
		{
			foreach (var source in eaStereotypes)
			{
				bool containsMarker = false;
				var stereotypeIdentifier = source.Identifier;
				var eaType = MetaInfoExtensions.GetTableTypeTag(source.MetaInfo);
				
				// Whether the table tag equals fallbackMetaInfo decides which property holds the
				// stereotype name.
				var stereotypeName = source.GetPropertyValue(eaType != fallbackMetaInfo ? StringTable.ResolveString(18480) : StringTable.ResolveString(18489), StringTable.ResolveString(18475), null);
				var fullQualifiedStereotypeName = TaggedValueGuidPrefix.GetQualifiedName(stereotypeIdentifier.Id, stereotypeName, archimateConverterStereotypeBlacklist);
				// When no qualified name resolves, the raw name is used. A name containing the
				// marker string is flagged, and any other name goes to LogUnresolvedGuid.
				if (string.IsNullOrEmpty(fullQualifiedStereotypeName))
				{
					fullQualifiedStereotypeName = stereotypeName; // if no reference is found the name is taken as before
					if (fullQualifiedStereotypeName?.Contains(StringTable.ResolveString(18478)) == true)
					{
						containsMarker = true;
					}
					else
					{
						LogUnresolvedGuid(stereotypeIdentifier, fullQualifiedStereotypeName, intermediateObject, archimateConverterStereotypeBlacklist);
					}
				}

				string value = "";
				string referenceId;
				string notes = source.GetPropertyValue(StringTable.ResolveString(18467), StringTable.ResolveString(18475), null);
				if (eaType != fallbackMetaInfo)
				{
					value = source.GetPropertyValue(StringTable.ResolveString(18653), StringTable.ResolveString(18475), "");
					referenceId = source.GetPropertyValue(StringTable.ResolveString(18643), StringTable.ResolveString(18475), null);
				}
				else
				{
					// For the fallback table, one raw value packs the reference id and the value
					// around a separator. Without a separator, the whole string becomes the
					// reference id and value stays empty. With one, the text after the first
					// separator has every leading repeat of a second string removed.
					string rawValue = source.GetPropertyValue(StringTable.ResolveString(18653), StringTable.ResolveString(18475), "");
					int separatorIndex = rawValue.IndexOf(StringTable.ResolveString(18633));
					if (separatorIndex < 0)
					{
						referenceId = rawValue;
					}
					else
					{
						referenceId = rawValue.Substring(0, separatorIndex);
						value = rawValue.Substring(separatorIndex + StringTable.ResolveString(18633).Length);
						while (value.StartsWith(StringTable.ResolveString(18626), StringComparison.Ordinal))
						{
							value = value.Substring(StringTable.ResolveString(18626).Length);
						}
					}
				}

				// For one special reference id, the two fields swap: the parsed value becomes the
				// reference id and the special string becomes the value.
				if (referenceId == StringTable.ResolveString(18684))
				{
					referenceId = value;
					value = StringTable.ResolveString(18684);
				}

				// A reference is added only when the id is non-null and resolves to an object in
				// the repository; the tag is added either way.
				if (referenceId != null && SourceRepository.GetObject((DataModels.WeltaTro.MetaData.Identifier)referenceId) != null)
				{
					associatedStereotypes.Add(new IntermediateReference(intermediateObject.Identifier, (DataModels.WeltaTro.MetaData.Identifier)referenceId, StringTable.ResolveString(18677)));
				}

				var extTag = IntermediateTagExt.Create(
					fullQualifiedStereotypeName,
					referenceId,
					stereotypeIdentifier.Id,
					notes,
					value,
					containsMarker
				);
				intermediateObject.AddTag(extTag);
			}
		}

		/// <summary>
		/// Logs only when the GUID was calculated from the name. The known stereotype names are
		/// written once each, separated by commas.
		/// </summary>
		private static void LogUnresolvedGuid(DataModels.WeltaTro.MetaData.Identifier stereotypeIdentifier, string stereotypeName, IntermediateObjectBuilder intermediateObject, IEnumerable<string> knownStereotypeNames)
		{
			if (TaggedValueGuidPrefix.IsGuidCalculated(stereotypeName, stereotypeIdentifier.Id))
			{
				Logger.LogWarning(StringTable.ResolveString(18584) + stereotypeIdentifier
					+ StringTable.ResolveString(19274) + stereotypeName
					+ StringTable.ResolveString(19268) + intermediateObject.Identifier
					+ StringTable.ResolveString(19327) + string.Join(',', knownStereotypeNames.Distinct()));
			}
		}

		/// <summary>
		/// Each ';'-separated entry must be "start:end"; entries with any other number of parts,
		/// including the empty entry after a trailing ';', are skipped. Unparsable numbers become 0
		/// because TryParse sets its out value to 0 on failure. With offsets 5 and 2, "10:20;30:40"
		/// gives starts 5 and 25 and ends 18 and 38.
		/// </summary>
		internal string AdjustOffsetRanges(string ranges, long startOffset, long endOffset)
		{
			var result = new List<string>();
			foreach (var range in ranges.Split(';'))
			{
				var parts = range.Split(':');
				if (parts.Length != 2)
					continue;

				long.TryParse(parts[0], out long start);
				long.TryParse(parts[1], out long end);
				start -= startOffset;
				end -= endOffset;
				result.Add(start.ToString() + StringTable.ResolveString(19299) + end.ToString() + StringTable.ResolveString(19301));
			}

			// The entries are concatenated with no separator, and an empty input returns an empty
			// string.
			return string.Join("", result);
		}

		/// <summary>
		/// The role is passed to the lazy sequence as its context scope; no work happens until
		/// enumeration.
		/// </summary>
		private IEnumerable<IIntermediateElement> BuildDependencyElements(DataModels.WeltaTro.MetaData.Identifier id, ICollection<IIntermediateObject> objects, AssociationRole role)
		{
			return new ElementSequence(-2) { Converter = this, Id = id, Objects = objects, ContextScope = role };
		}

		/// <summary>
		/// Lazily enumerates elements for the given objects under the owner id, calling back into
		/// this converter.
		/// </summary>
		private IEnumerable<IIntermediateElement> BuildObjectElements(DataModels.WeltaTro.MetaData.Identifier id, ICollection<IIntermediateObject> objects)
		{
			return new ElementEnumerator(-2) { Converter = this, Id = id, Objects = objects };
		}

		/// <summary>
		/// The id becomes the owner of the references the lazy iterator produces for the given
		/// objects.
		/// </summary>
		private IEnumerable<IIntermediateElement> BuildReferenceElements(DataModels.WeltaTro.MetaData.Identifier id, ICollection<IIntermediateObject> objects)
		{
			return new ReferenceIterator(-2) { Converter = this, OwnerId = id, Objects = objects };
		}
	}
}
