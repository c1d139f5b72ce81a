using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

/// <summary>
/// Body is required and Locale optional. Both are settable, unlike the derived members inherited
/// from IMyAnnotatingElement.
/// </summary>
public interface IMyComment : IMyAnnotatingElement
{
    /// <summary>
    /// Gets or sets the Locale.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1)]
    string Locale { get; set; }

    /// <summary>
    /// Gets or sets the Body.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1)]
    string Body { get; set; }
}
