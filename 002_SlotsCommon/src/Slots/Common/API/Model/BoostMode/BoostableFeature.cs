namespace Slots.Common.API.Model.BoostMode {
  /// <summary>
  /// Must be synced with server
  /// </summary>
  public enum BoostableFeature {
    LevelUp = 1,
    PersonalOffers = 2,
    TimeTravelBonus = 3,
    HourlyBonus = 4,
    Payment = 5,
    BoostWheel = 6
  }
}
