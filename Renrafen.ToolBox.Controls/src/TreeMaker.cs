/*
 * Defines enums with explicit values, so Clockwise, None and Circle are each the default zero
 * value of their enum.
 */
namespace Renrafen.ToolBox.Controls
{
    using System.Drawing.Imaging;

    public enum Direction
    {
        AntiClockwise = 1,
        Clockwise = 0
    }

    internal enum NodeLineType
    {
        None = 0,
        Straight = 1,
        WithChildren = 2
    }

    public enum Orientation
    {
        Arc = 1,
        Circle = 0,
        Rotate = 2
    }
}
