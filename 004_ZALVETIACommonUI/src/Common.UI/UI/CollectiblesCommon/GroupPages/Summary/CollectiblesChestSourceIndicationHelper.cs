/*
 * Turns a chest trigger type into the upper-case label that shows where a chest came from, using a
 * single switch and no state.
 */
using Slots.Common.API.Model.Collectibles;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Helpers
{
    public static class CollectiblesChestSourceIndicationHelper
    {
        /// <summary>
        /// Several trigger types share a label, and many labels differ from their enum names, so
        /// look up a value by its enum member rather than by its display text.
        /// </summary>
        public static string GetTriggerTypeName(CollectiblesTriggerType triggerType)
        {
            switch (triggerType)
            {
                case CollectiblesTriggerType.PURCHASE: return "PURCHASE";
                case CollectiblesTriggerType.SPINS: return "SPINS";
                // EXPERIENCE is shown as "LEVEL UP" rather than under its own name.
                case CollectiblesTriggerType.EXPERIENCE: return "LEVEL UP";
                case CollectiblesTriggerType.RESERVE: return "GENERAL";
                case CollectiblesTriggerType.MONETIZATION_FORCE_GIFT: return "GIFT";
                case CollectiblesTriggerType.FIRST_TIME: return "TUTORIAL";
                case CollectiblesTriggerType.COMPENSATION: return "COMPENSATION";
                case CollectiblesTriggerType.GRANTED_CHALLENGE_TRACK: return "CHALLENGE";
                // All four grant and upgrade types, including the BALLER_BUF ones, fall through to
                // "COLLECTIBLES".
                case CollectiblesTriggerType.COLLECTIBLES_GRANT:
                case CollectiblesTriggerType.COLLECTIBLES_UPGRADE:
                case CollectiblesTriggerType.BALLER_BUF_COLLECTIBLES_UPGRADE:
                case CollectiblesTriggerType.BALLER_BUF_COLLECTIBLES_GRANT: return "COLLECTIBLES";
                case CollectiblesTriggerType.INBOX_VICTORY:
                case CollectiblesTriggerType.INBOX: return "INBOX";
                case CollectiblesTriggerType.VAULT: return "VAULT";
                case CollectiblesTriggerType.DINO_SAFARI_RECOMPLETION_REWARD:
                case CollectiblesTriggerType.DINO_SAFARI_RECOMPLETION_DOUBLE: return "RECOMPLETION";
                // BOARD_GAME_VICTORY and the board-finished and round-started cases below all give
                // "BOARD REWARD", which is a different label from the "BOARD GAMES" returned
                // further down.
                case CollectiblesTriggerType.BOARD_GAME_VICTORY: return "BOARD REWARD";
                case CollectiblesTriggerType.BOARD_GAME_BOARD_FINISHED:
                case CollectiblesTriggerType.BOARD_GAME_ROUND_STARTED: return "BOARD REWARD";
                case CollectiblesTriggerType.COMPETITION_TOUR_SUCCESS: return "PADDY'S TREASURE";
                // All six joker chest sources, from timer through pack reward, collapse to one
                // label.
                case CollectiblesTriggerType.JOKER_CHEST_TIMER:
                case CollectiblesTriggerType.JOKER_CHEST_CLAIM:
                case CollectiblesTriggerType.JOKER_CHEST_VAULT:
                case CollectiblesTriggerType.JOKER_CHEST_PACK:
                case CollectiblesTriggerType.JOKER_CHEST_VAULT_REWARD:
                case CollectiblesTriggerType.JOKER_CHEST_PACK_REWARD: return "JOKER CHEST";
                case CollectiblesTriggerType.VIDEO_ADS: return "VIDEO ADS";
                case CollectiblesTriggerType.ARIA_AI:
                case CollectiblesTriggerType.ARIA_DROP: return "ARIA";
                case CollectiblesTriggerType.PICK_GAME_FREE:
                case CollectiblesTriggerType.PICK_GAME_PAID:
                    {
                        return "PICK GAME";
                    }
                case CollectiblesTriggerType.TREASURED_PEARL:
                case CollectiblesTriggerType.TREASURED_PEARL2: return "TREASURED PEARL";
                case CollectiblesTriggerType.CHALLENGES: return "CHALLENGES";
                case CollectiblesTriggerType.CHASE: return "CHASE";
                case CollectiblesTriggerType.WHEEL: return "WHEEL";
                case CollectiblesTriggerType.PRIZE_NOOK: return "PRIZE NOOK";
                // Both daily bonus types are shown as "PRIZE PET".
                case CollectiblesTriggerType.DAILY_BONUS:
                case CollectiblesTriggerType.DAILY_BONUS_PET: return "PRIZE PET";
                case CollectiblesTriggerType.DAILY_QUEST:
                case CollectiblesTriggerType.DAILY_QUEST_BOARD: return "DAILY QUEST";
                // These four BOARD_GAMES and daily mission types, unlike the BOARD_GAME_ cases
                // above, give "BOARD GAMES".
                case CollectiblesTriggerType.BOARD_GAMES_SPAWN:
                case CollectiblesTriggerType.BOARD_GAMES_ELEMENT:
                case CollectiblesTriggerType.BOARD_GAMES_CELEBRATION:
                case CollectiblesTriggerType.BOARD_GAME_DAILY_MISSIONS: return "BOARD GAMES";
                // TOURNAMENTS is shown as "CONTESTS", while TOURNAMENT_REWARD below is shown as
                // "TOURNAMENT".
                case CollectiblesTriggerType.TOURNAMENTS: return "CONTESTS";
                case CollectiblesTriggerType.PALACE_PROGRESS: return "PALACE";
                case CollectiblesTriggerType.STAR_SHOP: return "STAR SHOP";
                // MAP_EXPLORER and SNAP_SHOOT map to labels that do not echo their enum names.
                case CollectiblesTriggerType.MAP_EXPLORER: return "REEL TRAVELERS";
                case CollectiblesTriggerType.SNAP_SHOOT: return "SNAPS";
                case CollectiblesTriggerType.TOURNAMENT_REWARD: return "TOURNAMENT";
                // SET_COLLECTOR_REWARDS is shown as "CRAFTING".
                case CollectiblesTriggerType.SET_COLLECTOR_REWARDS:
                    return "CRAFTING";
                case CollectiblesTriggerType.LEGIONS_MISSION: return "LEGIONS";
                case CollectiblesTriggerType.LUCKY_ITEM: return "LUCKY ITEM";
                case CollectiblesTriggerType.SPOT_THE_DIFFERENCE: return "SPOT THE DIFFERENCE";
                case CollectiblesTriggerType.PRIZE_DOZER: return "PRIZE DOZER";
                case CollectiblesTriggerType.TIP_JAR: return "TIP JAR";
                case CollectiblesTriggerType.SLOT_FACTORY: return "SLOT FACTORY";
                case CollectiblesTriggerType.SCROLLS_OF_RICHES: return "SCROLLS OF RICHES";
                // LOOT_DROP is shown as "LOOT LIFT".
                case CollectiblesTriggerType.LOOT_DROP: return "LOOT LIFT";
                // Any value without a case gets "GENERAL", the same label as RESERVE.
                default: return "GENERAL";
            }
        }
    }
}
