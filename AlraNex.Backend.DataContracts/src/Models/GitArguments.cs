/*
 * Carries a file path and a file revision as plain strings, and HasAny reports whether at least
 * one of them is set.
 */
using System;

namespace AlraNex.Backend.DataContracts.Models
{
    public class GitArguments
    {
        private string _filePath;
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        private string _fileRevision;
        public string FileRevision
        {
            get { return _fileRevision; }
            set { _fileRevision = value; }
        }

        /// <summary>
        /// True when either string has non-whitespace content; false when both are null, empty or
        /// whitespace-only.
        /// </summary>
        public bool HasAny()
        {
            return !System.String.IsNullOrWhiteSpace(FilePath) || !System.String.IsNullOrWhiteSpace(FileRevision);
        }
    }
}
