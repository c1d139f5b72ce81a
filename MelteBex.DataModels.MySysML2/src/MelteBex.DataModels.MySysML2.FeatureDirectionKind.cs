/*
 * Lists the directions a feature can have; None is zero, so a default value means no direction.
 */
namespace MelteBex.DataModels.MySysML2;

public enum FeatureDirectionKind
{
    None = 0,
    In,
    Inout,
    Out,
}
