/*
 * Super bonus enums: numbered tutorial ids with page aliases, lobby tutorial steps starting at 1,
 * and wheel types and dice statuses tagged with strings.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Bonus {
  public enum SuperBonusTutorialType {
    None = 0,
    SuperBonusSlotsCountingTutorial = 1,
    SuperBonusSlotsReadyTutorial = 2,
    SuperBonusSlotsCooldownTutorial = 3,
    SuperBonusDiceTutorial = 4,

    // The slots tutorial's pages, in the order the tutorials come
    Page1 = SuperBonusSlotsCountingTutorial,
    Page2 = SuperBonusSlotsReadyTutorial,
    Page3 = SuperBonusSlotsCooldownTutorial
  }

  /// <summary>
  /// Steps start at 1, so a default zero value matches no member.
  /// </summary>
  public enum SuperBonusLobbyTutorialSteps {
    Step1 = 1,
    Step2 = 2
  }

  public enum SuperBonusWheelType {
    [Value("REGULAR")] Regular,
    [Value("WHITE")] White,
    [Value("GOLD")] Gold
  }

  public enum DiceStatus {
    [Value("FIRST_ROLL")]
    FirstRoll,

    [Value("IN_PROGRESS")]
    InProgress,

    [Value("PREV_CYCLE_EXPIRED")]
    PrevCycleExpired
  }
}
