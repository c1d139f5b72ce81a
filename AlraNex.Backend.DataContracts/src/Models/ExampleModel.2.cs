using AlraNex.Backend.DataContracts.Utils;

namespace AlraNex.Backend.DataContracts.Models
{
    public class ExampleModel
    {
        private readonly string _filePath;
        private readonly string _displayValue;

        public string FilePath => _filePath;
        public string DisplayValue => _displayValue;

        /// <summary>
        /// Only for AlraNex Web does DisplayValue hide the upload path; FilePath keeps the full
        /// path.
        /// </summary>
        public ExampleModel(string filePath, bool isAlraNexWeb)
        {
            _filePath = filePath;
            _displayValue = isAlraNexWeb ? FileUtils.HideUploadPath(filePath) : filePath;
        }
    }
}
