/*
 * Describes a model file found on a search path by its full path, the base path it is relative to,
 * and its name, directory and extension.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class ModelSearchPathResponse
    {
        [DataMember(Name = "fullPath")]
        public string FullPath { get; set; }
        
        [DataMember(Name = "relativeBasePath")]
        public string RelativeBasePath { get; set; }
        
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }
        
        [DataMember(Name = "directoryName")]
        public string DirectoryName { get; set; }
        
        /// <summary>
        /// Each part is stored as given, and no member is derived from another, so producers must
        /// fill them consistently.
        /// </summary>
        [DataMember(Name = "fileExtension")]
        public string FileExtension { get; set; }
    }
}
