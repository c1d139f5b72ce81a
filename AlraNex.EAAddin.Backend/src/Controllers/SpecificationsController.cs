/*
 * Exposes packager operations for one model connection as controller actions: each action looks up
 * a packager in PackagerStore by connection string, forwards the call and maps results into view
 * or response models. Create, Update and Delete change components and then call
 * EnterpriseArchitectUtils.ReloadModel, logging rather than failing if that throws. References
 * builds a dependency report whose two endpoints each list the diagrams their element and grouping
 * element appear on, sorted by name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.EAAddin.Backend.DataContracts.Responses;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using AlraNex.EAAddin.Backend.Stores;
using AlraNex.EAAddin.Backend.Utils;
using AlraNex.EAAddin.Commons;
using AlraNex.Packager.DTO;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using TreeNode = AlraNex.Packager.TreeNode;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.References.DataModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using AlraNex.EAAddin.Backend.DataContracts;

namespace AlraNex.EAAddin.Backend.Controllers
{
    public class SpecificationsController : BaseController
    {
        public SpecificationsController(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Each EA package id becomes an Identifier, and the whole set goes to the packager as one
        /// array. If no packager exists for the connection, the null-conditional leaves
        /// componentDto null, and that null is still passed to the Specification constructor.
        /// </summary>
        public Specification Create(Specification specification, string connectionString)
        {
            // EaPackages must not be null, since Any() is called on it directly. An empty list
            // only logs a warning and returns null, so the store and the reload are not touched.
            if (!specification.EaPackages.Any())
            {
                const string message = "Can not create component out of an empty list of EA packages.";
                logger.LogWarning(message);
                return null;
            }
            var componentDto = PackagerStore.Instance.Get(connectionString, loggerFactory)?
                .CreateComponent(specification.EaPackages.Select(x => Identifier.Create(x)).ToArray(), specification.IsReadOnly, specification.Name);
            
            // The reload runs after the create call even when componentDto is null.
            TryReloadModel();
            
            return new Specification(componentDto);
        }


        public Specification Update(Specification specification, string connectionString)
        {
            var componentDto = PackagerStore.Instance.Get(connectionString, loggerFactory)?.UpdateComponent(specification.Guid, specification.Name,
                specification.Author, specification.Description, specification.IsReadOnly);

            // A null here covers both a missing packager and an unknown Guid. Either case throws,
            // so the reload below is skipped.
            if (componentDto == null)
            {
                const string message = "Can not update component because it could not be found.";
                logger.LogWarning(message);
                throw new ApplicationException(message);
            }
            
            TryReloadModel();
         
            return new Specification(componentDto);
        }

        /// <summary>
        /// The loggerFactory parameter shadows the controller's field and is the one passed to the
        /// store lookup.
        /// </summary>
        public List<Specification> Get(ILoggerFactory loggerFactory, string connectionString)
        {
            var packager = PackagerStore.Instance.Get(connectionString, loggerFactory);
            if (packager == null)
            {
                return null;
            }
            return (packager.GetAllComponents().Select(x => new Specification(x)).ToList());
        }

        public int Delete(string connectionString, string[] componentIdsToDelete, bool deleteFromModel = false)
        {
            // The store result is dereferenced without a null check, so this action needs an
            // existing packager. The count from DeleteComponents is returned after the reload
            // attempt.
            var result = PackagerStore.Instance.Get(connectionString, loggerFactory).DeleteComponents(componentIdsToDelete, deleteFromModel: deleteFromModel);
            TryReloadModel();
            return result;
        }

        /// <summary>
        /// Catches every exception from the reload and logs it as a warning, so a component change
        /// that already succeeded is still reported to the caller.
        /// </summary>
        private void TryReloadModel()
        {
            try
            {
                EnterpriseArchitectUtils.ReloadModel();
            }
            catch (Exception exception)
            {
                logger.LogWarning(exception, exception.Message);
            }
        }

        public ActionResult Parents(string key, string connectionString)
        {
            // Returns 200 with only the ancestor ids. With no packager, the body is null.
            return Ok(PackagerStore.Instance.Get(connectionString, loggerFactory)?.GetAncestors(key).Select(x => x.Id));
        }

        /// <summary>
        /// Also takes its own loggerFactory parameter. Checked comes from the default
        /// GetAlreadyMappedEaPackages call and Disabled from the call with both flags set, with one
        /// store lookup per list.
        /// </summary>
        public MappedPackagesResponse AlreadyMappedEaPackages(ILoggerFactory loggerFactory, string connectionString)
        {
            var result = new MappedPackagesResponse
            {
                Checked = PackagerStore.Instance.Get(connectionString, loggerFactory)?.GetAlreadyMappedEaPackages().Select(x => x.Id)
            };
            
            result.Disabled = PackagerStore.Instance.Get(connectionString, loggerFactory)?.GetAlreadyMappedEaPackages(true, true).Select(x => x.Id);

            return result;
        }

        public ConcurrentBag<TreeNode> Tree(string connectionString, bool invalidateCache = false)
        {
            return PackagerStore.Instance.Get(connectionString, loggerFactory)?.GetEaPackageTreeRoots(invalidateCache);
        }

        public bool SelectInDiagram(string connectionString, string[] ids)
        {
            return PackagerStore.Instance.Get(connectionString, loggerFactory).SelectInDiagram(ids);
        }

        public void DiagramClick(DiagramCommand command)
        {
            PackagerStore.Instance.Get(command.ConnectionString, loggerFactory)?.DiagramClick(command.Ids);
        }

        public string Diagram(string connectionString, bool showDependencies, bool invalidateCache, string filter, bool isDarkMode)
        {
            // isDarkMode chooses the Dark or Light theme constant. The filter and showDependencies
            // values are passed through unchanged.
            return PackagerStore.Instance.Get(connectionString, loggerFactory)?.GetDiagram(showDependencies, filter, isDarkMode ? AlraNex.Configuration.Shared.SharedConstants.Theme.Dark : AlraNex.Configuration.Shared.SharedConstants.Theme.Light, invalidateCache);
        }

        public ReferencesResponse References(string source, string target, string connectionString)
        {
            var jsonViewModel = new ReferencesResponse
            {
                SourceName = PackagerStore.Instance.Get(connectionString, loggerFactory)?.GetName(source),
                TargetName = PackagerStore.Instance.Get(connectionString, loggerFactory)?.GetName(target)
            };

            // The name lookups above tolerate a missing packager, but a foreach over a null
            // sequence throws, so this loop needs one. Each reference costs four diagram lookups,
            // one for each element and grouping element at each end.
            foreach (var reference in PackagerStore.Instance.Get(connectionString, loggerFactory)?.GetDependencyReferences(source, target))
            {
                var jsonReference = new Reference(loggerFactory, reference)
                {
                    Source =
                        new ReferenceEndpoint()
                        {
                            Element = new Element(reference.SourceElement),
                            Diagrams = GetDiagramOccurrences(connectionString, reference.SourceElement.Guid),
                            GroupingElement = new Element(reference.SourceGroupingElement),
                            GroupingElementDiagrams = GetDiagramOccurrences(connectionString, reference.SourceGroupingElement.Guid)
                        },
                    Target =
                        new ReferenceEndpoint()
                        {
                            Element = new Element(reference.TargetElement),
                            Diagrams = GetDiagramOccurrences(connectionString, reference.TargetElement.Guid),
                            GroupingElement = new Element(reference.TargetGroupingElement),
                            GroupingElementDiagrams = GetDiagramOccurrences(connectionString, reference.TargetGroupingElement.Guid)
                        }
                };
                jsonViewModel.References.Add(jsonReference);
            }

            return jsonViewModel;
        }

        private List<DiagramOccurrence> GetDiagramOccurrences(string connectionString, string guid)
        {
            // Each diagram object is reduced to its parent's safe name and Guid, then sorted
            // case-insensitively by name, with Guid breaking ties. For example, "Main" and "main"
            // compare equal, so their Guids decide the order.
            return PackagerStore.Instance.Get(connectionString, loggerFactory)?.GetDiagramObjects(guid)
                .Select(x => new DiagramOccurrence() { Name = x.ParentObject.GetSafeName(), Guid = x.ParentObject.Guid })
                .OrderBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase)
                .ThenBy(x => x.Guid, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
        }
    }
}
