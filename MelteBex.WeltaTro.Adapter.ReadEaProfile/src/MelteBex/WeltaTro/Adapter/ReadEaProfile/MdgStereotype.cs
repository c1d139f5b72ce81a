/*
 * Wraps one stereotype element from a profile's XML and resolves its inheritance across a shared
 * list of loaded profiles. The constructor reads the stereotype's own attributes, extensions and
 * tags once. TaggedValues, AppliesTo and AppliesToWithProp then merge those with every ancestor
 * reached through InheritanceChain, which is looked up again on each read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.ReadEaProfile;

[DebuggerDisplay("{Name} {string.Join(',', AppliesTo)}")]
public class MdgStereotype
{
	/// <summary>
	/// This list is held by reference and searched by name whenever Generalizes is resolved, so
	/// profiles added to it later are also found.
	/// </summary>
	private readonly List<MdgProfile> _profiles;

	public MdgStereotype(List<MdgProfile> profiles, MdgProfile profile, XElement stereotypeElement)
	{
		_profiles = profiles;
		Profile = profile;
		StereotypeElement = stereotypeElement;
		Name = stereotypeElement.GetAttributeValue("name");
		// Only the exact value "true" makes the stereotype abstract; any other value or casing
		// gives false.
		IsAbstract = "true" == stereotypeElement.GetAttributeValue("isAbstract");
		Generalizes = stereotypeElement.GetAttributeValue("generalizes");
		FqName = $"{Profile.Name}::{Name}";
		_appliesTo = stereotypeElement.Descendants("extension")
			.Select(ext => ext.GetAttributeValue("base"))
			.ToList();
		_taggedValuesTo = stereotypeElement.Descendants("tag").ToList();
		// Each metaclass child gives one entry, e.g. metamodel UML, name Class and property x give
		// "UML::Class::x"; an extension with no metaclass children uses its base attribute
		// instead.
		_appliesToWithProp = stereotypeElement.Descendants("extension")
			.SelectMany(ext => ext.Elements("metaclass").Any() == true
				? ext.Elements("metaclass").Select(mc =>
					$"{ext.GetAttributeValue("metamodel")}::{mc.GetAttributeValue("name")}::{mc.GetAttributeValue("property")}")
				: new List<string>
				{
					ext.GetAttributeValue("base")
				}).ToList();
	}

	public XElement StereotypeElement { get; private set; }
	public string FqName { get; private set; }
	public MdgProfile Profile { get; private set; }
	public string Name { get; private set; }
	public bool IsAbstract { get; private set; }
	public string Generalizes { get; private set; }
	/// <summary>
	/// Own entries come first, then each ancestor's in chain order; Union drops duplicates, and the
	/// list is rebuilt on every read.
	/// </summary>
	public List<XElement> TaggedValues => _taggedValuesTo.Union(InheritanceChain.SelectMany(mst => mst._taggedValuesTo)).ToList();
	public List<string> AppliesTo => _appliesTo.Union(InheritanceChain.SelectMany(mst => mst._appliesTo)).ToList();
	public List<string> AppliesToWithProp => _appliesToWithProp.Union(InheritanceChain.SelectMany(mst => mst._appliesToWithProp)).ToList();
	private readonly List<string> _appliesToWithProp;
	private readonly List<string> _appliesTo;
	private readonly List<XElement> _taggedValuesTo;

	public IEnumerable<MdgStereotype> InheritanceChain
	{
		get
		{
			if (string.IsNullOrEmpty(Generalizes))
			{
				yield break;
			}

			var packageAndStereotypeName = new
			{
				packageName = Profile.Name,
				stereotypeName = Generalizes
			};

			// Splitting on each ':' character with empty parts dropped turns "Core::Base" into
			// Core and Base; an unqualified name stays in this stereotype's own profile.
			var splitted = Generalizes.Split("::".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			if (splitted.Length > 1)
			{
				packageAndStereotypeName = new
				{
					packageName = splitted[0],
					stereotypeName = splitted[1]
				};
			}

			var package = _profiles.FirstOrDefault(prof => prof.Name == packageAndStereotypeName.packageName);
			var stereotype =
				package?.Stereotypes.FirstOrDefault(st => st.Name == packageAndStereotypeName.stereotypeName);

			// An unknown profile or stereotype ends the chain quietly instead of throwing.
			if (stereotype == null)
			{
				yield break;
			}

			yield return stereotype;
			foreach (var mdgStereotype in stereotype.InheritanceChain)
			{
				yield return mdgStereotype;
			}
		}
	}

	public override string ToString()
	{
		return
			$"{Profile.Name}::{Name} - Abstract:{IsAbstract},Generalizes:{Generalizes},TaggedValues:{TaggedValues.Count},AppliesTo:{string.Join(",", AppliesToWithProp)}";
	}
}
