/*
 * Holds the outcome of one slot spin as received from the server. The RpcObject attribute binds
 * the class to a remote type name for FluorineFx deserialization, and property names follow the
 * received field names. Nested types such as WinLineResult, WildIconInfo and ISuperStack
 * implementations carry the details.
 */
using System.Collections.Generic;
using Slots.Common.Lobby.Model;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Plugin.Network.ApiServices.ResponseApiModels;

namespace Slots.Common.Plugin.Model
{
    [FluorineFx.Mapping.RpcObject("com.telrania.casino.videoslots.messages.SpinResult")]
    public class SpinResult
    {
        public int freeSpinModeId { get; set; }
        public List<int> restoredIconsIndexes { get; set; }
        public List<ProgressiveState> progressiveStates { get; set; }
        public List<CollapsedIcon> previousCollapsedIcons { get; set; }
        public string scatterType { get; set; }
        public bool scatter { get; set; }
        public bool nextSpinWillBeGift { get; set; }
        public int totalFreeSpins { get; set; }
        public int bonusChoosenRoom { get; set; }
        public int freeSpins { get; set; }
        public List<WinLineResult> winLines { get; set; }
        public int linesCount { get; set; }
        public bool randomFreeSpins { get; set; }
        public bool bonus { get; set; }
        public bool randomWilds { get; set; }
        public double freeSpinsAmount { get; set; }

        public int minigameId { get; set; }

        public double minigamePoolSize { get; set; }

        //FreeSpinModeState
        public int increasingFreeSpinMultiplier { get; set; }

        //RandomEvents
        public long randomEventMultiplier { get; set; }

        //surprise
        public int surpriseType { get; set; }

        public GameFeature bet { get; set; }
        public List<FeatureMessage> features { get; set; }
        public GameFeature betMultiplier { get; set; }

        // extra icons
        public List<List<int>> extraIconsStatus { get; set; }

        public List<List<int>> viewReels { get; set; }
        public long giftFreeSpins { get; set; }
        public long winAmount { get; set; }
        public long collapsingWinAmount { get; set; }
        public long initialFsWinAmount { get; set; }
        public int newFreeSpinsCount { get; set; }
        public int freeSpinsDuringGiftFreeSpinsCount { get; set; }
        public double freeSpinsMultiplier { get; set; }
        /// <summary>
        /// Typed object, so it holds whatever value the deserializer produces for this field.
        /// </summary>
        public object lastScatterChoose { get; set; }
        public BonusLobbyInfo bonusLobbyInfo { get; set; }
        public WildIconInfo wildIconInfo { get; set; }
        public int regularSpinsMultiplier { get; set; }
        public bool collapsing { get; set; }
        public int reSpinCount { get; set; }
        /// <summary>
        /// Declared as the interface, so it can hold both SuperStackWithMultiplier and
        /// SuperStackWithoutMultiplier instances.
        /// </summary>
        public List<ISuperStack> superStacks { get; set; }
        public bool proceedEvaluation { get; set; }
        public List<int> activeGameZones { get; set; }
        public long freeSpinsMinimalWin { get; set; }
    }
}
