using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public partial class MyNamespace : MySysMLElement, IMyNamespace
    {
        // Constructors
        public MyNamespace (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)  {}

        // Methods

        public IEnumerable<IMySysMLElement> OwnedMember
        {
            // Only owning memberships contribute an owned element, and memberships with no owned
            // element are dropped.
            get =>
                OwnedMembership.OfType<IMyOwningMembership>()
                .Select(it => it.OwnedMemberElement).RemoveNull();

        }
       
        public IEnumerable<IMyMembership> Membership
        {
            // Union drops a membership that is both owned and imported, so it appears once. Owned
            // memberships come first.
            get =>
                OwnedMembership?.Union(ImportedMembership) ?? Array.Empty<IMyMembership>();

        }
        // Operations
        
        public IEnumerable<IMySysMLElement> Member
        {
            // Memberships whose member element is null add nothing, so the result can be shorter
            // than Membership.
            get =>  Membership?.Select (it => it.MemberElement).RemoveNull()
                ?? Array.Empty<IMySysMLElement>();

        }
        

        
        /**
         * <p>The set of Memberships imported by this Namespace via Imports.</p>
         */
        public IEnumerable<IMyMembership> ImportedMembership
        {
            // Starts with nothing excluded. Each import step appends this namespace, so an import
            // chain that leads back here yields nothing more.
            get => ImportedMemberships(Enumerable.Empty<IMyNamespace>());
        }
        public IEnumerable<string> NamesOf (IMySysMLElement Element)
        {
            // Collects both the short name and the regular name of every membership of the
            // element, without duplicates. Null names are removed, so an element that is not a
            // member or has no names gives an empty set.
            return Membership.Where(it => it.MemberElement == Element)
                .Select (it => it.MemberShortName)
                .Union(Membership.Where(it => it.MemberElement == Element)
                .Select (it => it.MemberName))
                .RemoveNull()
                .ToHashSet();
        }

        public  VisibilityKind VisibilityOf (IMyMembership Mem)
        {
            // An imported membership takes its visibility from the first owned import that yields
            // it, not from the membership itself.
            if (!ImportedMembership.Contains(Mem))
            {
                if (!Membership.Contains(Mem))
                {
                    // Elements that are not members at all are reported as Private.
                    return VisibilityKind.Private;
                }
                return  Mem.Visibility;
            }
            
            return OwnedImport.Where(it => it.ImportedMemberships(new HashSet<IMyNamespace>()).Contains(Mem)).First().Visibility;
        }
        /**
         * <p>The sets of memberships through which this Namespace exposes its
         * Memberships to other Namespaces. This collects the Memberships
         * owned by this Namespace and those that it imports from other Namespaces.</p>
         * @param Excluded
         * @param IsRecursive
         * @param IncludeAll
         */
        public IEnumerable<IMyMembership> VisibleMemberships (IEnumerable<IMyNamespace> Excluded, Boolean IsRecursive, Boolean IncludeAll)
        {
            // VisibilityKind.None works as "any visibility" in MembershipsOfVisibility, so
            // IncludeAll also exposes private and protected memberships.
            var t1 = 
                IncludeAll
               ? MembershipsOfVisibility(VisibilityKind.None, Excluded)
               : MembershipsOfVisibility(VisibilityKind.Public, Excluded);
            
            if (! IsRecursive)
            {
                return t1;
            }
            
            // Recursion only enters owned namespaces whose owning membership is public, unless
            // IncludeAll is set. Each nested call excludes just this namespace.
            return t1.Union
                (OwnedMember.OfType<IMyNamespace>().Where(it => IncludeAll || it.OwningMembership?.Visibility==VisibilityKind.Public)
                .SelectMany(it => it.VisibleMemberships(new[]{this}, true, IncludeAll)));
        }


        /**
         * <p>The set of Memberships that this Namespace imports from Namespaces
         * other than itself, excluding any that are part of an import loop due to
         * Excluded Namespaces.</p>
         * @param Excluded
         */
        public IEnumerable<IMyMembership> ImportedMemberships (IEnumerable<IMyNamespace> Excluded)
        {
          // Passing this namespace as excluded means an import that cycles back here contributes
          // nothing. Duplicates across several imports are merged into one ordered set.
          return OwnedImport
                .SelectMany(it => it.ImportedMemberships (Excluded.Append(this)))
                .OfType<IMyMembership>().AsOrderedSet();
        }

        
        /**
         * <p>Resolve a qualified name relative to this Namespace without regard to the
         * visibility of the resulting Membership.</p>
         */
        public  IMyMembership ResolveLocal (String Name)
        {
#if OTHER_VERSION // first body resolves the own QualifiedName instead of Name and, for a simple name, calls itself again without end; IMyNamespace.ResolveGlobal is not implemented; built: the two methods below
            var Qualification = QualificationOf (QualifiedName);
            var UnqualifiedName = UnqualifiedNameOf (QualifiedName);
            if (Qualification == null)
            {
                return ResolveLocal(UnqualifiedName);
            }
            else if (Qualification == "$")
            {
                return ResolveGlobal(UnqualifiedName);
            }
            
            var Result = Resolve (Qualification);
            if (Result != null
                && Result.MemberElement.OclIsKindOf<IMyNamespace>())
            {
                return Result.MemberElement.OclAsType<IMyNamespace>().ResolveVisible (UnqualifiedName);
            }
            
            return null;
#else
            // A root namespace resolves in global scope; otherwise the own memberships come first,
            // then the containing namespaces outwards.
            if (OwningNamespace == null)
            {
                return ResolveGlobal(Name);
            }
            return Membership.FirstOrDefault(it => it.MemberShortName == Name || it.MemberName == Name)
                ?? OwningNamespace.ResolveLocal(Name);
        }

        /**
         * <p>Resolve a qualified name in global scope, i.e. starting at the outermost namespace
         * that contains this one.</p>
         */
        public  IMyMembership ResolveGlobal (String QualifiedName)
        {
            IMyNamespace Root = this;
            while (Root.OwningNamespace != null)
            {
                Root = Root.OwningNamespace;
            }
            var Qualification = QualificationOf (QualifiedName);
            var UnqualifiedName = UnqualifiedNameOf (QualifiedName);
            if (Qualification == null)
            {
                return Root.Membership.FirstOrDefault(it => it.MemberShortName == UnqualifiedName || it.MemberName == UnqualifiedName);
            }
            return (ResolveGlobal(Qualification)?.MemberElement as IMyNamespace)?.ResolveVisible(UnqualifiedName);
#endif
        }
        

        
        /**
         * <p>Resolve a simple name to a visible Membership of this MyNamespace. If there is
         * no such Membership, null is returned.</p>
         * @param Name
         */
        public  IMyMembership ResolveVisible (String Name)
        {
            // Looks only at public memberships, not recursively, and matches either the short name
            // or the name. With several matches, the first in membership order wins.
            return VisibleMemberships (Enumerable.Empty<IMyNamespace>(), false, false).Where(it => it.MemberShortName == Name || it.MemberName == Name).IsEmpty()
                ? null
                : VisibleMemberships (Enumerable.Empty<IMyNamespace>(), false, false).Where(it => it.MemberShortName == Name || it.MemberName == Name).First();
        }
        
        
        
        /**
         * <p>Split a qualified name into a qualification and unqualified name. The
         * qualification consist of the initial sequence of characters before the
         * last "::" separator (if any), while the unqualified name is the
         * remaining characters after the last "::".</p>
         * @param QualifiedName
         */
        public  String QualificationOf (String QualifiedName)
        {
            if (String.IsNullOrEmpty(QualifiedName))
            {
                return null;
            }
            // Single colons and spaces both act as separators, and empty pieces are discarded. For
            // example, "A :: B::c" splits into A, B, c and gives the qualification "A::B". A quoted
            // name such as 'my name' stays one piece, whatever colons, spaces or escapes it holds.
            var Split = System.Text.RegularExpressions.Regex.Matches(QualifiedName, @"'(?:\\.|''|[^'\\])*'|[^: ]+").Select(m => m.Value).ToArray();
            
            // A plain name with no separator has no qualification.
            if (Split.Length <= 1)
            {
                return null;
            }
            
            var SeparatedFront = Split.Take (Split.Length - 1);
            
            return string.Join("::", SeparatedFront);
        }

        /**
         * <p>Split a qualified name into a qualification and unqualified name. The
         * qualification consist of the initial sequence of characters before the
         * last "::" separator (if any), while the unqualified name is the
         * remaining characters after the last "::".</p>
         * @param QualifiedName
         */
        public  String UnqualifiedNameOf (String QualifiedName)
        {
            if (string.IsNullOrEmpty(QualifiedName))
            {
                return null;
            }
            var Split = System.Text.RegularExpressions.Regex.Matches(QualifiedName, @"'(?:\\.|''|[^'\\])*'|[^: ]+").Select(m => m.Value).ToArray();
            // A string made only of separators and spaces leaves nothing to return.
            if (Split.Length == 0)
            {
                return null;
            }
            
            var Name = Split.Last();
            // A quoted name loses its outer quotes, and doubled quotes collapse, so "'a''b'"
            // becomes "a'b".
            if (Name.StartsWith ("\'") && Name.EndsWith ("\'"))
            {
                Name = Name.Substring (1,Name.Length-2);
                Name = Name.Replace ("''", "\'");
            }
            
            return Name;
        }

        
        /**
         * <p>The set of Memberships with the given visibility that this Namespace
         * exposes through its Imports from other Namespaces.</p>
         * @param Visibility
         * @param Excluded
         */
        public  IEnumerable<IMyMembership> MembershipsOfVisibility (VisibilityKind Visibility, IEnumerable<IMyNamespace> Excluded)
        {
            // None disables the visibility filter. Otherwise an import passes its memberships on
            // only if the import itself has the requested visibility.
            return OwnedMembership.Where(it => Visibility == VisibilityKind.None || it.Visibility==Visibility)
                .Union(OwnedImport.Where(it => Visibility == VisibilityKind.None || it.Visibility==Visibility)
                .SelectMany(it => it.ImportedMemberships (Excluded.Including (this))));
        }
      


        /**
         * <p>Resolve a qualified name in the context of this Namespace, if
         * possible.</p>
         * @param QualifiedName
         */
        public  IMyMembership Resolve (String QualifiedName)
        {
            // For "A::B::c", the qualification is "A::B" and the unqualified name is "c".
            var Qualification = QualificationOf (QualifiedName);
            var UnqualifiedName = UnqualifiedNameOf (QualifiedName);
            if (Qualification == null)
            {
                return ResolveLocal(UnqualifiedName);
            }
            else if (Qualification == "$")
            {
                return ResolveGlobal(UnqualifiedName);
            }
            
            // The qualification is resolved first, recursively. The last name is then looked up
            // among the visible memberships of that namespace, and the result is null if the
            // qualification does not name a namespace.
            var Result = Resolve (Qualification);
            if (Result != null
                && Result.MemberElement.OclIsKindOf<IMyNamespace>())
            {
                return Result.MemberElement.OclAsType<IMyNamespace>().ResolveVisible (UnqualifiedName);
            }
            
            return null;
        }
        // Derived properties

        public IEnumerable<IMyImport> OwnedImport
        {
            get => OwnedRelationship.OfType<IMyImport>();
        }
        public IEnumerable<IMyMembership> OwnedMembership
        {
            get => OwnedRelationship.OfType<IMyMembership>();
        }
    }
} // end namespace MelteBex.WeltaTro.Facade.SysML2
