/*
 * Converts Enterprise Architect table records into intermediate UML class objects and turns an
 * extended-properties string into association elements. TablesToUml builds a class object for the
 * table, records its ownership under the parent in the caller's parents list, and yields the
 * converted property elements before the class object itself. ExtendedPropertiesToMetaInfo splits
 * the string into groups with IdRangeRegex and splits each group with KeyValueRegex. It then reads
 * the W, H, X and Y numbers from each entry and hands them to CreateAssociationElements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Converters;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	/// <summary>
	/// Converter from MS Enterprise Architect (DB) to UML.
	/// </summary>
	public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
	{
		/// <summary>
		/// Converts table objects to elements in the intermediate model.
		/// </summary>
		/// <returns>IEnumerable of IIntermediateElements</returns>
		/// <param name="table">Table.</param>
		/// <param name="parentObject">Parent object.</param>
		/// <param name="parents">Collected ownership references.</param>
		IEnumerable<IIntermediateElement> TablesToUml(IIntermediateObject table, IIntermediateObject parentObject, List<IntermediateReference> parents)
		{
			IIntermediateObject testt = table;
			ElementContext2 context = new ElementContext2();
			context.Target = testt;
			// Falls back to an empty string when the Uml ClassTags property is absent; the value
			// is stored below as ElementType.
			string ele_type_string = IntermediateObjectExtensions.GetPropertyValueEx(context.Target, "Uml", "ClassTags", string.Empty);
			MetaInfoBuilder myInfo = new MetaInfoBuilder();

			IntermediateObject_UmlAndModelReaderOrientedExtensions.SetUmlType(myInfo, AllUmlTypes.Class);
			MetaInfoExtensions.SetTableTypeTag(myInfo, EaTable.t_object);
			myInfo.AddOrUpdateInfoTag("EaType", StringExtensions.ToInvariantString(AllEaTypes.Class));
			IntermediateObject_UmlAndModelReaderOrientedExtensions.SetCreatedByConversion(myInfo);
			ConversionObjectBuilder b = new ConversionObjectBuilder(testt.Identifier, myInfo, Options);
			// Because this method is an iterator, the ownership entry is only added once a caller
			// starts enumerating the result.
			parents.Add(new IntermediateReference(b.Identifier, parentObject.Identifier, "ownedMember"));
			b.SetProperty("ElementType", ele_type_string);
			b.SetProperty("UUID", "");
			b.SetProperty("PackageIG", "");
			b.SetProperty("PackageID", "");
			b.SetProperty("VersionNumber", "");
			MyUmlTypeProvider.BuildUmlType(b.ObjectBuilder, SourceRepository, this);
			// Property elements are yielded first, so consumers receive the class object last.
			IEnumerable<IIntermediateElement> elements = ConvertElements(b, "Properties", new TagMapping(new TagMapping.TemplateFormatter(context.ReadProperty), TagMapping.MappingTable01, Array.Empty<DeferredPropertySpec>()));
			foreach (var element in elements) {
				yield return element;
			}
			yield return b.Object;
		}

		/// <summary>
		/// Convert Extended Properties to elements with ID References.
		/// </summary>
		/// <returns>IEnumerable of IIntermediateElement</returns>
		IEnumerable<IIntermediateElement> ExtendedPropertiesToMetaInfo(Identifier objectGuid, string properties)
		{
			if (!string.IsNullOrEmpty(properties)) {
				// Group 1 of each match becomes the key, which is used below as an identifier;
				// group 2 holds the nested key/value text.
				var ff = IdRangeRegex.Matches(properties).OfType<Match>().Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Value));
				foreach (var m in ff) {
					var l = m.Key;
					// Each entry's value is matched again with KeyValueRegex, keeping only the
					// first character of each inner key.
					var subprop = KeyValueRegex.Matches(m.Value).OfType<Match>().Select(m2 => new KeyValuePair<string, List<KeyValuePair<char, string>>>(m2.Groups[1].Value, KeyValueRegex.Matches(m2.Groups[2].Value).OfType<Match>().Select(m3 => new KeyValuePair<char, string>(m3.Groups[1].Value.ToCharArray()[0], m3.Groups[2].Value)).ToList()));
					foreach (var m2 in subprop) {
						// TryParse writes 0 on failure, so missing or unparsable values stay 0; a
						// repeated letter overwrites the earlier one, and other letters are
						// ignored.
						long a = 0;
						long b = 0;
						long c = 0;
						long d = 0;
						foreach (var v in m2.Value) {
							switch (v.Key) {
							case 'W':
								long.TryParse(v.Value, out a);
								break;
							case 'H':
								long.TryParse(v.Value, out b);
								break;
							case 'X':
								long.TryParse(v.Value, out c);
								break;
							case 'Y':
								long.TryParse(v.Value, out d);
								break;

							} 
						}
						var m2k = m2.Key;
						// Entries lacking either identifier produce no elements.
						if (!string.IsNullOrEmpty(l)
							&& !string.IsNullOrEmpty(m2k)) {
							// Arguments are passed in X, Y, W, H order; for example, W 10, H 20, X
							// 5 and Y 7 are passed as 5, 7, 10, 20.
							foreach (var ele in CreateAssociationElements(objectGuid, (Identifier)m2k, (Identifier)l, c, d, a, b)) {
								yield return ele;
							}
						}
					}
				}
			}
		}
	}
}
