using System.Collections;
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2;

using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.Facade.SysML2;

    /// <summary>
    /// View usages are part usages that have a view definition typispec.
    /// </summary>
    public class MyViewUsage : MyPartUsage, IMyViewUsage
    {
        /// <summary>
        /// Instantiates a new instance of the type <see cref="MelteBex.WeltaTro.Facade.SysML2.MyViewUsage" />.
        /// </summary>
        /// <param name="intermediateObject">The encapsulated intermediate representation of the model element.</param>
        /// <param name="facade">The WeltaTro facade containing this object.</param>
        public MyViewUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        /// <summary>
        /// Returns the filters of the view which defines the contents of the view created from this usage. The result will not contain null elements.
        /// Corresponds to SysML v2.0 Pilot Implementation 2025-11 Specification 8.3.17.1 ViewUsage::viewCondition.
        /// </summary>
        public IEnumerable<IMyExpression> ViewCondition        
        {
            // Only owned filter memberships are read here, while IncludeAsExposed reads every
            // membership, so the two sets can differ. Filters that have no condition are dropped.
            get { return this.OwnedMembership.OfType<IMyElementFilterMembership>().Select(a=>a.Condition).RemoveNull(); }
        }

        /// <summary>
        /// Returns the view definition of this usage. The returned view definition typically will be the definition of the feature, this usage adds usages to. But it is also possible to set the definition at the usage explicitly.
        /// Corresponds to SysML v2.0 Pilot Implementation 2025-11 Specification 8.3.17.3 ViewUsage::viewDefinition.
        /// </summary>
        public IMyViewDefinition ViewDefinition
        {
            // This is null when there is no definition, or when the definition is not a view
            // definition.
            get { return this.Definition.OfType<IMyViewDefinition>().FirstOrDefault(); }
        }

        /// <summary>
        /// Returns all (expanded) elements which are explicitly exposed by this view. The result will not contain null elements.
        /// Corresponds to SysML v2.0 Pilot Implementation 2025-11 Specification 8.3.17.2 ViewUsage::exposedElement.
        /// </summary>
        public IEnumerable<IMySysMLElement> ExposedElement
        {
            // Exposes are imported with an empty exclusion list. Null memberships are mapped to
            // null and then removed, so a missing membership never throws. Each element must also
            // pass IncludeAsExposed. The ordered-set step keeps an element once even if several
            // exposes reach it.
            get { return  OwnedImport.SelectByKind<IMyExpose>().SelectMany(a=>a.ImportedMemberships(Enumerable.Empty<IMyNamespace>())).Select(a=>a==null ? null : a.MemberElement).RemoveNull().Where(a=>IncludeAsExposed(a)).AsOrderedSet(); }
        }

        /// <summary>
        /// Returns the rendering of this view. May return <c>null</c> if no rendering is set.
        /// Corresponds to SysML v2.0 Pilot Implementation 2025-11 Specification 8.3.17.4 ViewUsage::viewRendering.
        /// </summary>
        public IMyRenderingUsage ViewRendering 
        { 
            get
            {
                // Only the first rendering membership counts, and any later ones are ignored.
                IMyViewRenderingMembership target = this.FeatureMembership.OfType<IMyViewRenderingMembership>().FirstOrDefault();
                if( target == null) return null;
                return target.ReferencedRendering;
            }
        }

        /// <summary>
        /// Checks whether a element is exposed by this view usage. Every filter condition of this usage
        /// must be met by at least one metadata feature annotating the element.
        /// Corresponds to SysML v2.0 Pilot Implementation 2025-11 Specification 8.3.17.5 ViewUsage::includeAsExposed(Element: Element).
        /// </summary>
        /// <param name="Element">The element to check.</param>
        public bool IncludeAsExposed(IMySysMLElement Element)
        {
            // A filter whose condition is null would throw here, because only ViewCondition drops
            // null conditions. With no filter memberships the result is true for every element.
            // Only metadata features that annotate the element are tested, and an element with no
            // such annotation fails any filter.
            return this.Membership.SelectByKind<IMyElementFilterMembership>().Select(a=>a.Condition).ForAll(a=>Element.OwnedAnnotation.Select(b=>b.AnnotatingElement).Where(b=>b.OclIsKindOf<IMyMetadataFeature>()).Exists(b=>a.CheckCondition(b)));
        }

        /// <summary>
        /// Gets the satisfied viewpoints.
        /// Corresponds to SysML v2.0 Pilot Implementation 2025-11 Specification 8.3.17.6 ViewUsage::satisfiedViewpoint.
        /// </summary>
        /// <value>
        /// A unique collection of viewpoint usages. Order of items is arbitrary but consistent for repeated invocations.
        /// </value>
        public IEnumerable<IMyViewpointUsage> SatisfiedViewpoint
        {
            get 
            {
                // Only composite nested viewpoints count, and non-composite viewpoint references
                // are left out.
                return this.NestedRequirement.OfType<IMyViewpointUsage>().Where(a =>  a.IsComposite); 
            }
        }
    }
