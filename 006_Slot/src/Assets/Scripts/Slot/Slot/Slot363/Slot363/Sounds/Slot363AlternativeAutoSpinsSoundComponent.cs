/*
 * Extends the auto-spin and free-spin sound handling with separate background sounds for the
 * golden and rainbow free-spin modes. Mode ids below GoldenFsModeId fall through to the base
 * sounds. Id GoldenFsModeId restarts the golden node, and any higher id restarts the rainbow node.
 * The nodes are found by name in the sounds scene during Initialize. The extra ScatterToFreeSpin
 * handler runs the base free-spin start for the current response when the previous response was in
 * the rainbow bonus mode.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot363.Sounds
{
    internal class Slot363AlternativeAutoSpinsSoundComponent : AlternativeAutoSpinsSoundComponent
    {
        private const int GoldenFsModeId = 7;
        
        private readonly string _goldenFsSoundName;
        private readonly string _rainbowFsSoundName;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot363Config _config;
        
        private ControlNode _goldenFsSoundNode;
        private ControlNode _rainbowFsSoundNode;
        
        public Slot363AlternativeAutoSpinsSoundComponent(
            SlotStateListenerComponent stateListener,
            string freeSpinSoundName,
            string autoSpinSoundName,
            string goldenFsSoundName,
            string rainbowFsSoundName,
            IResponseProvider<SpinResponse> responseProvider,
            Slot363Config config) 
            : base(stateListener, freeSpinSoundName, autoSpinSoundName)
        {
            _goldenFsSoundName = goldenFsSoundName;
            _rainbowFsSoundName = rainbowFsSoundName;
            _responseProvider = responseProvider;
            _config = config;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            
            GameStateMachine.ScatterToFreeSpin.Finished += ScatterToFreeSpinOnFinished;
        }
        
        public override void Unsubscribe()
        {
            GameStateMachine.ScatterToFreeSpin.Finished -= ScatterToFreeSpinOnFinished;
            
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();
            
            InitSounds();
        }

        public override void StartFreeSpinsSound(int freeSpinModeId)
        {
            // Ids of GoldenFsModeId or above start no base free-spin sound here. For example, mode
            // 3 reaches the base call and mode 7 returns.
            if(freeSpinModeId >= GoldenFsModeId)return;
            
            base.StartFreeSpinsSound();
        }

        protected override void OnStartFreeSpins(SpinResponse spinResponse)
        {
            // The auto-spin sound is stopped for every mode before the choice between the base
            // handling and a special sound.
            StopAutoSpinSound();
            
            if (spinResponse.freeSpinModeId < GoldenFsModeId)
            {
                base.OnStartFreeSpins(spinResponse);
                return;
            }
            
            PlaySpecialSound(spinResponse.freeSpinModeId);
        }

        protected override void StopFreeSpinsBgSound()
        {
            base.StopFreeSpinsBgSound();
            
            // Both special nodes are told to stop as well. The null checks cover a name not found
            // in the sounds scene or a call before Initialize.
            _goldenFsSoundNode?.PostStateMachineEvent(_stopSoundState);
            _rainbowFsSoundNode?.PostStateMachineEvent(_stopSoundState);
        }

        /// <summary>
        /// Acts only when the previous response's mode equals RainbowBonusModeId. A null Previous
        /// makes the comparison false, so nothing happens.
        /// </summary>
        private void ScatterToFreeSpinOnFinished()
        {
            // this is needed since base class is subscribed to same transition and it is invoked before this method and
            // the condition is checked before(only golden & regular fs)
            if (_responseProvider.Previous?.freeSpinModeId == _config.RainbowBonusModeId)
            {
                // Calls the base handler directly, bypassing this class's override, so no
                // auto-spin stop and no golden or rainbow sound choice happens on this path.
                base.OnStartFreeSpins(_responseProvider.Current);    
            }
        }
        
        private void PlaySpecialSound(int freeSpinModeId)
        {
            if (freeSpinModeId == GoldenFsModeId)
            {
                // Stop is posted before play so a sound that is already running restarts.
                _goldenFsSoundNode?.PostStateMachineEvent(_stopSoundState);
                _goldenFsSoundNode?.PostStateMachineEvent(_playSoundState);
            }
            else
            {
                _rainbowFsSoundNode?.PostStateMachineEvent(_stopSoundState);
                _rainbowFsSoundNode?.PostStateMachineEvent(_playSoundState);
            }
        }
        
        private void InitSounds()
        {
            _goldenFsSoundNode = MachineEnvironment.SoundsScene.BfSearch<ControlNode>(_goldenFsSoundName);
            _rainbowFsSoundNode = MachineEnvironment.SoundsScene.BfSearch<ControlNode>(_rainbowFsSoundName);
        }
    }
}
