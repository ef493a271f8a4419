/*
 * Base class for the jackpot wheel minigames. A subclass supplies its WheelContent node and three
 * state ids, and registers its sectors through InitializeWheelSectors. InitializeData lower-cases
 * the win label and gives each sector its win or lose action. It then hooks the start state's
 * enter action so every stored action runs when that action is done, and finally attaches the root
 * to the parent. TargetAngle comes from the winning sector.
 */
using ZALVETIA.Common.Model.Jackpot;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;

namespace ZALVETIA.Common.UserInterface.Jackpot {
    public abstract class JackpotWheel : UiControl, IJackpotWheel {
        /// <summary>
        /// Keyed by lower-cased sector id. Dictionary.Add throws on a repeated key, so two sectors
        /// with equal ids would fail, and so would a second InitializeData call on the same
        /// instance.
        /// </summary>
        private readonly Dictionary<string, Action> _sectorStates = new Dictionary<string, Action>();
        protected abstract ControlNode WheelContentSceneObject { get; }
        protected abstract string WheelStartStateName { get; }
        protected abstract string WheelEndStateName { get; }
        protected abstract string WheelInitStateName { get; }

        public float TargetAngle { get; private set; }
        public float CurrentAngle {
            get { return WheelContentSceneObject.TransformModel.Angle; }
            set { WheelContentSceneObject.TransformModel.Angle = value; }
        }
        public AbstractState WheelStartState { get { return WheelContentSceneObject.StateMachine.FindStateById(WheelStartStateName); } }
        public AbstractState WheelEndState { get { return WheelContentSceneObject.StateMachine.FindStateById(WheelEndStateName); } }
        public AbstractState WheelInitState { get { return WheelContentSceneObject.StateMachine.FindStateById(WheelInitStateName); } }

        protected JackpotWheel(AbstractNode rootNode)
            : base(rootNode) {
        }

        protected void WheelStartStateDone() {
            _sectorStates.ForEach(sector => sector.Value.Invoke());
        }

        public void InitializeData(ContainerNode parent, JackpotWinInfo winInfo) {
            InitializeWheelSectors(winInfo.WinLable.ToLower());
            // A new handler is added on each call. It runs WheelStartStateDone, which invokes
            // every stored sector action once.
            WheelStartState.EnterAction.Done += () => {
                WheelStartStateDone();
            };
            parent.AddChild(Root);
        }

        protected abstract void InitializeWheelSectors(string jackpotName);

        protected void InitializeSector(string jackpotName, ContainerNode sector, Action loseState, Action winState) {
            var sectorName = sector.Id.ToLower();
            if (jackpotName == sectorName) {
                _sectorStates.Add(sectorName, winState);
                // Converts the sector's angle into the rotation that brings it to rest: a sector
                // at 60 gives 300. If no sector id equals the label, every sector gets its lose
                // action and TargetAngle keeps its old value, which is 0 on a fresh instance.
                TargetAngle = 360 - sector.TransformModel.Angle;
            } else {
                _sectorStates.Add(sectorName, loseState);
            }
        }

    }
}
