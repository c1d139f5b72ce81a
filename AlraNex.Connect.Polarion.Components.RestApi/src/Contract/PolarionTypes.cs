/*
 * Names the resource kinds that the Polarion REST client works with, one enum member per kind,
 * with no logic of its own.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

/// <summary>
/// Members carry implicit integer values counting from zero in declaration order, so inserting or
/// reordering a member changes the value of every member after it.
/// </summary>
public enum PolarionTypes
{
    Categories,
    Collections,
    Customfields,
    DocumentAttachments,
    DocumentComments,
    DocumentParts,
    Documents,
    Enumerations,
    Externallylinkedworkitems,
    Featureselections,
    Globalroles,
    Icons,
    Jobs,
    Linkedoslcresources,
    Linkedworkitems,
    Metadata,
    PageAttachments,
    Pages,
    Plans,
    Projectgroups,
    Projectroles,
    Projects,
    Projecttemplates,
    Revisions,
    Spaces,
    TestparameterDefinitions,
    Testparameters,
    TestrecordAttachmentsa,
    Testrecords,
    TestrunAttachments,
    TestrunComments,
    Testruns,
    TeststepResults,
    TeststepresultAttachments,
    Teststeps,
    Usergroups,
    Users,
    WorkitemApprovals,
    WorkitemAttachments,
    WorkitemComments,
    Workitems,
    Workrecords
}
