/*
 * Decides whether a model object counts as a package or group: null never does, any object whose
 * parent is a package always does, artifacts do not, and the rest go to the grouping helper.
 */
#nullable enable
internal static class GroupingRules {
    internal static bool IsPackageOrGroup(MelteBex.DataModels.WeltaTro.MetaData.IModelObject? obj) {
        if (obj == null) {
            return false;
        }

        if (obj.ParentObject is MelteBex.DataModels.MyUml.Uml2.Classes.IMyPackage) {
            // All packages that are not root
            return true;
        }

        // Reached only when the parent is not a package, so an artifact directly inside a package
        // has already returned true.
        if (obj is MelteBex.DataModels.MyUml.Uml2.Deployments.IMyArtifact) {
            return false;
        }

        return MelteBex.WeltaTro.Facade.MyUml.Grouping.IsGroup(obj);
    }
}
#nullable disable
