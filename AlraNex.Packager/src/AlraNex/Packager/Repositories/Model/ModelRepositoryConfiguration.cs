/*
 * Holds the settings a model repository is built with: a package spec root identifier, a
 * versioning strategy and a location strategy. Every value is set once in the constructor and only
 * read back through getters. The two-argument constructor supplies a fixed default root identifier
 * and chains to the full constructor, so all checks run in one place.
 */
using System;
using AlraNex.Packager.ModelLocation;
using AlraNex.Packager.Versioning;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.Packager.Repositories.Model
{
    public sealed class ModelRepositoryConfiguration
    {
        private readonly Identifier m_PackageSpecRootElement;
        private readonly IVersioningStrategy m_VersioningStrategy;
        private readonly ModelLocationStrategyBase m_LocationStrategy;

        public Identifier PackageSpecRootElement
        {
            get { return m_PackageSpecRootElement; }
        }

        public IVersioningStrategy VersioningStrategy
        {
            get { return m_VersioningStrategy; }
        }

        public ModelLocationStrategyBase LocationStrategy
        {
            get { return m_LocationStrategy; }
        }

        /// <summary>
        /// The string literal is passed where an Identifier is expected, so it goes through a
        /// conversion from string.
        /// </summary>
        public ModelRepositoryConfiguration(
            IVersioningStrategy versioningStrategy,
            ModelLocationStrategyBase locationStrategy
            )
            : this(
                packageSpecRootElement: "{5BEEF931-53C8-4FE3-A607-71FACADE381B}",
                versioningStrategy: versioningStrategy,
                locationStrategy: locationStrategy
            )
        {
        }

        public ModelRepositoryConfiguration(
            Identifier packageSpecRootElement,
            IVersioningStrategy versioningStrategy,
            ModelLocationStrategyBase locationStrategy
            )
        {
            // Null strategies are rejected first, so the identifier check only runs when both are
            // present.
            ArgumentNullException.ThrowIfNull(versioningStrategy, nameof(versioningStrategy));
            ArgumentNullException.ThrowIfNull(locationStrategy, nameof(locationStrategy));

            // An empty identifier is refused, so the root element is always set.
            if (packageSpecRootElement == Identifier.Empty)
            {
                throw new ArgumentException("Package Spec needs to be set.", nameof(packageSpecRootElement));
            }
            m_PackageSpecRootElement = packageSpecRootElement;
            m_VersioningStrategy = versioningStrategy;
            m_LocationStrategy = locationStrategy;
        }
    }
}
