/*
 * Contract deciding which ModelSources flags may be read or written, configured through Init and
 * an optional baseline write override.
 */
namespace AlraNex.ModelSourceConnector.Contract;

public interface IAllowedModelSourceResolver
{
	void Init(
		ModelSources additionalOptionsRead,
		ModelSources additionalOptionsWrite);

	bool IsReadAllowed(ModelSources modelSource);

	bool IsWriteAllowed(ModelSources modelSource);

	void OverrideBaselineAllowedModelSourcesWrite(ModelSources allowedModelSources);
}
