/*
 * Carries the output file name and a flag that overrides the save dialog; OverrideSaveDialog
 * starts false.
 */
namespace AlraNex.Backend.DataContracts.Interfaces;

public class SelectOutputModelArgs
{
	private bool _overrideSaveDialog;
	private string _filename;

	public bool OverrideSaveDialog
	{
		get => _overrideSaveDialog;
		set => _overrideSaveDialog = value;
	}

	public string Filename
	{
		get => _filename;
		set => _filename = value;
	}

	public SelectOutputModelArgs()
	{
		// Filename starts as a fixed non-null string, so it is not null until someone sets it.
		Filename = "DUMMYFILE";
	}
}
