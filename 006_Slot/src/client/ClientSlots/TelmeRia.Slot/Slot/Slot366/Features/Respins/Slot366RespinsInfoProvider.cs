/*
 * Resolves which respin mode is active by reading the mode name from the latest spin response, or
 * from the start-game response when no spin has supplied one. It then looks that name up in a
 * fixed table that maps each mode to an engine mode and a double-grid flag.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins
{
    public class Slot366RespinsInfoProvider : ISlot366RespinsInfoProvider
    {
        private readonly IResponseProvider<Slot366MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot366MaasStartGameModel> _startGameResponseProvider;

        public List<Slot366RespinData> RespinModes { get; set; } = new List<Slot366RespinData>
        {
            new Slot366RespinData { Id = 1, Mode = "BLUE", EngineMode = 2, IsDoubleGridMode = false },
            new Slot366RespinData { Id = 2, Mode = "GREEN", EngineMode = 2, IsDoubleGridMode = false },
            new Slot366RespinData { Id = 3, Mode = "RED", EngineMode = 3, IsDoubleGridMode = true },
            new Slot366RespinData { Id = 4, Mode = "BLUE_GREEN", EngineMode = 2, IsDoubleGridMode = false },
            new Slot366RespinData { Id = 5, Mode = "BLUE_RED", EngineMode = 3, IsDoubleGridMode = true },
            new Slot366RespinData { Id = 6, Mode = "RED_GREEN", EngineMode = 3, IsDoubleGridMode = true },
            new Slot366RespinData { Id = 7, Mode = "BLUE_GREEN_RED", EngineMode = 3, IsDoubleGridMode = true }
        };

        public Slot366RespinsInfoProvider(
            IResponseProvider<Slot366MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot366MaasStartGameModel> startGameResponseProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }
 
        public Slot366RespinData GetCurrentMode()
        {
            // The spin response wins whenever it carries a mode name. The start-game value is used
            // when there is no spin response, no ReSpin block, or a null ReSpinMode.
            var reSpinsMode = _spinResponseProvider.Current?.ReSpin?.ReSpinMode ?? _startGameResponseProvider.Current.ReSpin.ReSpinMode;
            // Matching is exact and case-sensitive. For example, "RED_GREEN" yields Id 6 with
            // EngineMode 3 and IsDoubleGridMode true. An unknown name returns null.
            return RespinModes.FirstOrDefault(x => x.Mode == reSpinsMode);
        }
    }
}
