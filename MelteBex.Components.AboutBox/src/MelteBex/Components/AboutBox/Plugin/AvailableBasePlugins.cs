using System.Collections.Generic;

namespace MelteBex.Components.AboutBox.Plugin;

/// <summary>
/// List of available Plugins
/// </summary>
public class AvailableBasePlugins : List<AvailableBasePlugin>
{
}
