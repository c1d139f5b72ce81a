/*
 * Immutable pair of a finished git process's exit code and captured output text, with the text
 * also offered as lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.GitIntegration
{
    public class GitCommandStatus
    {
        private readonly int exitCode;
        private readonly string output;

        public int ExitCode => exitCode;
        public string Output => output;
        /// <summary>
        /// Splits on "\r" and "\n" separately and drops empty entries, so "a\r\n\r\nb" yields "a"
        /// and "b"; a null output gives an empty sequence.
        /// </summary>
        public IEnumerable<string> OutputLines => output?.Split(["\r", "\n" ], StringSplitOptions.RemoveEmptyEntries) ?? Enumerable.Empty<string>();

        public GitCommandStatus(int exitCode, string output)
        {
            this.exitCode = exitCode;
            this.output = output;
        }
    }
}
