/*
 * Diff rule for IMyArtifact that adds property diffs for FileName and Manifestations and ignores
 * NestedArtifacts.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using Microsoft.Extensions.Logging;

internal class ArtifactDiffRule : AbstractDiffRule<IMyArtifact>
{
    public ArtifactDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("FileName", x => x.FileName);
        // This call names preserveOrder: false, not the orderInfluences parameter used by the
        // collection diffs in the other rules.
        AddPropertyDiff("Manifestations", x => x.Manifestations, preserveOrder: false);
        IgnoreProperty("NestedArtifacts", "Found during test");
    }
}
