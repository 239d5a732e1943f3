/*
 * The four screen directions.
 */
namespace ZallaLor.Common.Presentation;

public enum Direction
{
    Left,
    Up,
    Right,
    Down
}
