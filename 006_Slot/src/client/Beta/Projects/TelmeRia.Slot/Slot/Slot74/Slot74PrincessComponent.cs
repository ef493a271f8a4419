/*
 * Handles the princess overlay animation and the free-spins background sound. After game init the
 * fs_bg node is looked up, and at each request a princess still on screen is sent back to its
 * default state. RunPrincessAnimation loads the princess object, places it one symbol to the right
 * of the icon renderer, and removes it when its play state exits. IsBigPrincessIconNeed checks
 * whether each view list at indexes 1 to 3 holds a princess icon. The sound getter moves the first
 * sound found under fs_bg into the game scene the first time it finds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Components.Audio.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot74
{
    public class Slot74PrincessComponent : SlotComponent
    {
        /// <summary>
        /// Fixed value returned by PrincessAnimationDuration; it is not read from the loaded
        /// animation.
        /// </summary>
        private const float PRINCESS_ANIMATION_DURATION = 3417;
        private const int MAX_PRINCESS_ITEMS_COUNT = 3;

        /// <summary>
        /// Icon ids that IsBigPrincessIconNeed counts as princess icons.
        /// </summary>
        private readonly List<int> _princessIconsIds;
        private readonly IReelEngine _reelEngine;
        private readonly IReelsIconsObject _iconRendererObject;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse> _stateMachine;
        private readonly SlotStateListenerComponent _stateListener;
        private IResourceFactory _resourceFactory;

        private ControlNode _princess;
        private AbstractNode _freeSpinsBg;
        private SoundPlayerNode _freeSpinsBgSound;

        public bool IsReSpin => SpinResult.reSpinCount > 0;
        /// <summary>
        /// Looked up by id on first access and cached; while the node is missing it stays null and
        /// the lookup is retried on the next access.
        /// </summary>
        private AbstractNode FreeSpinsBg => _freeSpinsBg ?? (_freeSpinsBg = _slotSceneProvider.GameScene.FindById<AbstractNode>("fs_bg"));

        public SoundPlayerNode FreeSpinsBgSound
        {
            get
            {
                // The field is set before ExtractFreeSpinsBgSound runs, so that method's own reads
                // of this property get the cached node instead of searching again.
                if (_freeSpinsBgSound == null && FreeSpinsBg != null)
                {
                    _freeSpinsBgSound = FreeSpinsBg.FindByType<SoundPlayerNode>().FirstOrDefault();
                    if (_freeSpinsBgSound != null)
                    {
                        ExtractFreeSpinsBgSound();
                    }
                }

                return _freeSpinsBgSound;
            }
        }

        public Slot74PrincessComponent(
            IReelEngine reelEngine,
            IReelsIconsObject iconRendererObject,
            ISlotSceneProvider slotSceneProvider,
            TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse> stateMachine,
            SlotStateListenerComponent stateListener)
        {
            _reelEngine = reelEngine;
            _iconRendererObject = iconRendererObject;
            _slotSceneProvider = slotSceneProvider;
            _stateMachine = stateMachine;
            _stateListener = stateListener;
            _princessIconsIds = new List<int>
            {
                12,
                2
            };
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _resourceFactory = context.ResourceFactory;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stateMachine.GetInitGame().Exited += SlotStarted;
            _stateMachine.GetMakeRequest().Entering += OnSpin;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetMakeRequest().Entering -= OnSpin;
            _stateMachine.GetInitGame().Exited -= SlotStarted;
            base.Unsubscribe();
        }

        private void SlotStarted()
        {
            // Looks the node up eagerly at game start; the FreeSpinsBg property does the same
            // lookup lazily.
            if (_freeSpinsBg == null)
            {
                _freeSpinsBg = _slotSceneProvider.GameScene.FindById<AbstractNode>("fs_bg");
            }
        }

        public void StopReSpinSound()
        {
            // Leaves the sound playing during auto spins and free spins.
            if (FreeSpinsBgSound != null && !_stateListener.IsAutoSpins && !_stateListener.IsFreeSpins)
            {
                FreeSpinsBgSound.Stop();
            }
        }

        private void OnSpin()
        {
            // A princess still shown when a new spin starts is sent to its default state.
            if (_princess != null)
            {
                _princess.PostStateMachineEventAsync("default");
            }
        }

        public void RunPrincessAnimation()
        {
            // A new object is loaded on every call and replaces the _princess reference; nothing
            // is added if the loaded node is not a ControlNode.
            _princess = _resourceFactory.Load<AbstractNode>("slot/princess.object") as ControlNode;
            if (_princess == null)
            {
                return;
            }

            _slotSceneProvider.GameScene.AddChild(_princess);

            // The position is the icon renderer's world position moved right by one symbol width
            // times the slot scene's X scale, then converted to game-scene local coordinates. For
            // example, a symbol 200 wide at scale 0.5 moves it by 100.
            _princess.TransformModel.Position = _slotSceneProvider.GameScene
                .CalculateWorldToLocal(_iconRendererObject.Node.TransformModel.WorldTransform.Position +
                                       new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * _slotSceneProvider.SlotScene.TransformModel.Scale.X, 0));
            _princess.TransformModel.Scale = new Vector2D(_slotSceneProvider.SlotScene.TransformModel.Scale.X,
                _slotSceneProvider.SlotScene.TransformModel.Scale.Y);
            var anim = _princess.StateMachine.FindStateById("play");

            _princess.DrawOrder = int.MaxValue;

            // Declared first so the lambda can refer to itself and unsubscribe, which makes the
            // cleanup run once per animation.
            Action exitAction = null;
            exitAction = () =>
            {
                anim.Exited -= exitAction;
                _princess.PostStateMachineEventAsync("default");
                _slotSceneProvider.GameScene.RemoveChild(_princess, ComponentRemoveMode.ParentNull);
                // Clearing the field makes a later OnSpin do nothing.
                _princess = null;
            };

            anim.Exited += exitAction;
            // The exit handler is attached before the play event is posted.
            _princess.PostStateMachineEventAsync("play");
        }

        public float PrincessAnimationDuration()
        {
            return PRINCESS_ANIMATION_DURATION;
        }

        /// <summary>
        /// Counts how many of the inner lists at indexes 1 to 3 contain a princess id, stopping at
        /// the first match in each list. The result is true only when all three do. Lists [5,12,7],
        /// [2,4,4] and [9,12,12] give a count of 3 and true; if any one lacks both 12 and 2, the
        /// result is false. viewReels needs at least four entries.
        /// </summary>
        public bool IsBigPrincessIconNeed(List<List<int>> viewReels)
        {
            var princessIconsCount = 0;
            for (var i = 1; i < 4; i++)
            {
                for (var j = 0; j < viewReels[i].Count; j++)
                {
                    if (_princessIconsIds.Contains(viewReels[i][j]))
                    {
                        princessIconsCount++;
                        break;
                    }
                }
            }

            return princessIconsCount == MAX_PRINCESS_ITEMS_COUNT;
        }

        /// <summary>
        /// Called only from the FreeSpinsBgSound getter, right after the sound is first found; it
        /// stops the sound and moves it under the game scene.
        /// </summary>
        private void ExtractFreeSpinsBgSound()
        {
            if (FreeSpinsBgSound == null)
            {
                return;
            }

            FreeSpinsBgSound.Stop();
            (FreeSpinsBgSound.Parent as ContainerNode)?.RemoveChild(FreeSpinsBgSound, ComponentRemoveMode.ParentNull);
            _slotSceneProvider.GameScene.AddChild(FreeSpinsBgSound);
        }
    }
}
