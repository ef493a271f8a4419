/*
 * Drives the state machines inside the tilemap sounds scene object. Those machines belong to a
 * prize effect node, a prize text node, a coin prize node, four prize__1_n nodes, an npc node, the
 * character node and a VO node that sits under the character. Callers trigger a cue by posting a
 * named event. The hand-written methods build event names from ids or directions, and the long run
 * of one-line methods each fires a single fixed event. The timed methods read a clip's length,
 * fire its event and then wait that long on the game timer, so an awaiting caller resumes when the
 * clip ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using TelmeRia.Slot.Slot.Slot310.Map.Sounds;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Tools.Pools;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.Sounds
{
    [SceneResource("game310/slot/tilemap/sounds.object", AsyncStates.Unloaded)]
    [NotUniquePerMoment(1)]
    public class Slot310MapSoundsUiControl : UiControl
    {
        /// <summary>
        /// These are the event names the nodes accept. The methods below use string literals and
        /// interpolation rather than these constants, so a renamed state has to be changed in both
        /// places.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string FXWin = "FX_win";
            public const string Win = "Win";
            public const string Appear = "Appear";
            public const string Restore = "Restore";
            public const string MoveEastRepeat = "Move_East_Repeat";
            public const string MoveNorthRepeat = "Move_North_Repeat";
            public const string MoveWestRepeat = "Move_West_Repeat";
            public const string Reveal00 = "Reveal_0_0";
            public const string Reveal01 = "Reveal_0_1";
            public const string Reveal1 = "Reveal_1";
            public const string ReactionWin0 = "Reaction_Win_0";
            public const string ReactionWin10 = "Reaction_Win_1_0";
            public const string ReactionWin11 = "Reaction_Win_1_1";
            public const string ReactionLose00 = "Reaction_Lose_0_0";
            public const string ReactionLose01 = "Reaction_Lose_0_1";
            public const string ReactionLose1 = "Reaction_Lose_1";
            public const string ReactionBlank0 = "Reaction_Blank_0";
            public const string ReactionBlank1 = "Reaction_Blank_1";
            public const string ReactionBlank2 = "Reaction_Blank_2";
            public const string Lose0 = "Lose_0";
            public const string Lose2 = "Lose_2";
            public const string LoseOut = "Lose_Out";
            public const string LoseReset = "Lose_Reset";
            public const string Idle0 = "Idle_0";
            public const string Idle1 = "Idle_1";
            public const string Idle2 = "Idle_2";
            public const string Idle3 = "Idle_3";
            public const string Move1 = "Move_1";
            public const string Move2 = "Move_2";
            public const string Move3 = "Move_3";
            public const string Move4 = "Move_4";
            public const string Move5 = "Move_5";
            public const string Move6 = "Move_6";
        }
        
        /// <summary>
        /// Prefix for the Reveal_0_n variants; DigAsync completes it with a random suffix.
        /// </summary>
        private const string Reveal0 = "Reveal_0";
        /// <summary>
        /// Prefix for the Reaction_Win_1_n variants; WinAfterDig completes it with a random suffix.
        /// </summary>
        public const string ReactionWin1 = "Reaction_Win_1";
        
        /// <summary>
        /// Filled by pattern in OnInitialize from the same names as the _prize__1_n fields;
        /// AppearGarbage indexes into this list by prize id.
        /// </summary>
        private IList<ControlNode> _garbagePrizes;
		
		/// <summary>
		/// Each of these node fields is resolved once in InitializeComponents, and each owns the
		/// state machine that its event methods target.
		/// </summary>
		protected ControlNode _prize_effect;

		protected ControlNode _prize_text;

		protected ControlNode _prize_1;

		protected ControlNode _prize__1_0;

		protected ControlNode _prize__1_1;

		protected ControlNode _prize__1_2;

		protected ControlNode _prize__1_3;

		protected ControlNode _npc;

		protected ControlNode _character;

		/// <summary>
		/// Found under _character rather than the scene root, so the VO cues live inside the
		/// character node.
		/// </summary>
		protected ControlNode _vO;

        public Slot310MapSoundsUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The pattern's placeholder is filled with indices starting at 0, so list position n
            // holds the node named prize__1_n.
            _garbagePrizes = _sceneObject.FindAllByPattern<ControlNode>("prize__1_{0}", 0);
        }

        public Task PrizeTextWinAsync(CancellationToken token)
        {
            // The clip length is read before the event fires. The cast drops fractional
            // milliseconds, so a clip of 833.4 ms gives a wait of 833 ms.
            var duration = (int) _prize_text.GetAnimation("Win").DurationInMilliseconds;
            PrizeText_Win();
            // The wait is not tied to the state machine finishing; the task ends after the clip's
            // length or when the token is cancelled.
            return GameTimer.Wait(duration, cancellationToken: token).WithCancellation(token);
        }

        /// <summary>
        /// Same read-fire-wait sequence as PrizeTextWinAsync, timed by the Win clip on the coin
        /// prize node.
        /// </summary>
        public Task PrizeCoinsWinAsync(CancellationToken token)
        {
            var duration = (int) _prize_1.GetAnimation("Win").DurationInMilliseconds;
            Prize1_Win();
            return GameTimer.Wait(duration, cancellationToken: token).WithCancellation(token);
        }

        /// <summary>
        /// Same read-fire-wait sequence, timed by the FX_win clip on the prize effect node.
        /// </summary>
        public Task PrizeEffectAsync(CancellationToken token)
        {
            var duration = (int) _prize_effect.GetAnimation("FX_win").DurationInMilliseconds;
            PrizeEffect_FXWin();
            return GameTimer.Wait(duration, cancellationToken: token).WithCancellation(token);
        }

        /// <summary>
        /// Unlike the timed methods, completion here comes from posting the event itself. An id of
        /// 4 posts Move_4, and States lists Move_1 through Move_6 for the VO node.
        /// </summary>
        public Task PostMoveAsync(int id, CancellationToken token)
        {
            return _vO.PostStateMachineEventAsync($"Move_{id}", token).WithCancellation(token);
        }

        /// <summary>
        /// The direction is inserted as given: "East" posts Move_East_Repeat, and States lists the
        /// East, North and West forms.
        /// </summary>
        public void Move(string direction)
        {
            _character.PostStateMachineEvent($"Move_{direction}_Repeat");
        }

        public void Default()
        {
            _character.PostStateMachineEvent($"default");
        }

        /// <summary>
        /// Idle(2) posts Idle_2; States lists idle ids 0 to 3.
        /// </summary>
        public void Idle(int id)
        {
            _character.PostStateMachineEvent($"Idle_{id}");
        }

        public void Win()
        {
            _character.PostStateMachineEvent($"Reaction_Win_0");
        }

        /// <summary>
        /// The event name is ReactionWin1 joined to the value drawn from RandomUtils.Next(0, 1),
        /// aimed at the Reaction_Win_1_n states.
        /// </summary>
        public void WinAfterDig()
        {
            _character.PostStateMachineEvent($"{ReactionWin1}_{RandomUtils.Next(0, 1)}");
        }

        public void LoseAfterDig()
        {
            _character.PostStateMachineEvent($"Reaction_Lose_1");
        }

        /// <summary>
        /// WinNothing(1) posts Reaction_Blank_1; States lists blank ids 0 to 2.
        /// </summary>
        public void WinNothing(int id)
        {
            _character.PostStateMachineEvent($"Reaction_Blank_{id}");
        }

        /// <summary>
        /// This and LoseReset go through the fixed Character_ wrappers, which call
        /// StateMachine.SendEvent directly instead of PostStateMachineEvent.
        /// </summary>
        public void LoseOut()
        {
            Character_LoseOut();
        }

        public void LoseReset()
        {
            Character_LoseReset();
        }

        /// <summary>
        /// Unlike Move, the direction string is used as the whole event name, with no prefix or
        /// suffix added.
        /// </summary>
        public void OutOfBound(string direction)
        {
            _character.PostStateMachineEvent($"{direction}");
        }

        /// <summary>
        /// Plays the two-part dig: a randomly chosen Reveal_0 variant first, then Reveal_1, each
        /// followed by a wait of its clip length so the steps do not overlap.
        /// </summary>
        public async Task DigAsync(CancellationToken token)
        {
            _character.PostStateMachineEvent($"{Reveal0}_{RandomUtils.Next(0, 1)}");
            // The wait uses the length of Reveal_0_0 whichever variant was posted. It is paced by
            // FramePulse and stops early on cancellation.
            await GameTimer.Wait((int) _character.GetAnimation($"Reveal_0_0").DurationInMilliseconds, FramePulse, token);
            _character.PostStateMachineEvent($"Reveal_1");
            // The method returns only after the Reveal_1 clip length has passed, so awaiting
            // callers resume when the whole dig sequence has ended.
            await GameTimer.Wait((int) _character.GetAnimation($"Reveal_1").DurationInMilliseconds, FramePulse, token);
        }

        /// <summary>
        /// The prizeId must be a valid position in _garbagePrizes; for example, 2 targets
        /// prize__1_2. An id outside the found nodes is not checked here.
        /// </summary>
        public void AppearGarbage(int prizeId)
        {
            _garbagePrizes[prizeId].PostStateMachineEvent("Appear");
        }

        /// <summary>
        /// Each of these wrappers sends one fixed event straight to its node's state machine and
        /// returns at once, with nothing to await.
        /// </summary>
        public void PrizeEffect_Default() => _prize_effect.StateMachine.SendEvent("default");
        public void PrizeEffect_FXWin() => _prize_effect.StateMachine.SendEvent("FX_win");
        public void PrizeText_Default() => _prize_text.StateMachine.SendEvent("default");
        public void PrizeText_Win() => _prize_text.StateMachine.SendEvent("Win");
        public void Prize1_Default() => _prize_1.StateMachine.SendEvent("default");
        public void Prize1_Win() => _prize_1.StateMachine.SendEvent("Win");
        public void Prize10_Default() => _prize__1_0.StateMachine.SendEvent("default");
        public void Prize10_Appear() => _prize__1_0.StateMachine.SendEvent("Appear");
        public void Prize11_Default() => _prize__1_1.StateMachine.SendEvent("default");
        public void Prize11_Appear() => _prize__1_1.StateMachine.SendEvent("Appear");
        public void Prize12_Default() => _prize__1_2.StateMachine.SendEvent("default");
        public void Prize12_Appear() => _prize__1_2.StateMachine.SendEvent("Appear");
        public void Prize13_Default() => _prize__1_3.StateMachine.SendEvent("default");
        public void Prize13_Appear() => _prize__1_3.StateMachine.SendEvent("Appear");
        public void Npc_Default() => _npc.StateMachine.SendEvent("default");
        public void Npc_Restore() => _npc.StateMachine.SendEvent("Restore");
        public void Character_Default() => _character.StateMachine.SendEvent("default");
        public void Character_MoveEastRepeat() => _character.StateMachine.SendEvent("Move_East_Repeat");
        public void Character_MoveNorthRepeat() => _character.StateMachine.SendEvent("Move_North_Repeat");
        public void Character_MoveWestRepeat() => _character.StateMachine.SendEvent("Move_West_Repeat");
        public void Character_Reveal00() => _character.StateMachine.SendEvent("Reveal_0_0");
        public void Character_Reveal01() => _character.StateMachine.SendEvent("Reveal_0_1");
        public void Character_Reveal1() => _character.StateMachine.SendEvent("Reveal_1");
        public void Character_ReactionWin0() => _character.StateMachine.SendEvent("Reaction_Win_0");
        public void Character_ReactionWin10() => _character.StateMachine.SendEvent("Reaction_Win_1_0");
        public void Character_ReactionWin11() => _character.StateMachine.SendEvent("Reaction_Win_1_1");
        public void Character_ReactionLose00() => _character.StateMachine.SendEvent("Reaction_Lose_0_0");
        public void Character_ReactionLose01() => _character.StateMachine.SendEvent("Reaction_Lose_0_1");
        public void Character_ReactionLose1() => _character.StateMachine.SendEvent("Reaction_Lose_1");
        public void Character_ReactionBlank0() => _character.StateMachine.SendEvent("Reaction_Blank_0");
        public void Character_ReactionBlank1() => _character.StateMachine.SendEvent("Reaction_Blank_1");
        public void Character_ReactionBlank2() => _character.StateMachine.SendEvent("Reaction_Blank_2");
        public void Character_Lose0() => _character.StateMachine.SendEvent("Lose_0");
        public void Character_Lose2() => _character.StateMachine.SendEvent("Lose_2");
        public void Character_LoseOut() => _character.StateMachine.SendEvent("Lose_Out");
        public void Character_LoseReset() => _character.StateMachine.SendEvent("Lose_Reset");
        public void Character_Idle0() => _character.StateMachine.SendEvent("Idle_0");
        public void Character_Idle1() => _character.StateMachine.SendEvent("Idle_1");
        public void Character_Idle2() => _character.StateMachine.SendEvent("Idle_2");
        public void Character_Idle3() => _character.StateMachine.SendEvent("Idle_3");
        public void VO_Default() => _vO.StateMachine.SendEvent("default");
        public void VO_Move1() => _vO.StateMachine.SendEvent("Move_1");
        public void VO_Move2() => _vO.StateMachine.SendEvent("Move_2");
        public void VO_Move3() => _vO.StateMachine.SendEvent("Move_3");
        public void VO_Move4() => _vO.StateMachine.SendEvent("Move_4");
        public void VO_Move5() => _vO.StateMachine.SendEvent("Move_5");
        public void VO_Move6() => _vO.StateMachine.SendEvent("Move_6");
        /// <summary>
        /// These are the awaitable counterparts. Each posts one fixed event through
        /// PostStateMachineEventAsync with the caller's token, and the token defaults to none.
        /// </summary>
        public Task PrizeEffect_FXWin_Async(CancellationToken token = default) => _prize_effect.PostStateMachineEventAsync("FX_win", token);
        public Task PrizeText_Win_Async(CancellationToken token = default) => _prize_text.PostStateMachineEventAsync("Win", token);
        public Task Prize1_Win_Async(CancellationToken token = default) => _prize_1.PostStateMachineEventAsync("Win", token);
        public Task Prize10_Appear_Async(CancellationToken token = default) => _prize__1_0.PostStateMachineEventAsync("Appear", token);
        public Task Prize11_Appear_Async(CancellationToken token = default) => _prize__1_1.PostStateMachineEventAsync("Appear", token);
        public Task Prize12_Appear_Async(CancellationToken token = default) => _prize__1_2.PostStateMachineEventAsync("Appear", token);
        public Task Prize13_Appear_Async(CancellationToken token = default) => _prize__1_3.PostStateMachineEventAsync("Appear", token);
        public Task Npc_Restore_Async(CancellationToken token = default) => _npc.PostStateMachineEventAsync("Restore", token);
        public Task Character_Reveal00_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reveal_0_0", token);
        public Task Character_Reveal01_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reveal_0_1", token);
        public Task Character_Reveal1_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reveal_1", token);
        public Task Character_ReactionWin0_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reaction_Win_0", token);
        public Task Character_ReactionWin10_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reaction_Win_1_0", token);
        public Task Character_ReactionWin11_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reaction_Win_1_1", token);
        public Task Character_ReactionLose00_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reaction_Lose_0_0", token);
        public Task Character_ReactionLose01_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reaction_Lose_0_1", token);
        public Task Character_ReactionLose1_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reaction_Lose_1", token);
        public Task Character_ReactionBlank0_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reaction_Blank_0", token);
        public Task Character_ReactionBlank1_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reaction_Blank_1", token);
        public Task Character_ReactionBlank2_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Reaction_Blank_2", token);
        public Task Character_Lose0_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Lose_0", token);
        public Task Character_Lose2_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Lose_2", token);
        public Task Character_LoseOut_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Lose_Out", token);
        public Task Character_LoseReset_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Lose_Reset", token);
        public Task Character_Idle0_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Idle_0", token);
        public Task Character_Idle1_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Idle_1", token);
        public Task Character_Idle2_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Idle_2", token);
        public Task Character_Idle3_Async(CancellationToken token = default) => _character.PostStateMachineEventAsync("Idle_3", token);
        public Task VO_Move1_Async(CancellationToken token = default) => _vO.PostStateMachineEventAsync("Move_1", token);
        public Task VO_Move2_Async(CancellationToken token = default) => _vO.PostStateMachineEventAsync("Move_2", token);
        public Task VO_Move3_Async(CancellationToken token = default) => _vO.PostStateMachineEventAsync("Move_3", token);
        public Task VO_Move4_Async(CancellationToken token = default) => _vO.PostStateMachineEventAsync("Move_4", token);
        public Task VO_Move5_Async(CancellationToken token = default) => _vO.PostStateMachineEventAsync("Move_5", token);
        public Task VO_Move6_Async(CancellationToken token = default) => _vO.PostStateMachineEventAsync("Move_6", token);

        /// <summary>
        /// Binds each node field by its id in the scene object. All the event methods rely on these
        /// fields, so they assume this step has already run.
        /// </summary>
        protected override void InitializeComponents()
        {
            _prize_effect = _sceneObject.FindById<ControlNode>("prize_effect");
			_prize_text = _sceneObject.FindById<ControlNode>("prize_text");
			_prize_1 = _sceneObject.FindById<ControlNode>("prize_1");
			_prize__1_0 = _sceneObject.FindById<ControlNode>("prize__1_0");
			_prize__1_1 = _sceneObject.FindById<ControlNode>("prize__1_1");
			_prize__1_2 = _sceneObject.FindById<ControlNode>("prize__1_2");
			_prize__1_3 = _sceneObject.FindById<ControlNode>("prize__1_3");
			_npc = _sceneObject.FindById<ControlNode>("npc");
			_character = _sceneObject.FindById<ControlNode>("character");
			// The VO node is searched for inside _character, so _character has to be assigned on
			// the line above first.
			_vO = _character.FindById<ControlNode>("VO");
            // The base call runs only after every field here has been assigned.
            base.InitializeComponents();
        }
    }
}
