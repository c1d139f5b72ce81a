/*
 * Mutable description of a model source: its connection, schema, source flag and UI text.
 */
namespace AlraNex.ModelSourceConnector.Contract;

public class ModelSourceInfo
{
	public ModelSourceInfo()
	{
		ModelSourceValidationResult = ModelSourceValidationResult.Success;
	}

	/// <summary>
	/// Not initialized, so it stays null until assigned.
	/// </summary>
	public ConnectionDetails ConnectionDetails { get; set; }
	public string ModelSchema { get; set; }
	public ModelSources ModelSourceFlag { get; set; }

	public string TypeDescription { get; set; }

	public bool VisibleInUI { get; set; }

	public bool IsEmptyModel { get; set; }

	public ModelSourceValidationResult ModelSourceValidationResult { get; set; }
}
