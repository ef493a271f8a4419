/*
 * Lists blast benefit kinds; Unknown is first, so it is the default value.
 */
namespace Slots.Common.XBlast
{
  public enum XBlastBenefitsType
  {
    Unknown,
    Coins,
    MegaBonus,
    Boost,
    UltraBoost,
    ExpressBonus,
    Cashback,
    Wizard,
    PickCutter,
    UpgradeBoardPrize
  }
}
