namespace Slots.Common.Plugin.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Super stack object, must be implemented by any connected to the plugin game.
    /// </summary>
    public interface ISuperStack
    {
        /// <summary>
        /// Super stack identifier, mostly used for backend statistics.
        /// </summary>
        int leadIconId { get; set; }

        /// <summary>
        /// Gets or sets positions at which super stack icons will be placed. It is not depend 
        /// on the number of symbols in the base reel as the base reel don't have free positions.
        /// </summary>
        List<int> positions { get; set; }
    }
}
