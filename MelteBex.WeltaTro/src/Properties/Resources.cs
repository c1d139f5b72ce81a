/*
 * Holds the composite format strings of the model error messages and reads the TaggedValueMap text
 * from an embedded resource. Placeholders do not always follow the argument order, so callers pass
 * arguments by index, not by where they appear in the sentence.
 */
using System.IO;

namespace MelteBex.WeltaTro.Properties
{
    /// <summary>
    /// Message texts of the model errors (format strings) and the built-in TaggedValueMap table.
    /// </summary>
    internal static class Resources
    {
        internal const string ClauseReferencedMultipleTimes = "The clause {0} is referenced by more than one element.";
        internal const string ConflictingStereotypeDeclaration = "The stereotype {0} is declared with diverging values for {1}.";
        internal const string CustomPropertyConflictingValues = "The custom property {0} has several entries with conflicting values.";
        /// <summary>
        /// Argument 0 is the referencing element and argument 1 is the element not found, though
        /// {1} is printed first.
        /// </summary>
        internal const string MissingReference = "The element {1} referenced by {0} was not found.";
        internal const string PrimaryStereotypeXrefNotExisting = "The stereotype {0} has no xref entry.";
        internal const string ReferenceNotSet = "The reference {0} ({1}) is not set.";
        internal const string StereotypeXrefIncomplete = "The xref entry of the stereotype {0} is incomplete.";
        internal const string StereotypeXrefNoTarget = "The xref entry {0} of the stereotype {1} has no target.";
        internal const string SuperfluousObjectEntry = "A root element has an object entry.";
        internal const string TaggedValueMapEntryMissing = "The TaggedValueMap has no entry for the tagged value {0}.";
        internal const string TypeMismatch = "The type {0} does not match the name {1} of the classifier {2}.";
        internal const string UnexpectedPropertyValue = "The property {0} has the unexpected value {1}.";
        internal const string UnexpectedType = "The value {1} at {0} is not of the expected type {2}.";
        internal const string UnsupportedStereotypeImageType = "The stereotype {0} declares the unsupported image type {1}.";
        /// <summary>
        /// Takes four arguments: owner, expected direction, actual direction, pin. For example, the
        /// arguments A, in, out, p give "The pin p of A has the direction out, expected in."
        /// </summary>
        internal const string WrongPinDirection = "The pin {3} of {0} has the direction {2}, expected {1}.";

        /// <summary>
        /// The built-in prefix#qualifiedName table, embedded as Properties/TaggedValueMap.txt;
        /// throws when the assembly does not carry it.
        /// </summary>
        internal static string TaggedValueMap
        {
            // Opens and reads the whole resource on every access; nothing is cached, so callers
            // that read it repeatedly pay for each read.
            get
            {
                var assembly = typeof(Resources).Assembly;
                using var stream = assembly.GetManifestResourceStream("MelteBex.WeltaTro.Properties.TaggedValueMap.txt")
                                   ?? throw new FileNotFoundException("TaggedValueMap resource not embedded");
                // StreamReader decodes the text as UTF-8 unless a byte order mark says otherwise.
                using var reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
        }
    }
}
