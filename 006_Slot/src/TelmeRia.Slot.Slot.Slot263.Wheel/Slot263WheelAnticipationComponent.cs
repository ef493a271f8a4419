/*
 * Highlights the lucky_reel scene node while the reels stop. Initialize finds the node and
 * subscribes to the engine's ReelStoped and SlotsStoped events, and Deinitialize unsubscribes, so
 * the node is set before any handler runs. When reel 2 stops, with the scatter-wild icon visible
 * on both reels 1 and 2 of the current view and not during free spins, the node is shown. It
 * returns to default when reel 3 stops or when all reels stop.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot263.Wheel
{
    public class Slot263WheelAnticipationComponent : SlotComponent
    {
        private const int StartReelId = 1;
        private const int LuckyReelId = 2;
        private const int FinishReelId = 3;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IReelEngine _engine;
        private readonly int _iconId;
        private ControlNode _reel;

        /// <summary>
        /// The spin on which free spins begin counts as not on free spins, so the highlight can
        /// still show there.
        /// </summary>
        private bool IsOnFreeSpins => _response.Current.TotalFreeSpins > 0 && !_response.Current.FreeSpins.IsBegin;

        public Slot263WheelAnticipationComponent(ISlotSceneProvider sceneProvider, IResponseProvider<SpinResponse> response, IReelEngine engine, Slot263Config config)
        {
            _iconId = config.ScatterWildIconId;
            _sceneProvider = sceneProvider;
            _response = response;
            _engine = engine;
        }

        public override void Initialize()
        {
            base.Initialize();
            _reel = _sceneProvider.SlotScene.FindById<ControlNode>("lucky_reel");
            _engine.ReelStoped += OnReelStoped;
            _engine.SlotsStoped += OnSlotsStoped;
        }

        private void OnReelStoped(int reel)
        {
            if (reel == LuckyReelId && IsReelFeatured(StartReelId) && IsReelFeatured(LuckyReelId) && !IsOnFreeSpins)
            {
                _reel.PostStateMachineEvent("show");
            }
            else if (reel == FinishReelId)
            {
                _reel.PostStateMachineEvent("default");
            }
        }

        private bool IsReelFeatured(int reel)
        {
            // Indexes the current view reels by reel number; a reel without the configured icon is
            // not featured.
            return _response.Current.ViewReels[reel].Contains(_iconId);
        }

        private void OnSlotsStoped()
        {
            _reel.PostStateMachineEvent("default");
        }

        public override void Deinitialize()
        {
            _engine.ReelStoped -= OnReelStoped;
            _engine.SlotsStoped -= OnSlotsStoped;
            base.Deinitialize();
        }
    }
}
