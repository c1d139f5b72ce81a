/// <summary>
/// Lookup of the strings RepositoryProxy keeps out of its source (the request targets it answers and
/// a tab name). Their table does not ship here and nothing decodes it, so no id resolves: every
/// request is answered with NotImplementedException.
/// </summary>
internal static class ProxyStrings
{
	public static string Get(int id) => null;
}
