/*
 * Describes one reported item: its state, title, description, the object it concerns and an
 * optional exception. All of these are fixed at construction because every setter is private. Two
 * of the three constructors chain into the full one. Only Title and Description carry DataMember,
 * so State, the target element and the exception are left out of data contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace AlraNex.DiffAndMerge.DataContracts.Model;

[DataContract]
public class InformationEntry
{
	private InformationState _state;

	public InformationState State
	{
		get => _state;
		private set => _state = value;
	}

	private string _title;
	[DataMember]
	public string Title
	{
		get => _title;
		private set => _title = value;
	}

	private string _description;
	[DataMember]
	public string Description
	{
		get => _description;
		private set => _description = value;
	}

	/// <summary>
	/// This is typed as object, so any referenced element fits, and it may be null.
	/// </summary>
	private object _targetElement;
	public object TargetElement
	{
		get => _targetElement;
		private set => _targetElement = value;
	}

	private Exception _thrownException;
	public Exception ThrownException
	{
		get => _thrownException;
		private set => _thrownException = value;
	}

	public InformationEntry(InformationState state, string? title, object? targetElement, Exception? thrownException, string? description)
	{
		State = state;
		Title = title;
		TargetElement = targetElement;
		ThrownException = thrownException;
		Description = description;
	}

	public InformationEntry(InformationState state, string? title, object? targetElement, string? description)
		: this(state, title, targetElement, null, description)
	{
	}

	/// <summary>
	/// The description comes from the exception's message, or is an empty string when the exception
	/// is null.
	/// </summary>
	public InformationEntry(InformationState state, string title, object targetElement, Exception thrownException)
		: this(state, title, targetElement, thrownException,
			thrownException == null ? string.Empty : thrownException.Message)
	{
	}

	public override string ToString()
	{
		// The exception text is appended after a newline only when an exception is present.
		if (ThrownException != null)
		{
			return string.Format("{0}-{1} [{2}] \n {3}", State, Title, Description, ThrownException);
		}

		return string.Format("{0}-{1} [{2}]", State, Title, Description);
	}
}
