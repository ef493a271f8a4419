namespace Slots.Common.ExternalBonus
{
    /// <summary>
    /// The data of an external bonus game (one that a machine plays outside its own screen): handed from its
    /// provider through the inbox and the launch/ready/finished events to the launch controller.
    /// </summary>
    public class BonusGameData
    {
        /// <summary>The game's type (ExternalBonusGameType's name) and its uid, as a spin's EXTERNAL_BONUS_GAME feature gives them.</summary>
        public string GameType { get; set; }
        public string GameUid { get; set; }
    }
}
