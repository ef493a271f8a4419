/*
 * Lets a mini-game run inside the slot scene that is already showing, instead of loading a screen
 * of its own. It also brackets the plugin's lifetime with a pair of event-aggregator messages.
 * Start sends a popup-opened message after the base start has finished. Stop sends a popup-closed
 * message before the base stop runs.
 */
using MinigameEngine.Infrastructure.Messaging;
using MinigameEngine.Core.Messaging;
using TelmeRia.Shared;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.GUI.V3;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Extensions;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using TelmeRia.Shared.Slot.Events;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Minigame.MiniGamePluginV3
{
    public abstract class InGameMiniGamePlugin<TBonusLevelResponse> : MiniGamePluginV3<TBonusLevelResponse>
        where TBonusLevelResponse : BonusLevelResponse
    {
        public InGameMiniGamePlugin(int subGameId, IGameService gameService, MinigameStartParams startParams, SlotsGame game) 
            : base(subGameId, gameService, startParams, game)
        {
        }

        /// <summary>
        /// This is looked up through Utils.FindSlotScreen on every access and is never cached.
        /// </summary>
        protected AbstractNode SlotScene => Utils.FindSlotScreen(Scene);

        /// <summary>
        /// We should show mini-game inside current scene. So we don't need own loading screen.
        /// </summary>
        public override void CreateLoadingScreen()
        {
        }

        public override void Start()
        {
            base.Start();
            // This is sent only after base.Start() returns, so listeners are told after the base
            // start has run.
            EventAggregator.SendMessage<SlotEvents.PopupIsOpened>(null);
        }

        public override void Stop()
        {
            // This is sent before base.Stop(), which mirrors the order in Start so the
            // opened/closed pair encloses the base lifetime.
            EventAggregator.SendMessage<SlotEvents.PopupIsClosed>(null);
            base.Stop();
        }
    }
}
