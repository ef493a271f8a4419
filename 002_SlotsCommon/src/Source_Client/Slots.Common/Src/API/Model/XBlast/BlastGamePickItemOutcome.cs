/*
 * Lists the outcomes of picking a blast game item, with Unknown first as the default value.
 */
namespace Slots.Common.API.Model.XBlast
{
  public enum BlastGamePickItemOutcome
  {
    Unknown,
    Session_Completed,
    Session_Continued,
    Board_Completed
  }
}
