/*
 * Exposes the "alraNex" section of the application configuration as a lazily created singleton
 * with three child elements. On first access it opens the executable's configuration file and,
 * only when that file has no such section, adds an empty default in memory and uses it. If that
 * path throws or leaves nothing cached, it falls back to the section as the configuration system
 * resolves it. Once a non-null instance is cached, later accesses return it without reading
 * configuration again.
 */
using System;
using System.Configuration;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Configuration
{
    public class AlraNexConfigurationSection
         : ConfigurationSection
    {
        #region Private members

        /// <summary>
        /// Holds the cached section; it is set only inside the Instance getter and is never reset.
        /// </summary>
        private static AlraNexConfigurationSection s_instance;

        #endregion Private members

        #region Public properties

        public static AlraNexConfigurationSection Instance
        {
            get
            {
                if( s_instance == null )
                {
                    // The logger is created only when the section still has to be resolved, so
                    // cached accesses do no logging.
                    var log = LogManager.CreateLogger<AlraNexConfigurationSection>();
                    try
                    {
                        var localConfiguration = ConfigurationManager.OpenExeConfiguration( ConfigurationUserLevel.None );
                        log.LogInformation( "Using configuration at " + localConfiguration?.FilePath);

                        var localSections                                   = localConfiguration.Sections;
                        var localSection = localSections.Get( "alraNex" );
                        // When the exe config has no alraNex section, an empty default section
                        // is added in memory; a section that exists is never read here and is
                        // loaded through the finally fallback.
                        if( localSection == null )
                        {
                            localSections.Add( "alraNex", new AlraNexConfigurationSection() );
                            // GetSection returns the section just added, so the cached instance
                            // carries only the property defaults.
                            s_instance = localConfiguration.GetSection( "alraNex" ) as AlraNexConfigurationSection;
                        }
                    }
                    catch( Exception e )
                    {
                        // A failure is logged as a warning and not rethrown, so a caller always
                        // gets a result from the fallback below, possibly null.
                        log.LogWarning( e, "Exception while processing configuration." );
                    }
                    finally
                    {
                        // When the exe configuration already had the section, or an exception
                        // occurred, this is the only assignment. If it yields null as well,
                        // nothing is cached and the next access repeats the whole lookup.
                        if( s_instance == null )
                            s_instance = ( AlraNexConfigurationSection ) ConfigurationManager.GetSection( "alraNex" );
                    }
                }
                return s_instance;
            }
        }

        /// <summary>
        /// Optional, unlike the two required elements below; the getter casts whatever element the
        /// base indexer holds for this name.
        /// </summary>
        [ConfigurationProperty( "modelSearchPath", IsRequired = false )]
        public ModelSearchPathElement ModelSearchPath
        {
            get => ( ModelSearchPathElement )this[ "modelSearchPath" ];
            set => this[ "modelSearchPath" ] = value;
        }

        [ConfigurationProperty( "uiBehavior", IsRequired = true )]
        public UIBehaviorElement UIBehavior
        {
            get => ( UIBehaviorElement )this[ "uiBehavior" ];
            set => this[ "uiBehavior" ] = value;
        }

        [ConfigurationProperty( "modelSourceConfiguration", IsRequired = true )]
        public ModelSourceConfigurationElement ModelSourceConfiguration
        {
            get => ( ModelSourceConfigurationElement )this[ "modelSourceConfiguration" ];
            set => this[ "modelSourceConfiguration" ] = value;
        }

        #endregion Public properties
    }
}
