namespace AlraNex.Backend.DataContracts.Utils;

/// <summary>
/// Command line option parser of the desktop start (069): the Mono.Options parser under the name
/// its callers use (prototypes "n|name", "name=" value required, "name:" value optional).
/// </summary>
public class OptionSet : Mono.Options.OptionSet
{
}
