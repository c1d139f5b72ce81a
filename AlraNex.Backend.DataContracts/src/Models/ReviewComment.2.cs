/*
 * Review comment that may reply to another comment, with a creation date stamped in local time.
 */
using System;

namespace AlraNex.Backend.DataContracts.Models;

public class ReviewComment
{
	public string ElementGuid { get; set; }

	public string ReplyToGuid { get; set; }

	/// <summary>
	/// A blank or whitespace-only ReplyToGuid means a top-level comment.
	/// </summary>
	public bool IsReply => !string.IsNullOrWhiteSpace(ReplyToGuid);

	public string Name { get; set; }

	public string Value { get; set; }

	/// <summary>
	/// "hh" is a 12-hour field, so 15:04 is written as 03:04.
	/// </summary>
	private string creationDate = DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"); /* ensure compatibility with older versions of AlraNex */
	public string CreationDate { get => creationDate; set => creationDate = value; }

	public string Author { get; set; }

	/// <summary>
	/// ElementGuid and CreationDate are left unchanged.
	/// </summary>
	public void Update(ReviewComment other)
	{
		Name = other.Name;
		Value = other.Value;
		Author = other.Author;
		ReplyToGuid = other.ReplyToGuid;
	}
}
