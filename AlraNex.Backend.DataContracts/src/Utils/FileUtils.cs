/*
 * Formats file information as text: a last-write timestamp, a byte count scaled to a binary unit,
 * and a path reduced to its file name.
 */
using System.IO;

namespace AlraNex.Backend.DataContracts.Utils
{
    public static class FileUtils
    {
        public static string GetLastWriteTime(string pathToCheck)
        {
            // Uses local time in day.month.year form with a 24-hour clock and no seconds.
            return System.IO.File.GetLastWriteTime(pathToCheck).ToString("dd.MM.yyyy HH:mm");
        }
        public static string BytesToHumanReadable(long numBytes)
        {
            const long KB = 1024;
            const long MB = KB * 1024;
            const long GB = MB * 1024;
            const long TB = GB * 1024;

            const long PB = TB * 1024;
            const long EB = PB * 1024;

            // The unit is chosen from the magnitude, so negative counts scale like positive ones.
            // The sign stays in numBytes, which is what gets shifted and printed.
            long absVal = numBytes < 0 ? -numBytes : numBytes;
            string KBPrint, value;
            double scaledVal;
            if (absVal >= EB)
            {
                KBPrint = "EB";
                scaledVal = numBytes >> 50;
            }

            else if (absVal >= PB)
            {
                KBPrint = "PB";
                scaledVal = numBytes >> 40;
            }
            else if (absVal >= TB)
            {
                KBPrint = "TB";
                scaledVal = numBytes >> 30;
            }
            else if (absVal >= GB)
            {
                KBPrint = "GB";
                scaledVal = numBytes >> 20;
            }
            else if (absVal >= MB)
            {
                KBPrint = "MB";
                // Each branch shifts by ten bits less than its unit, and the division by 1024.0
                // below supplies the rest while keeping the fraction. For example, 1,572,864 bytes
                // >> 10 is 1536, and 1536 / 1024.0 is 1.5, printed as "1.5 MB".
                scaledVal = numBytes >> 10;
            }
            else if (absVal >= KB)
            {
                KBPrint = "KB";
                scaledVal = numBytes;
            }
            else
            {
                // Counts below 1024 are printed whole with no scaling, e.g. 512 gives "512 bytes".
                return numBytes.ToString("0 bytes");
            }

            scaledVal /= 1024.0;
            return scaledVal.ToString("0.## ") + KBPrint;
        }
        public static string HideUploadPath(string filePath)
        {

            // Only the file name is kept, so the folders of the upload location never appear; a
            // path ending in report.pdf gives "report.pdf (uploaded)".
            return Path.GetFileName(filePath) + " (uploaded)";
        }
    }
}
