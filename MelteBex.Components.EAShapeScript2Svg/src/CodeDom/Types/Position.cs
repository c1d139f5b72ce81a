/*
 * Mutable point with double coordinates; the copy constructor reads X and Y, so later changes to
 * either object leave the other unchanged.
 */
namespace MelteBex.Components.EAShapeScript2Svg.CodeDom.Types
{
    internal class Position
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Position()
        {
            this.X = 0;
            this.Y = 0;
        }

        public Position(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        public Position(Position otherPosition) : this(otherPosition.X, otherPosition.Y)
        {
        }

        public override string ToString()
        {
            // Doubled braces print literal braces, giving "{1, 2}".
            return string.Format("{{{0}, {1}}}", this.X, this.Y);
        }
    }
}
