/*
 * Stores a file path alongside a display form of it, chosen once at construction from the
 * isAlraNexWeb flag.
 */
using AlraNex.Backend.DataContracts.Utils;

namespace AlraNex.Backend.DataContracts.Models
{
    public class ExampleModel
    {
        private readonly string _displayValue;
        private readonly string _filePath;

        public string FilePath
        {
            get
            {
                return _filePath;
            }
        }

        public string DisplayValue
        {
            get
            {
                return _displayValue;
            }
        }

        public ExampleModel(string filePath, bool isAlraNexWeb)
        {
            _filePath = filePath;
            // When isAlraNexWeb is false both properties return the same string; otherwise only
            // DisplayValue goes through FileUtils.HideUploadPath.
            _displayValue = isAlraNexWeb ? FileUtils.HideUploadPath(filePath) : filePath;
        }
    }
}
