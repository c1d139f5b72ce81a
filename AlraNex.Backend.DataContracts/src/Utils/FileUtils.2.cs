/*
 * Formats file data for display: a file's last write time, a byte count scaled to a binary unit,
 * and an uploaded file's name without its directory.
 */
using System;
using System.IO;

namespace AlraNex.Backend.DataContracts.Utils;

public static class FileUtils
{
	public static string GetLastWriteTime(string pathToCheck)
	{
		// File.GetLastWriteTime reports local time.
		var lastWriteTime = File.GetLastWriteTime(pathToCheck);
		return lastWriteTime.ToString("dd.MM.yyyy HH:mm");
	}

	/// <summary>
	/// The sign is kept: the thresholds test the absolute value, while the shifts apply to
	/// numBytes. Example: 1536 gives "1.5 KB", and -5 gives "-5 bytes".
	/// </summary>
	public static string BytesToHumanReadable(long numBytes)
	{
		var longBytes = numBytes < 0 ? -numBytes : numBytes;
		string unit;
		double amount;
		if (longBytes >= 1L << 60)
		{
			unit = "EB";
			amount = numBytes >> 50;
		}
		else if (longBytes >= 1L << 50)
		{
			unit = "PB";
			amount = numBytes >> 40;
		}
		else if (longBytes >= 1L << 40)
		{
			unit = "TB";
			amount = numBytes >> 30;
		}
		else if (longBytes >= 1L << 30)
		{
			unit = "GB";
			amount = numBytes >> 20;
		}
		else if (longBytes >= 1L << 20)
		{
			unit = "MB";
			amount = numBytes >> 10;
		}
		else if (longBytes >= 1L << 10)
		{
			unit = "KB";
			amount = numBytes;
		}
		else
		{
			return numBytes.ToString("0 bytes");
		}

		// Each branch shifts by ten bits less than its threshold, and this division supplies the
		// last factor of 1024; example: 3,145,728 becomes 3072 after the shift and "3 MB" after
		// dividing.
		amount /= 1024;
		return amount.ToString("0.## ") + unit;
	}

	public static string HideUploadPath(String filePath)
	{
		var basePath = Path.GetFileName(filePath);
		return $"{basePath} (uploaded)";
	}
}
