/*
 * Lane, milestone display and source lane enums, each tagged with an uppercase Value string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model {
  public enum LaneType {
    [Value("DEFAULT")]
    Default,

    [Value("SWEET_PASS")]
    Sweet_Pass
  }

  public enum MilestoneDisplayState
  {
    [Value("SHOWN")]
    Shown,
    [Value("NOT_SHOWN")]
    Not_Shown
  }

  /// <summary>
  /// SourceLaneType repeats LaneType's two members at the same positions and adds three more, so
  /// the first two share integer values and strings.
  /// </summary>
  public enum SourceLaneType {
    [Value("DEFAULT")]
    Default,

    [Value("SWEET_PASS")]
    Sweet_Pass,

    [Value("EXTRA_MILESTONE")]
    Extra_Milestone,

    [Value("PROMO_WHEEL")]
    Promo_Wheel,

    [Value("ADDITIONAL_REWARDS")]
    Additional_Rewards
  }
}
