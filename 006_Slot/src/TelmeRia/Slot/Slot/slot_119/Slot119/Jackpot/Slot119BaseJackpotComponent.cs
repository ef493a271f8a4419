/*
 * Base component for the jackpot panel. Initialize caches the first reel engine and the shared
 * response holder from the multi-engine environment, finds the jackpot container and darkness node
 * in the slot scene, and binds three panel items to their text nodes and any win-animation nodes
 * present. It subscribes OnGameStart to the init-game state and OnMakeRequest to the request
 * state, both virtual hooks with little or no body here so derived classes can override them. The
 * action activator runs on the game's frame pulse and is stopped in Deinitialize. Helpers give
 * derived classes the win sound and the longest duration of a named icon animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;

using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;

using ReelsEngine;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using Monosyne.Scene;
using BaseJackpotComponent = TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.BaseJackpotComponent;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;

using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot119.Jackpot
{
    class Slot119BaseJackpotComponent : ListenerSlotComponent
    {
        protected Core.ReelEngine _reelEngine;
        protected MultiEngineResponseHolder _responseHolder;

        protected ContainerNode _jackpotHolder;
        protected ControlNode _jackpotDarkness;
        protected ActionActivator _actionActivator;

        /// <summary>
        /// Exactly three items are built up front so Initialize can index them directly; their text
        /// and animation fields are filled there.
        /// </summary>
        protected JackpotPanelItem[] _jackpotItems = Enumerable.Range(0, 3).Select(x => new JackpotPanelItem()).ToArray();

        SoundPlayerNode _winSound;

        protected long _lastTotalBet;

        protected const int CountingTime = 30 * 1000;
        protected const int WinningJackpotCountingTime = 2000;
        protected const int JackpotsCount = 3;

        protected const double DoNotCountUntil = 100;
        protected const double CountingDelta = 1000;


        public override void Initialize()
        {
            base.Initialize();
            _actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            _reelEngine = environment.MultiReelEngines.ReelEngines.First();
            _responseHolder = environment.MultiResponseHolder;

            var scene = MachineEnvironment.SlotScene;
            _jackpotHolder = scene.FindById<ContainerNode>("jackpot");
            _jackpotDarkness = scene.FindById<ControlNode>("jackpot_darkness");

            // Each item gets a fresh list before the loop below appends to it.
            _jackpotItems.ForEach(x => x.WinAnimations = new List<AbstractNode>());

            for (var i = 0; i < JackpotsCount; i++)
            {
                // Items bind to scene names in reverse: i = 0 gets any_jackpot_2, i = 1 gets
                // any_jackpot_1, i = 2 gets any_jackpot_0.
                var itemName = $"any_jackpot_{JackpotsCount - i - 1}";
                _jackpotItems[i].TextComponent = _jackpotHolder.FindById(itemName).FindById<AbstractTextRendererNode>("digital_txt");
                AddWinAnimation(_jackpotHolder, _jackpotItems[i].WinAnimations, itemName + "_win");
                AddWinAnimation(_jackpotHolder, _jackpotItems[i].WinAnimations, itemName + "_win_darkness");
            }

            _winSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("jackpot_win_sound").ExtractSound();

            // OnGameStart removes itself on its first call. MakeRequest stays subscribed until
            // Unsubscribe.
            GameStateMachine.InitGame.ParamedEntered += OnGameStart;
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
        }

        /// <summary>
        /// A missing node is skipped rather than added as null, so an item can end with zero, one
        /// or two animations and callers need no null checks.
        /// </summary>
        void AddWinAnimation(ContainerNode holder, List<AbstractNode> animations, string name)
        {
            var anim = holder.FindById(name);
            
            if (anim != null) 
                animations.Add(anim);
        }

        protected virtual void OnGameStart(Core.ReelNetAPI.SpinResponse current, Core.ReelNetAPI.SpinResponse previous)
        {
            GameStateMachine.InitGame.ParamedEntered -= OnGameStart;
        }

        /// <summary>
        /// Looks up the named animation on the rendered models of icons 28 and 29 and returns the
        /// longer duration in whole milliseconds. An icon without the animation counts as 0, so the
        /// result is 0 when neither has it; durations of 1500 and 2200 give 2200.
        /// </summary>
        protected int GetIconAnimationDuration(string animName)
        {
            var model1 = (ControlNode)MachineEnvironment.IconModel.Icon(28, true, 0);
            var model2 = (ControlNode)MachineEnvironment.IconModel.Icon(29, true, 0);

            var duration1 = model1.Actions.ContainsKey(animName)
                ? (int)model1.GetAnimation(animName).DurationInMilliseconds
                : 0;
            var duration2 = model2.Actions.ContainsKey(animName)
                ? (int)model2.GetAnimation(animName).DurationInMilliseconds
                : 0;

            return Math.Max(duration1, duration2);
        }

        protected virtual void OnMakeRequest(SpinResponse current, SpinResponse previous) { }

        /// <summary>
        /// Stopping first restarts the sound from the start if an earlier play is still running.
        /// Without the sound node this does nothing.
        /// </summary>
        protected void PlayWinSound()
        {
            if (_winSound == null)
                return;

            _winSound.Stop();
            _winSound.Play();
        }

        public override void Deinitialize()
        {
            // The null-conditional call covers Deinitialize running before Initialize created the
            // activator; it is stopped before base teardown.
            _actionActivator?.Stop();
            base.Deinitialize();
        }

        public override void Unsubscribe()
        {
            // Only OnMakeRequest is removed here, because OnGameStart removes itself when InitGame
            // is first entered.
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
            }

            base.Unsubscribe();
        }
    }
}
