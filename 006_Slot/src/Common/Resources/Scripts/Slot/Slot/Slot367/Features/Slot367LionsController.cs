/*
 * Plays the two lions' animations by posting state machine events to scene nodes and wrapping the
 * waits in interval actions. Each lion has a base-game node and a respin node. All four nodes are
 * looked up by id on first use. GetLionByKey picks the node pair from the respin flag and the side
 * from the progression config's bowl keys. InitializeState sets the resting states from the respin
 * mode. The puff-up, roar and wake methods build actions for the caller to run, while
 * GetLionRoarActions starts them on the frame pulse and returns a Task.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot367.Features
{
    public class Slot367LionsController
    {
        private const string LeftLionId = "lion_left";
        private const string RightLionId = "lion_right";
        
        private const string RsLeftLionId = "lion_rs_left";
        private const string RsRightLionId = "lion_rs_right";
        private const string WakeState = "wake";
        
        private readonly Slot367ProgressionConfig _progressionConfig;
        /// <summary>
        /// Lazy defers the scene search by id to first access instead of construction, and the
        /// found node is cached from then on.
        /// </summary>
        private readonly Lazy<ControlNode> _leftLion;
        private readonly Lazy<ControlNode> _rightLion;
        
        private readonly Lazy<ControlNode> _rsLeftLion;
        private readonly Lazy<ControlNode> _rsRightLion;
        
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _startGameResponseProvider;

        public Slot367LionsController(ISlotSceneProvider slotScene, Slot367ProgressionConfig progressionConfig, IFramePulse framePulse,
            IResponseProvider<Slot367MaasSpinModel> responseProvider, IResponseProvider<Slot367MaasStartGameModel> startGameResponseProvider)
        {
            _progressionConfig = progressionConfig;
            _framePulse = framePulse;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _leftLion = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(LeftLionId));
            _rightLion = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(RightLionId));
            
            _rsLeftLion = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(RsLeftLionId));
            _rsRightLion = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(RsRightLionId));
        }

        public void InitializeState(bool isRespin)
        {
            // Prefers the latest spin response and falls back to the start-game response while no
            // spin response exists yet.
            var respinModeId = _responseProvider.Current != null
                ? _responseProvider.Current.RespinMode
                : _startGameResponseProvider.Current.RespinMode;
            
            var leftLion = GetLionByKey(_progressionConfig.LeftBowlKey, isRespin);
            var rightLion = GetLionByKey(_progressionConfig.RightBowlKey, isRespin);
            
            // None keeps the left lion static and disables the right one, RightLion is the mirror
            // case, and BothLions sets both to static.
            if (respinModeId == Slot367RespinMode.None)
            {
                leftLion?.PostStateMachineEvent("static");
                rightLion?.PostStateMachineEvent("disabled");
            }
            
            if (respinModeId == Slot367RespinMode.RightLion)
            {
                leftLion?.PostStateMachineEvent("disabled");
                rightLion?.PostStateMachineEvent("static");
            }

            if (respinModeId == Slot367RespinMode.BothLions)
            {
                leftLion?.PostStateMachineEvent("static");
                rightLion?.PostStateMachineEvent("static");
            }
        }
    
        /// <summary>
        /// The action is only built here, not started, and it passes through the static state
        /// before and after the anticipation state.
        /// </summary>
        public AbstractIntervalAction LionPuffUp(string key, bool isRespin = false)
        {
            return GetLionAction(GetLionByKey(key, isRespin), "anticipation");
        }
    
        public AbstractIntervalAction LionRoar(string key, bool isRespin = false)
        {
            return GetLionAction(GetLionByKey(key, isRespin), "win");
        }
        
        /// <summary>
        /// Always uses the respin node pair and posts the wake event directly, without the
        /// static-before-and-after series the other animations use.
        /// </summary>
        public AbstractIntervalAction LionWakeUp(string key)
        {
            return GetLionByKey(key, true).PostStateMachineEventAndWait(WakeState);
        }
    
        public AbstractIntervalAction BothLionsRoar(bool isRespin)
        {
            var leftLionRoarSeries = GetLionAction(GetLionByKey(_progressionConfig.LeftBowlKey, isRespin), "win");
            var rightLionRoarSeries = GetLionAction(GetLionByKey(_progressionConfig.RightBowlKey, isRespin), "win");

            return new ParallelInterval(leftLionRoarSeries, rightLionRoarSeries);
        }

        /// <summary>
        /// Always uses the respin nodes. None or BothLions adds the left roar and RightLion or
        /// BothLions adds the right, so BothLions starts two roars in one ParallelInterval. A call
        /// with only a token and a mode binds to this overload, because C# prefers the candidate
        /// that needs no default argument.
        /// </summary>
        public Task GetLionRoarActions(CancellationToken token, Slot367RespinMode respinMode)
        {
            var list = new List<AbstractIntervalAction>();

            var isLeftLionRoar = respinMode == Slot367RespinMode.None || respinMode == Slot367RespinMode.BothLions;
            var isRightLionRoar = respinMode == Slot367RespinMode.RightLion || respinMode == Slot367RespinMode.BothLions;
            
            if (isLeftLionRoar)
                list.Add(LionRoar(_progressionConfig.LeftBowlKey, true));
            
            if (isRightLionRoar)
                list.Add(LionRoar(_progressionConfig.RightBowlKey, true));

            return _framePulse.StartActionSafeAsync(new ParallelInterval(list), token)
                .WithCancellation(token);
        }

        /// <summary>
        /// Reached only when isRespin is passed explicitly. Only LeftLion or RightLion pick a lion,
        /// so for None or BothLions the action stays null and an EmptyIntervalAction is started,
        /// which still yields a Task.
        /// </summary>
        public Task GetLionRoarActions(CancellationToken token, Slot367RespinMode respinModeId, bool isRespin = false)
        {
            AbstractIntervalAction lionRoarAction = null;

            var isLeftLionRoar = respinModeId == Slot367RespinMode.LeftLion;
            var isRightLionRoar = respinModeId == Slot367RespinMode.RightLion;
            
            if (isLeftLionRoar)
                lionRoarAction = LionRoar(_progressionConfig.LeftBowlKey, isRespin);
            else if (isRightLionRoar)
                lionRoarAction = LionRoar(_progressionConfig.RightBowlKey, isRespin);

            return _framePulse.StartActionSafeAsync(lionRoarAction ?? new EmptyIntervalAction(), token);
        }

        /// <summary>
        /// Each step waits for its event before the next begins: reset to static, play the
        /// requested state, then return to static, so every animation starts and ends in the
        /// resting pose.
        /// </summary>
        private AbstractIntervalAction GetLionAction(ControlNode lion, string action)
        {
            return new SeriesAction(
                lion.PostStateMachineEventAndWait("static"),
                new ParallelInterval(lion.PostStateMachineEventAndWait(action)),
                lion.PostStateMachineEventAndWait("static"));
        }
        
        /// <summary>
        /// Any key other than LeftBowlKey, including an unknown one, resolves to the right lion,
        /// and building the tuple reads Value on both nodes of the chosen pair.
        /// </summary>
        private ControlNode GetLionByKey(string key, bool isRespin = false)
        {
            var (leftLion, rightLion) = isRespin
                ? (_rsLeftLion.Value, _rsRightLion.Value)
                : (_leftLion.Value, _rightLion.Value);

            return key == _progressionConfig.LeftBowlKey ? leftLion : rightLion;
        }
    }
}
