/*
 * Carries the object id to write and two flags, CancelWrite and ShutdownComponent. Both flags
 * start false and ObjectId starts as its type's default.
 */
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Backend.DataContracts.Interfaces;

public class WriteOutputModelArgs
{
	private ObjectId _objectId;
	private bool _cancelWrite;
	private bool _shutdownComponent;

	public ObjectId ObjectId
	{
		get => _objectId;
		set => _objectId = value;
	}

	public bool CancelWrite
	{
		get => _cancelWrite;
		set => _cancelWrite = value;
	}

	public bool ShutdownComponent
	{
		get => _shutdownComponent;
		set => _shutdownComponent = value;
	}
}
