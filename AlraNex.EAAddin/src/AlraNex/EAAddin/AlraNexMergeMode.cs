namespace AlraNex.EAAddin;

/// <summary>How AlraNex runs a merge: automatically (--merge) or with the visual merge UI (--merge=visual).</summary>
public enum AlraNexMergeMode
{
    AutoMerge,
    VisualMerge
}
