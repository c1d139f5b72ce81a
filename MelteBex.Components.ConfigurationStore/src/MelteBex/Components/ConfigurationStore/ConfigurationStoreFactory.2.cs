/*
 * Chooses the configuration source by operating system at each call; Windows and Linux consult the
 * platform first.
 */
using System.Runtime.InteropServices;

namespace MelteBex.Components.ConfigurationStore
{
	public static class ConfigurationStoreFactory
	{
		public static IConfigurationStore Create()
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return new ConfigurationStoreWin();
			}
			else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				return new ConfigurationStoreLinux();
			}
			else
			{
				// A new instance, so each call reads the JSON file again.
				return new ConfigurationStoreFile();
			}
		}
	}
}
