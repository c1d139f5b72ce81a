/*
 * Holds a document reference built from a composite key, deriving a name, a data-service URI and a
 * display label from it. The first constructor treats a null revision as HEAD and adds the
 * revision to the label only when showRevision is set. The second constructor always adds the
 * revision to the label. The third constructor takes a ready URI and marks the item as HEAD.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

#pragma warning disable IDE0060

namespace AlraNex.Connect.Polarion.Components.RestApi.Documents;

public class DocumentItem
{
    public DocumentItem(string key, string revision, bool showRevision)
    {
        Key = key;
        Name = KeyUtility.ExtractIdFromKey(UriPartType.Document, key);
        Revision = revision;
        IsHead = Revision is null;
        // The doubled braces put the literal text ${Module}{moduleFolder} between the project id
        // and the location part, followed by # and the document id.
        Uri = $"subterra:data-service:objects:/default/{KeyUtility.ExtractIdFromKey(UriPartType.Project, Key)}${{Module}}{{moduleFolder}}{KeyUtility.ExtractIdFromKey(UriPartType.Location, Key)}#{KeyUtility.ExtractIdFromKey(UriPartType.Document, Key)}";
        
        if (showRevision)
        {
            DisplayName = IsHead ? Name + " (HEAD)" : Name + " (" + Revision + ")";
        }
        else
        {
            // Without showRevision the label is the bare name, or an empty string when key
            // extraction yields null.
            DisplayName = Name ?? "";
        }
    }

    public DocumentItem(string key, string name, bool isHead, string revision)
    {
        Key = key;
        Name = name;
        IsHead = isHead;
        Revision = revision;
        Uri = $"subterra:data-service:objects:/default/{KeyUtility.ExtractIdFromKey(UriPartType.Project, Key)}${{Module}}{{moduleFolder}}{KeyUtility.ExtractIdFromKey(UriPartType.Location, Key)}#{KeyUtility.ExtractIdFromKey(UriPartType.Document, Key)}";
       
        // With Name "Spec" and Revision "12", a non-head item gets the label "Spec (12)".
        DisplayName = IsHead ? Name + " (HEAD)" : Name + " (" + Revision + ")";
    }

    public DocumentItem(string key, string name, string uri)
    {
        Key = key;
        Name = name;
        Uri = uri;
        IsHead = true;
        DisplayName = Name;
    }

    public string Key { get; private set; }

    public string Name { get; private set; }

    public string Uri { get; private set; }

    public bool IsHead { get; private set; }

    public string Revision { get; private set; }

    public string DisplayName { get; private set; }
}
