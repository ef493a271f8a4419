namespace TelmeRia.Shared.Slot.Components.Jackpot
{
    using Monosyne.Ext;

    /// <summary>
    /// Type of jackpot-prize
    /// </summary>
    public enum NamedJackpot
    {
        /// <summary>
        /// Undefined jackpot
        /// </summary>
        None = -1,

        /// <summary>
        /// Mini jackpot
        /// </summary>
        [Value("mini")]Mini = 0,

        /// <summary>
        /// Minor jackpot
        /// </summary>
        [Value("minor")]Minor = 1,

        /// <summary>
        /// Major jackpot
        /// </summary>
        [Value("major")]Major = 2,

        /// <summary>
        /// Grand jackpot
        /// </summary>
        [Value("grand")]Grand = 3,

        /// <summary>
        /// Maxi jackpot
        /// </summary>
        [Value("maxi")]Maxi = 4,

        /// <summary>
        /// Mega jackpot
        /// </summary>
        [Value("mega")]Mega = 5,

        /// <summary>
        /// Super jackpot
        /// </summary>
        [Value("super")]Super = 6,

        /// <summary>
        /// Big Meow jackpot
        /// </summary>
        [Value("big-meow")]BigMeow = 7,
    }
}
