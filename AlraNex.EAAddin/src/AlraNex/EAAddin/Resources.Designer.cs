namespace AlraNex.EAAddin
{
    public static class Resources
    {
        public static string ApplicationTitle = "AlraNex";

        public static string GitCommitTitle = "Commit and Push - " + ApplicationTitle;

        public static string GitDiffTitle = "Diff - " + ApplicationTitle;

        public static string GitPullTitle = "Pull - " + ApplicationTitle;

        public static string GitPushTitle = "Push - " + ApplicationTitle;

        public static string SwitchBranchTitle = "Switch Branch - " + ApplicationTitle;

        public static string DiscardChangesTitle = "Discard Changes - " + ApplicationTitle;

        public static string MenuAbout_Name = "About";

        public static string MenuCompareEaps = "Compare With...";

        public static string MenuConfigure_Name = "Configure...";

        public static string MenuGettingStarted_Name = "Getting Started";

        public static string MenuGitCommit_Name = "Commit and Push";

        public static string MenuGitDiscard_Name = "Discard Changes";

        public static string MenuGitDiff_Name = "Diff";

        public static string MenuGitLog_Name = "Show Log";

        public static string MenuGitInfo_Name = "My Current Branch";

        public static string MenuGitPull_Name = "Pull";

        public static string MenuGitSwitchBranch_Name = "Switch Branch";

        public static string MenuHelp_Name = "Show Online Help";

        public static string MenuLicense_Name = "License";

        public static string MenuShowGitConfigRecommendations_Name = "Show Git configuration guidance";

        public static string MenuShowViolations_Name = "Show Inconsistencies";

        public static string MenuImportPackages_Name = "Import...";

        public static string MenuDeletePackages_Name = "Delete...";

        public static string MenuMpms_Name = "Packages";

        public static string MenuPublishPackages_Name = "Publish...";

        public static string MenuRevertPackages_Name = "Revert...";

        public static string MenuShowRevisions_Name = "Show Revisions";

        public static string MenuSpecifyPackages_Name = "Manage...";

        public static string MenuExportManifest_Name = "Export Manifest...";

        public static string MenuDashboard_Name = "Dashboard";
    }
}
