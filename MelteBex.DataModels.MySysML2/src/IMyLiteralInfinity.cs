/*
 * Declares the infinity literal as a literal expression, adding no members.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyLiteralInfinity : IMyLiteralExpression
{
}
