/*
 * Builds one jackpot display item per configured progressive id and refreshes or animates them.
 * Initialize must run before Update or ShowWinAsync, because it creates the item dictionary. Each
 * item's multiplier comes from the start-game progressive state for its id.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.SlotCommon;
using Monosyne.Scene;

namespace TelmeRia.Slot.Slot.Slot263.Jackpot
{
    internal class Slot263JackpotController : ISlot263JackpotController
    {
        private readonly ISlotSceneProvider _scene;
        private readonly IBetManagerProvider _betProvider;
        private readonly IStartGameResponseProvider _startGame;
        private readonly ISlot263JackpotConfig _config;
        private string JackpotPanelId => "jackpot_panel";

        private ControlNode _panel;
        private Dictionary<int, Slot263JackpotItem> _jackpotItems;

        public Slot263JackpotController(ISlotSceneProvider scene, IStartGameResponseProvider startGame, ISlot263JackpotConfig config, IBetManagerProvider betProvider)
        {
            _scene = scene;
            _config = config;
            _betProvider = betProvider;
            _startGame = startGame;
        }

        public void Initialize()
        {
            _panel = _scene.SlotScene.FindById<ControlNode>(JackpotPanelId);
            var progressiveStates = _startGame.Response.SpinResponse.GetProgressiveStates();
            _jackpotItems = new Dictionary<int, Slot263JackpotItem>();

            // Items are keyed by their position in JackpotProgressiveIds, not by the progressive
            // id. Position 0 also selects scene node jackpot_item_0.
            for (var i = 0; i < _config.JackpotProgressiveIds.Count; i++)
            {
                var id = _config.JackpotProgressiveIds[i];
                // Looks up the progressive state by the configured id; that id must exist in the
                // start-game response.
                var multiplier = progressiveStates[id].GetTotalBetMultiplier();
                var jackpotItem = new Slot263JackpotItem(i, _panel, multiplier, _betProvider.BetManager);
                _jackpotItems.Add(i, jackpotItem);
            }

            // Fills in the values at once, so the panel shows amounts before any bet change.
            Update();
        }
        
        public void Update()
        {
            foreach (var jackpot in _jackpotItems.Values)
            {
                jackpot.Update();
            }
        }

        /// <summary>
        /// The id here is the position key used in Initialize.
        /// </summary>
        public Task ShowWinAsync(int jackpotId)
        {
            return _jackpotItems[jackpotId].ShowAnimAsync();
        }
    }
}
