/*
 * Collects the fixed strings used to build REST requests: route segments, enumeration names, a
 * paging parameter name and a link role id. RestFieldSelector adds per-resource query strings that
 * choose which fields and related resources a response carries.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public static class RestApiConstants
{
    /// <summary>
    /// Route segments below the server root, giving "polarion/rest/v1".
    /// </summary>
    public static readonly string[] REST_API_ROUTE = ["polarion", "rest", "v1"];
    public static readonly string LINKROLE_ENUMNAME = "workitem-link-role";

    // https://blueprints.launchpad.net/swagger-api/+spec/x-foo-meta-foo
    public static string QUERYPARAM_PAGESIZE = "page[size]";

    // https://docs.sw.siemens.com/en-US/doc/285459248/PL20221130567416589.xid1282056/pm232711592400624
    public static string ENUM_WORKITEM_TYPE = "work-item-type";
    public const string LINKROLE_BRANCHED_FROM = "branched_from";
}

/// <summary>
/// Each entry is a ready "name=value" query string. Multi-entry arrays such as FIELDS_WORKITEM_ALL
/// add several query parameters to one request.
/// </summary>
internal static class RestFieldSelector
{
    internal static readonly string[] FIELDS_PROJECT_ALL = ["fields[projects]=@all"];
    internal static readonly string[] FIELDS_COLLECTION_ALL = ["fields[collections]=@all"];
    /// <summary>
    /// Trims collections to name and id, a lighter alternative to FIELDS_COLLECTION_ALL.
    /// </summary>
    internal static readonly string[] FIELDS_COLLECTION_SIMPLE = ["fields[collections]=name,id"];
    internal static readonly string[] FIELDS_CUSTOMFIELDS_ALL = ["fields[customfields]=@all"];   
    internal static readonly string[] FIELDS_METADATA_ALL = ["fields[metadata]=@all"];
    internal static readonly string[] FIELDS_ENUMERATIONS = ["fields[enumerations]=@all"];    
    internal static readonly string[] FIELDS_COLLECTION_DOCUMENTS = ["include=documents"];

    /// <summary>
    /// Documents are pulled in through include, and revision fields are requested alongside them.
    /// </summary>
    internal static readonly string[] FIELDS_PROJECT_DOCUMENTS = ["include=documents", "fields[revisions]=@all"];
    internal static readonly string[] FIELDS_USER_ALL = ["fields[users]=@all"];
    /// <summary>
    /// Requests every field of the document and also of its comments and revisions, so these
    /// related resources come back fully populated in one response.
    /// </summary>
    internal static readonly string[] FIELDS_DOCUMENT_ALL = ["fields[documents]=@all", "fields[document_comments]=@all", "fields[revisions]=@all"];
    internal static readonly string[] FIELDS_DOCUMENT_PARTS = ["fields[document_parts]=@all"];
    internal static readonly string[] FIELDS_WORKITEM_ALL = ["include=linkedWorkItems,comments,categories", "fields[workitems]=@all", "fields[linkedworkitems]=@basic", "fields[plans]=@basic", "fields[users]=@all", "fields[workitem_comments]=@basic"];
    internal static readonly string[] FIELDS_LINKED_WORKITEMS = ["fields[workitems]=linkedWorkItems"];
    internal static readonly string[] FIELDS_TESTSTEPS = ["fields[teststeps]=@all"];

    /// <summary>
    /// Limits work items to the ea_guid and my_uml_type fields only.
    /// </summary>
    internal static readonly string[] FIELDS_WORKITEM_EAGUID_MYUML = ["fields[workitems]=ea_guid,my_uml_type"];
    /// <summary>
    /// Returns full revisions while cutting work items down to their id.
    /// </summary>
    internal static readonly string[] FIELDS_REVISIONS = ["fields[revisions]=@all", "fields[workitems]=id"];
}
