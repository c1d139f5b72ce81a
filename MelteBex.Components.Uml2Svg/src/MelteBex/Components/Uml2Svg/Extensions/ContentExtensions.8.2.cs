/*
 * Extension helpers for UML content: one collects an element's stereotype strings, filtered by
 * whether each stereotype's qualified name starts with "EA"; one filters graph nodes by element
 * Guid; one tests whether a property is an operation with visibility value 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Profiles;

namespace MelteBex.Components.Uml2Svg.Extensions
{
	public static partial class ContentExtensions
	{
		/// <summary>
		/// All is NonEaSpecifics | EaSpecifics (1 | 2 = 3), so HasFlag succeeds for either bit.
		/// </summary>
		[Flags]
		public enum StereotypeChoice
		{
			NonEaSpecifics = 1,
			EaSpecifics = 2,
			All = 3
		}

		public static IEnumerable<string> GetStereotypes(this IMyNamedElement element, StereotypeChoice stereotypeChoice)
		{
			if (element == null)
			{
				yield break;
			}
			// Requires the element to implement IMyNamedElementExt.
			IMyNamedElementExt namedElement = element as IMyNamedElementExt;
			string elementStereotype = namedElement.StereotypeString;
			if (stereotypeChoice.HasFlag(StereotypeChoice.NonEaSpecifics) && !string.IsNullOrEmpty(elementStereotype))
			{
				yield return elementStereotype;
			}
			// Names starting with "EA" pass only under EaSpecifics, others only under
			// NonEaSpecifics; strings equal to the element's own stereotype are skipped so they
			// are not yielded twice.
			foreach (string stereotypeString in namedElement.Stereotypes.Where(st => ((stereotypeChoice.HasFlag(StereotypeChoice.EaSpecifics) && st.QualifiedName.StartsWith("EA")) || (stereotypeChoice.HasFlag(StereotypeChoice.NonEaSpecifics) && !st.QualifiedName.StartsWith("EA")))).Select((IMyStereotype st) => st.StereotypeString).Where((string x) => x != elementStereotype))
			{
				yield return stereotypeString;
			}
		}

		/// <summary>
		/// Builds a new list and leaves the input unchanged, dropping every node whose element Guid
		/// matches, not just the first.
		/// </summary>
		public static List<IMyGraphNode> Remove(this List<IMyGraphNode> list, IMyNamedElement element)
		{
			List<IMyGraphNode> diagramElements = new List<IMyGraphNode>();
			foreach (IMyGraphNode diagramElement in list.Where((IMyGraphNode d) => d.Element.Guid != element.Guid))
			{
				diagramElements.Add(diagramElement);
			}
			return diagramElements;
		}

		internal static bool IsPublicOperation(this IMyProperty property)
		{
			IMyPropertyExt myProperty = property as IMyPropertyExt;
			// Indexed by the visibility's integer value, so only value 0 counts as public; for
			// example, value 2 maps to true and yields false.
			bool[] nonPublicVisibilties = new bool[4] { false, true, true, true };
			if (myProperty.PropertyKind == PropertyKinds.Operation)
			{
				return !nonPublicVisibilties[(int)property.Visibility];
			}
			return false;
		}
	}
}
