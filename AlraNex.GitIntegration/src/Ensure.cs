/*
 * Throws ArgumentException unless an argument names an existing file; the FileInfo overload checks
 * its full path through the string overload.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace AlraNex.GitIntegration
{
    [DebuggerStepThrough]
    static class Ensure
    {
        public static void ArgumentExistingFile(FileInfo argumentValue, string argumentName)
        {
            ArgumentExistingFile(argumentValue.FullName, argumentName);
        }

        public static void ArgumentExistingFile(string argumentValue, string argumentName)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(argumentValue);

            // File.Exists is false for directories and for paths the process can't access, so
            // those are rejected as missing too.
            if (!File.Exists(argumentValue))
            {
                throw new ArgumentException($"File does not exist", argumentName);
            }
        }
    }
}
