/*
 * Names two files to compare and their storage directory, set only within the assembly.
 */
namespace AlraNex.GitIntegration
{
    public class DiffDetails
    {
        public string File1 { get; internal set; }
        public string File2 { get; internal set; }
        public string StorageDirectory { get; internal set; }
    }
}
