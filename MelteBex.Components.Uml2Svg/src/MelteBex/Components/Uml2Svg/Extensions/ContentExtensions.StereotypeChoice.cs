/*
 * Lists a UML element's stereotype names, optionally split by whether each stereotype's qualified
 * name starts with "EA". Names are produced lazily, with the element's plain stereotype string
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;

using MelteBex.Components.ConfigurationStore;
using MelteBex.DataModels.MyUml.Uml2;
using LL = MelteBex.DataModels.MyUml.Uml2;


namespace MelteBex.Components.Uml2Svg.Extensions
{
    public static partial class ContentExtensions
    {
        /// <summary>
        /// Flags can be combined. All selects both groups.
        /// </summary>
        [Flags]
        public enum StereotypeChoice
        {
            NonEaSpecifics = 0x1,
            EaSpecifics = 0x2,
            All = NonEaSpecifics | EaSpecifics,
        }
        
        public static IEnumerable<string> GetStereotypes(
            this LL.IMyUmlElement element,
            StereotypeChoice stereotypeChoice = StereotypeChoice.NonEaSpecifics
        )
        {
            // A null element gives an empty sequence rather than throwing.
            if (element == null)
                yield break;

            var stereotypeString = element.StereotypeString;
            // The plain string counts as non-EA, so choosing EaSpecifics alone leaves it out.
            if (stereotypeChoice.HasFlag(StereotypeChoice.NonEaSpecifics) && !string.IsNullOrEmpty(stereotypeString))
                yield return stereotypeString;

            // Filters on QualifiedName but yields Name. A name equal to the plain string is
            // skipped, though other repeats are kept.
            foreach (var stereotype in element.Stereotypes.Where(s =>
                (stereotypeChoice.HasFlag(StereotypeChoice.NonEaSpecifics) && !s.QualifiedName.StartsWith("EA")) ||
                (stereotypeChoice.HasFlag(StereotypeChoice.EaSpecifics) && s.QualifiedName.StartsWith("EA"))
                ).Select(s => s.Name).Where(s => !string.IsNullOrEmpty(s) && s != stereotypeString))
            {
                yield return stereotype;
            }
        }
    }
}
