/*
 * Holds sixteen string constants naming the triggers for collectibles, each the upper snake-case
 * form of its member name, such as LevelUp as LEVEL_UP. Because they are const, their values are
 * copied into each calling assembly at compile time. Changing one therefore needs those callers
 * rebuilt to see the new value.
 */
namespace Slots.Common.API.Model.Collectibles
{
  public static class CollectiblesTriggerTypeValues
  {
    public const string Payment = "PAYMENT";
    public const string Spin = "SPIN";
    public const string LevelUp = "LEVEL_UP";
    public const string Merge = "MERGE";
    public const string Gift = "GIFT";
    public const string FinishTutorial = "FINISH_TUTORIAL";
    public const string Compensation = "COMPENSATION";
    public const string Crafting = "CRAFTING";
    public const string Missions = "MISSIONS";
    public const string Snl = "SNL";
    public const string Conversion = "CONVERSION";
    public const string ChallengeComplete = "CHALLENGE_COMPLETE";
    public const string CollectiblesRewardRules = "COLLECTIBLES_REWARD_RULES";
    public const string Inbox = "INBOX";
    public const string DepositBoxBreak = "DEPOSIT_BOX_BREAK";
    public const string AlbumRestart = "ALBUM_RESTART";
  }
}
