/*
 * Builds one fixed set of intermediate model objects, and the references that tie them together,
 * in the private constructor of a single shared instance. For each object, the constructor adds
 * that object's references to the element list and then the object itself. Once the list is
 * complete, it picks the root object by identifier, collects the identifier of every object into a
 * set, and maps seven UML types to one surrogate object each. GetSurrogate hands out those
 * surrogates by UML type and falls back to the Package surrogate, with an error log, for any other
 * type. Elements, Identifiers and Root read the state the constructor built, and nothing in this
 * class changes that state afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Extensions;

using Microsoft.Extensions.Logging;

using PropertyKinds = MelteBex.DataModels.MyUml.Uml2.Classes.PropertyKinds;
using AggregationKinds = MelteBex.DataModels.MyUml.Uml2.Classes.AggregationKinds;
using VisibilityKinds = MelteBex.DataModels.MyUml.Uml2.Classes.VisibilityKinds;

using DiagramOrientation = MelteBex.DataModels.MyUml.DiagramInterchange.DiagramOrientationKinds;

namespace MelteBex.WeltaTro;

/// <summary>
/// Sealed and given only a private constructor, so the Instance property is the way other code
/// reaches it.
/// </summary>
public sealed class LostAndFound : IModelInjection
{
    /// <summary>
    /// Static fields initialise in textual order, so this logger exists before the lazy field below
    /// builds the instance. The constructor itself does not log; only GetSurrogate does.
    /// </summary>
    private static readonly ILogger logger = LogManager.CreateLogger<LostAndFound>();

    /// <summary>
    /// Every caller gets the same object, and with it the same element list and identifier set.
    /// </summary>
    public static LostAndFound Instance
    {
        // Returns the value already stored in the Lazy; reading it never triggers construction.
        get { return lazy.Value; }
    }

    /// <summary>
    /// The Lazy receives an already constructed value rather than a factory, so the constructor
    /// runs during static field initialisation, not on the first read of Value. An exception thrown
    /// by the constructor therefore surfaces as a TypeInitializationException when the class is
    /// used.
    /// </summary>
    private static readonly Lazy<LostAndFound> lazy = new Lazy<LostAndFound>(new LostAndFound());

    /// <summary>
    /// Holds two kinds of entry, IntermediateReference links and IntermediateObject items. A
    /// reference may name an object that is only added further down the list.
    /// </summary>
    private readonly List<IIntermediateElement> elements;
    /// <summary>
    /// Set once in the constructor from the object whose identifier matches the LL_150 entry; Root
    /// exposes only that object's identifier.
    /// </summary>
    private readonly IIntermediateObject root;
    /// <summary>
    /// After construction, holds one entry for each of the seven types in the loop at the end of
    /// the constructor. The Package entry is therefore present whenever an instance exists, which
    /// the fallback in GetSurrogate depends on.
    /// </summary>
    private readonly Dictionary<AllUmlTypes, IIntermediateObject> surrogates;
    /// <summary>
    /// Holds the identifiers of the objects in elements only; references add nothing. Because it is
    /// a HashSet, two objects with equal identifiers would give a single entry.
    /// </summary>
    private readonly HashSet<Identifier> entireModelItemsIdentifiers;

    /// <summary>
    /// Returns the live set, so an identifier a caller adds or removes is seen by every other user
    /// of Instance.
    /// </summary>
    public HashSet<Identifier> Identifiers { get { return entireModelItemsIdentifiers; } }
    /// <summary>
    /// Exposes the internal list through ICollection; anything a caller adds lands in the shared
    /// list.
    /// </summary>
    public ICollection<IIntermediateElement> Elements { get { return elements; } }
    public Identifier Root => root.Identifier;

    /// <summary>
    /// Returns the surrogate for a UML type. For a type outside the seven keys, such as
    /// LiteralInteger (the type of the two literal objects built here), it logs an error and
    /// returns the Package surrogate. Callers therefore always receive an object and never a
    /// missing-key exception.
    /// </summary>
    public IIntermediateObject GetSurrogate(AllUmlTypes umlType)
    {
        if (!surrogates.TryGetValue(umlType, out var surrogate))
        {
            // The UML type is passed as the argument of the lexicon log message, so the log shows
            // which type had no surrogate.
            logger.LogError(LexiconIds.LL_100.GetLexiconItem(), umlType);
            // This lookup cannot miss, because construction either stored a Package entry or
            // threw.
            surrogate = surrogates[AllUmlTypes.Package];
        }
        return surrogate;
    }

    /// <summary>
    /// Builds eleven objects in a fixed order, then derives root, the identifier set and the
    /// surrogate map from the finished list. Those three steps read elements, so they must stay
    /// after the last Add. Each uses Single, which throws if its match is missing or repeated.
    /// Changing an identifier or a marker property below can therefore break construction and, with
    /// it, static initialisation of the class.
    /// </summary>
    private LostAndFound()
    {
        // Created first because every block below appends to it.
        elements = new List<IIntermediateElement>();

        // The model's identifier LL_101 is also the target passed by the package and profile
        // references further down; that shared identifier is what links them to this object.
        var model = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_101.GetLexiconItem());
        // Info tags go on MetaInfo, apart from the properties added below; each call pairs a key
        // entry with a value entry.
        model.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_103.GetLexiconItem());
        model.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_105.GetLexiconItem());
        model.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        model.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_108.GetLexiconItem(), LexiconIds.LL_109.GetLexiconItem());
        // Key LL_10A gets the same value as key LL_104 here, and the package and profile blocks
        // keep that same pairing.
        model.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10A.GetLexiconItem(), LexiconIds.LL_105.GetLexiconItem());
        // Given an empty value. This key gets an empty value in every block except the two literal
        // objects, which never set it.
        model.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10B.GetLexiconItem(), "");
        // The surrogate loop at the end compares against the type set here.
        model.MetaInfo.SetUmlType(AllUmlTypes.Model);
        // In every property call in this constructor the second argument is LL_10C or LL_10E and
        // the last argument is null.
        model.AddOrUpdateProperty(ModelReaderOriented.Properties.NameProperty, LexiconIds.LL_10C.GetLexiconItem(), "", null);
        model.AddOrUpdateProperty(LexiconIds.LL_10D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        model.AddOrUpdateProperty(LexiconIds.LL_10F.GetLexiconItem(), LexiconIds.LL_10C.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        model.AddOrUpdateProperty(LexiconIds.LL_111.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_112.GetLexiconItem(), null);
        // Visibility is written as the invariant string of VisibilityKinds.Public rather than as a
        // lexicon entry.
        model.AddOrUpdateProperty(ModelReaderOriented.Properties.VisibilityProperty, LexiconIds.LL_10E.GetLexiconItem(), VisibilityKinds.Public.ToInvariantString(), null);
        // This is the only reference in the list whose target is Identifier.Empty. Every other
        // reference targets the identifier of one of the objects built in this constructor.
        elements.Add(new IntermediateReference(model.Identifier, Identifier.Empty, LexiconIds.LL_113.GetLexiconItem()));
        // The object follows its reference, the order every block keeps.
        elements.Add(model.ToIntermediateObject());

        // Identified by LL_114, which is the target of the references from the association end,
        // the class, the association and both end objects. Beyond the model's properties it adds
        // LL_117 and LL_118, both set to LL_110.
        var package = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_114.GetLexiconItem());
        package.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_115.GetLexiconItem());
        package.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_116.GetLexiconItem());
        package.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        package.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_108.GetLexiconItem(), LexiconIds.LL_109.GetLexiconItem());
        package.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10A.GetLexiconItem(), LexiconIds.LL_116.GetLexiconItem());
        package.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10B.GetLexiconItem(), "");
        package.MetaInfo.SetUmlType(AllUmlTypes.Package);
        package.AddOrUpdateProperty(ModelReaderOriented.Properties.NameProperty, LexiconIds.LL_10C.GetLexiconItem(), "", null);
        package.AddOrUpdateProperty(LexiconIds.LL_10D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        package.AddOrUpdateProperty(LexiconIds.LL_10F.GetLexiconItem(), LexiconIds.LL_10C.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        package.AddOrUpdateProperty(LexiconIds.LL_117.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        package.AddOrUpdateProperty(LexiconIds.LL_118.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        package.AddOrUpdateProperty(LexiconIds.LL_111.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_112.GetLexiconItem(), null);
        package.AddOrUpdateProperty(ModelReaderOriented.Properties.VisibilityProperty, LexiconIds.LL_10E.GetLexiconItem(), VisibilityKinds.Public.ToInvariantString(), null);
        // Targets the model's identifier LL_101.
        elements.Add(new IntermediateReference(package.Identifier, (Identifier)LexiconIds.LL_101.GetLexiconItem(), LexiconIds.LL_113.GetLexiconItem()));
        elements.Add(package.ToIntermediateObject());

        // Given the same info tags and properties as the model block; only the identifier and the
        // UML type differ. The diagram's reference targets this object's identifier LL_119.
        var diagramPackage = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_119.GetLexiconItem());
        diagramPackage.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_103.GetLexiconItem());
        diagramPackage.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_105.GetLexiconItem());
        diagramPackage.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        diagramPackage.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_108.GetLexiconItem(), LexiconIds.LL_109.GetLexiconItem());
        diagramPackage.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10A.GetLexiconItem(), LexiconIds.LL_105.GetLexiconItem());
        diagramPackage.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10B.GetLexiconItem(), "");
        // This is the only Profile-typed object here, so it is the sole candidate for the Profile
        // surrogate.
        diagramPackage.MetaInfo.SetUmlType(AllUmlTypes.Profile);
        diagramPackage.AddOrUpdateProperty(ModelReaderOriented.Properties.NameProperty, LexiconIds.LL_10C.GetLexiconItem(), "", null);
        diagramPackage.AddOrUpdateProperty(LexiconIds.LL_10D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        diagramPackage.AddOrUpdateProperty(LexiconIds.LL_10F.GetLexiconItem(), LexiconIds.LL_10C.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        diagramPackage.AddOrUpdateProperty(LexiconIds.LL_111.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_112.GetLexiconItem(), null);
        diagramPackage.AddOrUpdateProperty(ModelReaderOriented.Properties.VisibilityProperty, LexiconIds.LL_10E.GetLexiconItem(), VisibilityKinds.Public.ToInvariantString(), null);
        // Like the package, this object references the model through LL_101.
        elements.Add(new IntermediateReference(diagramPackage.Identifier, (Identifier)LexiconIds.LL_101.GetLexiconItem(), LexiconIds.LL_113.GetLexiconItem()));
        elements.Add(diagramPackage.ToIntermediateObject());

        // Identified by LL_11A, the identifier both literal objects reference. Unlike the
        // model-level blocks, it sets no LL_108 or LL_10A tag.
        var associationEnd = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_11A.GetLexiconItem());
        associationEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_11B.GetLexiconItem());
        associationEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_11C.GetLexiconItem());
        associationEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        associationEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10B.GetLexiconItem(), "");
        // One of three Property-typed objects; the surrogate loop tells them apart only by the
        // marker property it tests.
        associationEnd.MetaInfo.SetUmlType(AllUmlTypes.Property);
        // Aggregation is stored as the invariant string of AggregationKinds.None.
        associationEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.AggregationProperty, LexiconIds.LL_10E.GetLexiconItem(), AggregationKinds.None.ToInvariantString(), null);
        associationEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.NameProperty, LexiconIds.LL_10C.GetLexiconItem(), "", null);
        associationEnd.AddOrUpdateProperty(LexiconIds.LL_10D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        // LL_11D is set only on this object; the two end objects below lack it.
        associationEnd.AddOrUpdateProperty(LexiconIds.LL_11D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        associationEnd.AddOrUpdateProperty(LexiconIds.LL_11E.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        associationEnd.AddOrUpdateProperty(LexiconIds.LL_11F.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        associationEnd.AddOrUpdateProperty(LexiconIds.LL_120.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        associationEnd.AddOrUpdateProperty(LexiconIds.LL_111.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_112.GetLexiconItem(), null);
        // Ordering is stored as the literal text "Unordered", while the two end objects store
        // "Ordered".
        associationEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.OrderingProperty, LexiconIds.LL_10C.GetLexiconItem(), "Unordered", null);
        // Visibility comes from the LL_121 entry instead of VisibilityKinds.Public, which every
        // other block with a visibility uses.
        associationEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.VisibilityProperty, LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_121.GetLexiconItem(), null);
        // Links this object to the package.
        elements.Add(new IntermediateReference(associationEnd.Identifier, (Identifier)LexiconIds.LL_114.GetLexiconItem(), LexiconIds.LL_113.GetLexiconItem()));
        // Targets LL_122, the identifier of the first literal object, which is added only near the
        // end of the constructor. A reader of the list meets this reference before the object it
        // names.
        elements.Add(new IntermediateReference(associationEnd.Identifier, (Identifier)LexiconIds.LL_122.GetLexiconItem(), LexiconIds.LL_123.GetLexiconItem()));
        // Targets LL_124, the second literal object, with a different third argument from the
        // previous reference.
        elements.Add(new IntermediateReference(associationEnd.Identifier, (Identifier)LexiconIds.LL_124.GetLexiconItem(), LexiconIds.LL_125.GetLexiconItem()));
        elements.Add(associationEnd.ToIntermediateObject());

        // No reference in the list targets this object's identifier LL_126; its only link is its
        // own reference to the package.
        var classElement = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_126.GetLexiconItem());
        classElement.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_127.GetLexiconItem());
        classElement.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_128.GetLexiconItem());
        classElement.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        classElement.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10B.GetLexiconItem(), "");
        classElement.MetaInfo.SetUmlType(AllUmlTypes.Class);
        classElement.AddOrUpdateProperty(ModelReaderOriented.Properties.NameProperty, LexiconIds.LL_10C.GetLexiconItem(), "", null);
        // LL_129 appears only on this object.
        classElement.AddOrUpdateProperty(LexiconIds.LL_129.GetLexiconItem(), LexiconIds.LL_10C.GetLexiconItem(), "", null);
        classElement.AddOrUpdateProperty(LexiconIds.LL_10D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        classElement.AddOrUpdateProperty(LexiconIds.LL_12A.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        classElement.AddOrUpdateProperty(LexiconIds.LL_120.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        classElement.AddOrUpdateProperty(LexiconIds.LL_111.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_112.GetLexiconItem(), null);
        classElement.AddOrUpdateProperty(ModelReaderOriented.Properties.VisibilityProperty, LexiconIds.LL_10E.GetLexiconItem(), VisibilityKinds.Public.ToInvariantString(), null);
        // The only AddOrUpdateTag call made on a builder itself rather than on its MetaInfo.
        classElement.AddOrUpdateTag(LexiconIds.LL_12B.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem());
        elements.Add(new IntermediateReference(classElement.Identifier, (Identifier)LexiconIds.LL_114.GetLexiconItem(), LexiconIds.LL_113.GetLexiconItem()));
        elements.Add(classElement.ToIntermediateObject());

        // Identified by LL_12C, which both end objects reference twice each. It carries two info
        // tags the model-level objects lack, LL_12D and LL_130.
        var association = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_12C.GetLexiconItem());
        // The same LL_12D/LL_12E pair is the first tag set on both end objects.
        association.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_12D.GetLexiconItem(), LexiconIds.LL_12E.GetLexiconItem());
        association.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_12F.GetLexiconItem());
        association.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_12E.GetLexiconItem());
        association.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        association.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10B.GetLexiconItem(), "");
        // LL_130 is set, empty, only on this object.
        association.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_130.GetLexiconItem(), "");
        association.MetaInfo.SetUmlType(AllUmlTypes.Association);
        association.AddOrUpdateProperty(ModelReaderOriented.Properties.NameProperty, LexiconIds.LL_10C.GetLexiconItem(), "", null);
        association.AddOrUpdateProperty(LexiconIds.LL_10D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        association.AddOrUpdateProperty(LexiconIds.LL_111.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_112.GetLexiconItem(), null);
        association.AddOrUpdateProperty(ModelReaderOriented.Properties.VisibilityProperty, LexiconIds.LL_10E.GetLexiconItem(), VisibilityKinds.Public.ToInvariantString(), null);
        // This and the next two references all target the package and differ only in their third
        // argument.
        elements.Add(new IntermediateReference(association.Identifier, (Identifier)LexiconIds.LL_114.GetLexiconItem(), LexiconIds.LL_113.GetLexiconItem()));
        elements.Add(new IntermediateReference(association.Identifier, (Identifier)LexiconIds.LL_114.GetLexiconItem(), LexiconIds.LL_131.GetLexiconItem()));
        elements.Add(new IntermediateReference(association.Identifier, (Identifier)LexiconIds.LL_114.GetLexiconItem(), LexiconIds.LL_132.GetLexiconItem()));
        elements.Add(association.ToIntermediateObject());

        // Typed ea_Diagram and linked to the profile object through LL_119 rather than to the
        // package.
        var diagram = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_133.GetLexiconItem());
        // LL_134 is set only on this object.
        diagram.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_134.GetLexiconItem(), LexiconIds.LL_135.GetLexiconItem());
        diagram.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_136.GetLexiconItem());
        diagram.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_137.GetLexiconItem());
        diagram.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        diagram.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10B.GetLexiconItem(), "");
        diagram.MetaInfo.SetUmlType(AllUmlTypes.ea_Diagram);
        diagram.AddOrUpdateProperty(ModelReaderOriented.Properties.NameProperty, LexiconIds.LL_10C.GetLexiconItem(), "", null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_138.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_139.GetLexiconItem(), null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_13A.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_13B.GetLexiconItem(), null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_10D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_13C.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem(), null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_13D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_111.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_112.GetLexiconItem(), null);
        // Orientation is stored as the invariant string of DiagramOrientation.Landscape.
        diagram.AddOrUpdateProperty(ModelReaderOriented.Properties.OrientationProperty, LexiconIds.LL_10E.GetLexiconItem(), DiagramOrientation.Landscape.ToInvariantString(), null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_13E.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_13F.GetLexiconItem(), null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_140.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        // This and the next three properties all take the value LL_107.
        diagram.AddOrUpdateProperty(LexiconIds.LL_141.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem(), null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_142.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem(), null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_143.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem(), null);
        diagram.AddOrUpdateProperty(LexiconIds.LL_144.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem(), null);
        diagram.AddOrUpdateProperty(ModelReaderOriented.Properties.VisibilityProperty, LexiconIds.LL_10E.GetLexiconItem(), VisibilityKinds.Public.ToInvariantString(), null);
        // Targets LL_119, the profile object.
        elements.Add(new IntermediateReference(diagram.Identifier, (Identifier)LexiconIds.LL_119.GetLexiconItem(), LexiconIds.LL_113.GetLexiconItem()));
        elements.Add(diagram.ToIntermediateObject());

        // Set up exactly like the second end object except for its identifier and the third
        // argument of its second reference.
        var firstEnd = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_145.GetLexiconItem());
        firstEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_12D.GetLexiconItem(), LexiconIds.LL_12E.GetLexiconItem());
        firstEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_12F.GetLexiconItem());
        firstEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_146.GetLexiconItem());
        // LL_147 is set only on the two end objects.
        firstEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_147.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        firstEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        firstEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10B.GetLexiconItem(), "");
        firstEnd.MetaInfo.SetUmlType(AllUmlTypes.Property);
        firstEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.AggregationProperty, LexiconIds.LL_10E.GetLexiconItem(), AggregationKinds.None.ToInvariantString(), null);
        firstEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.NameProperty, LexiconIds.LL_10C.GetLexiconItem(), "", null);
        firstEnd.AddOrUpdateProperty(LexiconIds.LL_10D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        firstEnd.AddOrUpdateProperty(LexiconIds.LL_11E.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        firstEnd.AddOrUpdateProperty(LexiconIds.LL_11F.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        firstEnd.AddOrUpdateProperty(LexiconIds.LL_120.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        // Given an empty value, where every other object that sets LL_111 uses LL_112.
        firstEnd.AddOrUpdateProperty(LexiconIds.LL_111.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        // Stored as the literal text "Ordered".
        firstEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.OrderingProperty, LexiconIds.LL_10C.GetLexiconItem(), "Ordered", null);
        firstEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.VisibilityProperty, LexiconIds.LL_10E.GetLexiconItem(), VisibilityKinds.Public.ToInvariantString(), null);
        // The first two references target the association and the last two target the package.
        elements.Add(new IntermediateReference(firstEnd.Identifier, (Identifier)LexiconIds.LL_12C.GetLexiconItem(), LexiconIds.LL_113.GetLexiconItem()));
        // LL_148 is the label that sets this end apart from the second end, which uses LL_14C.
        elements.Add(new IntermediateReference(firstEnd.Identifier, (Identifier)LexiconIds.LL_12C.GetLexiconItem(), LexiconIds.LL_148.GetLexiconItem()));
        elements.Add(new IntermediateReference(firstEnd.Identifier, (Identifier)LexiconIds.LL_114.GetLexiconItem(), LexiconIds.LL_149.GetLexiconItem()));
        elements.Add(new IntermediateReference(firstEnd.Identifier, (Identifier)LexiconIds.LL_114.GetLexiconItem(), LexiconIds.LL_14A.GetLexiconItem()));
        elements.Add(firstEnd.ToIntermediateObject());

        // Identified by LL_14B and otherwise a copy of the first end object.
        var secondEnd = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_14B.GetLexiconItem());
        secondEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_12D.GetLexiconItem(), LexiconIds.LL_12E.GetLexiconItem());
        secondEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_12F.GetLexiconItem());
        secondEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_146.GetLexiconItem());
        secondEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_147.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        secondEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        secondEnd.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_10B.GetLexiconItem(), "");
        secondEnd.MetaInfo.SetUmlType(AllUmlTypes.Property);
        secondEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.AggregationProperty, LexiconIds.LL_10E.GetLexiconItem(), AggregationKinds.None.ToInvariantString(), null);
        secondEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.NameProperty, LexiconIds.LL_10C.GetLexiconItem(), "", null);
        secondEnd.AddOrUpdateProperty(LexiconIds.LL_10D.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        secondEnd.AddOrUpdateProperty(LexiconIds.LL_11E.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        secondEnd.AddOrUpdateProperty(LexiconIds.LL_11F.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        secondEnd.AddOrUpdateProperty(LexiconIds.LL_120.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_110.GetLexiconItem(), null);
        secondEnd.AddOrUpdateProperty(LexiconIds.LL_111.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), "", null);
        secondEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.OrderingProperty, LexiconIds.LL_10C.GetLexiconItem(), "Ordered", null);
        secondEnd.AddOrUpdateProperty(ModelReaderOriented.Properties.VisibilityProperty, LexiconIds.LL_10E.GetLexiconItem(), VisibilityKinds.Public.ToInvariantString(), null);
        elements.Add(new IntermediateReference(secondEnd.Identifier, (Identifier)LexiconIds.LL_12C.GetLexiconItem(), LexiconIds.LL_113.GetLexiconItem()));
        // LL_14C in place of the first end's LL_148.
        elements.Add(new IntermediateReference(secondEnd.Identifier, (Identifier)LexiconIds.LL_12C.GetLexiconItem(), LexiconIds.LL_14C.GetLexiconItem()));
        elements.Add(new IntermediateReference(secondEnd.Identifier, (Identifier)LexiconIds.LL_114.GetLexiconItem(), LexiconIds.LL_149.GetLexiconItem()));
        elements.Add(new IntermediateReference(secondEnd.Identifier, (Identifier)LexiconIds.LL_114.GetLexiconItem(), LexiconIds.LL_14A.GetLexiconItem()));
        elements.Add(secondEnd.ToIntermediateObject());

        // Identified by LL_122, the target of one of the association end's references. It has only
        // three info tags and one property.
        var firstValue = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_122.GetLexiconItem());
        firstValue.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_14D.GetLexiconItem());
        firstValue.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_14D.GetLexiconItem());
        firstValue.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        // LiteralInteger is not among the surrogate keys, so GetSurrogate(LiteralInteger) returns
        // the Package surrogate and logs an error.
        firstValue.MetaInfo.SetUmlType(AllUmlTypes.LiteralInteger);
        // Both literal objects set LL_14E to the same value, LL_14F.
        firstValue.AddOrUpdateProperty(LexiconIds.LL_14E.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_14F.GetLexiconItem(), null);
        // Points back to the association end through LL_11A, closing the link made in that block.
        elements.Add(new IntermediateReference(firstValue.Identifier, (Identifier)LexiconIds.LL_11A.GetLexiconItem(), LexiconIds.LL_113.GetLexiconItem()));
        elements.Add(firstValue.ToIntermediateObject());

        // Configured the same as the first literal object; only its identifier, LL_124, differs.
        var secondValue = new IntermediateObjectBuilder((Identifier)LexiconIds.LL_124.GetLexiconItem());
        secondValue.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_102.GetLexiconItem(), LexiconIds.LL_14D.GetLexiconItem());
        secondValue.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_104.GetLexiconItem(), LexiconIds.LL_14D.GetLexiconItem());
        secondValue.MetaInfo.AddOrUpdateInfoTag(LexiconIds.LL_106.GetLexiconItem(), LexiconIds.LL_107.GetLexiconItem());
        secondValue.MetaInfo.SetUmlType(AllUmlTypes.LiteralInteger);
        secondValue.AddOrUpdateProperty(LexiconIds.LL_14E.GetLexiconItem(), LexiconIds.LL_10E.GetLexiconItem(), LexiconIds.LL_14F.GetLexiconItem(), null);
        elements.Add(new IntermediateReference(secondValue.Identifier, (Identifier)LexiconIds.LL_11A.GetLexiconItem(), LexiconIds.LL_113.GetLexiconItem()));
        elements.Add(secondValue.ToIntermediateObject());

        // Of the 25 entries added above, 11 are objects; this list serves both the root lookup and
        // the surrogate loop.
        var objects = elements.OfType<IIntermediateObject>().ToList();
        // LL_150 is not one of the entries passed to a builder above. The match therefore depends
        // on its text equalling exactly one of the eleven identifiers, and Single throws
        // otherwise.
        root = objects.Single(io => io.Identifier == LexiconIds.LL_150.GetLexiconItem());
        // Enumerates elements again rather than reusing objects, which gives the same eleven
        // identifiers, at most eleven set entries.
        entireModelItemsIdentifiers = new HashSet<Identifier>(elements.OfType<IIntermediateObject>().Select(io => io.Identifier));

        surrogates = new Dictionary<AllUmlTypes, IIntermediateObject>();
        // LiteralInteger is left out of the keys. For Property, three objects share the type, so
        // the marker test on LL_151/LL_152 against LL_153 must hold for exactly one of them. For
        // each other key only one object has the type, so the test must hold for that object, or
        // Single throws and construction fails.
        foreach (AllUmlTypes umlType in new[] { AllUmlTypes.Package,
                                    AllUmlTypes.Model,
                                    AllUmlTypes.Profile,
                                    AllUmlTypes.Property,
                                    AllUmlTypes.Class,
                                    AllUmlTypes.Association,
                                    AllUmlTypes.ea_Diagram,
        })
        { surrogates[umlType] = objects.Single(io => io.GetUmlType() == umlType && io.GetPropertyValue(LexiconIds.LL_151.GetLexiconItem(), LexiconIds.LL_152.GetLexiconItem(), null) == LexiconIds.LL_153.GetLexiconItem()); }
    }
}
