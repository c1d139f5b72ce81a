/*
 * Runs version-gated migration methods over every cached model object. ApplyMigrations finds the
 * public instance methods of a migration object that carry MigrationMethodAttribute. It keeps
 * those whose up-to version still covers the model version and runs them ordered by priority and
 * then version. Each method sees every cached object in turn through a MigrationArguments.
 * Replaced objects are written back to the view, the number of modifications is logged per method,
 * and the view's current revision is returned.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MelteBex.WeltaTro.Migrations
{
    public class MigrationApplicator
    {
        private static readonly ILogger Log = LogManager.CreateLogger<MigrationApplicator>();
        private readonly IModelView _view;
        private readonly IIntermediateRepository _repository;

        public MigrationApplicator(IIntermediateRepository repository, IModelView view)
        {
            _repository = repository;
            _view = view;
        }

        /// <summary>
        /// Returns true while the current version has not gone past the rule's version, comparing
        /// major, then minor, then patch. A part left unset in the rule ends the comparison as a
        /// match, and equal versions match. Example: current 2.3.1 against rule 2.3 matches at the
        /// unset patch, while current 2.4.0 against rule 2.3.5 fails because minor 4 &gt; 3.
        /// </summary>
        private static bool MigrationRuleApplies(RawVersion current, RawVersion migrationRule)
        {
            if (!migrationRule.Major.HasValue)
            {
                return true;
            }
            if (current.Major > migrationRule.Major)
            {
                return false;
            }
            if (current.Major < migrationRule.Major)
            {
                return true;
            }

            if (!migrationRule.Minor.HasValue)
            {
                return true;
            }
            if (current.Minor > migrationRule.Minor)
            {
                return false;
            }
            if (current.Minor < migrationRule.Minor)
            {
                return true;
            }

            if (!migrationRule.Patch.HasValue)
            {
                return true;
            }
            if (current.Patch > migrationRule.Patch)
            {
                return false;
            }

            return true;
        }

        public ObjectId ApplyMigrations(IMigration migration, RawVersion modelVersion)
        {
            // The repository is attached before any step runs, so migration code can use it.
            migration.Repository = _repository;
            var migrations = new List<MigrationInfo>();
            var methods = migration.GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public);
            for (int index = 0; index < methods.Length; index++)
            {
                var method = methods[index];
                // Only the first MigrationMethodAttribute on a method counts, and methods without
                // one are not migration steps.
                MigrationMethodAttribute attribute = method.GetCustomAttributes<MigrationMethodAttribute>().FirstOrDefault();
                if (attribute == null)
                {
                    continue;
                }

                if (!MigrationRuleApplies(modelVersion, attribute.UpToVersionTyped))
                {
                    continue;
                }


                MigrationInfo info = new()
                {
                    Migration = migration,
                    Method = method,
                    Version = attribute.UpToVersionTyped,
                    Attribute = attribute,
                    Priority = attribute.Priority
                };
                migrations.Add(info);
            }
            // The view is set after the steps are collected and before any of them runs.
            migration.View = _view;

            // Steps are sorted ascending by Priority, with ties broken by up-to version. Each step
            // visits all objects before the next step starts.
            foreach (var item in migrations.OrderBy(mi => mi.Priority).ThenBy(mi => mi.Version))
            {
                // count totals one step's modifications across all objects. It is logged in the
                // finally block, so a partial total is still reported when the step throws.
                int count = 0;
                try
                {
                    foreach (IIntermediateObject miObject in _view.CachedElementsPostorder().OfType<IIntermediateObject>())
                    {
                        // The owner lookup is deferred through Lazy, so the view is only queried
                        // if the step reads Owner. It yields null when the object has no owner.
                        IIntermediateObject Get()
                        {
                            var owner = _view.GetOwner(miObject.Identifier);
                            if (owner != null)
                            {
                                return _view.GetObject(owner);
                            }
                            return null;
                        }

                        MigrationArguments args = new(miObject, new Lazy<IIntermediateObject>(Get));
                        item.Execute(args);
                        // A replaced object counts as one modification on top of any the step
                        // reported itself. It is stored back in the view so that later steps see
                        // the new version.
                        if (args.WasObjectUpdated)
                        {
                            args.Modifications++;
                            _view.AddObject(args.Object);
                        }
                        count += args.Modifications;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and rethrown, so the remaining steps do not run.
                    Log.LogInformation(ex, $"Failed to execute {item.Attribute.Description}{item.GetCommitLink()}");
                    throw;
                }
                finally
                {
                    if (count > 0)
                    {
                        Log.LogInformation($"Executed {item.Attribute.Description}{item.GetCommitLink()} -> {count} modifications.");
                    }
                }
            }
            return _view.CurrentRevision;
        }
    }
}
