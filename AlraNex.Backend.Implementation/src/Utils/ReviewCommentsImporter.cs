/*
 * Writes review comments into a model file. It opens the database behind the connection string and
 * reads the whole model into an in-memory intermediate repository. It then creates one dated
 * review artifact under a shared root package, adds one post class per comment, and saves
 * everything through a facade. Profiles are loaded into the store before the model is read. The
 * StaticView is built from the revision id that the read returns, together with a writer on the
 * same open connection. The created objects are returned in an ImportResult.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.GitIntegration;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Adapter.ReadEaProfile;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Utils;

public class ReviewCommentsImporter
{
  private readonly ILogger _logger;
  /// <summary>
  /// Holds the connection string exactly as given. It is resolved into provider and connection data
  /// only when ImportComments runs.
  /// </summary>
  private readonly string _modelFilePath;
  private readonly IAllowedModelSourceResolver _allowedModelSourceResolver;

  /// <summary>
  /// IAllowedModelSourceResolver and ILoggerFactory must be registered, because GetRequiredService
  /// throws when a service is missing.
  /// </summary>
  public ReviewCommentsImporter(IServiceProvider serviceProvider, string connectionString)
  {
    _allowedModelSourceResolver = serviceProvider.GetRequiredService<IAllowedModelSourceResolver>();
    _logger = serviceProvider.GetRequiredService<ILoggerFactory>().CreateLogger<ReviewCommentsImporter>();
    _modelFilePath = connectionString;
  }

  public class ImportResult
  {
    public List<IMyArtifact> CreatedReviewElements { get; set; } = [];
    public List<IMyClass> CreatedPosts { get; set; } = [];
    /// <summary>
    /// The internal setter means code outside this assembly can read ExitCode but cannot set it.
    /// </summary>
    public ExitCode ExitCode { get; internal set; }
  }

  public enum ExitCode
  {
    Success = 0,
    ImportAborted_NotAllElementsFound = -1,
    None = 1,
  }

  /// <summary>
  /// Root objects whose id is in this list are skipped when searching for the review root package.
  /// The list holds the reference-data root, the lost-and-found root and two fixed ids.
  /// </summary>
  private static readonly IEnumerable<string?> RootSysMlRootIds =
  [
    ReferenceData.Instance.Root.Id,
    LostAndFound.Instance.Root.Id,
    "{D9700015-6EFB-475E-AFB6-1FD740E9B6ED}",
    "{b5aa7d8b-b75e-7c95-ecc2-94018034cd3b}",
  ];

  /// <summary>
  /// A comment that fails is logged and skipped, and the others continue. A failure outside the
  /// loop is logged, and an empty result is returned. ExitCode is not set here.
  /// </summary>
  public ImportResult ImportComments(IEnumerable<ReviewComment> reviewComments)
  {
    var retVal = new ImportResult();
    IIntermediateRepository? intermediateRepository = null;
    try
    {
      // Each call builds a fresh repository, reads the whole model again and disposes the
      // repository in finally, so nothing is kept between imports.
      intermediateRepository = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
      var connectionInfo = EaDbConnectionProvider.ResolveConnectionString(_modelFilePath, false);
      var eaProfileReader = new EaProfileReader(intermediateRepository.UmlProfileStore);
      var eaFileConnectionService = new EaFileConnectionService(_allowedModelSourceResolver);
      // One open connection serves both the reader and the writer. It is disposed when the try
      // block exits, after Save has written the changes.
      using var dbConnection = EaDbConnectionProvider.OpenNewDbConnection(connectionInfo);

      using var eaDbReader = eaFileConnectionService.GetEaDbReader(connectionInfo.ProviderName, dbConnection);
      eaProfileReader.LoadProfilesIntoStore();
      var revisionId = intermediateRepository.Read(eaFileConnectionService.GetReadConverter(eaDbReader));
      var eaDbWriter = eaFileConnectionService.GetEaDbWriter(connectionInfo.ProviderName, dbConnection);
      var view = new StaticView(intermediateRepository, eaDbWriter, revisionId);
      var facade =
        WeltaTroFacadeFactory.CreateFacade(view, false);

      // The review element is created once per import even when no comments are passed. An empty
      // input therefore still adds a new package and artifact when Save runs.
      var reviewElement = CreateReviewElement(facade);
      retVal.CreatedReviewElements.Add(reviewElement);
      foreach (var reviewComment in reviewComments)
      {
        try
        {
          var comment = CreatePost(reviewComment, reviewElement, facade);
          if (comment != null)
            retVal.CreatedPosts.Add(comment);
        }
        catch (Exception ex)
        {
          _logger.LogWarning(ex, ex.Message);
        }
      }

      // The result lists are filled before Save, and they are cleared when Save throws.
      facade.Save();
      dbConnection.Close();
    }
    catch (Exception ex)
    {
      _logger.LogWarning(ex, ex.Message);
      retVal.CreatedReviewElements.Clear();
      retVal.CreatedPosts.Clear();
    }
    finally
    {
      intermediateRepository?.Dispose();
    }

    return retVal;
  }

  /// <summary>
  /// Returns the id of the first root package that is not in RootSysMlRootIds and is named exactly
  /// "AlraNex Review Comments", so repeated imports share that root. A new root-level package is
  /// created only when none is found.
  /// </summary>
  private string CreateAlraNexReviewCommentsRootPackage(IWeltaTroFacade facade)
  {
    var rootPackageName = "AlraNex Review Comments";
    var alraNexRootPackages = facade.GetRootModelObjects().Where(mo => !RootSysMlRootIds.Contains(mo.Identifier.Id));
    foreach (var modelObject in alraNexRootPackages)
    {
      if (modelObject is IMyPackage package && package.Name == rootPackageName)
        return package.Identifier.Id;
    }

    var rootPackage = facade.CreateNewModelObject<IMyPackage>();
    rootPackage.Name = rootPackageName;
    return rootPackage.Identifier.Id;
  }

  private IMyArtifact CreateReviewElement(IWeltaTroFacade facade)
  {
    var alraNexPackageId = CreateAlraNexReviewCommentsRootPackage(facade);
    // The package name comes from the current time. Every import creates a new package and
    // artifact, even when the name matches an earlier one.
    var reviewPackageName = "Review from " + DateTime.Now.ToUTCDateString();
    var package = facade.CreateNewModelObject<IMyPackage>(alraNexPackageId);
    package.Name = reviewPackageName;
    var reviewElement = facade.CreateNewModelObject<IMyArtifact>(package.Identifier.Id);
    reviewElement.Name = reviewPackageName;
    // Documentation holds the artifact's own id. CreatePost writes the same id into each post's
    // Version tagged value.
    reviewElement.Documentation = reviewElement.Identifier.Id;
    reviewElement.AddOrUpdateTaggedValue("EA Specifics 1.0::Status", "Proposed");
    reviewElement.AddOrUpdateTaggedValue("EA Specifics 1.0::Version", "1.0");
    reviewElement.AddOrUpdateTaggedValue("EA Specifics 1.0::Complexity", "1");
    reviewElement.AddOrUpdateTaggedValue("EA Specifics 1.0::StyleEx", "ConstructID=0;");
    reviewElement.AddOrUpdateTaggedValue("EA Specifics 1.0::StereotypeString", "EAReview");
    return reviewElement;
  }

  /// <summary>
  /// Posts are created at model root, not inside the review package. They point to the review
  /// artifact and to the commented element only through tagged values.
  /// </summary>
  private IMyClass CreatePost(ReviewComment reviewComment, IMyArtifact reviewElement, IWeltaTroFacade facade)
  {
    var docType = reviewComment.IsReply
      ? "EPost"
      : "EDisc"; //t_document::DocType needed for correct encoding in .eapx file
    var post = facade.CreateNewModelObject<IMyClass>();
    post.Name = reviewComment.Name;
    // A reply stores the parent's GUID in Documentation, so ReplyToGuid "{X}" becomes
    // "<PGUID>{X}</PGUID>". A top-level discussion gets empty documentation.
    post.Documentation = reviewComment.IsReply ? $"<PGUID>{reviewComment.ReplyToGuid}</PGUID>" : "";
    post.AddStereotype("EA Specifics 1.0::t_document");
    // The comment's CreationDate is written unchanged three times: twice inside Style and once as
    // DocDate.
    post.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::Style",
      $"<CREATED>{reviewComment.CreationDate}</CREATED><XMLCREATED>{reviewComment.CreationDate}</XMLCREATED>");
    post.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::ElementID", reviewComment.ElementGuid);
    post.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::ElementType", "Post");
    post.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::StrContent", reviewComment.Value);
    post.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::DocType", docType);
    post.AddOrUpdateTaggedValue("EA Specifics 1.0::Author", reviewComment.Author);
    post.AddOrUpdateTaggedValue("EA Specifics 1.0::Version", reviewElement.Identifier.Id);
    post.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::IsActive", "0");
    post.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::Sequence", "0");
    post.AddOrUpdateTaggedValue("EA Specifics 1.0::t_document::DocDate", reviewComment.CreationDate);
    return post;
  }
}
