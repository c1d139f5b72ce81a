/*
 * Converts one object read from a source model repository into a list of intermediate elements:
 * the object rebuilt with a UML type, plus reference entries and, for some relation kinds, two end
 * shapes. GetElements fetches the root object. ConvertToIntermediateObjects picks its UML type,
 * falling back to Class, and copies the properties that type defines. It then runs FillProperties
 * once per interface of the type to turn reference-valued properties into references, and keeps
 * every remaining non-empty property as a tag. A per-call set of handled property names is shared
 * by all these steps. With the check and mapping switches on, the instance also gathers
 * unsupported types, unsupported properties and a type-to-UML mapping across calls.
 */
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Adapter.NoMagicMmsJson;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.NoMagicMmsJson.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Converter.NoMagicMmsJson
{
	public partial class ToUmlConverter : ConverterBase
	{
		private const string TrueValue = "true";
		internal const string RefPropertyName = "ref";
		internal const string OwnedPropertyName = "owned";
		internal const string OwnerPropertyName = "owner";
		internal const string AncestorPropertyName = "ancestor";
		internal const string ValueSpecificationTypeName = "ValueSpecification";
		internal const string ActivityGroupTypeName = "ActivityGroup";
		internal const string GroupOwnedEndsName = "GroupOwnedEnds";
		internal const string GroupOwnedAttributesName = "GroupOwnedAttributes";

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sourceRepository">The source repository.</param>
		public ToUmlConverter(IModelReader sourceRepository)
		{
			// Every later lookup (GetObject, GetOutReferences, GetOwner) goes through this
			// repository.
			SourceRepository = sourceRepository;
		}

		/// <summary>
		/// Retrieves the elements for a given root element identifier.
		/// </summary>
		/// <param name="identifier">The root element identifier.</param>
		public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
		{
			var intermediateObject = SourceRepository.GetObject(identifier);
			// An unknown identifier gives an empty sequence and records no error.
			if (intermediateObject == null) return Enumerable.Empty<IIntermediateElement>();
			return ConvertToIntermediateObjects(intermediateObject);
		}

		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
		private bool m_TypeSupportCheckEnabled;
		private bool m_PropertySupportCheckEnabled;
		/// <summary>
		/// Reads true whenever PropertySupportCheckEnabled is true, so property checks imply type
		/// tracking; setting this to false has no effect while property checks stay on.
		/// </summary>
		public bool TypeSupportCheckEnabled { get => m_TypeSupportCheckEnabled || PropertySupportCheckEnabled; set => m_TypeSupportCheckEnabled = value; }
		/// <summary>
		/// These sets gather names across every conversion made with this instance, and the
		/// HashSets drop duplicates. The public getters return the live sets.
		/// </summary>
		private readonly HashSet<string> m_UnsupportedMmsTypes = new HashSet<string>();
		private readonly HashSet<string> m_UnsupportedMyUmlTypes = new HashSet<string>();
		public HashSet<string> UnsupportedMmsTypes => m_UnsupportedMmsTypes;
		public HashSet<string> UnsupportedMyUmlTypes => m_UnsupportedMyUmlTypes;
		public HashSet<string> AllMyUmlTypes => m_AllMyUmlTypes;
		private readonly HashSet<string> m_AllMyUmlTypes = new HashSet<string>();

		private void AddToUnsupportedMmsTypes(string mmsType)
		{
			UnsupportedMmsTypes.Add(mmsType);
		}

		private void AddToUnsupportedMyUmlTypes(string myUmlType)
		{
			UnsupportedMyUmlTypes.Add(myUmlType);
		}

		private void AddToAllMyUmlTypes(string myUmlType)
		{
			AllMyUmlTypes.Add(myUmlType);
		}

		private IEnumerable<IIntermediateElement> ConvertToIntermediateObjects(IIntermediateObject foundObject)
		{
			// The result starts with the object's out-references whose group name matches one
			// fixed string-table entry. They are passed through unchanged, ahead of anything built
			// below.
			var result = new List<IIntermediateElement>(SourceRepository.GetOutReferences(foundObject.Identifier).Where(t => t.GroupName == StringTable.GetString(13867)));

			var builder = new IntermediateObjectBuilder(foundObject.MetaInfo.ToBuilder(), foundObject.Identifier);
			// The returned type is what the builder now carries. Unknown triggers the Class
			// fallback, so every object is still converted.
			AllUmlTypes umlType = UmlTypeExtensions.ApplyUmlType(builder);
			if (umlType == AllUmlTypes.Unknown)
			{
				Logger.Debug(StringTable.GetString(13946) + foundObject);

				if (TypeSupportCheckEnabled)
				{
					AddToUnsupportedMmsTypes(foundObject.GetMmsType());
				}
				umlType = AllUmlTypes.Class;
				builder.ConvertToMyUmlInstanceOf(umlType);
			}

			// A type with no interface definitions is also forced to Class below. After this block
			// allInterfaces always holds the interfaces of the type the builder finally carries.
			var allInterfaces = MyUmlDefinition.GetInterfaces(umlType.ToStringFast()).Select(t => t.Name)
				.ToList(); //get all interfaces for the myuml type
			if (allInterfaces.Any() == false)
			{
				Logger.Debug(StringTable.GetString(13838) + umlType + StringTable.GetString(14032) + foundObject);
				if (TypeSupportCheckEnabled)
				{
					AddToUnsupportedMyUmlTypes(umlType.ToStringFast());
				}
				umlType = AllUmlTypes.Class;
				builder.ConvertToMyUmlInstanceOf(umlType);
				allInterfaces = MyUmlDefinition.GetInterfaces(umlType.ToStringFast()).Select(t => t.Name).ToList();
			}

			if (TypeSupportCheckEnabled)
			{
				AddToAllMyUmlTypes(umlType.ToStringFast()); //Optional, keeps track of all used types
			}

			//determin all properties that are known in the MyUml Type, this way we are aware of unsupported attributes afterwards
			var handledProps = new HashSet<string>();
			// This runs before the interface mappings. Both steps add names to handledProps, and
			// the tag pass below only sees what neither step claimed.
			MapConsideringMyUmlType(builder, foundObject, handledProps);

			// A type with several interfaces runs several FillProperties branches, and each branch
			// may append references or shapes to result.
			foreach (var umlInterface in allInterfaces)
			{
				FillProperties(foundObject, umlInterface, builder, result, handledProps);
			}

			// Map all that are still not converted
			foreach (var prop in foundObject.PropertyBag.Where(x => !handledProps.Contains(x.Name)))
			{
				// Null or empty values are dropped. The tag name is a fixed prefix plus the source
				// property name, and AddOrUpdateTag lets a repeated name overwrite the earlier
				// value.
				if (string.IsNullOrEmpty(prop.Value) == false)
				{
					builder.AddOrUpdateTag(StringTable.GetString(13977) + prop.Name, prop.Value);
				}
			}

			//Check if we have unsupported property mappings => if so track the mms type and the properties found
			if (PropertySupportCheckEnabled)
			{
				var mmsType = foundObject.GetMmsType();
				// Types already recorded as unknown were converted as Class. Their leftover
				// properties are not recorded per type.
				if (UnsupportedMmsTypes.Contains(mmsType) == false)
				{
					AddUnsupportedPropertiesByType(mmsType, foundObject.PropertyBag.Select(p => p.Name).Where(x => !
						handledProps.Contains(x)));
				}
			}

			// The converted object is appended last, after all references and shapes made for it.
			result.Add(builder.ToIntermediateObject());

			return result;
		}

		/// <summary>
		/// Marks the property handled even when it is empty, so an empty reference never turns into
		/// a tag. It returns false only for a blank value. When the target is missing,
		/// AddReferenceIfExisting records an error but this still returns true.
		/// </summary>
		private bool MapAndAddIfFound(HashSet<string> handledProps, List<IIntermediateElement> result,
			Identifier resultId, IIntermediateObject foundObject,
			string mmsRefName, string umlRefName, bool errorIfNotFound = false)
		{
			handledProps.Add(mmsRefName);

			if (GenerateMapping)
			{
				SetReferenceMapping(foundObject.GetMmsType(), umlRefName, mmsRefName);
			}

			// An absent property yields "", which takes the blank path below.
			var refId =
				foundObject.GetPropertyValue(mmsRefName, StringTable.GetString(12572), "");
			if (string.IsNullOrWhiteSpace(refId))
			{
				if (errorIfNotFound)
				{
					AddError(resultId,
						new ReferenceNotSetErrorInfo(umlRefName, mmsRefName, ErrorCode.Converter));
				}

				return false;
			}

			AddReferenceIfExisting(result, resultId, refId, umlRefName);
			return true;
		}

		/// <summary>
		/// Like MapAndAddIfFound, but the value is a comma-separated id list. For example, "a,,b"
		/// splits into ["a","b"] because empty entries are removed. Each id is checked and
		/// referenced on its own. The method returns true as soon as one id exists, even if some
		/// targets are missing.
		/// </summary>
		private bool MapMultiRefAndAddIfFound(HashSet<string> handledProps, List<IIntermediateElement> result,
			Identifier resultId, IIntermediateObject foundObject,
			string mmsRefName, string umlRefName, bool errorIfNotFound = false)
		{
			handledProps.Add(mmsRefName);
			if (GenerateMapping)
			{
				SetReferenceMapping(foundObject.GetMmsType(), umlRefName, mmsRefName);
			}

			var refId = foundObject.GetPropertyValue(mmsRefName,
				StringTable.GetString(12768), "");
			var refIds = refId?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

			if (refIds.Length == 0)
			{
				if (errorIfNotFound)
				{
					AddError(resultId, new ReferenceNotSetErrorInfo(umlRefName, mmsRefName, ErrorCode.Converter));
				}

				return false;
			}

			foreach (var rId in refIds)
			{
				AddReferenceIfExisting(result, resultId, rId, umlRefName);
			}

			return true;
		}

		/// <summary>
		/// The target is looked up in the repository first. A missing target records a Diagnostics
		/// error and adds no reference, so references made here only point at objects the
		/// repository returned.
		/// </summary>
		private void AddReferenceIfExisting(List<IIntermediateElement> result, Identifier resultId, string targetId,
			string refName)
		{
			if (SourceRepository.GetObject((Identifier)targetId) == null)
			{
				AddError(resultId,
					new MissingReferenceErrorInfo(Category.Diagnostics, refName, targetId));
			}
			else
			{
				result.Add(new IntermediateReference(resultId, (Identifier)targetId, refName));
			}
		}

		/// <summary>
		/// Builds up to two end shapes for a relation, one for each non-empty end id. Each shape
		/// identifier is generated from a fixed per-end string and the relation's identifier, so
		/// the two ends get different inputs.
		/// </summary>
		private static void AddElementToDiagram(IntermediateObjectBuilder relation, string sourceId, string targetId,
			List<IIntermediateElement> result)
		{
			var type = relation.GetUmlType();

			if (!string.IsNullOrEmpty(sourceId))
			{
				var sourceShape =
					CreateShape(AllUmlTypes.None,
						(Identifier)GuidGenerator.GetGuid(StringTable.GetString(12985), relation.Identifier.Id));
				sourceShape.MetaInfo.AddOrUpdateInfoTag(StringTable.GetString(12938), StringTable.GetString(12955));
				sourceShape.MetaInfo.AddOrUpdateInfoTag(StringTable.GetString(12958), StringTable.GetString(12955));

				// Only Association and Connector ends get the extra property set to Composite
				// aggregation.
				if (type == AllUmlTypes.Association || type == AllUmlTypes.Connector)
				{
					sourceShape.AddOrUpdateProperty(StringTable.GetString(13175), StringTable.GetString(13122), AggregationKinds.Composite.ToInvariantString());
				}

				// Each end yields the shape object and four references from the shape: two to the
				// relation and two to the end element.
				result.Add(sourceShape.ToIntermediateObject());
				result.Add(new IntermediateReference(sourceShape.Identifier, relation.Identifier, StringTable.GetString(13133)));
				result.Add(new IntermediateReference(sourceShape.Identifier, (Identifier)sourceId, StringTable.GetString(13139)));
				result.Add(new IntermediateReference(sourceShape.Identifier, (Identifier)sourceId, StringTable.GetString(13091)));
				result.Add(new IntermediateReference(sourceShape.Identifier, relation.Identifier, StringTable.GetString(13094)));
			}

			// FillProperties passes null for an end whose target was absent or not found, so that
			// end gets no shape.
			if (!string.IsNullOrEmpty(targetId))
			{
				var targetShape = CreateShape(AllUmlTypes.None,
					(Identifier)GuidGenerator.GetGuid(StringTable.GetString(13118), relation.Identifier.Id));
				targetShape.MetaInfo.AddOrUpdateInfoTag(StringTable.GetString(12938), StringTable.GetString(12955));
				targetShape.MetaInfo.AddOrUpdateInfoTag(StringTable.GetString(12958), StringTable.GetString(12955));

				if (type == AllUmlTypes.Association || type == AllUmlTypes.Connector)
				{
					targetShape.AddOrUpdateProperty(StringTable.GetString(13175), StringTable.GetString(13122), AggregationKinds.Composite.ToInvariantString());
				}

				// Only the target end gets this extra property. Its last reference at 268 also
				// uses a different name from the source end's last one.
				targetShape.AddOrUpdateProperty(StringTable.GetString(13075), StringTable.GetString(13087), StringTable.GetString(12955));

				result.Add(targetShape.ToIntermediateObject());
				result.Add(new IntermediateReference(targetShape.Identifier, relation.Identifier, StringTable.GetString(13133)));
				result.Add(new IntermediateReference(targetShape.Identifier, (Identifier)targetId, StringTable.GetString(13139)));
				result.Add(new IntermediateReference(targetShape.Identifier, (Identifier)targetId, StringTable.GetString(13091)));
				result.Add(new IntermediateReference(targetShape.Identifier, relation.Identifier, StringTable.GetString(13285)));
			}
		}

		public bool PropertySupportCheckEnabled { get => m_PropertySupportCheckEnabled; set => m_PropertySupportCheckEnabled = value; }

		/// <summary>
		/// Keyed by property name. Each value lists the source types for which that property is
		/// left out of the unsupported-property report.
		/// </summary>
		private static Dictionary<string, HashSet<string>> s_DeprecatedFromPackageToClass = new Dictionary<string, HashSet<string>>
		{
			{
				StringTable.GetString(6803),
				new HashSet<string> { StringTable.GetString(7009) }
			},
			{
				StringTable.GetString(7017),
				new HashSet<string> { StringTable.GetString(7027),
									  StringTable.GetString(7038),
									  StringTable.GetString(6981)
				}
			},
			{
				StringTable.GetString(6988),
				new HashSet<string> { StringTable.GetString(6997) }
			},
		};

		/// <summary>
		/// Gets or creates the set for the type, then unions in the names that pass the filter. The
		/// filter drops fixed names, two fixed suffixes, and a property listed in
		/// s_DeprecatedFromPackageToClass for this exact source type, so such a property is still
		/// reported for other types.
		/// </summary>
		private void AddUnsupportedPropertiesByType(string mmsType, IEnumerable<string> unsupportedProperties)
		{
			if (!unsupportedPropertiesByProperty.TryGetValue(mmsType, out HashSet<string> unsupportedPropertiesForMmsType))
			{
				unsupportedPropertiesForMmsType = new HashSet<string>();
				unsupportedPropertiesByProperty.Add(mmsType, unsupportedPropertiesForMmsType);
			}

			unsupportedPropertiesForMmsType.UnionWith(unsupportedProperties.Where(x => x != StringTable.GetString(13960)
				&& !x.EndsWith(StringTable.GetString(14202))
				&& !x.EndsWith(StringTable.GetString(14207))
				&& !(s_DeprecatedFromPackageToClass.TryGetValue(x, out HashSet<string> s) && s.Contains(mmsType))
				&& x != StringTable.GetString(14126)
				&& x != StringTable.GetString(14094)
				&& x != StringTable.GetString(14322)
				&& x != StringTable.GetString(14302)));
		}

		/// <summary>
		/// Inverts the per-type map into one line per property, listing every source type that
		/// reported it. Lines are sorted by property, then by type. For example, {A:{p,q}, B:{p}}
		/// gives "p" with A and B, then "q" with A.
		/// </summary>
		public string UnsupportedPropertiesByPropertyToString(Func<string, bool> propertyFilter)
		{
			var sb = new System.Text.StringBuilder();
			var groupedUnsupportedMmsPropertiesByMmsType = unsupportedPropertiesByProperty
								   .Where(kvp => kvp.Value?.Count > 0)
								   .SelectMany(kvp => kvp.Value.Select(v => new { Prop = v, MmsType = kvp.Key }))
								   .OrderBy(v => v.Prop)
								   .ThenBy(v => v.MmsType)
								   .GroupBy(v => v.Prop);

			foreach (var unsupportedProp in groupedUnsupportedMmsPropertiesByMmsType)
			{
				sb.Append(unsupportedProp.Key).Append(StringTable.GetString(13309));

				foreach (var mmsType in unsupportedProp)
				{
					sb.Append(mmsType.MmsType).Append(StringTable.GetString(13249));
				}

				sb.AppendLine();
			}
			return sb.ToString();
		}

		/// <summary>
		/// Writes one line per source type, ordered by type name, followed by the properties that
		/// pass propertyFilter in default string order. A type whose properties are all filtered
		/// out still gets a line holding only its name.
		/// </summary>
		public string UnsupportedPropertiesByMmsTypeToString(Func<string, bool> propertyFilter)
		{
			var sb = new System.Text.StringBuilder();

			var groupedUnsupportedMmsPropertiesByMmsType = unsupportedPropertiesByProperty
																   .OrderBy(kvp => kvp.Key)
																   .Where(kvp => kvp.Value?.Count > 0);
			foreach (var mmsType in groupedUnsupportedMmsPropertiesByMmsType)
			{
				sb.Append(mmsType.Key).Append(StringTable.GetString(13250));

				foreach (var unsupportedProp in mmsType.Value.Where(propertyFilter).OrderBy(x => x))
				{
					sb.Append(unsupportedProp).Append(StringTable.GetString(13254));
				}

				sb.AppendLine();
			}
			return sb.ToString();
		}
		#region Mapping
		/// <summary>
		/// When false, none of the mapping helpers below write to mappingsByMmsType. The
		/// handled-property bookkeeping still runs.
		/// </summary>
		public bool GenerateMapping { get; set; } = false;
		/// <summary>
		/// Keyed by source type. Each set holds the property names reported unsupported for that
		/// type.
		/// </summary>
		internal Dictionary<string, HashSet<string>> unsupportedPropertiesByProperty = new Dictionary<string, HashSet<string>>();

		internal Dictionary<string, MappingEntry> mappingsByMmsType = new Dictionary<string, MappingEntry>();

		/// <summary>
		/// First registration wins. A later call for the same source type keeps the UML type
		/// recorded first.
		/// </summary>
		private void AddMmsTypeToMyUmlMapping(string mmsType, string myUmlType)
		{
			if (mappingsByMmsType.ContainsKey(mmsType)) return;
			mappingsByMmsType.Add(mmsType, new MappingEntry(mmsType, myUmlType));
		}
		/// <summary>
		/// A type seen here before it was registered gets an entry with a fixed placeholder UML
		/// name. AddMmsTypeToMyUmlMapping will not replace it later. Writing the same source
		/// property name again overwrites the stored path.
		/// </summary>
		private void SetMyUmlPathAndMmsName(string mmsType, string myUmlType, string mmsName)
		{
			if (!mappingsByMmsType.TryGetValue(mmsType, out MappingEntry mappingForType))
			{
				mappingForType = new MappingEntry(mmsType, StringTable.GetString(13271));
				mappingsByMmsType.Add(mmsType, mappingForType);
			}

			mappingForType.PropertyMappings[mmsName] = myUmlType;
		}

		private void SetReferenceMapping(string mmsType, string umlRefName, string mmsRefName)
		{
			// The stored path is a fixed prefix plus the UML reference name.
			SetMyUmlPathAndMmsName(mmsType, StringTable.GetString(13233) + umlRefName, mmsRefName);
		}

		/// <summary>
		/// Used for mms => myUml exclusive mapping generation
		/// </summary>
		private void AddDerivedToMmsName(HashSet<string> handledProps, IIntermediateObject sourceElement, string mmsName, string umlTypeName = ValueSpecificationTypeName)
		{
			// The name is marked handled whatever GenerateMapping says. The property then never
			// becomes a tag, although no value is copied from it.
			handledProps.Add(mmsName);
			if (GenerateMapping)
			{
				SetMyUmlPathAndMmsName(sourceElement.GetMmsType(), StringTable.GetString(13186) + umlTypeName, mmsName);
			}
		}

		/// <summary>
		/// Used for mms => myUml exclusive mapping generation
		/// </summary>
		private void AddUmlPropToMmsName(HashSet<string> handledProps, IIntermediateObject source, string mmsName, string umlPath = "")
		{
			// As in AddDerivedToMmsName, the property is claimed without copying its value. The
			// stored path is a fixed prefix plus umlPath, which may be empty.
			handledProps.Add(mmsName);
			if (GenerateMapping)
			{
				SetMyUmlPathAndMmsName(source.GetMmsType(), StringTable.GetString(13209) + umlPath, mmsName);
			}
		}
		#endregion

		/// <summary>
		/// Creates a builder with the given identifier and converts it to the given type. The
		/// callers here pass None.
		/// </summary>
		private static IntermediateObjectBuilder CreateShape(AllUmlTypes relationClass, Identifier id)
		{
			var nodeShape = new IntermediateObjectBuilder(id);
			nodeShape.ConvertToMyUmlInstanceOf(relationClass);

			return nodeShape;
		}

		#region Property Mapping
		/// <summary>
		/// For each property definition of the current UML type, GetCapitalizedValue finds a
		/// matching source property and its name. A found name is always marked handled. Its value
		/// is copied only when non-empty, so an empty match is neither set nor kept as a tag.
		/// </summary>
		private void MapConsideringMyUmlType(IntermediateObjectBuilder builder, IIntermediateObject foundObject, HashSet<string> handledProps)
		{
			var mmsType = foundObject.GetMmsType();
			string currentType = builder.GetUmlType().ToStringFast();

			if (GenerateMapping)
			{
				AddMmsTypeToMyUmlMapping(mmsType, currentType);
			}

			foreach (ValuePropertyDefinition prop in MyUmlDefinition.GetPropertyDefinitions(currentType, false))
			{
				string foundMmsValue = PropertyValueHelper.GetCapitalizedValue(prop, mmsType, foundObject, out string foundMmsName);

				if (!string.IsNullOrEmpty(foundMmsName))
				{
					if (!string.IsNullOrEmpty(foundMmsValue))
					{
						builder.AddOrUpdateProperty(prop.BagName, prop.Namespace, foundMmsValue);
					}
					handledProps.Add(foundMmsName);
					if (GenerateMapping)
					{
						SetMyUmlPathAndMmsName(mmsType, prop.Namespace + StringTable.GetString(15464) + prop.BagName, foundMmsName);
					}
				}
			}
		}

		/// <summary>
		/// The special content's own mapping is not in the sources (its names are in the string
		/// table); the value the caller marks handled is kept as a tag, as unmapped values are.
		/// </summary>
		private static void MapSpecialContent(IntermediateObjectBuilder builder, IIntermediateObject foundObject, List<IIntermediateElement> result)
		{
			var content = foundObject.GetPropertyValue(StringTable.GetString(10202), StringTable.GetString(9609), "");
			if (!string.IsNullOrEmpty(content)) builder.AddOrUpdateTag(StringTable.GetString(13977) + StringTable.GetString(10202), content);
		}

		/// <summary>
		/// The local helpers resolve string-table ids, test the interface against any of several
		/// ids, and bind the common arguments. MapMulti always reports a missing reference. The
		/// else-if chain means at most one branch runs per interface, the first match winning.
		/// </summary>
		private void FillProperties(IIntermediateObject foundObject, string umlInterface, IntermediateObjectBuilder builder,
			List<IIntermediateElement> result, HashSet<string> handledProps)
		{
			string Text(int id) => StringTable.GetString(id);
			bool Is(params int[] ids) => ids.Any(id => umlInterface == Text(id));
			void MapSingle(int mmsId, int umlId, bool errorIfNotFound) =>
				MapAndAddIfFound(handledProps, result, builder.Identifier, foundObject, Text(mmsId), Text(umlId), errorIfNotFound);
			void MapMulti(int mmsId, int umlId) =>
				MapMultiRefAndAddIfFound(handledProps, result, builder.Identifier, foundObject, Text(mmsId), Text(umlId), true);

			try
			{
				var mmsType = foundObject.GetMmsType();

				// Six source types are skipped. For the rest, each end is checked on its own. A
				// missing property records a not-set error, and an end id whose object does not
				// exist records a missing-reference error and is nulled, so AddElementToDiagram
				// draws only the ends that resolved.
				if (Is(15534))
				{
					if (mmsType != Text(9494) && mmsType != Text(9696) && mmsType != Text(9676) &&
						mmsType != Text(9695) && mmsType != Text(9641) && mmsType != Text(9655))
					{
						var sourcePropertyName = GetSourceReferenceName(mmsType);
						var sourceId = foundObject.GetPropertyValue(sourcePropertyName, Text(9609), "");
						if (string.IsNullOrEmpty(sourceId))
						{
							AddError(builder.Identifier, new ReferenceNotSetErrorInfo(Text(9624), sourcePropertyName, ErrorCode.Converter));
						}
						else if (SourceRepository.GetObject((Identifier)sourceId) == null)
						{
							AddError(builder.Identifier, new MissingReferenceErrorInfo(Category.Diagnostics, Text(9624), sourceId));
							sourceId = null;
						}

						var targetPropertyName = GetTargetReferenceName(mmsType);
						var targetId = foundObject.GetPropertyValue(targetPropertyName, Text(9609), "");
						if (string.IsNullOrEmpty(targetId))
						{
							AddError(builder.Identifier, new ReferenceNotSetErrorInfo(Text(9836), targetPropertyName, ErrorCode.Converter));
						}
						else if (SourceRepository.GetObject((Identifier)targetId) == null)
						{
							AddError(builder.Identifier, new MissingReferenceErrorInfo(Category.Diagnostics, Text(9836), targetId));
							targetId = null;
						}

						AddElementToDiagram(builder, sourceId, targetId, result);
					}
				}
				else if (Is(15495))
				{
					// Here the two ends become plain references instead of shapes, with errors
					// reported when either is blank.
					MapAndAddIfFound(handledProps, result, builder.Identifier, foundObject, GetSourceReferenceName(mmsType), Text(9624), true);
					MapAndAddIfFound(handledProps, result, builder.Identifier, foundObject, GetTargetReferenceName(mmsType), Text(9836), true);
				}
				else if (Is(15626))
				{
					MapSingle(9845, 9853, true);
				}
				else if (Is(15983))
				{
					MapSingle(9797, 9821, true);
				}
				else if (Is(15919))
				{
					MapSingle(9775, 9728, true);
					MapSingle(9886, 10087, true);
					MapSingle(9745, 9756, true);
					MapMulti(9905, 9879);
					MapMulti(10092, 10111);
					AddUmlPropToMmsName(handledProps, foundObject, Text(9936), "Classifier");
				}
				else if (Is(16247))
				{
					AddUmlPropToMmsName(handledProps, foundObject, Text(10060), "Classifier");
					AddUmlPropToMmsName(handledProps, foundObject, Text(10075), Text(10022));
				}
				else if (Is(16178))
				{
					MapSingle(10036, 9984, true);
				}
				else if (Is(15883))
				{
					AddUmlPropToMmsName(handledProps, foundObject, Text(9936), "Classifier");
				}
				else if (Is(14435))
				{
					MapSingle(10005, 10014, true);
				}
				else if (Is(15844))
				{
					MapSpecialContent(builder, foundObject, result);
					AddDerivedToMmsName(handledProps, foundObject, Text(10223), Text(10178));
					handledProps.Add(Text(10202));
				}
				else if (Is(15512))
				{
					MapMulti(10153, 10169);
				}
				else if (Is(14427))
				{
					MapMulti(10127, 8290);
				}
				else if (Is(16159))
				{
					MapSingle(8311, 8318, true);
				}
				else if (Is(14341, 14530))
				{
					MapMulti(8261, 8283);
				}
				else if (Is(14664))
				{
					MapSingle(8231, 8240, true);
				}
				else if (Is(14841))
				{
					MapSingle(8251, 8209, true);
					MapSingle(8421, 8428, true);
				}
				else if (Is(14921))
				{
					MapSingle(8251, 8443, true);
				}
				else if (Is(15868))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(8396), Text(8415));
				}
				else if (Is(15055))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(8368), Text(8322));
				}
				else if (Is(14809))
				{
					MapSingle(8345, 8318, true);
				}
				else if (Is(15117))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(8565), AllUmlTypes.Property.ToStringFast());
				}
				else if (Is(15259))
				{
					MapMulti(8522, 8497);
				}
				else if (Is(14942))
				{
					MapMulti(8448, 8457);
					// After the forward references, the first two ids also get a reference
					// pointing back at this object, each under its own name. Any further ids get
					// none. These back references are added without an existence check.
					var ids = foundObject.GetPropertyValue(Text(8448), Text(9609), "")?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					if (ids?.Length > 0)
					{
						result.Add(new IntermediateReference((Identifier)ids[0], builder.Identifier, Text(8468)));
					}
					if (ids?.Length > 1)
					{
						result.Add(new IntermediateReference((Identifier)ids[1], builder.Identifier, Text(8684)));
					}
				}
				else if (Is(16109))
				{
					MapSingle(8644, 8653, false);
					MapSingle(8669, 8618, true);
				}
				else if (Is(14544))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(8633), Text(8415));
					MapMulti(8583, 8605);
				}
				else if (Is(14636, 15283))
				{
					MapSingle(8814, 8318, false);
				}
				else if (Is(9303))
				{
					MapSingle(8829, 8776, true);
				}
				else if (Is(14766))
				{
					MapSingle(8421, 8428, true);
				}
				else if (Is(15727))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(8747), Text(8415));
					MapMulti(8750, 8767);
				}
				else if (Is(14594))
				{
					// The comma list is split. The first value is stored under one property name
					// and the second under another, both in the same namespace. Any later values
					// are ignored.
					handledProps.Add(Text(8715));
					var values = foundObject.GetPropertyValue(Text(8715), Text(9609), "")?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					if (values.Length != 0)
					{
						builder.AddOrUpdateProperty(Text(8724), Text(8929), values[0]);
					}
					if (values.Length > 1)
					{
						builder.AddOrUpdateProperty(Text(8935), Text(8929), values[1]);
					}
				}
				else if (Is(14727))
				{
					handledProps.Add(Text(8715));
					var values = foundObject.GetPropertyValue(Text(8715), Text(9609), "")?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					if (values.Length != 0)
					{
						builder.AddOrUpdateProperty(Text(8896), Text(8929), values[0]);
					}
					if (values.Length > 1)
					{
						builder.AddOrUpdateProperty(Text(8914), Text(8929), values[1]);
					}

					// A second id list is handled the same way. Its first two ids become
					// references named after the two properties set just above, and each is
					// checked for existence.
					handledProps.Add(Text(8870));
					var ids = foundObject.GetPropertyValue(Text(8870), Text(9609), "")?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					if (ids.Length != 0)
					{
						AddReferenceIfExisting(result, builder.Identifier, ids[0], Text(8724));
					}
					if (ids.Length > 1)
					{
						AddReferenceIfExisting(result, builder.Identifier, ids[1], Text(8935));
					}
				}
				else if (Is(15828))
				{
					MapMulti(8888, 8851);
				}
				else if (Is(15803, 9408))
				{
					// The property is only claimed, so it is dropped rather than kept as a tag.
					handledProps.Add(Text(8231));
				}
				else if (Is(14558))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(9068), Text(8415));
				}
				else if (Is(15938))
				{
					MapMulti(9076, 9035);
				}
				else if (Is(15018))
				{
					AddUmlPropToMmsName(handledProps, foundObject, Text(9053), "");
				}
				else if (Is(14360))
				{
					MapMulti(8999, 8967);
					MapSingle(9186, 8318, true);
				}
				else if (Is(9432))
				{
					MapMulti(9198, 9210);
					MapMulti(9174, 9132);
				}
				else if (Is(16332))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(8633), Text(8415));
					// One source type is excluded from this multi-reference mapping.
					if (mmsType != Text(9089))
					{
						MapMulti(9106, 11371);
					}
				}
				else if (Is(16204))
				{
					MapSingle(11329, 11338, true);
				}
				else if (Is(16311))
				{
					MapSingle(11349, 11300, true);
					MapSingle(11309, 11314, true);
				}
				else if (Is(14616))
				{
					MapSingle(11323, 9728, true);
					MapMulti(11267, 11279);
				}
				else if (Is(15213))
				{
					MapSingle(11491, 11500, true);
					MapMulti(11584, 11595);
					MapMulti(11464, 11426);
					MapSingle(11552, 11564, true);
					MapSingle(11402, 11619, true);
				}
				else if (Is(15687))
				{
					MapSingle(11526, 11530, true);
					MapSingle(11541, 11545, true);
				}
				else if (Is(15307))
				{
					MapMulti(11744, 11756);
					MapSingle(11773, 11716, true);
				}
				else if (Is(15709))
				{
					MapSingle(11731, 11689, true);
				}
				else if (Is(15657))
				{
					MapSingle(11707, 11660, true);
				}
				else if (Is(9316))
				{
					MapSingle(11671, 11875, true);
					MapSingle(11890, 11856, true);
					MapSingle(11825, 11838, true);
					MapSingle(11789, 11801, true);
					AddDerivedToMmsName(handledProps, foundObject, Text(11584), Text(8415));
					AddUmlPropToMmsName(handledProps, foundObject, Text(11811), "");
				}
				else if (Is(14508, 9363))
				{
					MapSingle(12003, 12013, true);
				}
				else if (Is(14951))
				{
					MapSingle(12021, 12030, true);
					MapSingle(11979, 11988, true);
				}
				else if (Is(14480))
				{
					MapMulti(11937, 11946);
					MapSingle(11957, 11917, true);
					MapSingle(11927, 12128, true);
				}
				else if (Is(9279))
				{
					MapMulti(12141, 12150);
					MapMulti(12158, 12106);
					MapMulti(12117, 12126);
				}
				else if (Is(16095, 15231, 15327))
				{
					// The values are read as a sequence that defaults to empty, so the property is
					// written even when the source has none.
					var firstValues = foundObject.GetPropertyValue(Text(12091), Text(9609), Enumerable.Empty<string>());
					builder.AddOrUpdateProperty(Text(12055), Text(8929), firstValues);
					handledProps.Add(Text(12091));
					if (GenerateMapping)
					{
						SetMyUmlPathAndMmsName(mmsType, Text(12058), Text(12091));
					}

					var secondValues = foundObject.GetPropertyValue(Text(12263), Text(9609), Enumerable.Empty<string>());
					builder.AddOrUpdateProperty(Text(12270), Text(8929), secondValues);
					handledProps.Add(Text(12263));
					if (GenerateMapping)
					{
						SetMyUmlPathAndMmsName(mmsType, Text(12281), Text(12263));
					}
				}
				else if (Is(14575))
				{
					MapMulti(12230, 12240);
					MapMulti(12200, 12221);
				}
				else if (Is(14905))
				{
					MapMulti(12173, 10339);
				}
				else if (Is(14862))
				{
					MapSingle(10359, 10315, true);
				}
				else if (Is(9589))
				{
					MapMulti(10326, 10281);
				}
				else if (Is(15669))
				{
					MapSingle(10359, 10315, true);
					MapMulti(10295, 10250);
					MapMulti(10474, 10433);
				}
				else if (Is(15081))
				{
					MapSingle(8311, 10451, false);
				}
				else if (Is(15961))
				{
					AddUmlPropToMmsName(handledProps, foundObject, Text(10403), AllUmlTypes.Region.ToStringFast());
					AddUmlPropToMmsName(handledProps, foundObject, Text(10411), AllUmlTypes.State.ToStringFast());
				}
				else if (Is(15239))
				{
					MapSingle(8311, 8318, true);
					MapSingle(8421, 8428, true);
				}
				else if (Is(15774))
				{
					MapSingle(8311, 10424, true);
				}
				else if (Is(9597))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(10383), Text(8415));
					MapSingle(10389, 10599, true);
				}
				else if (Is(9541))
				{
					MapSingle(10615, 10622, true);
				}
				else if (Is(9425))
				{
					MapSingle(10589, 10533, true);
					MapSingle(10542, 10557, true);
					MapSingle(10501, 10506, true);
				}
				else if (Is(15185))
				{
					MapMulti(12141, 12150);
				}
				else if (Is(14494))
				{
					// Links the object to its nearest owner of a fixed source type, then combines
					// that owner's value with the object's own. For example, owner "A" and own "b"
					// give "A" + separator + "b". With no owner, or an owner without the value
					// (null default), the own value is used alone, defaulting to "".
					var ancestor = FindOwningAncestor(foundObject);
					if (ancestor != null)
					{
						AddReferenceIfExisting(result, builder.Identifier, ancestor.Identifier.Id, Text(10516));
					}

					var ancestorValue = ancestor != null ? ancestor.GetPropertyValue(Text(10735), Text(9609), (string)null) : null;
					var ownValue = foundObject.GetPropertyValue(Text(10735), Text(9609), string.Empty);
					var combinedValue = ancestorValue == null ? ownValue : string.Concat(ancestorValue, Text(10738), ownValue);
					builder.AddOrUpdateProperty(Text(10699), Text(10683), combinedValue);
				}
				else if (Is(9240))
				{
					MapSingle(10615, 10626, true);
					MapSingle(10641, 10853, true);
				}
				else if (Is(9389))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(10828), AllUmlTypes.Transition.ToStringFast());
				}
				else if (Is(15099))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(10791), Text(8415));
				}
				else if (Is(15151))
				{
					AddDerivedToMmsName(handledProps, foundObject, Text(8747), Text(8415));
					MapSingle(8750, 8767, true);
				}
				else if (Is(9406))
				{
					MapSingle(10768, 10776, true);
				}
				else if (Is(14700))
				{
					MapMulti(10981, 10990);
					MapSingle(11323, 9728, true);
					MapSingle(10945, 10952, true);
				}
				else if (Is(9340))
				{
					MapSingle(10768, 10965, true);
				}
				else if (Is(16019))
				{
					MapSingle(10931, 8318, true);
				}
				else if (Is(9530))
				{
					MapSingle(10383, 10910, false);
				}
			}
			catch (Exception ex)
			{
				// Any exception inside a branch is logged with the interface and the object and
				// then swallowed. The conversion continues, and whatever the branch already
				// appended stays in result.
				Logger.Error(ex, string.Format(StringTable.GetString(11129), umlInterface, foundObject));
			}
		}

		/// <summary>
		/// Walks up the owner chain starting with the element's owner, never the element itself. A
		/// null owner is replaced by an empty identifier, and the walk ends with null once a lookup
		/// finds no object. It returns the first owner whose source type matches the fixed type.
		/// </summary>
		private IIntermediateObject FindOwningAncestor(IIntermediateObject element)
		{
			var current = element;
			while (true)
			{
				var ownerId = SourceRepository.GetOwner(current.Identifier);
				if (ownerId == null)
				{
					ownerId = (Identifier)"";
				}

				current = SourceRepository.GetObject(ownerId);
				if (current == null)
				{
					return null;
				}

				if (current.GetMmsType() == StringTable.GetString(8143))
				{
					return current;
				}
			}
		}

		/// <summary>
		/// Maps a relation's source type to the name of the property that holds its source end. An
		/// unlisted type logs an error and falls back to the same name used by the second group.
		/// </summary>
		private string GetSourceReferenceName(string mmsType)
		{
			if (mmsType == StringTable.GetString(8151)) return StringTable.GetString(6387);
			if (mmsType == StringTable.GetString(8100)) return StringTable.GetString(6396);
			if (mmsType == StringTable.GetString(8068)) return StringTable.GetString(6355);
			if (mmsType == StringTable.GetString(6205) || mmsType == StringTable.GetString(8076) ||
				mmsType == StringTable.GetString(6255) || mmsType == StringTable.GetString(6267) ||
				mmsType == StringTable.GetString(6227) || mmsType == StringTable.GetString(6182))
			{
				return StringTable.GetString(6307);
			}
			if (mmsType == StringTable.GetString(8089) || mmsType == StringTable.GetString(6242) ||
				mmsType == StringTable.GetString(6215))
			{
				return StringTable.GetString(6317);
			}
			if (mmsType == StringTable.GetString(6147) || mmsType == StringTable.GetString(6161))
			{
				return StringTable.GetString(6324);
			}
			if (mmsType == StringTable.GetString(8116)) return StringTable.GetString(6283);
			if (mmsType == StringTable.GetString(6175)) return StringTable.GetString(6296);
			if (mmsType == StringTable.GetString(6378)) return StringTable.GetString(6509);

			Logger.Error(string.Concat(StringTable.GetString(6521), mmsType));
			return StringTable.GetString(6317);
		}

		/// <summary>
		/// Same scheme for the target end. An unlisted type logs an error and falls back to the
		/// name used by the second group.
		/// </summary>
		private string GetTargetReferenceName(string mmsType)
		{
			if (mmsType == StringTable.GetString(6446)) return StringTable.GetString(6730);
			if (mmsType == StringTable.GetString(6463)) return StringTable.GetString(6740);
			if (mmsType == StringTable.GetString(6431)) return StringTable.GetString(6699);
			if (mmsType == StringTable.GetString(6548) || mmsType == StringTable.GetString(6631) ||
				mmsType == StringTable.GetString(6598) || mmsType == StringTable.GetString(6610) ||
				mmsType == StringTable.GetString(6570) || mmsType == StringTable.GetString(6529))
			{
				return StringTable.GetString(6708);
			}
			if (mmsType == StringTable.GetString(6640) || mmsType == StringTable.GetString(6653) ||
				mmsType == StringTable.GetString(6622))
			{
				return StringTable.GetString(6656);
			}
			if (mmsType == StringTable.GetString(6554)) return StringTable.GetString(6667);
			if (mmsType == StringTable.GetString(6760)) return StringTable.GetString(6685);
			if (mmsType == StringTable.GetString(6415)) return StringTable.GetString(6895);
			if (mmsType == StringTable.GetString(6774)) return StringTable.GetString(6907);
			if (mmsType == StringTable.GetString(6725)) return StringTable.GetString(6859);

			Logger.Error(string.Concat(StringTable.GetString(6872), mmsType));
			return StringTable.GetString(6656);
		}
		#endregion

		/// <summary>
		/// One entry per source type. It holds the UML type it was mapped to and, in
		/// PropertyMappings, the UML path recorded for each source property name.
		/// </summary>
		internal class MappingEntry
		{
			public string MappedName;
			public string MmsTypeName;
			public Dictionary<string, string> PropertyMappings = new Dictionary<string, string>();

			public MappingEntry(string mmsTypeName, string mappedName)
			{
				MappedName = mappedName;
				MmsTypeName = mmsTypeName;
			}
		}
	}
}
