using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro;
public static class Placeholders
{
	private const string PlaceholderPackageName = @"Placeholder";
	public const string PlaceholderRootName = "Placeholders";
	public const string PlaceholderRootGuid = "{D9700015-6EFB-475E-AFB6-1FD740E9B6ED}";

	/// <summary>
	/// Deterministic: the same root id and name always give the same package id.
	/// </summary>
	public static Identifier GetPlaceholderGroupingPackageId(Identifier rootId, string rootName)
	{
		return (Identifier)GuidGenerator.GetGuid((string)rootId, rootName);
	}

	/// <summary>
	///     Name of the Grouping Package placed in the missing content package.
	///     Its name contains the MissingContentId and the Placeholder Root name.
	///     The combination of both is needed to have unique names in all cases.
	///     Example: MissingContent ({D9700015-6EFB-475E-AFB6-1FD740E9B6ED})
	/// </summary>
	/// <param name="rootId"></param>
	/// <param name="rootName"></param>
	/// <returns>Name of the Placeholder Package under the Missing content package</returns>
	public static string GetPlaceholderGroupingPackageName(Identifier rootId, string rootName)
	{
		// With root name Placeholders and id X this gives "Placeholders (X)".
		return $"{rootName} ({rootId})";
	}

	public static string GetPlaceholderObjectName(string id)
	{
		return "((" + id + @")";
	}
}
