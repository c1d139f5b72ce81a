/*
 * Expands each intermediate object of one resolved type into package elements. The object's name
 * property is split on two separators, and each non-empty part is parsed as a property string.
 * Only parts whose kind entry matches a resolved value are used. Each of those becomes a package
 * object plus a diagram-typed companion object, linked to the owner and to each other. All results
 * are yielded lazily.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	/// <summary>
	/// Converter from an IIntermediateModel to a MyUml-type (hierarchical) UmlModel
	/// </summary>
	public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
	{
		/// <summary>
		/// A lazy iterator, so nothing runs until enumerated. ownerId is passed unchanged into the
		/// owner links, so those links carry null when it is omitted.
		/// </summary>
		IEnumerable<IIntermediateElement> ConvertModelObjects(ICollection<IIntermediateObject> objects, Identifier ownerId = null)
		{
			// Objects of any other type are ignored entirely.
			foreach(var currentObject in objects.Where(o => o.Type == global::StringTable.ResolveString(20170)))
			{
				// A missing property yields an empty string, which splits into no parts, so such
				// an object produces nothing.
				var name = currentObject.GetPropertyValue(global::StringTable.ResolveString(22744), global::StringTable.ResolveString(22740), "");
				// RemoveEmptyEntries drops empty pieces, so the index below counts only non-empty
				// parts; for example, "a;;b" gives indexes 0 and 1.
				var parts = name.Split(new[]
				{
					global::StringTable.ResolveString(22579),
					global::StringTable.ResolveString(22573)
				}, StringSplitOptions.RemoveEmptyEntries);
				for(int index = 0; index < parts.Length; index++)
				{
					PropertyString properties = new PropertyString(parts[index]);
					// Parts of another kind are skipped but still take an index.
					if(properties.Get(global::StringTable.ResolveString(22731), "") != global::StringTable.ResolveString(22734))
					    continue;
					var guid = properties.Get(global::StringTable.ResolveString(22777), "");
					if(string.IsNullOrEmpty(guid))
					{
						// Without a stored guid one is derived from the kind, the whole name value
						// (with the entry position appended after the first entry) and the owning
						// object's identifier, so each entry gets its own identifier.
						guid = GuidGenerator.GetGuid(global::StringTable.ResolveString(22734), index == 0 ? name : name + index.ToString(), (string) currentObject.Identifier);
					}
					var elementBuilder = new ConversionObjectBuilder((Identifier) guid, new MetaInfoBuilder(), Options);
					elementBuilder.SetUmlType(AllUmlTypes.Package);
					// The companion's identifier is derived from the package guid, so the same
					// guid always gives the same companion identifier.
					var referenceBuilder = new ConversionObjectBuilder((Identifier) GuidGenerator.GetGuid(global::StringTable.ResolveString(22774), guid), new MetaInfoBuilder(), Options);
					referenceBuilder.SetUmlType(AllUmlTypes.MagicDiagram);
					var name2 = properties.Get(global::StringTable.ResolveString(22715), "");
					var stereotype = properties.Get(global::StringTable.ResolveString(22780), "");
					if(!string.IsNullOrEmpty(stereotype))
					{
						// The stereotype link is yielded before either object it refers to.
						yield return new IntermediateReference(referenceBuilder.Identifier, (Identifier) stereotype, global::StringTable.ResolveString(22709));
					}
					var pckName = properties.Get(global::StringTable.ResolveString(22694), "");
					var propertyValue = properties.Get(global::StringTable.ResolveString(23413), "");
					var mappedValue = properties.Get(global::StringTable.ResolveString(23422), "");
					var qualifiedValue = properties.Get(global::StringTable.ResolveString(23380), "");
					var tagValue = properties.Get(global::StringTable.ResolveString(23343), "");
					elementBuilder.SetProperty(global::StringTable.ResolveString(22715), name2);
					elementBuilder.SetProperty(global::StringTable.ResolveString(23324), mappedValue);
					elementBuilder.SetProperty(global::StringTable.ResolveString(23380), global::StringTable.ResolveString(23370), qualifiedValue, (string) null);
					elementBuilder.SetTag(global::StringTable.ResolveString(22694), pckName, null);
					elementBuilder.SetTag(global::StringTable.ResolveString(23343), tagValue, null);
					elementBuilder.SetProperty(global::StringTable.ResolveString(23413), propertyValue);
					// Visibility is set to Public for every package, whatever the part contains.
					elementBuilder.SetProperty(global::StringTable.ResolveString(23365), VisibilityKinds.Public.ToString());

					// The companion object comes first, then the package, then four links: owner
					// to companion, companion to owner, package to companion and companion to
					// package.
					yield return referenceBuilder.Object;

					yield return elementBuilder.Object;

					yield return new IntermediateReference(ownerId, referenceBuilder.Identifier, global::StringTable.ResolveString(23518));
					yield return new IntermediateReference(referenceBuilder.Identifier, ownerId, global::StringTable.ResolveString(23528));
					yield return new IntermediateReference(elementBuilder.Identifier, referenceBuilder.Identifier, global::StringTable.ResolveString(23528));
					yield return new IntermediateReference(referenceBuilder.Identifier, elementBuilder.Identifier, global::StringTable.ResolveString(23454));
				}
			}
		}
	}
}
