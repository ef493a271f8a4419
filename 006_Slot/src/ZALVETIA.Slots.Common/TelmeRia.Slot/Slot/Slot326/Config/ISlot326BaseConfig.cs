using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot326.Config
{
    public interface ISlot326BaseConfig
    {
        /// <summary>
        /// Base reel index.
        /// </summary>
        int BaseReelIndex { get; set; }

        /// <summary>
        /// Scatter icon id.
        /// </summary>
        int ScatterIconId { get; set; }

        /// <summary>
        /// Icons with high values (1-10) box, that are not respin coins.
        /// </summary>
        List<int> HighIconIds { get; set; }

        /// <summary>
        /// Icons with low values (1-100) box, that are not respin coins.
        /// </summary>
        List<int> LowIconIds { get; set; }

        /// <summary>
        /// Empty icon id.
        /// </summary>
        int EmptyIconId { get; set; }

        /// <summary>
        /// Priority coin ids.
        /// </summary>
        List<int> PriorityIconIds { get; set; }

        /// <summary>
        /// Jp panel reel icon mapping.
        /// </summary>
        Dictionary<string, List<List<int>>> ReSpinsFakeReels { get; set; }

        /// <summary>
        /// Server indexing mapping.
        /// </summary>
        Dictionary<int, int> ArtServerJpPanelMapping { get; set; }

        /// <summary>
        /// Jp panel root node id.
        /// </summary>
        string JpPanelRootNodeId { get; set; }
    }
}
