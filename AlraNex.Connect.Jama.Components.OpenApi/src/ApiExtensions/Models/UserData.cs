/*
 * A user record holding identity, contact details, title, location, licence type, uid, type and an
 * active flag.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class UserData
{   
    public int Id { get; set; }
    public string Username { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }         
    public string Title { get; set; }         
    public string Location { get; set; }      
    public string LicenseType { get; set; }   
    public bool Active { get; set; }
    public string Uid { get; set; }           
    public string Type { get; set; }          
}
