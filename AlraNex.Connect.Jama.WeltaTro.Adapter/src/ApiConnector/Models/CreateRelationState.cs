/*
 * Result of a relation creation. The defaults mean not created, error code -1 and an empty
 * message.
 */
namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;

public record CreateRelationState(bool CreatedOrExists = false, int ErrorCode = -1, string ErrorMessage = "");
