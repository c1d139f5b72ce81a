using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using AlraNex.Backend.DataContracts.Models;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro.Facade;

namespace AlraNex.Backend.Implementation.Utils
{
    public class ReviewCommentsImporter
    {
        public enum ExitCode
        {
            ImportAborted_NotAllElementsFound = -1
        }

        private const string ModelKind = "MyUml";
        private const string PackageName = "AlraNex Review Comments";

        private readonly ILogger _logger;
        private readonly string _connectionString;
        private readonly string _ownerGuid;

        public ReviewCommentsImporter(ILoggerFactory loggerFactory, string connectionString, string ownerGuid = null)
        {
            _logger = loggerFactory.CreateLogger<ReviewCommentsImporter>();
            _connectionString = connectionString;
            _ownerGuid = ownerGuid;
        }

        /// <summary>
        /// Returns the number of comments written, or ImportAborted_NotAllElementsFound if any
        /// comment refers to an element missing from the model. Any other failure is logged and
        /// returns 0.
        /// </summary>
        public int ImportComments(IEnumerable<ReviewComment> reviewComments)
        {
            int importedComments = 0;
            IIntermediateRepository intermediateRepository = null;
            try
            {
                intermediateRepository = IntermediateRepositoryFactory.CreateIntermediateRepository(ModelKind);

                var ci = EaDbConnectionProvider.ResolveConnectionString(_connectionString, false);
                using (var conn = EaDbConnectionProvider.OpenNewDbConnection(ci))
                using (var eaDbWholeModelReader = new EaDbWholeModelReader(ci.ProviderName, conn))
                {

                    // get into UML
                    var mainViewId = intermediateRepository.Read(new ToUmlConverter(eaDbWholeModelReader));
#if OTHER_VERSION // left out (README): 021 EaDbWriter needs ISqlProcessor, ErrorCollector and 39 *Processor classes that exist nowhere; built: UmlEaDbWriter
                    var store = new EaDbWriter(ci.ProviderName, conn, mdrToRead =>
                        new ToEaDbConverter(mdrToRead));
#else
                    var store = new UmlEaDbWriter(ci.ProviderName, conn, mdrToRead =>
                        new ToEaDbConverter(mdrToRead));
#endif
                    IModelView view = new StaticView(intermediateRepository, store, mainViewId);
#if OTHER_VERSION // left out (README): 012 MyUmlFacadeFactory's IWeltaTroFactory generation does not match 016's facade contracts; built: 034 WeltaTroFacadeFactory
                    var umf = MyUmlFacadeFactory.CreateFactory(view, false);
#else
                    var umf = WeltaTroFacadeFactory.CreateFacade(view, false);
#endif

                    // check, that all refereces  in reviewComments are available in the model. Abort otherwise
#if OTHER_VERSION // umf is the IWeltaTroFacade of 034 WeltaTroFacadeFactory (MyUmlFacadeFactory is left out, README)
                    var allRefsAvailable = !reviewComments.Select(rc => rc.ElementGuid).Where(modelElementGuid => umf.GetModelObjectByGuid(modelElementGuid) == null).Any();
#else
                    var allRefsAvailable = !reviewComments.Select(rc => rc.ElementGuid).Where(modelElementGuid => umf.GetModelObject(modelElementGuid) == null).Any();
#endif
                    // All references are checked before anything is created, so a partial import
                    // never leaves an empty review artifact behind. An empty comment list passes
                    // this check and still creates an artifact.
                    if (!allRefsAvailable)
                        return ((int)ExitCode.ImportAborted_NotAllElementsFound);

                    // create review artifact
                    IMyArtifact artifact = CreateReviewArtifact(umf);

                    // reviewComments is enumerated three times here, so a lazy sequence must yield
                    // the same items each time.
                    foreach (ReviewComment rc in reviewComments)
                    {
                        try
                        {
                            // A failure on one comment is logged and skipped; the remaining
                            // comments are still imported and saved.
#if OTHER_VERSION // umf is the IWeltaTroFacade of 034 WeltaTroFacadeFactory (MyUmlFacadeFactory is left out, README)
                            if (umf.GetModelObjectByGuid(rc.ElementGuid) != null)
#else
                            if (umf.GetModelObject(rc.ElementGuid) != null)
#endif
                            {
                                IMyClass comment = CreateReviewComment(rc, artifact, umf);
                                if (comment != null)
                                    importedComments++;
                            }

                        }
                        catch (Exception ex)
                        {
                            _logger.LogWarning(ex.Message);
                        }
                    }

                    // Nothing reaches the database until this save, so an exception before it
                    // leaves the model unchanged.
                    umf.Save();
                }

                return importedComments;
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex.Message);
                importedComments = 0;
            }
            finally
            {
                intermediateRepository?.Dispose();
            }
            return importedComments;
        }

#if OTHER_VERSION // umf is the IWeltaTroFacade of 034 WeltaTroFacadeFactory (MyUmlFacadeFactory is left out, README)
        private IMyArtifact CreateReviewArtifact(IWeltaTroFactory umf)
#else
        private IMyArtifact CreateReviewArtifact(IWeltaTroFacade umf)
#endif
        {
            string ownerId = _ownerGuid;

            // Without an explicit owner, the artifact goes under a root package named PackageName.
            // If no such package exists, a new one is created under the last root package found.
            if (string.IsNullOrWhiteSpace(_ownerGuid))
            {
                // check, if the  is preceeded by a package named "AlraNex Review Comments" as root package. if not, create
                var rootModelObjects = umf.GetRootModelObjects();
                bool alreadyExists = false;
                IMyPackage rootPackage = null;
                foreach (var rmo in rootModelObjects)
                {
                    if (rmo is IMyPackage rootP)
                    {
                        rootPackage = rootP;
                        if (rootP.Name == PackageName)
                        {
                            ownerId = rootP.Guid;
                            alreadyExists = true;
                            break;
                        }
                    }
                }
                // The newly created package is used as the owner of the artifact.
                if (!alreadyExists && rootPackage != null)
                {
                    IMyPackage reviewPackage = umf.CreateNewModelObject<IMyPackage>(rootPackage.Guid);
                    reviewPackage.Name = PackageName;
                    ownerId = reviewPackage.Guid;
                }
            }

            // create review artifact
            IMyArtifact artifact = umf.CreateNewModelObject<IMyArtifact>(ownerId);
            // "hh" is the 12-hour clock with no AM/PM marker, so 09:00 and 21:00 give the same
            // name.
            artifact.Name = "Review from " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
            // The artifact's own GUID is stored as its documentation; each post also stores it in
            // its Version tag, which links posts to this review.
            artifact.Documentation = artifact.Guid;
            artifact.AddOrUpdateTaggedValue("EA Specifics 1.0::Status", "Proposed");
            artifact.AddOrUpdateTaggedValue("EA Specifics 1.0::Version", "1.0");
            artifact.AddOrUpdateTaggedValue("EA Specifics 1.0::Complexity", "1");
            artifact.AddOrUpdateTaggedValue("EA Specifics 1.0::StyleEx", "ConstructID=0;");
            artifact.AddOrUpdateTaggedValue("EA Specifics 1.0::StereotypeString", "EAReview");
            return artifact;
        }
#if OTHER_VERSION // umf is the IWeltaTroFacade of 034 WeltaTroFacadeFactory (MyUmlFacadeFactory is left out, README)
        private IMyClass CreateReviewComment(ReviewComment reviewComment, IMyArtifact artifact, IWeltaTroFactory umf)
#else
        private IMyClass CreateReviewComment(ReviewComment reviewComment, IMyArtifact artifact, IWeltaTroFacade umf)
#endif
        {
            // Replies are stored as posts pointing to their parent through PGUID in the
            // documentation; top-level comments start a discussion and leave the documentation
            // empty.
            string docType = reviewComment.IsReply ? "EPost" : "EDisc";
            IMyClass doc = umf.CreateNewModelObject<IMyClass>(artifact.Guid);
            doc.Name = "Post";
            doc.Documentation = reviewComment.IsReply ? "<PGUID>" + reviewComment.ReplyToGuid + "</PGUID>" : "";
            doc.AddStereotype("EA Specifics 1.0::t_document");
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::DocName", "Post");
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::Style", $"<CREATED>{reviewComment.CreationDate}</CREATED><XMLCREATED>{reviewComment.CreationDate}</XMLCREATED>");
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::ElementID", reviewComment.ElementGuid);
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::ElementType", "Post");
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::StrContent", reviewComment.Value);
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::DocType", docType);
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::Author", reviewComment.Author);
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::Version", artifact.Guid);
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::Pos", "0");
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::IsActive", "0");
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::Sequence", "0");
            doc.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::DocDate", reviewComment.CreationDate);
            return doc;
        }
    }

}
