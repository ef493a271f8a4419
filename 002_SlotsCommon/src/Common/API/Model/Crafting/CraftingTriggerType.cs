/*
 * Lists what can trigger a crafting reward. Each member carries two strings, a Value tag and a
 * Description from System.ComponentModel, and the two often differ, as when PAYMENT shows as
 * PURCHASE. The first block defines the real values 0 to 31; the second block adds aliases that
 * reuse those values under other names and repeat the same pair of attributes.
 */
using Monosyne.Ext;
using System.ComponentModel;

namespace Slots.Common.API.Model.Crafting
{
    public enum CraftingTriggerType
    {
        [Value("UNKNOWN")]
        [Description("")]
        Unknown,
        [Value("PAYMENT")]
        [Description("PURCHASE")]
        PAYMENT,
        [Value("CHALLENGE_COMPLETE")]
        [Description("CHALLENGE")]
        CHALLENGE_COMPLETE,
        [Value("VIDEO_ADS_REWARD")]
        [Description("VIDEO ADS")]
        VIDEO_ADS_REWARD,
        [Value("CASHBACK_REWARD")]
        [Description("PADDY'S TREASURE")]
        CASHBACK_REWARD,
        /// <summary>
        /// The member name ends in _REWARD but its tag is TREASURE_HUNT, so code that matches tags
        /// must use the tag, not the name.
        /// </summary>
        [Value("TREASURE_HUNT")]
        [Description("TREASURE_HUNT")]
        TREASURE_HUNT_REWARD,
        [Value("CONTEST")]
        [Description("CONTEST")]
        CONTEST,
        [Value("SPIN")]
        [Description("SPIN")]
        SPIN,
        [Value("LEVEL_UP")]
        [Description("LEVEL UP")]
        LEVEL_UP,
        [Value("WALKTHROUGH")]
        [Description("WALKTHROUGH")]
        WALKTHROUGH,
        [Value("BLASTS")]
        [Description("BLASTS")]
        BLASTS,
        [Value("PET")]
        [Description("PET")]
        PET,
        [Value("WHEEL_REWARD")]
        [Description("WHEEL REWARD")]
        WHEEL_REWARD,
        [Value("BOARD_REWARD")]
        [Description("BOARD_REWARD")]
        BOARD_REWARD,
        [Value("BOARD_GAME_REWARD")]
        [Description("BOARD_GAME_REWARD")]
        BOARD_GAME_REWARD,
        [Value("MONEY_TREE")]
        [Description("MONEY_TREE")]
        MONEY_TREE,
        [Value("DAILY_CHALLENGE")]
        [Description("DAILY_CHALLENGE")]
        DAILY_CHALLENGE,
        [Value("EXPLORER_CHALLENGE")]
        [Description("EXPLORER_CHALLENGE")]
        EXPLORER_CHALLENGE,
        [Value("POWER_CHALLENGE")]
        [Description("POWER_CHALLENGE")]
        POWER_CHALLENGE,
        [Value("MASTER_CHALLENGE")]
        [Description("MASTER_CHALLENGE")]
        MASTER_CHALLENGE,
        [Value("PACHINKO")]
        [Description("PACHINKO")]
        PACHINKO,
        [Value("DAILY_QUEST")]
        [Description("DAILY_QUEST")]
        DAILY_QUEST,
        /// <summary>
        /// The reverse case: SPECIAL_QUEST is tagged SPECIAL_QUEST_REWARD.
        /// </summary>
        [Value("SPECIAL_QUEST_REWARD")]
        [Description("SPECIAL_QUEST_REWARD")]
        SPECIAL_QUEST,
        [Value("PALACE")]
        [Description("PALACE")]
        PALACE,
        [Value("REEL_TRAVELERS")]
        [Description("REEL_TRAVELERS")]
        REEL_TRAVELERS,
        /// <summary>
        /// CommunityChallenge, BonusChallenge, JJChallenge, ChampionChallenge and LuckyStamp have
        /// distinct values (25 to 29) and tags but share the description CHALLENGE with
        /// CHALLENGE_COMPLETE, so the description alone cannot tell them apart.
        /// </summary>
        [Value("COMMUNITY_CHALLENGE")]
        [Description("CHALLENGE")]
        CommunityChallenge,
        [Value("BONUS_CHALLENGE")]
        [Description("CHALLENGE")]
        BonusChallenge,
        [Value("JJ_CHALLENGE")]
        [Description("CHALLENGE")]
        JJChallenge,
        [Value("CHAMPION_CHALLENGE")]
        [Description("CHALLENGE")]
        ChampionChallenge,
        [Value("LUCKY_STAMP")]
        [Description("CHALLENGE")]
        LuckyStamp,
        [Value("CHASE")]
        [Description("CHASE")]
        Chase,
        /// <summary>
        /// Venue is 31, the last implicitly numbered member; a new real member placed here
        /// continues the count without touching earlier values.
        /// </summary>
        [Value("VENUE")]
        [Description("")]
        Venue,

        // The same members under the names other screens read them by
        [Value("PAYMENT")]
        [Description("PURCHASE")]
        Purchase = PAYMENT,
        /// <summary>
        /// Attributes attach to each declared name, while a shared value has several names, and
        /// Enum.ToString on such a value may return any of them; each alias repeats its primary's
        /// tags exactly so a name-to-tag lookup gives the same strings whichever name comes back.
        /// </summary>
        [Value("CHALLENGE_COMPLETE")]
        [Description("CHALLENGE")]
        Challenge = CHALLENGE_COMPLETE,
        [Value("VIDEO_ADS_REWARD")]
        [Description("VIDEO ADS")]
        Video = VIDEO_ADS_REWARD,
        [Value("CASHBACK_REWARD")]
        [Description("PADDY'S TREASURE")]
        PaddysTreasure = CASHBACK_REWARD,
        [Value("TREASURE_HUNT")]
        [Description("TREASURE_HUNT")]
        TreasureHunt = TREASURE_HUNT_REWARD,
        [Value("CONTEST")]
        [Description("CONTEST")]
        Contest = CONTEST,
        [Value("SPIN")]
        [Description("SPIN")]
        Spin = SPIN,
        [Value("LEVEL_UP")]
        [Description("LEVEL UP")]
        LevelUp = LEVEL_UP,
        [Value("WALKTHROUGH")]
        [Description("WALKTHROUGH")]
        Walkthrough = WALKTHROUGH,
        [Value("BLASTS")]
        [Description("BLASTS")]
        Blast = BLASTS,
        [Value("PET")]
        [Description("PET")]
        Pet = PET,
        [Value("WHEEL_REWARD")]
        [Description("WHEEL REWARD")]
        WheelReward = WHEEL_REWARD,
        [Value("BOARD_REWARD")]
        [Description("BOARD_REWARD")]
        BoardReward = BOARD_REWARD,
        [Value("BOARD_GAME_REWARD")]
        [Description("BOARD_GAME_REWARD")]
        BoardGameReward = BOARD_GAME_REWARD,
        [Value("MONEY_TREE")]
        [Description("MONEY_TREE")]
        MoneyTree = MONEY_TREE,
        [Value("DAILY_CHALLENGE")]
        [Description("DAILY_CHALLENGE")]
        DailyChallenge = DAILY_CHALLENGE,
        [Value("EXPLORER_CHALLENGE")]
        [Description("EXPLORER_CHALLENGE")]
        ExplorerChallenge = EXPLORER_CHALLENGE,
        [Value("POWER_CHALLENGE")]
        [Description("POWER_CHALLENGE")]
        PowerChallenge = POWER_CHALLENGE,
        [Value("MASTER_CHALLENGE")]
        [Description("MASTER_CHALLENGE")]
        MasterChallenge = MASTER_CHALLENGE,
        [Value("PACHINKO")]
        [Description("PACHINKO")]
        Pachinko = PACHINKO,
        [Value("DAILY_QUEST")]
        [Description("DAILY_QUEST")]
        DailyQuest = DAILY_QUEST,
        [Value("SPECIAL_QUEST_REWARD")]
        [Description("SPECIAL_QUEST_REWARD")]
        SpecialQuestReward = SPECIAL_QUEST,
        [Value("PALACE")]
        [Description("PALACE")]
        FortunePalace = PALACE,
        /// <summary>
        /// PiggyBank and Purchase both equal PAYMENT (1), so all three compare equal and cannot
        /// appear together as case labels in one switch.
        /// </summary>
        [Value("PAYMENT")]
        [Description("PURCHASE")]
        PiggyBank = PAYMENT,
        /// <summary>
        /// MooveBonus equals VIDEO_ADS_REWARD (3), as Video does.
        /// </summary>
        [Value("VIDEO_ADS_REWARD")]
        [Description("VIDEO ADS")]
        MooveBonus = VIDEO_ADS_REWARD,
        /// <summary>
        /// IapShop equals CASHBACK_REWARD (4) and PaddysTreasure, and carries their tag and
        /// description.
        /// </summary>
        [Value("CASHBACK_REWARD")]
        [Description("PADDY'S TREASURE")]
        IapShop = CASHBACK_REWARD,
        /// <summary>
        /// Tutorial is WALKTHROUGH (9); a member added after it without an explicit value would
        /// take 10 and collide with BLASTS.
        /// </summary>
        [Value("WALKTHROUGH")]
        [Description("WALKTHROUGH")]
        Tutorial = WALKTHROUGH,
    }
}
