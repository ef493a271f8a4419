/*
 * Shapes for an external bonus game: the description lists games with a type and free-form info,
 * the preview returns items and combinations, the play response returns the picked items,
 * combination progress, a round id and a game-over flag, and recovery lists the types that can be
 * resumed. Each combination ties matched features to rewards and a completion flag; the
 * object-typed Info members accept whatever JSON shape arrives.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.ExternalBonusGame
{
    public class BonusGameDescriptionResponse
    {
        /// <summary>
        /// Defaults to an empty array so a missing Games value still iterates, but that default is
        /// fixed-size: calling Add on it throws NotSupportedException.
        /// </summary>
        public IList<BonusGameInfoDto> Games { get; set; } = System.Array.Empty<BonusGameInfoDto>();
    }

    public class BonusGameInfoDto
    {
        public string GameId { get; set; }
        public string Type { get; set; }
        public Dictionary<string, object> Info { get; set; }
    }

    public class BonusGamePlayResponse
    {
        public IList<ItemDto> SelectedItems { get; set; }
        public IList<CombinationDto> Combinations { get; set; }
        public bool GameOver { get; set; }
        public object Info { get; set; }
        public int RoundId { get; set; }
    }

    public class BonusGamePreviewResponse
    {
        public string GameId { get; set; }
        public IList<ItemDto> Items { get; set; }
        public IList<CombinationDto> Combinations { get; set; }
        public object Info { get; set; }
    }

    public class BonusGameRecoveryResponse
    {
        public IList<string> RecoverableTypes { get; set; }
    }

    public class CombinationDto
    {
        public int CombinationId { get; set; }
        public IList<FeaturesDto> Features { get; set; }
        public IList<RewardDto> Rewards { get; set; }
        public bool Complete { get; set; }
        public object Info { get; set; }
    }

    public class ExternalBonusGameCreatedEventModel
    {
        public string GameType { get; set; }
        public string GameUid { get; set; }
    }

    
    public class FeaturesDto
    {
        public int Id { get; set; }
        public bool Matched { get; set; }
    }

    public class ItemDto
    {
        public string ItemType { get; set; }
        public int ItemId { get; set; }
        public object Info { get; set; }
    }

    public class RewardDto
    {
        public string Type { get; set; }
        public double Value { get; set; }
        public object Info { get; set; }
    }
	
}
