/*
 * Adds a menu tree to the host modeling tool and handles its lifecycle events, running each menu
 * command on its own background STA thread. Each command handler follows the same order before it
 * does its work: log the click, check the cached license, confirm a model is open, then check
 * either the model's file path or its Git repository state. The work itself is a helper window, a
 * dialog or a Git operation. Handlers share the base class's Repository, the static Repo, the
 * cached license result and the pull flag that links a pull to the file-open handler that follows
 * it. The constructor must build the menus before any file-open or file-close event fires, because
 * those handlers use the menu fields with the null-forgiving operator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlraNex.Configuration;
using AlraNex.EAAddin.Backend.Utils;
using AlraNex.EAAddin.Commons;
using AlraNex.EAAddin.Properties;
using AlraNex.GitIntegration;
using AlraNex.GitIntegration.Exceptions;
using AlraNex.UI.Components;
using MelteBex.Components.EAAddinFramework.v202503.Addin;
using MelteBex.Components.EAAddinFramework.v202503.Addin.Menu;
using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;
using MelteBex.Components.Licensing.RLM;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using Microsoft.Extensions.Logging;
using Settings = AlraNex.EAAddin.Properties.Settings;
using EAAddinBase = MelteBex.Components.EAAddinFramework.v202503.Addin.EAAddinBase;
using File = System.IO.File;

namespace AlraNex.EAAddin;

/// <summary>
/// Add-in entry object created by the host framework with a logger factory. It owns the menu items,
/// the Git service objects and the license state for the lifetime of the host process.
/// </summary>
public class AlraNexEaPlugin : EAAddinBase, IDisposable
{
    /// <summary>
    /// Static copy of the base Repository, set when the add-in reports ready and again after
    /// post-initialization, so code without an instance of this class can reach the open
    /// repository.
    /// </summary>
    public static IExtendedRepository? Repo { get; private set; }
    public StarterHelper StarterHelper { get; }

    private readonly ILogger _logger;
    private readonly AddinSettings _addinSettings;

    #region menu items
    /// <summary>
    /// Hidden "cloud not supported" notice whose Location also works as a flag: All while a cloud
    /// repository is open and None otherwise. AlraNex_GetMenuState reads it.
    /// </summary>
    private EAMenuItem? _menuItemReadOnlyAccessAlraNex;
    private EAMenuItem? _menuComponentsContext;
    private EAMenuItem? _menuModel;
    private EAMenuItem? _menuGit;
    #endregion

    #region services
    private readonly GitOperations _gitServices;
    /// <summary>
    /// Running counter behind GetListedMenuIndex. Each created item or separator takes the next
    /// value, so the order of creation fixes the order of items.
    /// </summary>
    private int _menuItemNo;
    private const string AlraNex = "AlraNex";
    /// <summary>
    /// Union of the invalid path characters and the invalid file name characters.
    /// ModelConnectionIsValid checks each folder segment of a file model's path against it.
    /// </summary>
    private readonly HashSet<char> InvalidPathChars = new(Path.GetInvalidPathChars().Union(Path.GetInvalidFileNameChars()));

    #endregion

    #region proprietary att.
    /// <summary>
    /// Git configuration recommendations item. It starts hidden and CheckGitConfig reveals it when
    /// the open repository is not set up as recommended.
    /// </summary>
    private EAMenuItem? _menuItemLocked;
    private EAMenuItem? _gitSwitchBranch;
    private readonly GitIntegration.GitIntegration _gitIntegration;

    /// <summary>
    /// Progress window shared by the license check and the manifest export.
    /// </summary>
    private ProgressHelper _progress;
    private readonly GitExe _gitExe;
    private LicenseController? _licenseController;
    /// <summary>
    /// Cached license result: null means not yet checked, true is kept once a license is found, and
    /// false holds the result of the last failed license gate.
    /// </summary>
    private bool? _isLicenseValid;
    #endregion
    /// <summary>
    /// Non-null only while ResolveLicense has a license gate running, so a second click on the
    /// license item does nothing during that time.
    /// </summary>
    private LicenseGate? _licenseGate;
    /// <summary>
    /// Non-null only while the about box is shown, so a second click on About does not open another
    /// one.
    /// </summary>
    private MelteBex.Components.AboutBox.AboutBox? _aboutBox;
    /// <summary>
    /// Set just before a pull starts and read and cleared by AlraNex_FileOpenAsync, so the reopen
    /// caused by the pull does not show the update-available hint again.
    /// </summary>
    private bool _pullTriggered;

    /// <summary>
    /// The handler for unhandled exceptions is attached first, so failures later in setup are
    /// logged. The custom Git path is set on GitExe before any Git object is created, so those
    /// objects see it. The menus are built before the host events are attached.
    /// </summary>
    public AlraNexEaPlugin(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

        _logger = loggerFactory.CreateLogger(typeof(AlraNexEaPlugin));

        _addinSettings = AddinSettings.Instance;
        GitExe.CustomGitPath = _addinSettings.GitPath;
        _gitIntegration = new GitIntegration.GitIntegration(Logging.GetLoggerFactory());
        _gitExe = new GitExe(Logging.GetLoggerFactory());
        _gitServices = new GitOperations(Logging.GetLoggerFactory());

        IntitializeMenu();

        PostInitializedAsync += AlraNex_PostInitializedAsync;
        FileOpenAsync += AlraNex_FileOpenAsync;
        FileCloseAsync += AlraNex_FileCloseAsync;
        AddinReadyForUse += AddinReadyForUseMethod;
        Disconnect += EAAddInBase1_Disconnect;
        
        // Installs the assembly resolve handler once, for the whole AppDomain.
        FixAssemblyBindingRedirect();

        // Connects static hooks in the shared utility classes to this add-in's dialogs and helper,
        // so backend code can create windows and call back into the host without a reference to
        // this class.
        AlraNexUtils.OnCreateAlraNexInstance = path => new PackagerInteraction(StarterHelper.FindHostingForm(path));
        EnterpriseArchitectUtils.OnBringWindowToForeground += Dialogs.BringWindowToForeground;
        EnterpriseArchitectUtils.OnSaveModel += Dialogs.SaveModel;
        EnterpriseArchitectUtils.OnReloadModel += Dialogs.ReloadModel;
        EnterpriseArchitectUtils.OnShowInEA += (pGuid, message) => Dialogs.ShowInEa(pGuid, message);

        Logging.LogSystemInfo();
        _gitIntegration.LogGitInfo();
        _addinSettings.LogAllSettings();

        // The progress helper is created last, after settings, Git info and system info have been
        // logged.
        _progress = new ProgressHelper(Logging.GetLoggerFactory());
    }

    /// <summary>
    /// Disposes only the recommendations menu item held in _menuItemLocked.
    /// </summary>
    public void Dispose()
    {
        _menuItemLocked?.Dispose();
    }

    /// <summary>
    /// Runs when the host disconnects the add-in. Exceptions from ForceShutdown are logged as
    /// warnings and do not propagate back to the host.
    /// </summary>
    private void EAAddInBase1_Disconnect(object? sender, EventArgs e)
    {
        try
        {
            ForceShutdown();
        }
        catch (Exception exception)
        {
            _logger.LogWarning(exception.ToString());
        }
    }

    /// <summary>
    /// ExceptionObject is not always an Exception. In that case the cast gives null and only the
    /// message is logged.
    /// </summary>
    private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        _logger.LogError(e.ExceptionObject as Exception, "Unhandled exception occured");
    }

    /// <summary>
    /// Copies the base Repository into the static Repo once the framework reports the add-in is
    /// ready.
    /// </summary>
    private void AddinReadyForUseMethod(object? sender, EventArgs e)
    {
        Repo = Repository;
    }

    /// <summary>
    /// Redirects requests for older versions of the listed assemblies to the listed versions.
    /// </summary>
    private void FixAssemblyBindingRedirect()
    {
        // Redirect table of assembly simple name and target version. A request is redirected to
        // the first entry whose target is higher than the requested version.
        var explicitBindingRedirects = new[]
        {
                Tuple.Create("System.Runtime.CompilerServices.Unsafe", "5.0.0.0"),
                Tuple.Create("System.Runtime.CompilerServices.Unsafe", "6.0.0.0")
        };
        try
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, argsResolve) =>
            {
                var name = new AssemblyName(argsResolve.Name);
                var bindingRedirect = explicitBindingRedirects.FirstOrDefault(br => br.Item1 == name.Name && name.Version < new Version(br.Item2));
                if (bindingRedirect != null)
                {
                    name.Version = new Version(bindingRedirect.Item2);
                    return Assembly.Load(name);
                }
                // Returning null hands the request back to the runtime's normal resolution for
                // every assembly not in the table.
                return null;
            };
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex.ToString());
        }
    }

    /// <summary>
    /// Builds the whole menu tree under one top-level item. The read-only notice starts hidden
    /// (MenuLocation.None) until a cloud repository is opened.
    /// </summary>
    private void IntitializeMenu()
    {
        var menuItemParent = new EAMenuItem(this, AlraNex, MenuLocation.All);
        _menuItemReadOnlyAccessAlraNex = new EAMenuItem(menuItemParent, "Cloud connection is not supported.", MenuLocation.None);
        AddDashBoardMenu(menuItemParent);
        AddModelMenus(menuItemParent);
        AddGitMenus(menuItemParent);
        CreateMenuSeparator(menuItemParent, MenuLocation.All);
        AddAboutMenu(menuItemParent);
    }

    /// <summary>
    /// The dashboard entry shows only in the project browser context menu. The Components submenu
    /// that follows holds publish, revert, import, delete, specify, configure and export, split by
    /// separators.
    /// </summary>
    private void AddDashBoardMenu(EAMenuItem menuItemParent)
    {
        var menuDashboard = new EAMenuItem(menuItemParent, Resources.MenuDashboard_Name, MenuLocation.ProjectBrowserContext)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuDashboard.Click += MenuStartAlraNexOnClick;
        CreateMenuSeparator(menuItemParent, MenuLocation.All);

        // AlraNex Context
        _menuComponentsContext = new EAMenuItem(menuItemParent, "Components", MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        // This separator shows only in the main menu, not in context menus.
        CreateMenuSeparator(_menuComponentsContext, MenuLocation.MainMenu);
        var menuItemPackagerAlraNex = new EAMenuItem(_menuComponentsContext, Resources.MenuPublishPackages_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuItemPackagerAlraNex.Click += MenuItemPublishPackages_OnClick;
        var revertPackage = new EAMenuItem(_menuComponentsContext, Resources.MenuRevertPackages_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        revertPackage.Click += MenuRevertPackages_OnClick;
        var menuImportPackages = new EAMenuItem(_menuComponentsContext, Resources.MenuImportPackages_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuImportPackages.Click += MenuItemImportPackages_OnClick;
        var menuDeletePackages = new EAMenuItem(_menuComponentsContext, Resources.MenuDeletePackages_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuDeletePackages.Click += MenuDeletePackages_OnClick;
        CreateMenuSeparator(_menuComponentsContext);
        var menuSpecifyPackages = new EAMenuItem(_menuComponentsContext, Resources.MenuSpecifyPackages_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuSpecifyPackages.Click += MenuSpecifyPackages_OnClick;
        var menuItemConfigure = new EAMenuItem(_menuComponentsContext, Resources.MenuConfigure_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuItemConfigure.Click += MenuItemConfigure_OnClick;
        CreateMenuSeparator(_menuComponentsContext);
        var menuItemExportManifest = new EAMenuItem(_menuComponentsContext, Resources.MenuExportManifest_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuItemExportManifest.Click += MenuExportManifest_OnClick;
    }

    /// <summary>
    /// Disables the item it is attached to while the cloud notice is shown. Only the Git info and
    /// Switch Branch items subscribe to it.
    /// </summary>
    private void AlraNex_GetMenuState(object? sender, PluginMenuStateEventArgs eventArgs)
    {
        if (_menuItemReadOnlyAccessAlraNex?.Location == MenuLocation.All)
        {
            eventArgs.State = MenuStates.Disabled;
        }
    }

    /// <summary>
    /// Shown when a command needs an open model and Repository is null or its connection string is
    /// empty.
    /// </summary>
    private void ShowErrorMessageOpenModel()
    {
        Dialogs.ShowInformationDialog("Please open a model first.", "Information - AlraNex", null);
    }

    /// <summary>
    /// Finds out why ModelOpenedAndValidRepo failed and tells the user, testing in this order: no
    /// model, Git not found, detached HEAD, then not a repository.
    /// </summary>
    private void ShowMenuNotUnderGitControllMessage()
    {
        if (!ModelOpened())
        {
            Dialogs.ShowInformationDialog("Please open a model first that is part of a Git repository.", "Information - AlraNex", null);
            return;
        }

        // check if git is available
        if (!_gitIntegration.IsGitAvailable())
        {
            ShowGitNotAvailableMepn();
            return;
        }

        // TAKE CARE OF DETACHED HEAD STATE
        if (_gitIntegration.HasDetachedHead(Repository?.GetConnectionString()))
        {
            // For a detached HEAD the dialog offers to switch branch instead of only reporting a
            // problem.
            string message = "It looks like you're not on a specific branch right now.\n\rThis means any changes you make won't be saved to a branch, and they could be lost once you switch to a different branch.\n\rDo you want to switch branch now?";

            DialogResult result = Dialogs.ShowCustomDialog(new DialogContext
            {
                OkButtonText = "Switch Branch",
                Title = "Detached HEAD in Git Repository - AlraNex",
                Message = message
            });
            if (result == DialogResult.OK)
            {
                // Starts the branch selection on a new worker thread. With a null sender,
                // UserEvent logs it as "Unknown Button".
                GitSwitchBranchAction(null);
            }
            return;
        }

        // Reached when Git is available and HEAD is not detached, so the model is taken to be
        // outside a Git repository.
        _logger.LogWarning("No valid GIT repository.");
        Dialogs.ShowInformationDialog("Model not under git source control.", "Information - AlraNex", null);
    }

    private void ShowGitNotAvailableMepn()
    {
        Dialogs.ShowWarningDialog("There was an issue detecting a valid git version. In order to use Addin Git integration, please check if you have Git installed and set up correctly.", "Warning - AlraNex", null, "https://help.example/AlraNex/LT-Addin-Settings.html#appdata");
    }

    /// <summary>
    /// Model submenu with the violations viewer and the model-file comparison.
    /// </summary>
    private void AddModelMenus(EAMenuItem menuItemParent)
    {
        _menuModel = new EAMenuItem(menuItemParent, "Model", MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };

        var menuShowViolations = new EAMenuItem(_menuModel, Resources.MenuShowViolations_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuShowViolations.Click += MenuShowViolations_OnClick;

        var menuCompareEaps = new EAMenuItem(_menuModel, Resources.MenuCompareEaps, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuCompareEaps.Click += MenuCompareEaps_OnClick;
    }

    /// <summary>
    /// Git submenu. Info and Switch Branch are disabled while a cloud repository is open. Pull,
    /// commit, discard, diff and log follow, split by separators.
    /// </summary>
    private void AddGitMenus(EAMenuItem menuItemParent)
    {
        _menuGit = new EAMenuItem(menuItemParent, "Git", MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };

        var menuGitInfo = new EAMenuItem(_menuGit, Resources.MenuGitInfo_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuGitInfo.GetMenuState += AlraNex_GetMenuState;
        menuGitInfo.Click += GitInfoOnClick;

        // The Name is set so UserEvent logs the click with a readable label. AlraNex_FileOpenAsync
        // and AlraNex_FileCloseAsync later rewrite this name to show the current branch.
        _gitSwitchBranch = new EAMenuItem(_menuGit, Resources.MenuGitSwitchBranch_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex(),
            Name = Resources.MenuGitSwitchBranch_Name
        };
        _gitSwitchBranch.GetMenuState += AlraNex_GetMenuState;
        _gitSwitchBranch.Click += GitSwitchBranchOnClick;
        CreateMenuSeparator(_menuGit);

        var menuGitPull = new EAMenuItem(_menuGit, Resources.MenuGitPull_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuGitPull.Click += MenuGitPull_OnClick;

        var menuGitCommitOpenedModel = new EAMenuItem(_menuGit, Resources.MenuGitCommit_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuGitCommitOpenedModel.Click += MenuGitCommitOpenedModelOnClick;

        var menuGitDiscardModelFile = new EAMenuItem(_menuGit, Resources.MenuGitDiscard_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuGitDiscardModelFile.Click += MenuGitDiscardModelFile_OnClick;
        CreateMenuSeparator(_menuGit);

        var menuGitDiff = new EAMenuItem(_menuGit, Resources.MenuGitDiff_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuGitDiff.Click += MenuGitDiff_OnClick;

        var menuGitLog = new EAMenuItem(_menuGit, Resources.MenuGitLog_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuGitLog.Click += GitLogOnClick;
    }

    private void AddAboutMenu(EAMenuItem menuItemParent)
    {
        var menuItemLicense = new EAMenuItem(menuItemParent, Resources.MenuLicense_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuItemLicense.Click += MenuLicense_OnClick;

        // Created hidden. CheckGitConfig sets its Location to All when the repository is not
        // configured as recommended.
        _menuItemLocked = new EAMenuItem(menuItemParent, Resources.MenuShowGitConfigRecommendations_Name, MenuLocation.None)
        {
            ItemIndex = GetListedMenuIndex()
        };
        _menuItemLocked.Click += MenuItemGitConfigRecommendations_OnClick;

        var menuItemHelp = new EAMenuItem(menuItemParent, Resources.MenuHelp_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuItemHelp.Click += MenuItemHelp_OnClick;

        var menuItemAbout = new EAMenuItem(menuItemParent, Resources.MenuAbout_Name, MenuLocation.All)
        {
            ItemIndex = GetListedMenuIndex()
        };
        menuItemAbout.Click += MenuItemAbout_OnClick;
    }

    /// <summary>
    /// The "-" caption creates a separator. It also takes an index, so separators keep their place
    /// in the order.
    /// </summary>
    private EAMenuItem CreateMenuSeparator(
        EAMenuItem parent,
        MenuLocation menuLocation = MenuLocation.All)
    {
        return new EAMenuItem(parent, "-", menuLocation)
        {
            ItemIndex = GetListedMenuIndex()
        };
    }

    /// <summary>
    /// Returns the counter's value before the increment, padded to three digits: the first call
    /// gives "000", the next "001". Equal length keeps text order equal to numeric order up to
    /// "999".
    /// </summary>
    private string GetListedMenuIndex()
    {
        return _menuItemNo++.ToString().PadLeft(3, '0');
    }

    /// <summary>
    /// Runs a command on a new background STA thread and returns at once, so the host's click
    /// callback is not blocked. STA is needed for the WinForms dialogs the commands open.
    /// Background threads do not keep the process alive. Exceptions are logged and shown in an
    /// error dialog.
    /// </summary>
    private void ExecuteAlraNexCommand(Action action)
    {
        var thread = new Thread(() =>
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                _logger.LogWarning(exception.ToString());
                Dialogs.ShowErrorDialog(exception.Message, exception.StackTrace);
            }
        })
        {
            IsBackground = true
        };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    /// <summary>
    /// Logs the clicked item's Name, or "Unknown Button" when the command was started with a null
    /// sender.
    /// </summary>
    private void UserEvent(object? sender)
    {
        _logger.LogInformation("'" + (sender != null ? ((EAMenuItem)sender).Name : "Unknown Button") + "' clicked.");
    }

    #region components signature
    /// <summary>
    /// Each OnClick handler below starts its worker method through ExecuteAlraNexCommand. Each
    /// worker checks the license, an open model and the model path before it opens the helper
    /// window for the connection string.
    /// </summary>
    private void MenuStartAlraNexOnClick(object? sender, MenuClickEventArgs eventArgs)
    {
        ExecuteAlraNexCommand(() => StartAlraNexDashboard(sender));
    }

    private void StartAlraNexDashboard(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpened())
        {
            ShowErrorMessageOpenModel();
            return;
        }

        if (!ModelConnectionIsValid()) return;

        StarterHelper.ShowDashboard(Repository.GetConnectionString());
    }

    private void MenuItemConfigure_OnClick(object? sender, MenuClickEventArgs eventArgs)
    {
        ExecuteAlraNexCommand(() => MenuConfigureOnClick(sender));
    }

    private void MenuConfigureOnClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpened())
        {
            ShowErrorMessageOpenModel();
            return;
        }

        if (!ModelConnectionIsValid()) return;

        StarterHelper.ShowConfiguration(Repository.GetConnectionString());
    }

    private void MenuItemImportPackages_OnClick(object? sender, MenuClickEventArgs eventArgs)
    {
        ExecuteAlraNexCommand(() => MenuItemImportPackagesOnClick(sender));
    }

    private void MenuItemImportPackagesOnClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpened())
        {
            ShowErrorMessageOpenModel();
            return;
        }

        if (!ModelConnectionIsValid()) return;

        StarterHelper.ShowPackages(Repository.GetConnectionString(), ContextType.Import);
    }

    /// <summary>
    /// License check with caching. On the first call it shows progress, creates the controller and
    /// reads its response, and a valid response is cached as true. Otherwise the license gate
    /// dialog runs and its result is stored. Example: the first check finds no license and the user
    /// leaves the gate without one, so false is stored. The next call skips the controller read,
    /// since HasValue is true, and shows the gate again.
    /// </summary>
    internal bool CheckLicense()
    {
        if (!_isLicenseValid.HasValue)
        {
            _progress.Show("Checking License - AlraNex", false, 3000, true, true);
            EnsureLicenseController();
            var licenseResponse = _licenseController!.LicenseResponse;
            _progress.Close(false, true);
            if (licenseResponse.IsLicenseValid)
            {
                _isLicenseValid = true;
                _logger.LogInformation("Valid license found.");
            }
        }

        if (_isLicenseValid == true)
        {
            return true;
        }

        _logger.LogWarning("No valid license found.");
        // Reached with a null cached value only if the controller reported no valid license. With
        // a stored false it is reached directly.
        var licenseCheck = new LicenseGate(_licenseController!);
        licenseCheck.DoLicenseCheck();
        _isLicenseValid = licenseCheck.IsApprovedLicenseAvailable;
        return licenseCheck.IsApprovedLicenseAvailable;
    }

    /// <summary>
    /// Creates the license controller lazily and runs its initial check once. CheckLicense and
    /// ResolveLicense then share this controller.
    /// </summary>
    private void EnsureLicenseController()
    {
        if (_licenseController == null)
        {
            _licenseController = new LicenseController(AlraNexConfiguration.Licensing.LicenseSettingsAddin, Logging.GetLoggerFactory());
            _licenseController.CheckLicense(null);
        }
    }

    private void MenuItemPublishPackages_OnClick(object? sender, MenuClickEventArgs eventArgs)
    {
        ExecuteAlraNexCommand(() => MenuItemPublishPackagesOnClick(sender));
    }

    private void MenuItemPublishPackagesOnClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpened())
        {
            ShowErrorMessageOpenModel();
            return;
        }

        if (!ModelConnectionIsValid()) return;

        StarterHelper.ShowPackages(Repository.GetConnectionString(), ContextType.Publish);
    }

    private void MenuRevertPackages_OnClick(object? sender, MenuClickEventArgs eventArgs)
    {
        ExecuteAlraNexCommand(() => MenuRevertPackagesOnClick(sender));
    }

    private void MenuRevertPackagesOnClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpened())
        {
            ShowErrorMessageOpenModel();
            return;
        }

        if (!ModelConnectionIsValid()) return;

        StarterHelper.ShowPackages(Repository.GetConnectionString(), ContextType.Revert);
    }

    private void MenuDeletePackages_OnClick(object? sender, MenuClickEventArgs eventArgs)
    {
        ExecuteAlraNexCommand(() => MenuDeletePackagesOnClick(sender));
    }

    private void MenuDeletePackagesOnClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpened())
        {
            ShowErrorMessageOpenModel();
            return;
        }

        if (!ModelConnectionIsValid()) return;

        // A status message pair handed to the specification editor, telling the user to pick the
        // components to delete in the Manager view.
        var selectedTreeItem = new[]
        {
            Tuple.Create("success", "Select Component(s) to be deleted in the Manager view.")
        };

        StarterHelper.ShowSpecificationEditor(Repository.GetConnectionString(), selectedTreeItem);
    }

    private void MenuSpecifyPackages_OnClick(object? sender, MenuClickEventArgs eventArgs)
    {
        ExecuteAlraNexCommand(() => MenuSpecifyPackagesOnClick(sender));
    }

    private void MenuSpecifyPackagesOnClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpened())
        {
            ShowErrorMessageOpenModel();
            return;
        }

        if (!ModelConnectionIsValid()) return;

        // Opens the specification editor with no status message.
        StarterHelper.ShowSpecificationEditor(Repository.GetConnectionString(), Array.Empty<Tuple<string, string>>());
    }

    private void MenuExportManifest_OnClick(object? sender, MenuClickEventArgs eventArgs)
    {
        ExecuteAlraNexCommand(() => MenuExportManifestOnClick(sender));
    }

    /// <summary>
    /// Unlike the other component commands, export does not run the path-symbol check before it
    /// writes the manifest.
    /// </summary>
    private void MenuExportManifestOnClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpened())
        {
            ShowErrorMessageOpenModel();
            return;
        }

        ExportManifest(Repository.GetConnectionString());
    }

    private void MenuShowViolations_OnClick(object? sender, MenuClickEventArgs e)
    {
        ExecuteAlraNexCommand(() => MenuShowViolationsOnClick(sender));
    }

    private void MenuShowViolationsOnClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpened())
        {
            ShowErrorMessageOpenModel();
            return;
        }

        if (!ModelConnectionIsValid()) return;

        StarterHelper.ShowViolations(Repository.GetConnectionString());
    }

    private void MenuCompareEaps_OnClick(object? sender, EventArgs eventargs)
    {
        ExecuteAlraNexCommand(() => MenuCompareEapsOnClick(sender));
    }

    private void MenuCompareEapsOnClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpened())
        {
            ShowErrorMessageOpenModel();
            return;
        }

        // Comparison works only for file models whose extension is one of the known project
        // extensions.
        if (!IsModelTypeSupported())
        {
            Dialogs.ShowInformationDialog("Can't compare due to unsupported file type.", "Information - AlraNex", null);
            return;
        }

        try
        {
            // The model is saved first, or the user cancels, so the comparison sees what is on
            // disk.
            if (!Dialogs.EnsureModelSaved(Repository, Resources.GitDiffTitle))
            {
                return;
            }

            Dialogs.CompareModelWithFile(Repository.GetConnectionString());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "MenuCompareEapsOnClick failed.");
        }
    }

    /// <summary>
    /// Lowercases the connection string, takes its extension and compares it to
    /// FileTypes.ProjectExtensions, ignoring case. Example: "C:\Models\Plant.QEA" gives ".qea",
    /// which is then looked up in the list. A connection string without an extension gives false.
    /// </summary>
    private bool IsModelTypeSupported()
    {
        string connectionString = Repository.GetConnectionString().ToLower();
        string extension = Path.GetExtension(connectionString);
        return !string.IsNullOrEmpty(connectionString)
               && !string.IsNullOrEmpty(extension)
               && FileTypes.ProjectExtensions.Any(f => f.Equals(extension, StringComparison.InvariantCultureIgnoreCase));
    }
    #endregion

    /// <summary>
    /// Shared entry point for the Switch Branch menu item and the detached-HEAD dialog. Both run
    /// the selection on a worker thread.
    /// </summary>
    private void GitSwitchBranchAction(object? sender = null)
    {
        ExecuteAlraNexCommand(() => SelectBranchToSwitch(sender));
    }

    private void SelectBranchToSwitch(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        // A detached HEAD is allowed here, because switching to a branch is how the user leaves
        // that state.
        if (!ModelOpenedAndValidRepo(allowDetachedHead: true))
        {
            ShowMenuNotUnderGitControllMessage();
            return;
        }

        try
        {
            var switchBranch = new SwitchBranch(Repository.GetConnectionString());
            DialogResult result = Dialogs.ShowFormDialog(switchBranch);
            // The switch proceeds only when the user confirms and the form returned a branch.
            if (result == DialogResult.OK && switchBranch.Branch != null)
            {
                SwitchToBranch(switchBranch.Branch);
            }
        }
        catch (Exception exception)
        {
            _logger.LogWarning(exception.ToString());
        }
    }

    /// <summary>
    /// Switches the model's repository to the given branch and reopens the model.
    /// </summary>
    private void SwitchToBranch(Branch? branch)
    {
        if (branch is null)
        {
            _logger.LogDebug("Can't switch to null branch.");
            return;
        }

        // The connection string and current diagram are captured before the switch, because
        // ReopenModel needs them after the working tree has changed.
        string connectionString = Repository.GetConnectionString();
        var currentDiagram = Repository.GetCurrentDiagram(false);
        try
        {
            // Warns when the model file is missing in the target branch. Only Cancel stops; any
            // other result goes on to switch.
            if (!_gitIntegration.FileExistsInBranch(connectionString, branch))
            {
                DialogResult result = Dialogs.ShowCustomDialog(new DialogContext
                {
                    Message = $"Your model '{connectionString}' does not exist in branch '{branch.DisplayName}'.\n\r\n\rClose your model and switch branch anyway?",
                    Details = "",
                    Title = Resources.SwitchBranchTitle,
                    OkButtonText = "Switch Branch"
                });
                if (result == DialogResult.Cancel)
                {
                    _logger.LogInformation("User has cancelled switching branches since the currently opened model in EA does not exist in the target branch.");
                    return;
                }
            }
        }
        catch (Exception exception)
        {
            // If the existence check itself throws, the switch still goes ahead.
            _logger.LogWarning(exception, "Could not check if the currently opened model file exists in the branch the user is about to switch to due to an occurring error. We silently try switching anyways and inform the user about it.");
        }

        try
        {
            // Each known Git failure gets its own warning text. In every case the method then goes
            // on to log and to try reopening.
            _gitServices.SwitchBranch(Repository, branch);
        }
        catch (SwitchBranchCheckoutConflictException exception)
        {
            _logger.LogWarning(exception.ToString());
            Dialogs.ShowWarningDialog("Switch branch is not possible. Please commit or revert your changes before switching to another branch.", null);
        }
        catch (SwitchBranchNameConflictException exception)
        {
            _logger.LogWarning(exception.ToString());
            Dialogs.ShowWarningDialog("Switch branch is not possible. Local branch with the same name already exits.\n\rYou can switch to local branch instead.", null);
        }
        catch (GitIntegrationException exception)
        {
            _logger.LogWarning(exception.ToString());
            Dialogs.ShowWarningDialog("Switch branch is not possible.\n\r" + exception.Message, null);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception.ToString());
            Dialogs.ShowErrorDialog("An error occurred switching branch.\n\r" + exception.Message, null);
        }

        // Writes the requested branch's name to the output tab.
        LogCurrentBranch(branch);
        // If the model file exists after the switch, the model is reopened on the captured
        // diagram. Otherwise the user is told that the file is missing in this branch.
        if (File.Exists(connectionString))
        {
            _gitServices.ReopenModel(Repository, connectionString, currentDiagram);
            return;
        }

        Dialogs.ShowWarningDialog("Switch branch successful, but model '" + connectionString + "' does not exist in this branch.", null);
    }

    private void GitInfoOnClick(object? sender, MenuClickEventArgs e)
    {
        ExecuteAlraNexCommand(() => GitInfoButtonOnClick(sender));
    }

    private void GitInfoButtonOnClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpenedAndValidRepo(allowDetachedHead: false))
        {
            ShowMenuNotUnderGitControllMessage();
            return;
        }

        try
        {
            // Shows branch details for the model's repository in a modal form on this worker
            // thread.
            var branchInfo = new BranchInfo(_gitIntegration, Repository.GetConnectionString());
            Dialogs.ShowFormDialog(branchInfo);
        }
        catch (Exception exception)
        {
            _logger.LogWarning(exception.ToString());
        }
    }

    private void GitSwitchBranchOnClick(object? sender, MenuClickEventArgs e)
    {
        GitSwitchBranchAction(sender);
    }

    private void GitLogOnClick(object? sender, MenuClickEventArgs e)
    {
        ExecuteAlraNexCommand(() => GitLogOnClickMethod(sender));
    }

    private void GitLogOnClickMethod(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpenedAndValidRepo(allowDetachedHead: false))
        {
            ShowMenuNotUnderGitControllMessage();
            return;
        }

        StarterHelper.ShowRevisions(Repository.GetConnectionString());
    }

    /// <summary>
    /// Pull runs its checks inside GupForPull, so the update-available dialog can call the same
    /// path.
    /// </summary>
    private void MenuGitPull_OnClick(object? sender, EventArgs e)
    {
        ExecuteAlraNexCommand(() =>
            {
                UserEvent(sender);
                _logger.LogTrace("GIT.Pull clicked.");
                GupForPull();
            });
    }

    /// <summary>
    /// Pull
    /// </summary>
    private void GupForPull()
    {
        try
        {
            if (!CheckLicense()) return;

            if (!ModelOpenedAndValidRepo(allowDetachedHead: false))
            {
                ShowMenuNotUnderGitControllMessage();
                return;
            }

            // The model file's folder is checked again as a Git working directory. A connection
            // string without a folder gives null, and the directory check then decides.
            string? gitModelDir = Path.GetDirectoryName(Repository.GetConnectionString());

            if (!LocationIsValidGitRepo(gitModelDir, Resources.GitPullTitle))
            {
                return;
            }

            // This must be set before Pull, because the pull reopens the model and
            // AlraNex_FileOpenAsync reads and clears the flag.
            _pullTriggered = true;
            _gitServices.Pull(Repository);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Error on GIT.Pull");
            Dialogs.ShowErrorDialog(exception.Message, null);
        }
    }

    private void MenuGitCommitOpenedModelOnClick(object? sender, EventArgs e)
    {
        ExecuteAlraNexCommand(() => GUPLaterSNUP(sender));
    }

    /// <summary>
    /// Commit and Push
    /// </summary>
    private void GUPLaterSNUP(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;

        if (!ModelOpenedAndValidRepo(allowDetachedHead: false))
        {
            ShowMenuNotUnderGitControllMessage();
            return;
        }

        try
        {
            var gitModelDir = Path.GetDirectoryName(Repository.GetConnectionString());
            if (!LocationIsValidGitRepo(gitModelDir, Resources.GitCommitTitle)) return;
            // Saving is required before commit. If the user declines, nothing is committed.
            if (!Dialogs.EnsureModelSaved(Repository, Resources.GitCommitTitle)) return;

            _gitServices.CommitAndPush(Repository);
        }
        catch (NoRemoteException ex)
        {
            _logger.LogWarning(ex.ToString());
            Dialogs.ShowWarningDialog(ex.Message, null);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Error on GIT.Commit_Push");
            Dialogs.ShowErrorDialog("An error occurred and we can't continue. Please check the log for details.", null);
        }
    }

    private void MenuGitDiscardModelFile_OnClick(object? sender, EventArgs e)
    {
        ExecuteAlraNexCommand(() => GitDiscardModelFileMenuClick(sender));
    }

    /// <summary>
    /// Discards uncommitted changes to the model file only, after the repository and modification
    /// checks and a confirmation dialog.
    /// </summary>
    private void GitDiscardModelFileMenuClick(object? sender)
    {
        UserEvent(sender);

        if (!CheckLicense()) return;
        if (!ModelOpenedAndValidRepo(allowDetachedHead: false))
        {
            ShowMenuNotUnderGitControllMessage();
            return;
        }

        try
        {
            // Short-circuits: if no model is open or the path is not a repository, IsModified is
            // never called and the user is told there is nothing to discard.
            bool hasModelChanges = ModelOpened()
                                   && _gitIntegration.IsValidGitRepository(Repository.GetConnectionString())
                                   && _gitIntegration.IsModified(Repository.GetConnectionString());

            if (!hasModelChanges)
            {
                Dialogs.ShowInformationDialog("No changes to discard.", "Information - AlraNex", null);
                return;
            }

            DialogResult clickedButton = Dialogs.ShowCustomDialog(
                new DialogContext
                {
                    Message = "Really discard changes in your model file? This can't be undone. Other files in your Git repository won't be affected.",
                    Details = "",
                    Title = Resources.DiscardChangesTitle,
                    OkButtonText = Resources.MenuGitDiscard_Name
                });

            // Only OK discards. Errors during the discard get their own dialog. Errors earlier in
            // the checks are only logged.
            if (clickedButton is DialogResult.OK)
            {
                try
                {
                    _gitServices.DiscardChanges(Repository);
                }
                catch (Exception exception)
                {
                    _logger.LogError(exception.ToString());
                    Dialogs.ShowErrorDialog("An error occurred during discard.\n\r" + exception.Message, null);
                }
            }
        }
        catch (Exception exception)
        {
            _logger.LogWarning(exception.ToString());
        }
    }

    private void MenuGitDiff_OnClick(object? sender, EventArgs e)
    {
        ExecuteAlraNexCommand(() =>
        {
            UserEvent(sender);
            GitDiffMenuClick(false);
        });
    }

    /// <summary>
    /// Extracts the last committed version of the model and launches a diff against the working
    /// file. The menu passes false. The update-available dialog's Preview Changes passes true. The
    /// diff launch also gets the extracted file's storage directory.
    /// </summary>
    private void GitDiffMenuClick(bool showWorkingCopyAsNewer = false)
    {
        try
        {
            if (!CheckLicense()) return;
            if (!ModelOpenedAndValidRepo(allowDetachedHead: false))
            {
                ShowMenuNotUnderGitControllMessage();
                return;
            }

            string connectionString = Repository.GetConnectionString();
            string? gitDir = Path.GetDirectoryName(connectionString);
            if (!LocationIsValidGitRepo(gitDir, Resources.GitDiffTitle))
            {
                return;
            }

            // The model must be saved so that unsaved edits appear in the diff.
            if (!Dialogs.EnsureModelSaved(Repository, Resources.GitDiffTitle))
            {
                return;
            }

            BlobDetails sourceDetails = _gitIntegration.GetLastCommittedVersion(connectionString, showWorkingCopyAsNewer);
            AlraNexLauncher.StartDiffWithCleanup(connectionString, sourceDetails.FilePath, sourceDetails.StorageDirectory);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Error on GIT.Diff");
            Dialogs.ShowWarningDialog(exception.Message, null);
        }
    }

    private void MenuItemGitConfigRecommendations_OnClick(object? sender, EventArgs eventArgs)
    {
        ExecuteAlraNexCommand(() =>
        {
            UserEvent(sender);
            Dialogs.OpenInDefaultBrowser("https://help.example/AlraNex/Frequently-Asked-Questions.html#are-there-any-recommendations-on-how-to-setup-my-git-repository");
        });
    }

    private void MenuLicense_OnClick(object? sender, EventArgs eventArgs)
    {
        ExecuteAlraNexCommand(() => ResolveLicense(sender));
    }

    /// <summary>
    /// Runs the license gate on demand from the License menu item. The gate field is non-null only
    /// while DoLicenseCheck runs. The result is not written to _isLicenseValid, which keeps its own
    /// cached value.
    /// </summary>
    private void ResolveLicense(object? sender)
    {
        UserEvent(sender);

        try
        {
            if (_licenseGate == null)
            {
                EnsureLicenseController();
                _licenseGate = new LicenseGate(_licenseController!);
                _licenseGate.DoLicenseCheck();
                _licenseGate = null;
            }
        }
        catch (Exception e)
        {
            Dialogs.ShowErrorDialog(e.Message, null);
        }
    }

    /// <summary>
    /// Checks a folder as a Git repository. On failure it logs a warning and shows an information
    /// dialog with the caller's title.
    /// </summary>
    private bool LocationIsValidGitRepo(string? directory, string title)
    {
        if (_gitIntegration.IsValidGitRepository(directory))
        {
            return true;
        }

        _logger.LogWarning("No valid GIT repository.");
        Dialogs.ShowInformationDialog("Model not under git source control.", title, null);
        return false;
    }

    /// <summary>
    /// False when Repository is null or its connection string is null or empty.
    /// </summary>
    private bool ModelOpened()
    {
        return Repository != null && !string.IsNullOrEmpty(Repository.GetConnectionString());
    }

    /// <summary>
    /// For file models, checks each folder and file name segment of the full path for invalid
    /// characters. Example: "C:\Team*A\plant.qea" has its root "C:\" removed, splits into "Team*A"
    /// and "plant.qea", and stops at '*' with a dialog, returning false. Non-file connections skip
    /// the loop and pass.
    /// </summary>
    private bool ModelConnectionIsValid()
    {
        try
        {
            string connectionString = Repository.GetConnectionString();
            var connectionInfo = EaDbConnectionProvider.ResolveConnectionString(connectionString, false);
             
            // we only check the file path support
            if (connectionInfo.IsFile)
            {
                string[] paths = Path.GetFullPath(connectionString).Substring(Path.GetPathRoot(connectionString)!.Length).Split(Path.DirectorySeparatorChar);
                foreach (string path in paths)
                {
                    char firstIllegalPathChar = path.FirstOrDefault(IsIllegalPathChar);
                    // FirstOrDefault returns '\0' when no character in the segment matches, and
                    // that value is taken as "no invalid character".
                    if (firstIllegalPathChar == default) continue;
            
                    Dialogs.ShowMessageDialog(new DialogContext
                    {
                        Message = $"Could not continue because your model file's path contains the following unsupported symbol.\n\r\n\rSymbol \"{firstIllegalPathChar}\" found in path.\n\r\n\rPlease move your model file to a different directory and try again.",
                        Title = "Path with Unsupported Symbol - AlraNex",
                        HasCancelButton = false
                    });
                    return false;
                }
            }
        }
        catch (Exception exception)
        {
            // Any failure while resolving or splitting the connection is reported with a generic
            // dialog, and the command does not run.
            Dialogs.ShowMessageDialog(new DialogContext { Message = "An error occurred while testing your model for accessibility.", HasCancelButton = false });
            _logger.LogWarning(exception.ToString());

            return false;
        }
        return true;
    }

    /// <summary>
    /// The model is checked for validity, whether or not the model is a valid Git repo or not.
    /// </summary>
    /// <param name="allowDetachedHead">Defines whether the validity of the model will be interpreted correctly in case the HEAD is detached; false in default scenario.</param>
    /// <returns></returns>
    private bool ModelOpenedAndValidRepo(bool allowDetachedHead = false)
    {
        // Evaluated left to right and stopping early. The detached-HEAD query runs only when a
        // model is open, the path is a repository and allowDetachedHead is false.
        return
            ModelOpened() &&
            _gitIntegration.IsValidGitRepository(Repository.GetConnectionString()) &&
            (
              allowDetachedHead ||
              !_gitIntegration.HasDetachedHead(Repository.GetConnectionString())
            );
    }

    /// <summary>
    /// After the host finishes initializing, logs host details and stores the repository in Repo.
    /// Failures are only logged.
    /// </summary>
    private void AlraNex_PostInitializedAsync(object? sender, EventArgs e)
    {
        try
        {
            Logging.LogEaInfo(Repository);
            Repo = Repository;
        }
        catch (Exception exception)
        {
            _logger.LogWarning(exception.ToString());
        }
    }

    /// <summary>
    /// Resolves the current connection string and reports whether it is a cloud connection. A null
    /// result or an exception counts as not cloud.
    /// </summary>
    private bool IsCloudRepo()
    {
        try
        {
            var connectionInfo = EaDbConnectionProvider.ResolveConnectionString(null, Repository?.GetConnectionString(), false);
            return connectionInfo?.IsCloud ?? false;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error during cloud repository check.");
        }

        return false;
    }

    /// <summary>
    /// Used for cloud repositories. It shows the notice item, which also makes AlraNex_GetMenuState
    /// disable Git info and Switch Branch, and disables the Components, Model and Git submenus.
    /// </summary>
    private void DisableAllMenusExceptUnlockAlraNex()
    {
        _menuItemReadOnlyAccessAlraNex!.Location = MenuLocation.All;
        _menuComponentsContext!.IsEnabled = false;
        _menuModel!.IsEnabled = false;
        _menuGit!.IsEnabled = false;
    }

    /// <summary>
    /// Reverses DisableAllMenusExceptUnlockAlraNex. It runs on each non-cloud file open, so menus
    /// come back after a cloud model is closed and a file model is opened.
    /// </summary>
    private void EnableAllMenus()
    {
        _menuItemReadOnlyAccessAlraNex!.Location = MenuLocation.None;
        _menuComponentsContext!.IsEnabled = true;
        _menuModel!.IsEnabled = true;
        _menuGit!.IsEnabled = true;
    }

    /// <summary>
    /// Information dialog with a "don't show again" checkbox and no cancel button. The help button
    /// appears only when a help URL is given.
    /// </summary>
    private DialogResult ShowChangedSettingsDialog(string title, string message, string details, string helpUrl = "")
    {
        var context = new DialogContext
        {
            HasCancelButton = false,
            HasDontShowAgainCheckBox = true,
            Title = title,
            Details = details,
            Message = message,
            HasHelpButton = !string.IsNullOrEmpty(helpUrl),
            HelpLink = helpUrl
        };

        return Dialogs.ShowCustomDialog(context);
    }

    /// <summary>
    /// Reads and clears the pull flag before anything else, so the flag affects only this one open,
    /// even when the rest of the handler throws. Cloud repositories return early with the menus
    /// disabled. Otherwise the handler prepares the output tab, enables the menus, checks the Git
    /// setup, labels the Switch Branch item and warns when the settings file cannot be read.
    /// </summary>
    private void AlraNex_FileOpenAsync(object? sender, EventArgs e)
    {
        bool pullTriggered = _pullTriggered;
        _pullTriggered = false;
        try
        {
            if (IsCloudRepo())
            {
                _logger.LogInformation("Cloud repository was opened.");
                DisableAllMenusExceptUnlockAlraNex();
                return;
            }

            // The output tab is created and cleared on each open, so messages from an earlier
            // model do not remain.
            Repository.CreateOutputTab(AlraNex);
            Repository.ClearOutput(AlraNex);

            EnableAllMenus();
            CheckGitConfig();
            _gitIntegration.LogGitStatus(Repository.GetConnectionString());

            // The label is reset first, so a model outside Git or without a current branch shows
            // the plain caption.
            _gitSwitchBranch!.Name = Resources.MenuGitSwitchBranch_Name;
            if (ModelOpened())
            {
                try
                {
                    if (_gitIntegration.IsValidGitRepository(Repository.GetConnectionString()))
                    {
                        var branch = _gitIntegration.GetCurrentBranch(Repository.GetConnectionString(), null);
                        if (branch != null)
                        {
                            _gitSwitchBranch.Name = "Switch Branch from " + branch.DisplayName;
                            LogCurrentBranch(branch);
                            // The server update check is skipped when this open follows the
                            // add-in's own pull.
                            if (!pullTriggered)
                            {
                                ShowGitUpdateAvailableHintIfNeeded();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex.ToString());
                }
            }

            // Warns only when the settings file exists but cannot be read. A missing file is not
            // reported here.
            if (File.Exists(_addinSettings.FilePath) && !_addinSettings.IsReadable())
            {
                Repository.EnsureOutputVisible(AlraNex);
                Repository.WriteOutput(AlraNex, "Warning: AlraNex Addin settings file is not readable:", -1);
                Repository.WriteOutput(AlraNex, @"%appdata%\ExampleVendor\AlraNex\alranex.addin.settings", -1);
                Repository.WriteOutput(AlraNex, "AlraNex now uses default settings as a fallback.", -1);
                Repository.WriteOutput(AlraNex, "Please check your settings and reopen EA!", -1);
            }

            _addinSettings.EnsureSettingsFileExistsAsync();
        }
        catch (Exception exception)
        {
            _logger.LogWarning(exception.ToString());
        }
    }

    /// <summary>
    /// Returns at once when update checks are turned off in settings. A failed check or an
    /// up-to-date model shows nothing. Otherwise OK starts a pull and Continue, from the Preview
    /// Changes button, opens the diff with the working copy shown as the newer side.
    /// </summary>
    private void ShowGitUpdateAvailableHintIfNeeded()
    {
        if (AddinSettings.Instance.DisableModelUpdatesCheck) return;

        var updateCheckResult = _gitIntegration.IsUpToDate(Repository.GetConnectionString());

        if (updateCheckResult.IsSuccess && !updateCheckResult.IsUpToDate)
        {
            LogAlraNexOutput("There is a new model version available on the server.");
            var context = new DialogContext
            {
                RtfMessage = "{\\rtf1\\ansi There is a new model version available on the server. \\line \\line Click \\i Pull \\i0 to integrate the changes or click \\i Preview Changes \\i0 to see what changed.}",
                Message = "There is a new model version available on the server.\r\n\r\nClick Pull to integrate the changes or click Preview changes to see what changed.",
                Title = "Update Available",
                Details = updateCheckResult.Details,
                OkButtonText = "Pull",
                CancelButtonText = "Cancel",
                HasPreviewChangesButton = true,
                HasCancelButton = false
            };
            DialogResult userResponse = Dialogs.ShowCustomDialog(context);
            if (userResponse == DialogResult.OK)
            {
                // Calls GupForPull directly on the current thread. It sets the pull flag, so the
                // reopen that follows does not show this dialog again.
                GupForPull();
                return;
            }

            if (userResponse == DialogResult.Continue)
            {
                GitDiffMenuClick(true);
            }
        }
    }

    /// <summary>
    /// Checks the Git setup on file open. If Git is missing, setup hints go to the output tab. If
    /// the model is outside a repository or the repository is configured as recommended, nothing
    /// happens. Otherwise the recommendations menu item is shown, and unless DisableGitCheck is
    /// set, a dialog is shown once per working directory.
    /// </summary>
    private void CheckGitConfig()
    {
        if (!_gitIntegration.IsGitAvailable())
        {
            LogAlraNexOutput("There was an issue detecting a valid git version.");
            LogAlraNexOutput($"In order to use Addin Git integration, please check if you have Git installed and set up correctly.");
            LogAlraNexOutput($"Configuration file to be found under:");
            LogAlraNexOutput($@"%appdata%\ExampleVendor\AlraNex\alranex.addin.settings");
            LogAlraNexOutput($"Further Information:");
            LogAlraNexOutput("https://help.example/AlraNex/LT-Addin-Settings.html#appsettings");
            return;
        }

        bool isValidGitRepository = _gitIntegration.IsValidGitRepository(Repository.GetConnectionString());
        if (!isValidGitRepository || _gitServices.IsConfiguredAsRecommended(Repository, true))
        {
            return;
        }

        if (_menuItemLocked != null)
        {
            // The menu item is revealed even when DisableGitCheck suppresses the dialog below.
            _menuItemLocked.Location = MenuLocation.All;
        }

        if (AddinSettings.Instance.DisableGitCheck)
        {
            return;
        }

        // The working directory path is the key under which a "don't show again" choice is stored.
        string gitConfigPath = _gitIntegration.GetGitWorkingDirectory(Repository.GetConnectionString())!;

        // Ensure never null
        Properties.Settings.Default.IgnoredGitConfigs ??= [];

        if (Properties.Settings.Default.IgnoredGitConfigs.Contains(gitConfigPath))
        {
            return;
        }

        var userChoice = ShowChangedSettingsDialog("Git configuration recommendations", $"Your git repository is not setup according to our best practices, which could lead to potential problems with larger models or remaining temp files.\r\nSee Online Help or use the '{Resources.MenuShowGitConfigRecommendations_Name}' feature for more information.", "", "https://help.example/AlraNex/Frequently-Asked-Questions.html#are-there-any-recommendations-on-how-to-setup-my-git-repository");
        // Ignore is taken as the "don't show again" choice. The working directory is added to the
        // user settings and saved, so later opens of the same repository skip the dialog.
        if (userChoice == DialogResult.Ignore)
        {
            Properties.Settings.Default.IgnoredGitConfigs.Add(gitConfigPath);
            Properties.Settings.Default.Save();
        }
    }

    /// <summary>
    /// Writes the branch's display name to the output tab. A null branch writes nothing.
    /// </summary>
    private void LogCurrentBranch(Branch? branch)
    {
        if (branch is not null)
        {
            LogAlraNexOutput("Current Branch: " + branch.DisplayName);
        }
    }

    /// <summary>
    /// Writes one line to the add-in's output tab. It creates the tab and makes it visible each
    /// time, so the method also works before AlraNex_FileOpenAsync has prepared the tab. A null
    /// repository or a blank message does nothing, and write errors are only logged.
    /// </summary>
    private void LogAlraNexOutput(string? message)
    {
        if (Repository is not null && !String.IsNullOrWhiteSpace(message))
        {
            try
            {
                Repository.CreateOutputTab(AlraNex);
                Repository.EnsureOutputVisible(AlraNex);
                Repository.WriteOutput(AlraNex, message, -1);
            }
            catch (Exception exception)
            {
                _logger.LogWarning(exception.ToString());
            }
        }
    }

    /// <summary>
    /// Resets the Switch Branch caption when the model closes, so it no longer names the old
    /// branch.
    /// </summary>
    private void AlraNex_FileCloseAsync(object? sender, EventArgs e)
    {
        _gitSwitchBranch!.Name = Resources.MenuGitSwitchBranch_Name;
    }

    /// <summary>
    /// Asks for a target file, then exports the component manifest. Status code 0 reports success
    /// and 2 reports that no data was found. Other codes show no dialog. The finally block closes
    /// the progress again, so it also closes when the export throws.
    /// </summary>
    private void ExportManifest(string connectionString)
    {
        var dlg = new SaveFileDialog
        {
            Filter = "JSON File|*.json|Text File|*.txt",
            FileName = "mpms-component-manifest.json"
        };

        if (Dialogs.ShowFileDialog(dlg) != DialogResult.OK) return;

        bool isSuccess = false;
        try
        {
            _progress.Show("Exporting Manifest File - AlraNex", false, 0, true, true);
            int exportStatusCode = Backend.Stores.PackagerStore.ExportManifest(Logging.GetLoggerFactory(), connectionString, dlg.FileName);
            _progress.Close(false, true);
            switch (exportStatusCode)
            {
                case 2:
                    Dialogs.ShowWarningDialog("Manifest file not written as no data was found.", null);
                    break;
                case 0:
                    Dialogs.ShowInformationDialog("Manifest file successfully exported.", "Information - AlraNex", null);
                    isSuccess = true;
                    break;
            }
        }
        catch (Exception exception)
        {
            _logger.LogWarning(exception.ToString());
            Dialogs.ShowErrorDialog("An exception occurred during the export. Please check the log for details.", null);
        }
        finally
        {
            _progress.Close(false, isSuccess);
        }
    }

    /// <summary>
    /// Opens the help page in the default browser on a worker thread.
    /// </summary>
    void MenuItemHelp_OnClick(object? sender, EventArgs e)
    {
        ExecuteAlraNexCommand(() =>
        {
            UserEvent(sender);
            Dialogs.OpenInDefaultBrowser();
        });
    }

    void MenuItemAbout_OnClick(object? sender, EventArgs e)
    {
        ExecuteAlraNexCommand(ShowAboutBox);
    }

    /// <summary>
    /// Creates and shows the about box modally on the worker thread. ShowDialog blocks until the
    /// box closes, and the field is then cleared so the next click can open it again.
    /// </summary>
    void ShowAboutBox()
    {
        try
        {
            if (_aboutBox == null)
            {
                _aboutBox = new MelteBex.Components.AboutBox.AboutBox(Assembly.GetExecutingAssembly())
                {
                    TopMost = true,
                    ShowInTaskbar = true
                };
                _aboutBox.ShowDialog();
                _aboutBox = null;
            }
        }
        catch (Exception e)
        {
            Dialogs.ShowErrorDialog(e.Message, null);
        }
    }

    /// <summary>
    /// True when the character is in the combined set of invalid path and file name characters.
    /// </summary>
    private bool IsIllegalPathChar(char ch)
    {
        return InvalidPathChars.Contains(ch);
    }
}
