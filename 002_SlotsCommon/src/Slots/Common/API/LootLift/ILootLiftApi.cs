/*
 * Async contract for a loot lift session, plus string-tagged enums for the activity state and
 * floor type. Apart from GetInfoAsync and StartSessionAsync, every call takes a gameId string.
 * SaveMeAsync and ExtraPickAcceptAsync also take a cost, and picks give a floor level and
 * position.
 */
using System.Threading.Tasks;
using Monosyne.Ext;

namespace Slots.Common.API.LootLift {
  public interface ILootLiftApi {
    Task<LootLiftInfoDto> GetInfoAsync();
    /// <summary>
    /// entranceCost is nullable, so a session can be requested without a cost value.
    /// </summary>
    Task<LootLiftStartSessionDto> StartSessionAsync(double? entranceCost);
    Task<LootLiftPickDto> PickLuggageAsync(string gameId, int floorLevel, int position);
    Task CollectRewardsAsync(string gameId);
    Task<LootLiftSaveMeDto> SaveMeAsync(string gameId, double cost);
    Task EndSessionAsync(string gameId);
    Task<LootLiftExtraPickDto> ExtraPickAcceptAsync(string gameId, double cost);
    Task<LootLiftExtraPickDto> ExtraPickDeclineAsync(string gameId);
  }

  /// <summary>
  /// Each member carries an uppercase string in its Value attribute, and the member names keep its
  /// underscores.
  /// </summary>
  public enum LootLiftActivityState {
    [Value("PICK")] Pick,
    [Value("SAVE_ME_CHOICE")] Save_Me_Choice,
    [Value("LOSE")] Lose,
    [Value("PICK_AFTER_SAVE")] Pick_After_Save,

    [Value("EXTRA_PICK_CHOICE")] Extra_Pick_Choice,
    [Value("PICK_EXTRA")] Pick_Extra,
    [Value("FLOORS_COMPLETED")] Floors_Completed
  }
    
  /// <summary>
  /// Regular is first, so it is the zero default.
  /// </summary>
  public enum LootLiftFloorType {
    [Value("REGULAR")] Regular,
    [Value("SAFE")] Safe,
    [Value("EXTRA_SAFE")] Extra_Safe
  }
}
