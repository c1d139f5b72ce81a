/*
 * Diff rules for class-level UML elements: abstractions, associations, behavioral features,
 * behaviored classifiers, classes and classifiers. Each rule is built with a logger factory that
 * it passes to its base. Its Diff compares two instances of one interface, named base and branch,
 * by calling a base-class check once per property. The DiffEntryItem returned by each call is
 * passed to the next, and the last one is returned. Scalar and single-valued properties go through
 * CheckPropertySave, while the RaisedExceptions collection goes through
 * CheckPropertySaveEnumerableIMyNamedElement.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class AbstractionDiffRule : AbstractDiffRule<IMyAbstraction>
{
    public AbstractionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyAbstraction baseAbstraction,
        IMyAbstraction branchAbstraction, ICollection<InformationEntry> information)
    {
        // Mapping is the only property this rule compares, so the root from this check is returned
        // directly.
        root = CheckPropertySave(root, "Mapping", baseAbstraction, branchAbstraction,
            p => p.Mapping, information);
        return root;
    }
}

internal class AssociationDiffRule : AbstractDiffRule<IMyAssociation>
{
    public AssociationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyAssociation baseAssociation,
        IMyAssociation branchAssociation, ICollection<InformationEntry> information)
    {
        // Three flags are checked in sequence, each on the root returned by the check before it.
        // ClassifierDiffRule below also checks IsAbstract and IsFinalSpecialization, for
        // IMyClassifier.
        root = CheckPropertySave(root, "IsDerived", baseAssociation, branchAssociation,
            p => p.IsDerived, information);
        root = CheckPropertySave(root, "IsFinalSpecialization", baseAssociation, branchAssociation,
            p => p.IsFinalSpecialization, information);
        root = CheckPropertySave(root, "IsAbstract", baseAssociation, branchAssociation,
            p => p.IsAbstract, information);
        return root;
    }
}

/// <summary>
/// Unlike the other rules in this file, this one is sealed, so further checks cannot be added by
/// deriving from it.
/// </summary>
internal sealed class BehavioralFeatureDiffRule : AbstractDiffRule<IMyBehavioralFeature>
{
    public BehavioralFeatureDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyBehavioralFeature baseFeature,
        IMyBehavioralFeature branchFeature, ICollection<InformationEntry> information)
    {
        root = CheckPropertySave(root, "IsAbstract", baseFeature, branchFeature,
            p => p.IsAbstract, information);
        root = CheckPropertySave(root, "Concurrency", baseFeature, branchFeature,
            p => p.Concurrency, information);
        root = CheckPropertySave(root, "Method", baseFeature, branchFeature,
            p => p.Method, information);
        // RaisedExceptions is a collection, so it uses the enumerable variant of the check, and it
        // runs last, after the three single-valued checks.
        root = CheckPropertySaveEnumerableIMyNamedElement(root, "RaisedExceptions", baseFeature, branchFeature,
            p => p.RaisedExceptions, information);
        return root;
    }
}

internal class BehavioredClassifierDiffRule : AbstractDiffRule<IMyBehavioredClassifier>
{
    public BehavioredClassifierDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyBehavioredClassifier baseClassifier,
        IMyBehavioredClassifier branchClassifier, ICollection<InformationEntry> information)
    {
        // Only ClassifierBehavior is compared here, with base and branch passed in that order.
        root = CheckPropertySave(root, "ClassifierBehavior", baseClassifier, branchClassifier,
            p => p.ClassifierBehavior, information);
        return root;
    }
}

internal class ClassDiffRule : AbstractDiffRule<IMyClass>
{
    public ClassDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyClass baseClass,
        IMyClass branchClass, ICollection<InformationEntry> information)
    {
        // IsActive is the single property checked for a class.
        root = CheckPropertySave(root, "IsActive", baseClass, branchClass,
            p => p.IsActive, information);
        return root;
    }
}

internal class ClassifierDiffRule : AbstractDiffRule<IMyClassifier>
{
    public ClassifierDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyClassifier baseClassifier,
        IMyClassifier branchClassifier, ICollection<InformationEntry> information)
    {
        // IsAbstract is checked before IsFinalSpecialization, and the second check builds on the
        // root the first returned.
        root = CheckPropertySave(root, "IsAbstract", baseClassifier, branchClassifier,
            p => p.IsAbstract, information);
        root = CheckPropertySave(root, "IsFinalSpecialization", baseClassifier, branchClassifier,
            p => p.IsFinalSpecialization, information);
        return root;
    }
}
