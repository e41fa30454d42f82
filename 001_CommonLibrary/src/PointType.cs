/*
 * Marks a point as a normal frame or as the last one.
 */
namespace CommonLibrary;

public enum PointType
{
    Normal,
    Last
}
