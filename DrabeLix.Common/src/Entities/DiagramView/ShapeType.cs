/*
 * Shape kinds numbered from 1, so the value 0 names no member.
 */
namespace DrabeLix.Common.Entities.DiagramView
{
  public enum ShapeType
  {
    Polygon = 1,
    Rectangle = 2
  }
}
