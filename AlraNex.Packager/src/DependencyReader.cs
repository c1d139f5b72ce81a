/*
 * Rebuilds a package's dependency list from the classes it directly owns that carry the "MPMS
 * Dependency" stereotype. For each such class, the defaults of its "Guid" and "VersionConstraint"
 * attributes become Target and VersionConstraint. The name of its first directed relationship is
 * parsed as the DependencyClass, and Source is set to the given package GUID.
 */
#pragma warning disable
using AlraNex.Packager;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System;
using System.Collections.Generic;
using System.Linq;


internal sealed class DependencyReader
{
	private const string DependencyStereotype = "MPMS Dependency";

	internal static IEnumerable<PackageDependency> ReadDependencies(IMyPackage ownerPkg, string pkgGuid)
	{
		List<PackageDependency> list = new List<PackageDependency>();
		// Only direct children that are both stereotyped and classes are read; nested elements are
		// not searched.
		IEnumerable<IMyClass> enumerable = ownerPkg.OwnedElements.OfType<IMyNamedElement>().Where((IMyNamedElement myElement) => myElement.HasStereotype("MPMS Dependency", StringComparison.Ordinal)).OfType<IMyClass>();
		foreach (IMyClass depClass in enumerable)
		{
			PackageDependency packageDependency = CreateDependency(depClass, pkgGuid);
			list.Add(packageDependency);
		}
		return list;
	}

	private static PackageDependency CreateDependency(IMyClass depClass, string pkgGuid)
	{
		PackageDependency packageDependency = new PackageDependency();
		packageDependency.Name = depClass.Name;
		// FirstOrDefault gives null when the class has no such attribute.
		packageDependency.Target = depClass.OwnedAttributes.Where((IMyProperty m) => m.Name == "Guid").Select((IMyProperty m) => m.Default).FirstOrDefault();
		packageDependency.VersionConstraint = depClass.OwnedAttributes.Where((IMyProperty m) => m.Name == "VersionConstraint").Select((IMyProperty m) => m.Default).FirstOrDefault();
		string text = depClass.Connections.OfType<IMyDirectedRelationship>().Select((IMyDirectedRelationship m) => m.Name).FirstOrDefault();
		DependencyClass result;
		// The parse is case-sensitive, and its result is ignored: with no relationship, a null
		// name or an unknown name, the default DependencyClass value is used.
		System.Enum.TryParse<DependencyClass>(text, out result);
		packageDependency.DependencyClass = result;
		packageDependency.Source = pkgGuid;
		return packageDependency;
	}
}
