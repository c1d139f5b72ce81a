internal partial class ConnectorSvgBuilder : DiagramComponentBase
{
    /// <summary>
    /// Members of each enum here take implicit values from 0 in declaration order, so reordering or
    /// inserting members changes their numeric values and any ordering comparison between them.
    /// </summary>
    private enum LoopPhase
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth,
    }

    private enum ConnectorEnd
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
        Seventh,
    }

    private enum Placement
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
        Seventh,
    }

    private enum SideCase
    {
        First,
        Second,
        Third,
    }

    private enum LabelAlignment
    {
        First,
        Second,
        Third,
    }
}
