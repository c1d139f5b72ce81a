/*
 * Carries a blob's file path and storage directory, set only within the assembly.
 */
namespace AlraNex.GitIntegration
{
    public class BlobDetails
    {
        public string FilePath { get; internal set; }
        public string StorageDirectory { get; internal set; }
    }
}
