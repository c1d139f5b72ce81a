/*
 * Enumerates URI part kinds a key can address and ordinal positions of id parts.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi;

public enum UriPartType
{
    Project = 0,
    ProjectItem = 1,
    DocumentLocation = 2,
    Location = 3,
    Document = 4,
    WorkItemLink = 5,
    Attachment = 6
}
public enum IdPart
{
    First = 0,
    Second = 1,
    Third = 2,
    Fourth = 3,
    Fifth = 4
}
