/*
 * Maps a file's added or deleted git status to an icon class name and a message for the user, with
 * NotDefined meaning no status.
 */
namespace AlraNex.GitIntegration
{
    public class GitFileStatus
    {
        public enum GitStatus
        {
            Added,
            Deleted,
            NotDefined
        }
        public GitStatus Status { get; private set; }
        public bool HasStatus { get; private set; }

        /// <summary>
        /// HasStatus is set only here and only for Added or Deleted; NotDefined leaves it false and
        /// makes both GetIcon and GetMessage return an empty string.
        /// </summary>
        public GitFileStatus(GitStatus status = GitStatus.NotDefined)
        {
            Status = status;
            if (status != GitStatus.NotDefined)
            {
                HasStatus = true;
            }
        }

        public string GetIcon()
        {
            switch (Status)
            {
                case GitStatus.Added:
                    return "bi-plus";
                case GitStatus.Deleted:
                    return "bi-x";
                default:
                    return string.Empty;
            }
        }

        public string GetMessage()
        {
            switch (Status)
            {
                case GitStatus.Added:
                    return "It is the first version of this file. There is no previous version to compare with.";
                case GitStatus.Deleted:
                    return "There is no version to compare with.";
                default:
                    return string.Empty;
            }
        }
    }
}
