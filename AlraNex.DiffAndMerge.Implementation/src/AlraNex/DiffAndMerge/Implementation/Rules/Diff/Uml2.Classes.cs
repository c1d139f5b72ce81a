using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Compares only the mapping of an abstraction between the two versions.
/// </summary>
internal class AbstractionDiffRule : AbstractDiffRule<IMyAbstraction>
{
    public AbstractionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyAbstraction source1,
        IMyAbstraction source2, ICollection<InformationEntry> information)
    {
        root = CheckPropertySave(root, "Mapping", source1, source2,
            p => p.Mapping, information);
        return root;
    }
}

/// <summary>
/// The property name strings label the entries in the diff tree, so they should match the property
/// read by the selector next to them.
/// </summary>
internal class AssociationDiffRule : AbstractDiffRule<IMyAssociation>
{
    public AssociationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyAssociation source1,
        IMyAssociation source2, ICollection<InformationEntry> information)
    {
        root = CheckPropertySave(root, "IsDerived", source1, source2,
            p => p.IsDerived, information);
        root = CheckPropertySave(root, "IsFinalSpecialization", source1, source2,
            p => p.IsFinalSpecialization, information);
        root = CheckPropertySave(root, "IsAbstract", source1, source2,
            p => p.IsAbstract, information);
        return root;
    }
}

/// <summary>
/// RaisedExceptions is a collection of named elements, so it uses the enumerable check while the
/// scalar properties use CheckPropertySave.
/// </summary>
internal sealed class BehavioralFeatureDiffRule : AbstractDiffRule<IMyBehavioralFeature>
{
    public BehavioralFeatureDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    /// <summary>
    /// Checks run in a fixed order and each one receives the root returned by the previous check;
    /// dropping an assignment loses the differences recorded up to that point.
    /// </summary>
    public override DiffEntryItem Diff(DiffEntryItem root, IMyBehavioralFeature source1,
        IMyBehavioralFeature source2, ICollection<InformationEntry> information)
    {
        root = CheckPropertySave(root, "IsAbstract", source1, source2,
            p => p.IsAbstract, information);
        root = CheckPropertySave(root, "Concurrency", source1, source2,
            p => p.Concurrency, information);
        root = CheckPropertySave(root, "Method", source1, source2,
            p => p.Method, information);
        root = CheckPropertySaveEnumerableIMyNamedElement(root, "RaisedExceptions", source1, source2,
            p => p.RaisedExceptions, information);
        return root;
    }
}

/// <summary>
/// Compares only the classifier behavior of a behaviored classifier.
/// </summary>
internal class BehavioredClassifierDiffRule : AbstractDiffRule<IMyBehavioredClassifier>
{
    public BehavioredClassifierDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyBehavioredClassifier source1,
        IMyBehavioredClassifier source2, ICollection<InformationEntry> information)
    {
        root = CheckPropertySave(root, "ClassifierBehavior", source1, source2,
            p => p.ClassifierBehavior, information);
        return root;
    }
}

/// <summary>
/// Compares only the active flag of a class.
/// </summary>
internal class ClassDiffRule : AbstractDiffRule<IMyClass>
{
    public ClassDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyClass source1,
        IMyClass source2, ICollection<InformationEntry> information)
    {
        root = CheckPropertySave(root, "IsActive", source1, source2,
            p => p.IsActive, information);
        return root;
    }
}

/// <summary>
/// IsAbstract and IsFinalSpecialization are also checked in AssociationDiffRule under the same
/// names.
/// </summary>
internal class ClassifierDiffRule : AbstractDiffRule<IMyClassifier>
{
    public ClassifierDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyClassifier source1,
        IMyClassifier source2, ICollection<InformationEntry> information)
    {
        root = CheckPropertySave(root, "IsAbstract", source1, source2,
            p => p.IsAbstract, information);
        root = CheckPropertySave(root, "IsFinalSpecialization", source1, source2,
            p => p.IsFinalSpecialization, information);
        return root;
    }
}
