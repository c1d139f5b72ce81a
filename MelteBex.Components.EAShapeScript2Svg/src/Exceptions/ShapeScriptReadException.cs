/*
 * Reports a Shape Script reading failure at a row and column, holding the text found there and
 * either the expected text or the caught exception.
 */
using System;

namespace MelteBex.Components.EAShapeScript2Svg.Exceptions
{
    public class ShapeScriptReadException : ApplicationException
    {
        /// <summary>
        /// Placeholder order is expected, row, col, current; for example, Expected was 'Bar' at
        /// Row:3 Col:5, but is 'Foo'.
        /// </summary>
        internal const string MSG1 = "Expected was '{0}' at Row:{1} Col:{2}, but is '{3}'";
        internal const string MSG2 = "Reader at Row:{0} Col:{1}: '{2}'. Exception: {3}";
        public ShapeScriptReadException(int row, int col, string current, string expected) : base(string.Format(MSG1, expected, row, col, current))
        {
            this.Row = row;
            this.Col = col;
            this.Current = current;
            this.Expected = expected;
        }
        /// <summary>
        /// ex must not be null, as its Message is read when the base message is built.
        /// </summary>
        public ShapeScriptReadException(int row, int col, string current, Exception ex) : base(string.Format(MSG2, row, col, current, ex.Message))
        {
            this.Row = row;
            this.Col = col;
            this.Current = current;
            this.Expected = "";
            this.Exception = ex;
        }
        public int Row { get; }

        public int Col { get; }

        public string Current { get; }

        public string Expected { get; }

        public Exception Exception { get; }

        /// <summary>
        /// Returns only the message, without the type name or stack trace.
        /// </summary>
        public override string ToString()
        {
            return this.Message;
        }
    }
}
