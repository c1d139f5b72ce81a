/*
 * Holds a fixed name and description, exposed through IProperty.
 */
using AlraNex.DiffAndMerge.DataContracts.Service;

internal class ServiceProperty(string propertyName, string propertyDescription) : IProperty
{
	public string Name { get; } = propertyName;

	public string Description { get; } = propertyDescription;
}
