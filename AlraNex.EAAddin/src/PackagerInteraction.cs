using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Component;
using AlraNex.Configuration;
using AlraNex.EAAddin;
using AlraNex.Packager;
using AlraNex.Packager.Repositories.Model;
using AlraNex.DiffAndMerge.DataContracts;
using MelteBex.Components.Licensing.RLM;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging;
using System.Data.Common;
using AlraNex.Backend.DataContracts.Models.Database;


class PackagerInteraction : IPackagerAlraNexInteraction
{
    
    private readonly ILogger Logger;

    private readonly ILoggerFactory loggerFactory;

    public PackagerInteraction()
    {
        this.loggerFactory = AlraNex.EAAddin.Logging.GetLoggerFactory();
        this.Logger = loggerFactory.CreateLogger<PackagerInteraction>();
    }

    private readonly Form frontend = null;

    public PackagerInteraction(Form frontend) : this()
    {
        this.frontend = frontend;
    }
    
    public void Compare(IIntermediateRepository intRepo, ObjectId localId, ObjectId remoteId, String remoteTitle, ObjectId originalId,String originalTitle, List<Identifier> ignoreIds)
    {
        StartLT(StartupMode.Diff, intRepo, localId, remoteId, remoteTitle, originalId, originalTitle, ignoreIds);
    }

    public MergeResult Merge(IIntermediateRepository intRepo, ObjectId localId, ObjectId remoteId, String remoteTitle, ObjectId originalId, String originalTitle, List<Identifier> ignoreIds, ConnectionInfo connectionInfo)
    {
        ObjectId destination = StartLT(StartupMode.Merge, intRepo, localId, remoteId, remoteTitle, originalId, originalTitle, ignoreIds);
        // An empty id means the session was cancelled, no output was written, or StartLT caught an
        // exception.
        if (destination == ObjectId.Empty)
            return MergeResult.Abort;

        // Importin output to eap:
        Logger.LogInformation("Writing LT merge output to original eap ...");
        // The merged model is written through a new connection that is disposed after saving.
        using (var connection = EaDbConnectionProvider.OpenNewDbConnection(connectionInfo))
        {
#if OTHER_VERSION // left out (README): 021 EaDbWriter needs ISqlProcessor, ErrorCollector and 39 *Processor classes that exist nowhere; built: UmlEaDbWriter
            var adapter = new EaDbWriter(connectionInfo.ProviderName, connection, m => new ToEaDbConverter(m));
#else
            var adapter = new UmlEaDbWriter(connectionInfo.ProviderName, connection, m => new ToEaDbConverter(m));
#endif
            var outputView = new StaticView(intRepo, adapter, destination);
            // Installed packages are marked read-only before Save, so they are not written back.
            ModelRepository.SetInstalledPackagesReadOnly(outputView);

#if OTHER_VERSION // left out (README): 012 MyUmlFacadeFactory's IWeltaTroFactory generation does not match 016's facade contracts; built: 034 WeltaTroFacadeFactory
            var factory = MyUmlFacadeFactory.CreateFactory(outputView);
#else
            var factory = WeltaTroFacadeFactory.CreateFacade(outputView);
#endif
            factory.Save();
        }

        Logger.LogInformation("Writing LT merge output finished.");
        return MergeResult.Success;
    }

    private ObjectId StartLT(StartupMode mode, IIntermediateRepository intRepo, ObjectId localId, ObjectId remoteId, String remoteTitle, ObjectId originalId,String originalTitle, List<Identifier> ignoreIds)
    {
        try
        {
            var session = new AlraNexSession();
            session.Mode = mode;
            session.AllowNewSession = false;
            session.AllowSessionSave = false;
            session.AllowSwitchBetweenDiffAndMergeMode = false;
            // Base is the local model with an empty title; the original model goes into Mine.
            session.AddConfigItem(DiffAndMergeVersion.Base,
                "oid://" + localId, String.Empty);
            session.AddConfigItem(DiffAndMergeVersion.BranchB, "oid://" + originalId, originalTitle);
            session.AddConfigItem(DiffAndMergeVersion.BranchA, "oid://" + remoteId, remoteTitle);
            // The merged slot starts empty; the output id is captured in the write callback below.
            session.AddConfigItem(DiffAndMergeVersion.Output, String.Empty, null);

            // A filter is set only for a non-empty list; the session default applies otherwise.
            if (ignoreIds.Count > 0)
                session.Filter = ignoreIds;

            ModelDetailsHelper.UpdateModelDetails(session.Base, loggerFactory);
            ModelDetailsHelper.UpdateModelDetails(session.Mine, loggerFactory);
            ModelDetailsHelper.UpdateModelDetails(session.Theirs, loggerFactory);

            // Configure licensing
            var licenseController = new LicenseController(AlraNexConfiguration.Licensing.LicenseSettingsDesktop, loggerFactory);

            var properties = new StartupConfiguration(Edition.Desktop, licenseController)
            .WithSession(session)
            .WithUnattended(false)
            .WithRepository(intRepo)
            .WithSessionAutoStart(true)
            .WithPreventAutomaticShutdown(true)
            .WithStartedFromPackager(true)
            .WithWindowProvider(new DesktopWindowProvider());

            var ltc = new AlraNexComponent(loggerFactory, new Context(loggerFactory, properties));

            var output = ObjectId.Empty;
            ltc.SetOnSelectOutputModel(i => { i.OverrideSaveDialog = true; });
            // Cancelling the write keeps the component from saving the output itself; only its id
            // is kept for Merge to write to the database.
            ltc.SetOnWriteOutputModel(i =>
            {
                i.CancelWrite = true;
                output = i.ObjectId;
            });

            Logger.LogDebug($"Start of LTC from thread: {Thread.CurrentThread.ManagedThreadId}");

            var autoEvent = new AutoResetEvent(false);
            Exception ltError = null;
            // The component runs on its own thread, and the caller blocks on the event until Start
            // returns, so output is read only after the session ends.
            var ltThread = new Thread(() =>
            {
                try
                {
                    ltc.Start(AlraNex.EAAddin.Logging.GetServices(), properties, this.frontend);
                }
                catch (Exception ex)
                {
                    ltError = ex;
                }
                finally
                {
                    autoEvent.Set();
                }
            });

            // Windows Forms UI needs a single-threaded apartment; without it the component's
            // windows can fail to start.
            ltThread.SetApartmentState(ApartmentState.STA);

            ltThread.Start();
            autoEvent.WaitOne();
            if (ltError != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ltError).Throw();


            return output;
        }
        catch (Exception e)
        {
            // Every failure, including a compare-only run, is logged and returned as an empty id
            // instead of thrown.
            Logger.LogError(e, $"Merge operation failed: ");
            return ObjectId.Empty;
        }
    }
}
