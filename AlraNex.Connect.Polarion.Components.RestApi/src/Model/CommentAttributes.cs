/*
 * Holds a comment's id and its text as a typed Description value.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class CommentAttributes
{
    public string Id { get; set; }

    public Description Text { get; set; }
}
