/*
 * Splits text into lines whose widths come from a sequence, one per line, and repeats the last
 * width once the sequence runs out. GetLineEnd picks each break point; the iterator drops
 * whitespace at the break and hyphenates words it has to cut.
 */
using System;
using System.Collections.Generic;

static internal class WordWrapper
{
    public static IEnumerable<string> WrapWithWidths(string self, params int[] widths)
    {
        IEnumerable<int> w = widths;
        return Wrap(self, w);
    }

    public static IEnumerable<string> Wrap(string self, IEnumerable<int> widths)
    {
        if (widths == null)
            throw new ArgumentNullException("widths");
        // Wrap itself is not an iterator, so a null widths throws at once, while a width below 2
        // throws only during enumeration.
        return CreateWrappedLinesIterator(self, widths);
    }

    private static IEnumerable<string> CreateWrappedLinesIterator(string self, IEnumerable<int> widths)
    {
        if (string.IsNullOrEmpty(self))
        {
            yield return string.Empty;
            yield break;
        }
        using (var ewidths = widths.GetEnumerator())
        {
            bool? hw = null;
            // An empty widths sequence leaves the width at int.MaxValue, so the whole text comes
            // out as one line.
            int width = GetNextWidth(ewidths, int.MaxValue, ref hw);

            int start = 0, end;
            do
            {
                end = GetLineEnd(start, width, self);
                char c = self[end - 1];
                if (char.IsWhiteSpace(c))
                    --end;
                // A cut inside a word gives its last character up to the hyphen, so the line still
                // fits the width.
                bool needsContinuation = end != self.Length && !IsEolChar(c);
                string continuation = "";
                if (needsContinuation)
                {
                    --end;
                    continuation = "-";
                }
                string line = self.Substring(start, end - start) + continuation;
                yield return line;
                start = end;
                if (char.IsWhiteSpace(c))
                    ++start;
                // Example: "hello world" with width 8 breaks after the space at index 5 and yields
                // "hello". It then skips the space and yields "world".
                width = GetNextWidth(ewidths, width, ref hw);
            } while (start < self.Length);
        }
    }

    private static int GetNextWidth(IEnumerator<int> ewidths, int curWidth, ref bool? eValid)
    {
        if (!eValid.HasValue || (eValid.HasValue && eValid.Value))
        {
            curWidth = (eValid = ewidths.MoveNext()).Value ? ewidths.Current : curWidth;
            // '.-'.Length == 2
            if (curWidth < 2)
                throw new ArgumentOutOfRangeException("widths",
                    string.Format("Element must be >= {0}, was {1}.", 2, curWidth));
        }
        return curWidth;
    }

    static bool IsEolChar(char c)
    {
        return !char.IsLetterOrDigit(c);
    }

    static int GetLineEnd(int start, int length, string description)
    {
        var end = Math.Min(start + length, description.Length);
        int sep = -1;
        for (int i = start; i < end; ++i)
        {
            if (description[i] == '\n')
                return i + 1;
            if (IsEolChar(description[i]))
                sep = i + 1;
        }
        // With no separator in range, or when the text ends inside it, the hard limit is used.
        // Otherwise the break falls just after the last character that is not a letter or digit.
        if (sep == -1 || end == description.Length)
            return end;
        return sep;
    }
}
