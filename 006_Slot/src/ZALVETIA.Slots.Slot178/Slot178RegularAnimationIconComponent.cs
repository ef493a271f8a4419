/*
 * Keeps mighty-cash icons animated on an overlay as each regular-engine reel stops, and clears the
 * overlay when a new request starts. Initialize finds the regular reel engine and hooks its
 * reel-stop event. It also creates an overlay node with the same parent, draw order and position
 * as the anim engine's icon holder. On each reel stop, StickIconsAnimations copies the matching
 * icons from the response's sub-view reel onto the overlay, sets their pot idle state from the
 * denomination, and plays the landing sound. The two state-machine handlers wired in Subscribe
 * both clear the overlay.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot178.Denomination;
using TelmeRia.Slot.Slot.Slot137;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot178
{
    class Slot178RegularAnimationIconComponent : MultiEngineStickyIconComponent
    {
        private readonly IActivityReSpinDetector _reSpinDetector;
        protected readonly Slot178DenominationPanelComponent _denominationPanel;
        private readonly Slot178SoundComponent _soundComponent;
        private readonly int _animEngineIndex;
        
        private IReelsIconsObject _animStickyIconsScenes;
        private IRespinsStateMachine<SpinResponse> _stateMachine;
        private ReelEngine _regularReelEngine;
        private MultiEngineResponseHolder _responseHolder;
        
        public Slot178RegularAnimationIconComponent(IActivityReSpinDetector reSpinDetector, Slot178DenominationPanelComponent denominationPanel, Slot178SoundComponent soundComponent, int animEngineIndex, params int[] staticEngineIndexes) :
            base(staticEngineIndexes)
        {
            _reSpinDetector = reSpinDetector;
            _denominationPanel = denominationPanel;
            _soundComponent = soundComponent;
            _animEngineIndex = animEngineIndex;
        }

        /// <summary>
        /// The respins state machine is stored as well as returned. Subscribe uses the stored
        /// _stateMachine, so it depends on this method having run first.
        /// </summary>
        protected override IGameStateMachine<SpinResponse> GetStateMachineInternal() => _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();

        public override void Initialize()
        {
            base.Initialize();
            
            var scene = MachineEnvironment.SlotScene;
            
            var engines = MultiEnviroment.MultiReelEngines.ReelEngines;
            _regularReelEngine = engines[Slot178Constants.RegularEngineIndex];
            // This handler is attached in Initialize rather than Subscribe, and Unsubscribe
            // detaches it.
            engines[Slot178Constants.RegularEngineIndex].ReelStoped += OnRegularReelStopped;
            
            _responseHolder = MultiEnviroment.MultiResponseHolder;
            
            var animIconsName = MultiEnviroment.MultiSlotParams.Params[0].ResourceConvention.IconsHolderName;
            
            // The holder name is a format string. Filling it with the anim engine index finds that
            // engine's icon holder in the scene.
            var animEngineIcons = scene.BfSearch<AbstractNode>(string.Format(animIconsName, _animEngineIndex));
            _animStickyIconsScenes = new IconsNode(MachineEnvironment.Game);
            
            ((ContainerNode) animEngineIcons.Parent).AddChild(_animStickyIconsScenes.Node);
            _animStickyIconsScenes.Node.DrawOrder = animEngineIcons.DrawOrder;
            _animStickyIconsScenes.Node.TransformModel.Position = animEngineIcons.TransformModel.Position;
        }

        public override void Subscribe()
        {
            base.Subscribe();
        
            _stateMachine.MakeRequest.Entering += OnMakeRequest;
            _stateMachine.MakeRequestToStopBeginRespins.Finished += OnMakeRequestToStopBeginRespinsFinished;
        }

        public override void Unsubscribe()
        {
            // The null checks let Unsubscribe run even if Initialize or the state-machine lookup
            // never ran.
            if (_stateMachine != null)
            {
                _stateMachine.MakeRequest.Entering -= OnMakeRequest;
                _stateMachine.MakeRequestToStopBeginRespins.Finished -= OnMakeRequestToStopBeginRespinsFinished;
            }
            
            if (_regularReelEngine != null)
            {
                _regularReelEngine.ReelStoped -= OnRegularReelStopped;
            }

            base.Unsubscribe();
        }
        
        private void OnRegularReelStopped(int reelIndex)
        {
            // Always reads sub-view engine 0 and matches against the mighty-cash ids.
            StickIconsAnimations(_regularReelEngine, 0, _animStickyIconsScenes, reelIndex, Slot178Constants.MightyCashIds);
        }

        protected void StickIconsAnimations(ReelEngine engine, int engineIndex, IReelsIconsObject iconScene, int reelIndex, IList<int> icons)
        {
            // During respins, only the first respin sticks icons. Outside respins, the method
            // always continues.
            if (_reSpinDetector.IsActive(null, CurrentResponse, PreviousResponse) && !_reSpinDetector.IsFirstReSpin(CurrentResponse, PreviousResponse))
            {
                return;
            }
            
            // Example: a last denomination of 2 gives numPot 4 and the state pot_4_idle. Only
            // denominations 0 to 2 produce one of the three pot states the icon model adds.
            var numPot = 6 - _denominationPanel.LastDenomination;
            var animState = $"{"pot_"}{numPot}{"_"}{"idle"}";

            // One column of ids taken from the response for this reel. The loop index also serves
            // as the row when positioning the icon.
            var reel = _responseHolder.SubViewReels[engineIndex][reelIndex];
            var playSound = false;
            for(int iconIndex = 0; iconIndex < reel.Count; ++iconIndex)
            {
                var iconId = reel[iconIndex];
                if (icons.Contains(iconId))
                {
                    playSound = true;
                    
                    // The icon's first child is cast to ControlNode, so the icon must have an
                    // animation control as child 0.
                    var icon = engine.IconModel.Icon(iconId, true);
                    
                    iconScene.DrawableIcons.Add(new IconsInfo
                    {
                        Icon = icon,
                        Id = 42,
                        Position = PositionInReels(engine, reelIndex, iconIndex)
                    });

                    var anim = (ControlNode) icon.Children[0];
                    if (!anim.IsInState(animState))
                    {
                        anim.PostStateMachineEvent(animState);
                    }
                }
            }

            // The sound plays at most once per reel stop, however many matching icons landed.
            if (playSound)
            {
                _soundComponent.PlaySound(Slot178SoundType.MightyCashLanding);
            }
        }
        
        private void OnMakeRequest()
        {
            UnStickIconsFrames();
        }

        private void OnMakeRequestToStopBeginRespinsFinished()
        {
            UnStickIconsFrames();
        }

        private Vector2D PositionInReels(ReelEngine engine, int reelIndex, int lineIndex)
        {
            // Position inside the overlay, measured in symbol cells. Example: reel 2, row 3 with
            // 100x120 symbols gives (200, 360).
            return new Vector2D(engine.ReelConfig.SymbolSize.X * reelIndex, engine.ReelConfig.SymbolSize.Y * lineIndex);
        }

        public virtual void UnStickIconsFrames()
        {
            // Removes every stuck icon from the overlay. It is virtual so subclasses can add their
            // own cleanup.
            _animStickyIconsScenes.DrawableIcons.Clear();
        }
    }
}
