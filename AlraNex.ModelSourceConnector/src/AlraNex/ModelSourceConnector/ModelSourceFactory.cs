/*
 * Turns a connection string into the model source validator that handles it, and reports which
 * sources are allowed. Validators are tried in list order. The first whose IsApplicable accepts
 * the string wins, and InvalidModelSource serves as the fallback. Allow checks come from the
 * shared IAllowedModelSourceResolver, using the flag on the chosen validator's ModelSourceInfo.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AlraNex.ModelSourceConnector.Contract;
using Microsoft.Extensions.Logging;

namespace AlraNex.ModelSourceConnector
{
  public class ModelSourceFactory
  {
    private readonly ILogger mLogger;
    private readonly IAllowedModelSourceResolver mAllowedModelSourceResolver;

    public ModelSourceFactory(IAllowedModelSourceResolver allowedModelSourceResolver, ILoggerFactory loggerFactory)
    {
      mAllowedModelSourceResolver = allowedModelSourceResolver;
      mLogger = loggerFactory.CreateLogger<ModelSourceFactory>();
    }

    /// <summary>
    /// An expression-bodied property, so every access builds new validator instances. List order
    /// sets priority, and InvalidEapModelSource is tested before the EA file, shortcut and database
    /// sources.
    /// </summary>
    private IEnumerable<IModelSourceValidator> ModelSourceValidators =>
      [
        // Empty Model
        new EmptyModelSource(mLogger),
        
        new InvalidEapModelSource(mLogger),

        new OidModelSource(mLogger),

        new SysMlV2ModelSource(mLogger),

        new RawModelSource(mLogger),

        new MpmsModelSource(mLogger),

        new MagicDrawModelSource(mLogger),

        new DatabaseModelSource(mAllowedModelSourceResolver, mLogger),

        new EaShortcutModelSource(mAllowedModelSourceResolver, mLogger),

        new EaFileModelSource(mAllowedModelSourceResolver, mLogger),
      ];

    /// <summary>
    /// Lists the info of every validator whose flag is readable under the resolver. Writability is
    /// not considered here.
    /// </summary>
    public IEnumerable<ModelSourceInfo> GetAllowedModelSourceInfos()
    {
      return ModelSourceValidators.Where(modelSourceValidator => mAllowedModelSourceResolver.IsReadAllowed(modelSourceValidator.ModelSourceInfo.ModelSourceFlag)).Select(modelSourceValidator => modelSourceValidator.ModelSourceInfo);
    }

    /// <summary>
    /// A null or empty string goes straight to EmptyModelSource. Otherwise, if no validator is
    /// applicable, the appended InvalidModelSource is the one First returns. For example, an
    /// unrecognised string yields the Unknown flag.
    /// </summary>
    public IModelSourceValidator GetModelSourceValidator(string connectionString)
    {
      IModelSourceValidator modelSourceValidator = string.IsNullOrEmpty(connectionString)
        ? new EmptyModelSource(mLogger)
        : ModelSourceValidators.Where(validator => validator.IsApplicable(connectionString)).Concat(new [] { new InvalidModelSource(mLogger) }).First();

      // The chosen validator is initialised with the string before it is returned, so its
      // ModelSourceInfo reflects that connection.
      modelSourceValidator.InitModelSourceInfo(connectionString);
      return modelSourceValidator;
    }

    public ModelSourceInfo GetModelSourceInfo(string connectionString)
    {
      var modelSourceValidator = GetModelSourceValidator(connectionString);
      return modelSourceValidator.ModelSourceInfo;
    }

    /// <summary>
    /// The read argument selects which check is made. true means read and false means write.
    /// </summary>
    public bool IsModelSourceAllowed(string connectionString, bool read)
    {
      var modelSourceFlag = GetModelSourceInfo(connectionString).ModelSourceFlag;
      return read ? mAllowedModelSourceResolver.IsReadAllowed(modelSourceFlag) : mAllowedModelSourceResolver.IsWriteAllowed(modelSourceFlag);
    }

    public static bool IsQea(string connectionString)
    {
      return ModelSourceHelpers.IsEaNativeFile(connectionString);
    }
  }
}
