/*
 * Decides which kinds of model source may be read or written. A fixed read baseline and a
 * replaceable write baseline are each ORed with extra flags handed in through Init. Each query
 * builds that union and asks HasFlag whether the requested flag is contained in it. Extras stay
 * zero until Init runs, so before that only the baselines apply.
 */
using AlraNex.ModelSourceConnector.Contract;

namespace AlraNex.ModelSourceConnector
{
  public class AllowedModelSourceResolver : IAllowedModelSourceResolver
  {
    private readonly ModelSources mBaselineAllowedModelSourcesRead;
    private ModelSources mAllowedModelSourcesWrite;
    private ModelSources mAdditionalOptionsRead;
    private ModelSources mAdditionalOptionsWrite;

    public AllowedModelSourceResolver()
    {
      // Reading also accepts shortcuts and OID sources. Writing starts with only EA files, EA
      // databases and the empty model.
      mBaselineAllowedModelSourcesRead = ModelSources.EaFile | ModelSources.EaDatabase | ModelSources.EaShortcut | ModelSources.Oid | ModelSources.EmptyModel;
      mAllowedModelSourcesWrite = ModelSources.EaFile | ModelSources.EaDatabase | ModelSources.EmptyModel;
    }

    public void Init(ModelSources additionalOptionsRead, ModelSources additionalOptionsWrite)
    {
      mAdditionalOptionsWrite = additionalOptionsWrite;
      mAdditionalOptionsRead = additionalOptionsRead;
    }

    public bool IsReadAllowed(ModelSources modelSource)
    {
      return (mBaselineAllowedModelSourcesRead | mAdditionalOptionsRead).HasFlag(modelSource);
    }

    public bool IsWriteAllowed(ModelSources modelSource)
    {
      return (mAllowedModelSourcesWrite | mAdditionalOptionsWrite).HasFlag(modelSource);
    }

    /// <summary>
    /// Replaces the write baseline outright rather than adding to it. Extra write flags set by Init
    /// are still ORed on top in IsWriteAllowed.
    /// </summary>
    public void OverrideBaselineAllowedModelSourcesWrite(ModelSources allowedModelSources)
    {
      mAllowedModelSourcesWrite = allowedModelSources;
    }
  }
}
