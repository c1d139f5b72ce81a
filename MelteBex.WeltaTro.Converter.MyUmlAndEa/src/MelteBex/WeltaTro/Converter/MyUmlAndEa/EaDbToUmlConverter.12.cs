/*
 * Part of a partial converter that turns objects read from an EA database into UML intermediate
 * objects and references. The static constructor fills shared static state once: an enum parser, a
 * logger, names to ignore, a set of UML types, compiled regular expressions whose patterns come
 * from the string table, and diagram type names. Convert_TemplateableElement adds one virtual
 * template signature object to the element's output and links it to the element. It also adds one
 * template parameter object for each parameter string that passes a filter, and the references
 * linking these objects. The nested DelegateCache holds static delegate slots and small instance
 * predicates and selectors over intermediate objects, references and property strings; one of them
 * fills its delegate slot on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.v2p1;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Common;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	public partial class EaDbToUmlConverter :
		UmlTypeConverter<WeltaTro.Converter.MyUmlAndEa.Conversion.ToUmlConversionData>
	{
		/// <summary>
		/// Runs once, before the type is first used, and assigns all the static fields listed here;
		/// later conversions only read them.
		/// </summary>
		static EaDbToUmlConverter()
		{
			// The EaTable parser is built once here and shared by every converter instance instead
			// of being created per call.
			raw = EnumMethodBuilder.GetFastEnumParser< EaTable >( default( EaTable ) );
			logger = LogManager.CreateLogger< EaDbToUmlConverter >();
			// The four names are looked up in the string table when the type initializes, so the
			// array is fixed for the life of the process.
			IgnoredElementNames = new string[]
			{
				StringTable.ResolveString( 6374 ), StringTable.ResolveString( 6301 ),
				StringTable.ResolveString( 6290 ), StringTable.ResolveString( 6283 )
			};
			// Seven UML types, held in a fixed array.
			relevantUmlTypes = new AllUmlTypes[]
			{
				AllUmlTypes.Actor, AllUmlTypes.ProtocolStateMachine, AllUmlTypes.StateMachine, AllUmlTypes.Activity,
				AllUmlTypes.Interaction, AllUmlTypes.OpaqueBehavior, AllUmlTypes.UseCase
			};
			// Every pattern text is resolved from the string table and compiled once; a pattern
			// that fails to parse throws inside the static constructor, which surfaces as a
			// TypeInitializationException and leaves the whole type unusable.
			KeyValuePattern = new Regex( StringTable.ResolveString( 7843 ), RegexOptions.Compiled );
			GuidPattern = new Regex( StringTable.ResolveString( 6466 ), RegexOptions.Compiled );
			RowPattern = new Regex( StringTable.ResolveString( 6361 ), RegexOptions.Compiled );
			NamePattern = new Regex( StringTable.ResolveString( 6146 ), RegexOptions.Compiled );
			PathPattern = new Regex( StringTable.ResolveString( 6993 ), RegexOptions.Compiled );
			TemplateRegex = new Regex( StringTable.ResolveString( 6286 ), RegexOptions.Compiled );
			TimelineStateRegex = new Regex( StringTable.ResolveString( 6602 ), RegexOptions.Compiled );
			InvalidCharacterPattern = new Regex( StringTable.ResolveString( 6156 ), RegexOptions.Compiled );
			IdRangeRegex = new Regex( StringTable.ResolveString( 6317 ), RegexOptions.Compiled );
			KeyValueRegex = new Regex( StringTable.ResolveString( 6349 ), RegexOptions.Compiled );
			// Holds the invariant string form of EaTable.t_object.
			fallbackMetaInfo = EaTable.t_object.ToInvariantString();
			// A mutable list seeded with the invariant names of the Sequence and Timing diagram
			// types.
			diagramTypeNames = new List< string >
			{
				DiagramTypes.Sequence.ToInvariantString(),
				DiagramTypes.Timing.ToInvariantString()
			};
		}

		/// <summary>
		/// Returns true on every path, so callers cannot tell from the result whether anything was
		/// emitted; the work shows only as objects and references added to data. The signature is
		/// added first, then one object per accepted parameter, then all references.
		/// </summary>
		protected
		override
		bool
		Convert_TemplateableElement( ToUmlConversionData data )
		{
			// Nothing is emitted when the element has no template parameter strings or when its
			// original object's meta info is flagged as virtual, so a virtual object never gets
			// its own signature.
			if ( data.TemplateParameters.Count == 0 || VirtualObjects.IsFlagged( data.Original.Object.MetaInfo ) )
			{
				return true;
			}

			// References are gathered here and appended only after all objects, so every object
			// they name has been added to the return set first.
			List< IntermediateReference > references = new List< IntermediateReference >();

			MetaInfoBuilder b = new MetaInfoBuilder();
			// The signature's id is computed from a constant string and the element's identifier,
			// not read from the database.
			string signatureGuid = GuidGenerator.GetGuid( StringTable.ResolveString( 7761 ), ( string )data.Identifier );
			ConversionObjectBuilder signature = new ConversionObjectBuilder( ( Identifier )signatureGuid, b, Options );
			// Together with the reference added after the properties, this links signature and
			// element both ways, each direction under its own group name.
			references.AddReference( signature.Identifier, data.Identifier, StringTable.ResolveString( 7771 ) );
			b.SetUmlType( AllUmlTypes.TemplateSignature );
			// The signature is tagged with the default EaTable value, while each parameter below
			// is tagged with t_xref.
			global::MetaInfoExtensions.SetTableTypeTag( b, default( EaTable ) );
			b.AddOrUpdateInfoTag( StringTable.ResolveString( 7779 ), default( AllEaTypes ).ToInvariantString() );
			VirtualObjects.SetFlag( b, StringTable.ResolveString( 7761 ) );
			signature.SetProperty( StringTable.ResolveString( 7704 ), string.Empty );
			signature.SetProperty( StringTable.ResolveString( 7747 ), string.Empty );
			signature.SetProperty( StringTable.ResolveString( 7793 ), StringTable.ResolveString( 7786 ) );
			references.AddReference( data.Identifier, signature.Identifier, StringTable.ResolveString( 7761 ) );
			data.AddToReturn( signature.Object );

			// Each string is parsed as a PropertyString; only entries whose key holds one specific
			// constant value are turned into parameter objects, and all others are skipped without
			// notice.
			foreach ( string param in data.TemplateParameters )
			{
				PropertyString templateParameterPS = new PropertyString( param );
				if ( templateParameterPS.Get( StringTable.ResolveString( 7711 ), "" ) ==
				     StringTable.ResolveString( 7698 ) )
				{
					string originalEaGuid = templateParameterPS.Get( StringTable.ResolveString( 7704 ), "" );
					string name = templateParameterPS.Get( StringTable.ResolveString( 7742 ), "" );
					string defaultValue = templateParameterPS.Get( StringTable.ResolveString( 7719 ), "" );
					string argument = templateParameterPS.Get( StringTable.ResolveString( 7899 ), "" );

					// An explicit id in the parameter string wins; only when it is missing or
					// empty is one generated from the original EA guid, name, default value,
					// argument and the element identifier, so two parameters that differ in any of
					// these get different generator inputs.
					string guid = templateParameterPS.Get( StringTable.ResolveString( 7895 ), "" );
					if ( guid == "" )
					{
						guid = GuidGenerator.GetGuid( StringTable.ResolveString( 7882 ), originalEaGuid, name, defaultValue,
							argument,
							( string )data.Identifier );
					}

					MetaInfoBuilder pb = new MetaInfoBuilder();
					ConversionObjectBuilder tpb = new ConversionObjectBuilder( ( Identifier )guid, pb, Options );
					// Each parameter points to the signature with the same group name the
					// signature uses to point to the element.
					references.AddReference( tpb.Identifier, signature.Identifier, StringTable.ResolveString( 7771 ) );
					pb.SetUmlType( AllUmlTypes.TemplateParameter );
					global::MetaInfoExtensions.SetTableTypeTag( pb, EaTable.t_xref );
					pb.AddOrUpdateInfoTag( StringTable.ResolveString( 7779 ), default( AllEaTypes ).ToInvariantString() );
					VirtualObjects.SetFlag( pb, StringTable.ResolveString( 7918 ) );
					tpb.SetProperty( StringTable.ResolveString( 7704 ), originalEaGuid );
					tpb.SetProperty( StringTable.ResolveString( 7747 ), string.Empty );
					tpb.SetProperty( StringTable.ResolveString( 7793 ), StringTable.ResolveString( 7786 ) );
					tpb.SetTag( StringTable.ResolveString( 7925 ), name, null );
					tpb.SetTag( StringTable.ResolveString( 7719 ), defaultValue, null );

					// Linear search by key. When no entry matches, FirstOrDefault yields the
					// default KeyValuePair, whose Value is null, which the next check treats like
					// an empty id.
					KeyValuePair< string, string > defaultEntry =
						data.DefaultTemplateParameterGuid.FirstOrDefault( kvp => kvp.Key == guid );
					string defaultGuid = defaultEntry.Value;

					// A known default-parameter id takes priority. For example, with both a
					// default id and an argument present, only the reference is added and the
					// argument is not stored as a tag; the argument becomes a tag only when no
					// default id exists.
					if ( !string.IsNullOrEmpty( defaultGuid ) )
					{
						references.AddReference( tpb.Identifier, ( Identifier )defaultGuid,
							StringTable.ResolveString( 7824 ) );
					}
					else if ( !string.IsNullOrEmpty( argument ) )
					{
						tpb.SetTag( StringTable.ResolveString( 7808 ), argument, null );
					}

					data.AddToReturn( tpb.Object );
				}
			}

			// Appended after every object built above, in the order they were collected: signature
			// links first, then per-parameter links.
			foreach ( IntermediateReference reference in references )
			{
				data.AddToReturn( reference );
			}

			return true;
		}

		/// <summary>
		/// Resolves the reference's Source identifier through SourceRepository and returns whatever
		/// that lookup yields.
		/// </summary>
		private IIntermediateObject GetSourceObject( IntermediateReference kkt )
		{
			return SourceRepository.GetObject( kkt.Source );
		}

		/// <summary>
		/// Pairs a target object with a set of names for it.
		/// </summary>
		private class CandidateObject
		{
			public IIntermediateObject TargetObject;
			public string[] Names;
		}

		/// <summary>
		/// Plain mutable holder for six values describing an element: name, id, parent name,
		/// stereotype, guid and a position.
		/// </summary>
		private class ElementRecord
		{
			private string elementName;
			private string elementId;
			private string parentName;
			private string stereotype;
			private string guid;
			private int position;

			public string ElementName
			{
				get { return elementName; }
				set { elementName = value; }
			}

			public string ElementId
			{
				get { return elementId; }
				set { elementId = value; }
			}

			public string ParentName
			{
				get { return parentName; }
				set { parentName = value; }
			}

			public string Stereotype
			{
				get { return stereotype; }
				set { stereotype = value; }
			}

			public string Guid
			{
				get { return guid; }
				set { guid = value; }
			}

			public int Position
			{
				get { return position; }
				set { position = value; }
			}
		}

		[Serializable]
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Static delegate slots start as null. SplitPropertyStrings fills
			/// PropertyStringFactory on first use without locking, so two threads arriving at once
			/// may each create a delegate, and the later assignment stays.
			/// </summary>
			public static Func< IntermediateReference, bool > GroupNameFilter;
			public static Func< IIntermediateObject, bool > NotNullFilter;
			public static Func< IIntermediateObject, bool > PropertyValueFilter;
			public static Func< IIntermediateObject, bool > MatchingPropertyFilter;
			public static Func< IIntermediateObject, bool > TypedPropertyFilter;
			public static Func< IIntermediateObject, bool > NonNullPropertyFilter;
			public static Func< IIntermediateObject, bool > StatusPropertyFilter;
			public static Func< IIntermediateObject, bool > AnyKindFilter;
			public static Func< IIntermediateObject, bool > RolePropertyFilter;
			public static Func< IIntermediateObject, bool > FlagPropertyFilter;
			public static Func< IGrouping< ConversionObjectBuilder, IIntermediateObject >, bool > GroupKeyFilter;
			public static Func< string, PropertyString > PropertyStringFactory;
			public static Func< IIntermediateObject, IEnumerable< PropertyString > > PropertySplitter;
			public static Func< PropertyString, string > NameSelector;
			public static Func< PropertyString, string > TypeSelector;
			public static Func< string, bool > NonEmptyFilter;
			public static Func< PropertyString, string > IdentifierSelector;
			public static Func< string, bool > NonEmptyTextFilter;
			public static Func< KeyedValue< string, IIntermediateObject >, IIntermediateObject > ObjectSelector;
			public static Func< IIntermediateObject, bool > ObjectPredicateAw;
			public static Func< IIntermediateObject, string > ObjectTextSelectorAx;
			public static Func< KeyedValue< string, IIntermediateObject >, bool > PairPredicateAy;
			public static Func< IntermediateReference, Identifier > ReferenceIdentifierSelectorAz;
			public static Func< IIntermediateObject, string > ObjectTextSelectorBa;
			public static Func< IIntermediateTag, bool > TagPredicateBb;
			public static Func< IIntermediateTag, string > TagTextSelectorBc;
			public static Func< IIntermediateObject, bool > ObjectPredicateBd;
			public static Func< IntermediateReference, bool > ReferencePredicateBe;
			public static Func< IIntermediateObject, bool > ObjectPredicateBf;
			public static Func< IIntermediateObject, string > ObjectTextSelectorBg;
			public static Func< IIntermediateObject, bool > ObjectPredicateBh;
			public static Func< Identifier, bool > IdentifierPredicateBi;
			public static Func< Identifier, bool > IdentifierPredicateBj;
			public static Func< Identifier, bool > IdentifierPredicateBk;
			public static Func< Identifier, bool > IdentifierPredicateBl;
			public static Func< Identifier, bool > IdentifierPredicateBm;
			public static Func< Identifier, bool > IdentifierPredicateBn;
			public static Func< Identifier, bool > IdentifierPredicateBo;
			public static Func< Identifier, bool > IdentifierPredicateBp;
			public static Func< Identifier, bool > IdentifierPredicateBq;
			public static Func< Identifier, bool > IdentifierPredicateBr;
			public static Func< Identifier, bool > IdentifierPredicateBs;
			public static Func< Identifier, bool > IdentifierPredicateBt;
			public static Func< IIntermediateObject, CandidateObject > ObjectToCarrierBu;
			public static Func< CandidateObject, bool > CarrierPredicateBv;
			public static Func< IIntermediateObject, bool > ObjectPredicateBw;
			public static Func< IIntermediateObject, string > ObjectTextSelectorBx;
			public static Func< IntermediateReference, Identifier > ReferenceIdentifierSelectorBz;
			public static Func< IntermediateReference, Identifier > ReferenceIdentifierSelectorCa;
			public static Func< IIntermediateObject, bool > ObjectPredicateCb;
			public static Func< IIntermediateObject, Identifier > ObjectIdentifierSelectorCc;
			public static Func< IntermediateReference, Identifier > ReferenceIdentifierSelectorCd;
			public static Func< IntermediateReference, Identifier > ReferenceIdentifierSelectorCe;
			public static Func< IntermediateReference, Identifier > ReferenceIdentifierSelectorCf;
			public static Func< Capture, KeyValuePair< char, string > > CaptureToPairCg;
			public static Func< KeyValuePair< char, string >, bool > PairPredicateCh;
			public static Func< KeyValuePair< char, string >, bool > PairPredicateCi;
			public static Func< Match, KeyValuePair< string, string > > MatchToPairCj;
			public static Func< Capture, KeyValuePair< char, string > > CaptureSelector;
			public static Func< Match, KeyValuePair< string, List< KeyValuePair< char, string > > > > MatchToGroupedPairCl;
			public static Func< IIntermediateObject, bool > ObjectPredicateCm;
			public static Func< IIntermediateObject, bool > ObjectPredicateCn;
			public static Func< IntermediateReference, bool > ReferencePredicateCo;
			public static Func< IIntermediateObject, bool > ObjectPredicateCp;
			public static Func< Match, string > MatchTextSelectorCq;
			public static Func< Match, string > MatchTextSelectorCr;
			public static Func< Match, string > MatchTextSelectorCs;
			public static Func< IIntermediateObject, bool > ObjectPredicateCt;
			public static Func< IIntermediateObject, bool > ObjectPredicateCu;
			public static Func< Identifier, bool > IdentifierPredicateCv;
			public static Func< IIntermediateObject, bool > ObjectPredicateCw;
			public static Func< Identifier, bool > IdentifierPredicateCx;
			public static Func< IIntermediateObject, bool > ObjectPredicateCy;
			public static Func< Identifier, bool > IdentifierPredicateCz;
			public static Func< IIntermediateObject, bool > ObjectPredicateDa;
			public static Func< Identifier, bool > IdentifierPredicateDb;
			public static Func< IIntermediateObject, Identifier > ObjectIdentifierSelectorDc;
			public static Func< string, string > TextSelectorDd;
			public static Func< IntermediateProperty, bool > PropertyPredicateDe;
			public static Func< IntermediateReference, bool > ReferencePredicateDf;
			public static Func< PropertyEntry, bool > GenericPredicateDg;
			public static Func< IntermediateReference, Identifier > ReferenceIdentifierSelectorDh;
			public static Func< string, bool > TextPredicateDi;
			public static Func< IIntermediateObject, bool > ObjectPredicateDj;
			public static Func< string, bool > TextPredicateDk;
			public static Func< string, bool > TextPredicateDl;
			public static Func< IntermediateReference, bool > ReferencePredicateDm;

			/// <summary>
			/// Single shared instance; the instance methods below are bound to it when turned into
			/// delegates.
			/// </summary>
			public static readonly DelegateCache Instance = new DelegateCache();

			/// <summary>
			/// Ordinal, case-sensitive comparison of the reference's group name with one constant.
			/// </summary>
			internal bool HasGroupName( IntermediateReference reference )
			{
				return reference.GroupName == StringTable.ResolveString( 17052 );
			}

			internal bool IsNotNull( IIntermediateObject obj )
			{
				return obj != null;
			}

			/// <summary>
			/// Reads a property value with null as the fallback argument; the result must equal the
			/// constant exactly for the object to pass.
			/// </summary>
			internal bool HasPropertyValue( IIntermediateObject obj )
			{
				return obj.GetPropertyValue( StringTable.ResolveString( 17035 ), StringTable.ResolveString( 17038 ),
					( string )null ) == StringTable.ResolveString( 17029 );
			}

			/// <summary>
			/// Looks up a property by two keys and passes the object only if its Value equals the
			/// constant.
			/// </summary>
			internal bool HasMatchingProperty( IIntermediateObject obj )
			{
				return obj.GetProperty( StringTable.ResolveString( 17086 ), StringTable.ResolveString( 17077 ) ).Value ==
				       StringTable.ResolveString( 17064 );
			}

			internal bool HasTypedProperty( IIntermediateObject obj )
			{
				return obj.GetProperty( StringTable.ResolveString( 17059 ), StringTable.ResolveString( 17062 ) ).Value ==
				       StringTable.ResolveString( 19805 );
			}

			/// <summary>
			/// The null check comes first and short-circuits, so GetPropertyValue is never called
			/// on a null object.
			/// </summary>
			internal bool IsNonNullWithProperty( IIntermediateObject obj )
			{
				return obj != null &&
				       obj.GetPropertyValue( StringTable.ResolveString( 19788 ), StringTable.ResolveString( 19779 ),
					       ( string )null ) == StringTable.ResolveString( 19782 );
			}

			internal bool HasStatusProperty( IIntermediateObject obj )
			{
				return obj.GetProperty( StringTable.ResolveString( 19827 ), StringTable.ResolveString( 19830 ) ).Value ==
				       StringTable.ResolveString( 19821 );
			}

			/// <summary>
			/// Accepts either of two values for the same property; the lookup is done twice, once
			/// per comparison.
			/// </summary>
			internal bool HasAnyKindProperty( IIntermediateObject obj )
			{
				return obj.GetProperty( StringTable.ResolveString( 19738 ), StringTable.ResolveString( 19729 ) ).Value ==
				       StringTable.ResolveString( 19732 ) ||
				       obj.GetProperty( StringTable.ResolveString( 19738 ), StringTable.ResolveString( 19729 ) ).Value ==
				       StringTable.ResolveString( 19713 );
			}

			internal bool HasRoleProperty( IIntermediateObject obj )
			{
				return obj.GetProperty( StringTable.ResolveString( 19768 ), StringTable.ResolveString( 19775 ) ).Value ==
				       StringTable.ResolveString( 19762 );
			}

			internal bool HasFlagProperty( IIntermediateObject obj )
			{
				return obj.GetProperty( StringTable.ResolveString( 19745 ), StringTable.ResolveString( 19748 ) ).Value ==
				       StringTable.ResolveString( 19931 );
			}

			/// <summary>
			/// Drops groups whose key builder is null.
			/// </summary>
			internal bool HasGroupKey( IGrouping< ConversionObjectBuilder, IIntermediateObject > group )
			{
				return group.Key != null;
			}

			/// <summary>
			/// Splits one property value on two separators and drops empty pieces. For example, a
			/// value shaped "a&lt;sep&gt;b&lt;sep&gt;&lt;sep&gt;c" yields three parts. Select is
			/// lazy, so each PropertyString is built only when the result is enumerated, and again
			/// on every new enumeration.
			/// </summary>
			internal IEnumerable< PropertyString > SplitPropertyStrings( IIntermediateObject obj )
			{
				string value = obj.GetProperty( StringTable.ResolveString( 19927 ), StringTable.ResolveString( 19907 ) ).Value;
				string[] parts = value.Split(
					new string[] { StringTable.ResolveString( 19910 ), StringTable.ResolveString( 19957 ) },
					StringSplitOptions.RemoveEmptyEntries );
				// Uses the cached factory if present; otherwise creates it from Instance and
				// stores it for later calls.
				Func< string, PropertyString > factory = PropertyStringFactory;
				if ( factory == null )
				{
					factory = new Func< string, PropertyString >( Instance.CreatePropertyString );
					PropertyStringFactory = factory;
				}

				return parts.Select( factory );
			}

			internal PropertyString CreatePropertyString( string text )
			{
				return new PropertyString( text );
			}

			/// <summary>
			/// Returns "" when the key is absent, which the non-empty filters below then drop.
			/// </summary>
			internal string GetNameValue( PropertyString propertyString )
			{
				return propertyString.Get( StringTable.ResolveString( 19948 ), "" );
			}

			internal string GetTypeValue( PropertyString propertyString )
			{
				return propertyString.Get( StringTable.ResolveString( 19939 ), "" );
			}

			/// <summary>
			/// Only the empty string fails; a null string counts as non-empty because null != "" is
			/// true.
			/// </summary>
			internal bool IsNonEmptyString( string text )
			{
				return text != "";
			}

			/// <summary>
			/// Like the name and type selectors, yields "" rather than null for a missing key.
			/// </summary>
			internal string GetIdentifierValue( PropertyString propertyString )
			{
				return propertyString.Get( StringTable.ResolveString( 19864 ), "" );
			}

			internal bool IsNonEmptyText( string text )
			{
				return text != "";
			}

			/// <summary>
			/// Returns the pair's vsd member unchanged.
			/// </summary>
			internal IIntermediateObject GetObjectValue( KeyedValue< string, IIntermediateObject > pair )
			{
				return pair.vsd;
			}
		}
	}
}
