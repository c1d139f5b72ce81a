/*
 * Form model for entering a license; the client host id is marked not editable, and each property
 * carries the label shown for it.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraNex.Blazor.Models.License
{
public class ApplyNewLicense
{
    [Editable(false)]
    [Display(Name = "Client Host Id")]
    public string? ClientHostId {get; set;}
    [Display(Name = "License Type")]
    public LicenseType Type { get; set; }

    [Display(Name = "Server Address")]
    public string? ServerAddress { get; set; }
    
    [Display(Name = "License Text")]
    public string? LicenseText { get; set; }
}
}
