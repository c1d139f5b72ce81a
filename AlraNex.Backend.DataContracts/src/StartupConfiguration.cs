/*
 * Holds the settings an application start runs with: an edition, an optional license controller, a
 * repository, a session, a window provider and a set of boolean switches. The edition is fixed by
 * the constructor. Every other value except LicenseController has a With... method that assigns
 * one property and returns the same object, so the calls chain in any order. LicenseController and
 * Session also have public setters, while the rest can only change through their With... method.
 * One configuration can be shared through the static Instance property, which the constructor does
 * not fill.
 */
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Configuration.Shared;
using MelteBex.Components.Licensing.RLM;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Backend.DataContracts
{
    public class StartupConfiguration
    {
        /// <summary>
        /// Static slot shared by all callers. It stays null until someone assigns it, and a later
        /// assignment replaces the earlier configuration for every reader.
        /// </summary>
        public static StartupConfiguration Instance
        {
            get => instance;
            set => instance = value;
        }

        /// <summary>
        /// StartGui starts as true, while the other switches keep their default false until a
        /// With... call changes them. licenseController may be left out and is then null.
        /// </summary>
        public StartupConfiguration(Edition edition, LicenseController licenseController = null)
        {
            this.edition = edition;
            LicenseController = licenseController;
            StartGui = true;
        }

        /// <summary>
        /// The public setter lets the controller be swapped after construction; there is no With...
        /// method for it.
        /// </summary>
        public LicenseController LicenseController
        {
            get => licenseController;
            set => licenseController = value;
        }

        /// <summary>
        /// Null until WithRepository is called.
        /// </summary>
        public IIntermediateRepository Repository
        {
            get => repository;
            private set => repository = value;
        }

        /// <summary>
        /// The edition can only be read; it comes from the constructor.
        /// </summary>
        public Edition Edition => edition;

        /// <summary>
        /// WithSession and this setter both assign the same field, so either way of setting it has
        /// the same effect.
        /// </summary>
        public IAlraNexSession Session
        {
            get => session;
            set => session = value;
        }

        public bool StartGui
        {
            get => startGui;
            private set => startGui = value;
        }

        public bool ShowOnlyBranchA
        {
            get => showOnlyBranchA;
            private set => showOnlyBranchA = value;
        }

        public bool SingleSessionOnly
        {
            get => singleSessionOnly;
            private set => singleSessionOnly = value;
        }

        public bool SessionAutoStart
        {
            get => sessionAutoStart;
            private set => sessionAutoStart = value;
        }

        public IWindowProvider WindowProvider
        {
            get => windowProvider;
            private set => windowProvider = value;
        }

        public bool SessionProvidedByUser
        {
            get => sessionProvidedByUser;
            private set => sessionProvidedByUser = value;
        }

        public bool HideApplyNewLicense
        {
            get => hideApplyNewLicense;
            private set => hideApplyNewLicense = value;
        }

        public bool CloseAfterMerge
        {
            get => closeAfterMerge;
            private set => closeAfterMerge = value;
        }

        public bool StartedFromVCS
        {
            get => startedFromVCS;
            private set => startedFromVCS = value;
        }

        public bool StartedFromPackager
        {
            get => startedFromPackager;
            private set => startedFromPackager = value;
        }

        public bool Benchmark
        {
            get => benchmark;
            private set => benchmark = value;
        }

        public bool ConfirmExit
        {
            get => confirmExit;
            private set => confirmExit = value;
        }

        /// <summary>
        /// Each With... method changes this object and returns it, not a copy. For example, new
        /// StartupConfiguration(e).WithStartGui(false).WithBenchmark(true) gives one object with
        /// both values set, and any earlier reference to that object sees the changes too.
        /// </summary>
        public StartupConfiguration WithConfirmExit(bool confirmExit)
        {
            ConfirmExit = confirmExit;
            return this;
        }

        public StartupConfiguration WithRepository(IIntermediateRepository repository)
        {
            Repository = repository;
            return this;
        }

        public StartupConfiguration WithSession(IAlraNexSession session)
        {
            Session = session;
            return this;
        }

        public StartupConfiguration WithStartGui(bool startGui)
        {
            StartGui = startGui;
            return this;
        }

        public StartupConfiguration WithShowOnlyBranchA(bool showOnlyBranchA)
        {
            ShowOnlyBranchA = showOnlyBranchA;
            return this;
        }

        public StartupConfiguration WithSingleSessionOnly(bool singleSessionOnly)
        {
            SingleSessionOnly = singleSessionOnly;
            return this;
        }

        public StartupConfiguration WithSessionAutoStart(bool sessionAutoStart)
        {
            SessionAutoStart = sessionAutoStart;
            return this;
        }

        public StartupConfiguration WithSessionProvidedByUser(bool sessionProvidedByUser)
        {
            SessionProvidedByUser = sessionProvidedByUser;
            return this;
        }
        public StartupConfiguration WithWindowProvider(IWindowProvider provider)
        {
            WindowProvider = provider;
            return this;
        }

        public StartupConfiguration WithHideApplyNewLicense(bool hideApplyNewLicense)
        {
            HideApplyNewLicense = hideApplyNewLicense;
            return this;
        }

        public StartupConfiguration WithCloseAfterMerge(bool closeAfterMerge)
        {
            CloseAfterMerge = closeAfterMerge;
            return this;
        }

        public StartupConfiguration WithStartedFromVCS(bool startedFromVCS)
        {
            StartedFromVCS = startedFromVCS;
            return this;
        }

        public StartupConfiguration WithStartedFromPackager(bool startedFromPackager)
        {
            StartedFromPackager = startedFromPackager;
            return this;
        }

        public StartupConfiguration WithBenchmark(bool benchmark)
        {
            Benchmark = benchmark;
            return this;
        }

        /// <summary>
        /// Backing field of Instance. Being static, it belongs to no single configuration object.
        /// </summary>
        private static StartupConfiguration instance;
        private LicenseController licenseController;
        private IIntermediateRepository repository;
        /// <summary>
        /// Readonly, so the edition cannot change after construction.
        /// </summary>
        private readonly Edition edition;
        private IAlraNexSession session;
        private bool startGui;
        private bool showOnlyBranchA;
        private bool singleSessionOnly;
        private bool sessionAutoStart;
        private IWindowProvider windowProvider;
        private bool sessionProvidedByUser;
        private bool hideApplyNewLicense;
        private bool closeAfterMerge;
        private bool startedFromVCS;
        private bool startedFromPackager;
        private bool benchmark;
        private bool confirmExit;
    }
}
