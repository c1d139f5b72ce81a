/*
 * Data contract holding a connection string and a target path string, both as settable properties.
 */
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts.Commands;

[DataContract]
public class SaveViolationsCommand
{
    [DataMember(Name = "connectionString")]
    public string ConnectionString { get; set; }

    [DataMember(Name = "targetPath")]
    public string TargetPath { get; set; }
}
