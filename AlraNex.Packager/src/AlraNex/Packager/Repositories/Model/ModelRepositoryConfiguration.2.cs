using System;

using AlraNex.Packager.ModelLocation;
using AlraNex.Packager.Versioning;

using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Packager.Repositories.Model
{
    /// <summary>
    ///   Parameters for configuring a <see cref="ModelRepository"/>.
    /// </summary>
    public sealed class ModelRepositoryConfiguration
    {
        /// <summary>
        /// These fields are assigned only in the constructor and are read-only. Once built, the
        /// configuration always holds both strategies and a root element that is not
        /// Identifier.Empty.
        /// </summary>
        private readonly Identifier packageSpecRootElement;
        private readonly ModelLocationStrategyBase locationStrategy;
        private readonly IVersioningStrategy versioningStrategy;

        /// <summary>
        ///   Gets the Id of the root element under which referenced Package Specifications are contained.
        /// </summary>
        public Identifier PackageSpecRootElement
        {
            get
            {
                return this.packageSpecRootElement;
            }
        }

        /// <summary>
        ///   Gets the Versioning Strategy to use.
        /// </summary>
        public IVersioningStrategy VersioningStrategy
        {
            get
            {
                return this.versioningStrategy;
            }
        }

        /// <summary>
        ///   Gets the Model location Strategy to use.
        /// </summary>
        public ModelLocationStrategyBase LocationStrategy
        {
            get
            {
                return this.locationStrategy;
            }
        }

        /// <summary>
        /// Initializes a new instance of the Configuration class.
        /// </summary>
        /// <param name="versioningStrategy">The versioning strategy to use.</param>
        /// <param name="locationStrategy">The package location strategy to use.</param>
        /// <exception cref = "ArgumentNullException"><paramref name="versioningStrategy"/> is <see langword="null" />.</exception>
        /// <exception cref = "ArgumentNullException"><paramref name="locationStrategy"/> is <see langword="null" />.</exception>
        public ModelRepositoryConfiguration(IVersioningStrategy versioningStrategy, ModelLocationStrategyBase locationStrategy)
            : this("{5BEEF931-53C8-4FE3-A607-71FACADE381B}", versioningStrategy, locationStrategy) //// Default root element for "References"
        {
        }

        /// <summary>
        /// Initializes a new instance of the Configuration class.
        /// </summary>
        /// <param name="packageSpecRootElement">The root element of package specs.</param>
        /// <param name="versioningStrategy">The versioning strategy to use.</param>
        /// <param name="locationStrategy">The package location strategy to use.</param>
        /// <exception cref="ArgumentNullException"><paramref name="versioningStrategy"/> is <see langword="null" />.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="locationStrategy"/> is <see langword="null" />.</exception>
        /// <exception cref="ArgumentException"><paramref name="packageSpecRootElement"/> is empty.</exception>
        public ModelRepositoryConfiguration(Identifier packageSpecRootElement, IVersioningStrategy versioningStrategy, ModelLocationStrategyBase locationStrategy)
        {
            // Each required argument is checked before any field is assigned, so a failed call
            // never yields a partly set configuration.
            if (versioningStrategy == null)
            {
                // The parameter name is passed as a literal, so renaming the parameter means
                // updating this string by hand.
                throw new ArgumentNullException("versioningStrategy");
            }

            if (locationStrategy == null)
            {
                throw new ArgumentNullException("locationStrategy");
            }

            // The root element is checked after both strategies, so a call with a null strategy
            // and an empty root reports the null argument first. Callers who only supply
            // strategies never reach this check with an empty value, since the shorter constructor
            // always passes its fixed default root.
            if (packageSpecRootElement == Identifier.Empty)
            {
                throw new ArgumentException("Package Spec needs to be set.", "packageSpecRootElement");
            }

            // The arguments are stored as given. Any later change made through the strategy
            // instances' own members shows up through these properties.
            this.packageSpecRootElement = packageSpecRootElement;
            this.versioningStrategy = versioningStrategy;
            this.locationStrategy = locationStrategy;
        }
    }
}
