/*
 * Chooses which background state the slot shows for regular play, free spins and respins, and dims
 * or restores the jackpot panel to match. The regular and free-spin backgrounds set the jackpot_bg
 * node to default or dim before the base switch. Respins use the base respin background only in
 * the regular respin mode and post the jp state otherwise. The component listens for
 * ChangeBackgroundEvent on the event aggregator to return to the regular background. Initialize
 * must run before ShowRegularBackground or ShowFreeSpinBackground, because it looks up the panel
 * they use.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot349.Background
{
    public class Slot349CustomBackgroundComponent : CustomBackgroundComponent, IListener<Slot349Events.ChangeBackgroundEvent>
    {
        private const string JackpotRespinsBackgroundId = "jp";
        private const string JackpotBg = "jackpot_bg";
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot349Config _config;
        private ControlNode _jackpotPanel;

        public Slot349CustomBackgroundComponent(
            IResponseProvider<SpinResponse> responseProvider,
            Slot349Config config,
            string backgroundId = "background",
            string regularBackground = "default",
            string freeSpinBackground = "fs", 
            string respinBackground = "respin"
            ) 
            : base(backgroundId, regularBackground, freeSpinBackground, respinBackground)
        {
            _responseProvider = responseProvider;
            _config = config;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();

            if (GameStateMachine is IRespinsStateMachine<SpinResponse> slotStateMachine)
            {
                // Removes ChangeBackground from the EndOfRespins state's ParamedEntered after
                // base.Subscribe, so entering that state does not switch the background through
                // it; Handle restores the regular background on ChangeBackgroundEvent.
                slotStateMachine.EndOfRespins.ParamedEntered -= ChangeBackground;
            }

            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Initialize()
        {
            base.Initialize();
            _jackpotPanel = MachineEnvironment.SlotScene.BfSearch<ControlNode>(JackpotBg);
        }
        
        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(Slot349Events.ChangeBackgroundEvent message)
        {
            ShowRegularBackground();
        }

        protected override void ShowRegularBackground()
        {
            SetJackpotPanelState(true);
            base.ShowRegularBackground();
        }
        

        protected override void ShowFreeSpinBackground()
        {
            SetJackpotPanelState(false);
            base.ShowFreeSpinBackground();
        }

        protected override void ShowRespinBackground()
        {
            // With default params, mode 1 shows the base respin background, while modes 2 and 3
            // (JackpotReSpinModeId and DoubleJackpotReSpinModeId) post jp; the jackpot panel state
            // is left unchanged here.
            if (_responseProvider.Current.ReSpinModeId == _config.ParamsConfig.RegularReSpinModeId)
            {
                base.ShowRespinBackground();
                return;
            }
            _background.PostStateMachineEvent(JackpotRespinsBackgroundId);
        }
        
        
        private void SetJackpotPanelState(bool enable)
        {
            var backgroundId = enable ? "default" : "dim";
            _jackpotPanel.PostStateMachineEvent(backgroundId);
        }
    }
}
