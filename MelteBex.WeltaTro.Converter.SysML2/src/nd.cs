// Names used by the SysML v2 converters: the property namespace of SysML values ("MySysML", as
// the SysML v2 reader and the SysML type definitions use it) and the member/source labels given to
// debug exceptions.
internal static class nd
{
    public const string MySysML = "MySysML";
    public const string Convert = "Convert";
    public const string SysML = "SysML";
}
