/*
 * Extension helpers that turn model data and text into values for SVG output: hex colour strings,
 * connector direction labels with navigability flags, tagged-value dates, and text sizes measured
 * with SkiaSharp. Text sizing runs from GetSizeInPixels through Wrap, which calls GetWidthInPixels
 * on ever longer word prefixes. The embedded font is loaded into the shared _defaultFont before
 * the class is first used. UseCurrentCultureFormat is shared static state that decides whether the
 * date helpers return the raw tagged-value text or reformat it in the current culture.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace MelteBex.Components.EAShapeScript2Svg
{
    public static class ContextExtensions
    {

        /// <summary>
        /// When false, CreatedDate and ModifiedDate return the tagged value unchanged; when true
        /// they parse it and reformat it with the current culture.
        /// </summary>
        public static bool UseCurrentCultureFormat = false;
        /// <summary>
        /// Alpha is dropped; red 255, green 128, blue 0 gives "#FF8000".
        /// </summary>
        public static string ToStringHex(this SKColor color) =>  $"#{color.Red:X2}{color.Green:X2}{color.Blue:X2}";

        /// <summary>
        /// Same label as the three-argument overload, with the navigability flags thrown away.
        /// </summary>
        public static string GetConnectionDirection(this IConnection connection)
        {
            return GetConnectionDirection(connection, out _, out _);
        }

        /// <summary>
        /// Returns "Unspecified" for a null connection or when neither end is navigable; otherwise
        /// a direction label, with the out flags set to match it.
        /// </summary>
        public static string GetConnectionDirection(this IConnection connection, out bool sourceIsNavigable, out bool targetIsNavigable)
        {
            sourceIsNavigable = false;
            targetIsNavigable = false;

            string result = "Unspecified";
            if (connection != null)
            {
                //Override is the preferred source of truth
                string directionOverride = ((IMyUmlElement)connection).GetTaggedValueByName("EA Specifics 1.0::t_connector::DirectionOverride", "")
                    .Select(t => t.Value)
                    .SingleOrDefault();

                //No override, figure it out
                if (String.IsNullOrEmpty(directionOverride))
                {

                    // Needs at least two owned ends, since ElementAt throws otherwise. The first
                    // end counts as the source and the second as the target; an end that is not an
                    // IMyProperty counts as not navigable.
                    var connOwnedFirstIsNavigable = connection.OwnedEnds.ElementAt(0) as IMyProperty;
                    var connOwnedSecondIsNavigable = connection.OwnedEnds.ElementAt(1) as IMyProperty;

                    sourceIsNavigable = connOwnedFirstIsNavigable?.IsNavigable ?? false;
                    targetIsNavigable = connOwnedSecondIsNavigable?.IsNavigable ?? false;

                    if (sourceIsNavigable && targetIsNavigable)
                    {
                        result = "Bi-Directional";
                    }
                    else if (sourceIsNavigable)
                    {
                        // Only the source end is navigable, so the arrow points back toward the
                        // source.
                        result = "Destination -> Source";
                    }
                    else if (targetIsNavigable)
                    {
                        result = "Source -> Destination";
                    }

                }
                else
                {
                    // The override text is returned as is, even when it is not one of the three
                    // known labels; in that case both flags stay false.
                    result = directionOverride;
                    switch (result)
                    {
                        case "Bi-Directional":
                            sourceIsNavigable = true;
                            targetIsNavigable = true;
                            break;
                        case "Source -> Destination":
                            targetIsNavigable = true;
                            break;
                        case "Destination -> Source":
                            sourceIsNavigable = true;
                            break;
                        default:
                            break;
                    }
                }
            }

            return result;
        }

        static int _defaultFontSize = 10;
        /// <summary>
        /// A single shared instance at size 10; IsDefaultFont compares against it by reference.
        /// </summary>
        internal static readonly SKFont _defaultFont = new SKFont(SKTypeface.FromStream(GetFontStream(), 0), _defaultFontSize, 1f, 0f);

        private static Stream GetFontStream()
        {
            var assembly = Assembly.GetExecutingAssembly();

            return assembly.GetManifestResourceStream("MelteBex.Components.EAShapeScript2Svg.Cousine-Regular.ttf");
        }

        private static bool IsDifferenceLessThan1Percent(double first, double second)
        {

            double difference = Math.Abs(first - second);
            // The tolerance is 1% of the larger magnitude: 10 and 10.05 differ by 0.05, which is
            // under 0.1005, so true; 10 and 10.2 differ by 0.2, which is over 0.102, so false. Two
            // zeros give false because 0 < 0 fails.
            double percentage = 0.01f * Math.Max(Math.Abs(first), Math.Abs(second));

            return difference < percentage;
        }

        /// <summary>
        /// Creates (Or gets if it does not need to be created) a font of the right size for calculating the Pixel Size
        /// </summary>
        internal static SKFont GetSKFont(this string fontFamily, double fontSize)
        {
            // "Arial" in any letter case is measured with the embedded font. A size within 1% of
            // 10 reuses the shared font, and any other size builds a new font on each call. Other
            // family names are looked up by name through SkiaSharp.
            if ("Arial".Equals(fontFamily, StringComparison.OrdinalIgnoreCase))
            {
                if(IsDifferenceLessThan1Percent(fontSize, _defaultFontSize))
                {
                    return _defaultFont;
                }

                return new(SKTypeface.FromStream(GetFontStream(), 0), (float)fontSize, 1.0f, 0.0f);

            }
            else
            {
                return new(SKTypeface.FromFamilyName(fontFamily), (float) fontSize, 1.0f, 0.0f);
            }
        }

        internal static bool IsDefaultFont(this SKFont font)
        {
            return font == _defaultFont;
        }

        /// <summary>
        /// Gets the pixel's value of a given text
        /// </summary>
        public static SKRect GetSizeInPixels(this string text, long preferredWidth)
        {
            if (string.IsNullOrEmpty(text))
                return SKRect.Empty;

            // Always measures with the default font, whatever the caller's font.
            SKFont font = _defaultFont;

            using SKPaint paint = new()
            {
                IsAntialias = true, HintingLevel = SKPaintHinting.Full, TextAlign = SKTextAlign.Left,
                TextSize = font.Size, Typeface = font.Typeface
            };

            List<string> lines = text.Wrap(preferredWidth, font);
            SKRect bounds = SKRect.Empty;

            // The width is that of the widest wrapped line; bounds is only filled by MeasureText
            // and is not read.
            float width = lines.Select(line => paint.MeasureText(line, ref bounds)).Max();
            // Each line is given 1.2 times the font size, so three lines at size 10 give a height
            // of 36.
            float height = (1.2f * font.Size * lines.Count);

            return new SKRect(0, 0, width, height);
        }

        /// <summary>
        /// Gets the pixel's value of a given text
        /// </summary>
        public static float GetWidthInPixels(this string text, SKFont? font)
        {
            if (string.IsNullOrEmpty(text))
                return 0.0f;


            if (font == null) font = _defaultFont;

            using SKPaint paint = new()
            {
                IsAntialias = true, HintingLevel = SKPaintHinting.Full, TextAlign = SKTextAlign.Left,
                TextSize = font.Size, Typeface = font.Typeface
            };

            SKRect bounds = SKRect.Empty;
            // Returns the advance width of the whole string on a single line.
            return paint.MeasureText(text, ref bounds);
        }

        /// <summary>
        /// Wrap a given text <paramref name="text"/> to fit within a specified <paramref name="expectedWidth"/> including its width in pixels based on the provided <paramref name="font"/> parameter
        /// </summary>
        public static List<string> Wrap(this string text, double expectedWidth, SKFont font)
        {
            List<string> lines = new List<string>();

            // Split string by chars ' ' and '\n'
            string[] words = text.Split(new[] { ' ', '\n'});

            // Prepare first line
            int wordCount = 1;

            // Each pass emits one line and removes its words, so the loop ends once every word is
            // used. Empty text splits into one empty word, which gives one empty line.
            while (words.Length > 0)
            {
                // Add next word
                while (wordCount <= words.Length)
                {
                    // Keeps a 2-pixel margin. The prefix grows until it is too wide, then backs
                    // off one word. With "a bb ccc", where "a bb" fits but "a bb ccc" does not,
                    // wordCount reaches 3, drops to 2 and emits "a bb". A single word that is too
                    // wide is still emitted alone, so every pass uses at least one word.
                    if ((expectedWidth - 2) < GetWidthInPixels(string.Join(" ", words.Take(wordCount)), font))
                    {
                        wordCount = (wordCount > 1) ? wordCount - 1 : 1;
                        break;
                    }
                    // If every remaining word fits, wordCount ends one past the array length; Take
                    // and the index filter below then simply take or remove all of them.
                    wordCount++;
                }

                // Add line in Result List
                lines.Add(string.Join(" ", words.Take(wordCount)));

                // Remove used words from array
                words = words.Where((item, index) =>
                                  {
                                      return index >= wordCount;
                                  }
                                  ).ToArray();

                // Resets so the next line starts again from a single word.
                wordCount = 1;
            }

            return lines;
        }

        public static string CreatedDate(this IMyNamedElement element)
        {
            // Takes the first matching tagged value; the result is null when there is none.
            var date = element.GetTaggedValueByName("Element Metadata 1.0::CreatedDate")
                .Select(tv => tv.Value)
                .FirstOrDefault();

            if (UseCurrentCultureFormat)
            {
                // Null or unparseable text becomes an empty string. RoundtripKind keeps the UTC or
                // local kind given in the text.
                if (!DateTime.TryParse(date, null, System.Globalization.DateTimeStyles.RoundtripKind, out DateTime dt))
                    date = "";
                else
                    date = dt.ToString();
            }

            return date;
        }

        public static string ModifiedDate(this IMyNamedElement element, bool toShortDateString = false)
        {
            var date = element.GetTaggedValueByName("Element Metadata 1.0::ModifiedDate")
                .Select(tv => tv.Value)
                .FirstOrDefault();

            if (UseCurrentCultureFormat)
            {
                // toShortDateString has an effect only when UseCurrentCultureFormat is true;
                // otherwise the raw value is returned.
                if (!DateTime.TryParse(date, null, System.Globalization.DateTimeStyles.RoundtripKind, out DateTime dt))
                {
                    date = "";
                }
                else if (toShortDateString)
                {
                    date = dt.ToShortDateString();
                }
                else
                {
                    date = dt.ToString();
                }
            }

            return date;
        }
    }
}
