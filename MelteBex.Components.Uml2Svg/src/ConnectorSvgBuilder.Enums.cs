internal partial class ConnectorSvgBuilder : DiagramConverterBase
{
    /// <summary>
    /// Members are named only by their values 0 through 4, so their meaning comes from how the
    /// builder uses them; default(RegionSide) is Zero.
    /// </summary>
    private enum RegionSide
    {
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
    }

    private enum EndRelation
    {
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
    }

    private enum ConnectionAnchor
    {
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
    }

    /// <summary>
    /// As with the other enums here, default(Kind) is Zero.
    /// </summary>
    private enum Kind
    {
        Zero = 0,
        One = 1,
        Two = 2,
    }

    private enum Direction
    {
        Zero = 0,
        One = 1,
        Two = 2,
    }
}
