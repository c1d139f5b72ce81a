/*
 * Helpers for converting elements of an EA database model into UML conversion objects.
 * GetEndObject decides which conversion object a child element's data belongs to, using the
 * element's "ea_type" value and the scope's current UML type. The other classes are small holders:
 * callers set their public fields first, then pass one of their methods as a predicate, setter or
 * reader. Each such method compares element properties against the stored values, or reads a
 * single property from the original conversion data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
	{
		private sealed partial class ConversionScope
		{
			/// <summary>
			/// Returns the end object by trying the cases in order; any case that does not apply
			/// falls back to omh.New. For example, with UmlType Association and ea_type "Target"
			/// the result is omh.TargetEndObject. With ea_type "Target" on any other UML type, the
			/// result is omh.New. A missing ea_type yields null, which equals none of the strings,
			/// so it also ends at omh.New.
			/// </summary>
			internal IConversionObject GetEndObject (IIntermediateObject element)
			{
				string endType = null;
				ConversionObjectBuilder endObject = omh.New;

				endType = element.GetPropertyValue ("ea_type", "DatabaseValue", null);

				if (omh.UmlType == AllUmlTypes.Association || omh.UmlType == AllUmlTypes.InformationFlow) {
					if (endType == "SourceEnd") {
						endObject = omh.SourceEndObject;
						return endObject;
					}
				}

				if (omh.UmlType == AllUmlTypes.Association || omh.UmlType == AllUmlTypes.InformationFlow) {
					if (endType == "Target") {
						endObject = omh.TargetEndObject;
						return endObject;
					}
				}

				// "Sequence_Message" is honoured only when a sequence message object exists;
				// otherwise such elements fall through to omh.New.
				if (omh.SequenceMessage != null) {
					if (endType == "Sequence_Message") {
						endObject = omh.SequenceMessage;
						return endObject;
					}
				}

				// Only "Postcondition" continues to the parameter lookup below.
				if (endType != "Postcondition")
					return endObject;

				// An unregistered behavior keeps omh.New.
				if (omh.InteractionParametersByBehavior.TryGetValue (element.GetPropertyValue ("behavior", "DatabaseValue", ""), out var parameterObject))
					endObject = parameterObject;
				return endObject;
			}
		}

		private sealed class BaseClassifierTagSetter
		{
			public IIntermediateObject Element;
			public ToUmlConverter.ConversionScope Scope;

			/// <summary>
			/// Reacts only to the exact, case-sensitive name "BaseClassifier_ID"; every other
			/// property name is ignored.
			/// </summary>
			internal void ApplyProperty (string propertyName)
			{
				if (propertyName.Equals ("BaseClassifier_ID")) {
					{
						Identifier baseClassifier = Identifier.Create (Element.GetPropertyValue ("ea_mValue", "", ""));
						// An empty identifier sets no tag, so existing BaseClassifier tags are
						// left untouched.
						if (baseClassifier != Identifier.Empty) {
							Scope.omh.New.SetTag ("BaseClassifier", baseClassifier.Id, null);
						}
					}
				}
			}
		}

		private sealed class KeyMatcher
		{
			public string Key;

			/// <summary>
			/// Uses plain string equality, so a null Key matches only items whose sdk is also null.
			/// </summary>
			internal bool Matches (ToUmlConverter.wno item)
			{
				return item.sdk == Key;
			}
		}

		private sealed class StereotypeFilter
		{
			public IConversionObject ConversionObject;
			public string StereotypeName;
			public string MetaType;
			public AllUmlTypes UmlType;
			public ToUmlConverter.ConversionScope Scope;
			public Func<string, bool> MetaInfoCheck;
			public Func<IIntermediateObject, bool> NotApplicableCheck;

			/// <summary>
			/// True when omf.wox finds a result for the object's meta info and the given name; the
			/// returned view is discarded.
			/// </summary>
			internal bool HasMetaInfo (string name)
			{
				IModelView view;
				return Scope.omf.wox (ConversionObject.Object.MetaInfo, name, out view) != null;
			}

			/// <summary>
			/// A missing profile name is passed on as an empty string, and the applicability result
			/// is inverted.
			/// </summary>
			internal bool IsNotApplicable (IIntermediateObject element)
			{
				return !EaSpecificTools.IsStereotypeApplicable (element.GetPropertyValue ("ProfileObject", "ProfileName", string.Empty), StereotypeName, MetaType, UmlType);
			}
		}

		private sealed class ConnectorFinder
		{
			public ToUmlConverter Converter;
			public string Name;

			/// <summary>
			/// A null element short-circuits to false, so wod is only called with a non-null
			/// element.
			/// </summary>
			internal bool IsMatchingConnector (IIntermediateObject element)
			{
				int present;
				if (element != null) {
					present = 0;
				} else {
					present = 1;
				}

				return present == 0 && Converter.wod (element);
			}

			internal bool HasName (IIntermediateObject element)
			{
				return element.GetPropertyValue ("Name", "Text", "") == Name;
			}
		}

		private sealed class LiteStereotypeMatcher
		{
			public string StereotypeName;

			/// <summary>
			/// Matches only when the lead element's profile is "SysMLLite" and the stereotype name
			/// equals StereotypeName.
			/// </summary>
			internal bool Matches (IIntermediateObject element)
			{
				int isLite;
				if (element.GetPropertyValue ("LeadElement", "ProfileName", "") == "SysMLLite") {
					isLite = 0;
				} else {
					isLite = 1;
				}

				return isLite == 0 && element.GetPropertyValue ("StereotypeName", "ProfileName", "") == StereotypeName;
			}
		}

		private sealed class ErrorForwarder
		{
			public IIntermediateObject Element;
			public ToUmlConverter Converter;
			public Action<ErrorInfo> ErrorHandler;

			/// <summary>
			/// Records the error against the identifier of the stored element.
			/// </summary>
			internal void AddError (ErrorInfo error)
			{
				Converter.AddError (Element.Identifier, error);
			}
		}

		private sealed class LiteProfileMatcher
		{
			public string Value;

			/// <summary>
			/// The roles are the reverse of LiteStereotypeMatcher: the lead element's profile must
			/// equal Value, and the stereotype name must be "SysMLLite".
			/// </summary>
			internal bool Matches (IIntermediateObject element)
			{
				int isMatch;
				if (element.GetPropertyValue ("LeadElement", "ProfileName", "") == Value) {
					isMatch = 0;
				} else {
					isMatch = 1;
				}

				return isMatch == 0 && element.GetPropertyValue ("StereotypeName", "ProfileName", "") == "SysMLLite";
			}
		}

		private sealed class PropertyReader
		{
			public IIntermediateObject Element;

			/// <summary>
			/// Reorders the arguments: the aspect goes second and the default goes last in
			/// GetPropertyValue.
			/// </summary>
			internal string GetValue (string propertyName, string defaultValue, string aspect)
			{
				return Element.GetPropertyValue (propertyName, aspect, defaultValue);
			}
		}

		private sealed class StereotypeNameMatcher
		{
			public string Stereotype;
			public string Profile;
			public AllUmlTypes UmlType;
			public Func<ToUmlConverter.wnn, bool> ContainsCheck;
			public Func<string, bool> ApplicableCheck;
			public Func<ToUmlConverter.wnn, bool> AnyApplicableCheck;

			internal bool ContainsStereotype (ToUmlConverter.wnn item)
			{
				return item.ofk.Contains (Stereotype);
			}

			/// <summary>
			/// On the first call the check delegate is built and cached in ApplicableCheck, and
			/// later calls reuse it. A check assigned beforehand by a caller is used as it is. The
			/// method returns true as soon as any name in ofk passes.
			/// </summary>
			internal bool HasApplicableStereotype (ToUmlConverter.wnn item)
			{
				string[] names = item.ofk;
				Func<string, bool> check = ApplicableCheck;
				if ((check == null ? 0 : 1) == 0) {
					check = delegate(string name) {
						return EaSpecificTools.pqz (name, Profile, Stereotype, UmlType);
					};
					ApplicableCheck = check;
				}

				return System.Linq.Enumerable.Any (names, check);
			}

			internal bool IsApplicable (string name)
			{
				return EaSpecificTools.pqz (name, Profile, Stereotype, UmlType);
			}
		}

		private sealed class SourceResolver
		{
			public IModelView View;

			/// <summary>
			/// Resolves the source end of the reference through the stored view.
			/// </summary>
			internal IIntermediateObject GetSource (IntermediateReference reference)
			{
				return View.GetObject (reference.Source);
			}
		}

		private sealed class MissingObjectCheck
		{
			public Identifier Id;

			/// <summary>
			/// An identifier counts as missing when the view returns null for it.
			/// </summary>
			internal bool IsMissing (IModelView view)
			{
				return view.GetObject (Id) == null;
			}
		}

		private sealed class PrefixMatcher
		{
			public string Prefix;

			/// <summary>
			/// The comparison is ordinal and case-sensitive: Prefix "AB" matches "ABC" but not
			/// "abc".
			/// </summary>
			internal bool Matches (Identifier identifier)
			{
				return identifier.Id.StartsWith (Prefix, StringComparison.Ordinal);
			}
		}

		private sealed class KeyComparer
		{
			public string Key;

			/// <summary>
			/// IsKey and IsSameKey apply the same test; both compare only the key and ignore the
			/// value.
			/// </summary>
			internal bool IsKey (KeyValuePair<string, string> pair)
			{
				return pair.Key == Key;
			}

			internal bool IsSameKey (KeyValuePair<string, string> pair)
			{
				return pair.Key == Key;
			}
		}

		private sealed class GroupIdMatcher
		{
			public Identifier First;
			public Identifier Second;

			/// <summary>
			/// Compares the first capture group with the stored identifier; a group that did not
			/// take part in the match has an empty Value.
			/// </summary>
			internal bool MatchesFirst (Match match)
			{
				return match.Groups [1].Value == First.Id;
			}

			internal bool MatchesSecond (Match match)
			{
				return match.Groups [1].Value == Second.Id;
			}
		}

		private sealed class ConstraintMatcher
		{
			public string TargetObject;
			public string Constraint;

			/// <summary>
			/// All three Table-aspect properties must match. A missing LeadElement comes back as
			/// null, which never equals "t_object".
			/// </summary>
			internal bool Matches (IIntermediateObject element)
			{
				if (element.GetPropertyValue ("LeadElement", "Table", null) == "t_object") {
					if (element.GetPropertyValue ("TargetObject", "Table", null) == TargetObject) {
						return element.GetPropertyValue ("StateMemberConstraints", "Table", null) == Constraint;
					}
				}

				return false;
			}
		}

		private sealed class InitialConditionReader
		{
			public ToUmlConversionData Data;

			/// <summary>
			/// Reads with an empty aspect, then removes XML escaping from the text.
			/// </summary>
			internal string Read ()
			{
				return Data.Original.GetProperty ("InitialCondition", "", null).UnEscapeXML ();
			}
		}

		private sealed class DoActivityReader
		{
			public ToUmlConversionData Data;

			/// <summary>
			/// Both methods return the raw StateMemberDo text, with no escaping applied.
			/// </summary>
			internal string ReadDo ()
			{
				return Data.Original.GetProperty ("StateMemberDo", "", null);
			}

			internal string ReadDoBehavior ()
			{
				return Data.Original.GetProperty ("StateMemberDo", "", null);
			}
		}

		private sealed class EntryReader
		{
			public ToUmlConversionData Data;

			internal string Read ()
			{
				return Data.Original.GetProperty ("StateMemberEntry", "", null).UnEscapeXML ();
			}
		}

		private sealed class ExitAndActivityReader
		{
			public ToUmlConversionData Data;

			/// <summary>
			/// The exit text has its brackets escaped, while the activity text below is
			/// XML-unescaped.
			/// </summary>
			internal string ReadExit ()
			{
				return Data.Original.GetProperty ("StateMemberExit", "", null).EscapeAllBrackets ();
			}

			internal string ReadActivity ()
			{
				return Data.Original.GetProperty ("StateMemberActivity", "", null).UnEscapeXML ();
			}
		}
	}
}
