/*
 * Lists trail game progress states; Unknown is first, so it is the default value.
 */
namespace Slots.Common.API.Model.Trail.ServiceDto
{
  public enum TrailGameProgressStatus
  {
    Unknown,
    Started,
    Completed
  }
}
