/*
 * Holds a single member, DragonRun, tied to the string DRAGON_RUN through the Value attribute.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.DragonRun
{
  public enum GameWithNewExtraPicksType
  {
    [Value("DRAGON_RUN")]
    DragonRun
  }
}
