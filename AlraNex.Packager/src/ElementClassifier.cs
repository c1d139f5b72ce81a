using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.DataModels.MyUml.Uml2.Classes;

// ReSharper disable once CheckNamespace
internal static class ElementClassifier
{
    /// <summary>
    /// Checks whether the specified element should be represented as a package or not.
    /// In case of the Topmost Package or a group it returns true, for Artifacts and all others false.
    /// </summary>
    /// <param name="element">The element to verify.</param>
    /// <returns>true, if the passed element should be visible as a package, false otherwise. </returns>
    internal static bool IsTopLevelElement(IMyNamedElement element)
    {
        // An element directly owned by a package is top level even if it is an artifact, because
        // that check comes first.
        if (element == null) return false;

        if (element.Owner is IMyPackage)
        {
            return true;
        }
        else if (element is MelteBex.DataModels.MyUml.Uml2.Deployments.IMyArtifact)
        {
            return false;
        }
        else if (Grouping.IsGroup(element))
        {
            return true;
        }

        return false;
    }
}
