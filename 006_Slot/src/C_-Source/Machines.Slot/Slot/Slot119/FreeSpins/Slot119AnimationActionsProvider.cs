/*
 * Builds the timed actions for free-spin visuals: swapping a stopped reel icon for a substitute
 * icon, flying a coin object from an icon's cell to a target, and playing the opening steps of a
 * darkening layer over the slots. Every method only builds an action for the caller to run. The
 * reel engines, the substitute icon id and the darkening node are all set once in the constructor
 * and shared by every method. The fly action raises OnCoinFlyStarted when it begins and
 * OnCoinFlyEnded when it finishes, so listeners can follow each coin.
 */
using System;
using TelmeRia.Slot.Components;
using TelmeRia.Core.BaseGame;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.MultiEngine;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups.LevelUp;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using ReelsEngine.Utils;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.View;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using Monosyne.Ext.Actions.Move;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using ReelsEngine.Components;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
    internal class Slot119AnimationActionsProvider
    {
        protected readonly MultiReelEngines MultiReelEngines;

        /// <summary>
        /// Darkening layer over the slots. Every slot-opening animation below is read from this one
        /// node.
        /// </summary>
        private readonly ControlNode _fsDarkening;

        private readonly int _substituteIconId;

        public event Action<ControlNode, Slot119FlyTarget> OnCoinFlyStarted;

        public event Action<ControlNode, Slot119FlyTarget> OnCoinFlyEnded;

        public Slot119AnimationActionsProvider(ContainerNode scene, MultiReelEngines multiReelEngines, int substituteIconId)
        {
            this.MultiReelEngines = multiReelEngines;
            this._substituteIconId = substituteIconId;
            // The node is looked up by id once. The animation methods reuse it rather than
            // searching the scene again.
            _fsDarkening = scene.FindById<ControlNode>("dimmed_top_slot");
        }

        /// <summary>
        /// Returns a three-step sequence. It swaps the icon in place, waits 0.1 s × 1000 = 100 ms,
        /// then removes the entities that the substitute system marked.
        /// </summary>
        public AbstractIntervalAction GetSubstituteAction(int reelEngineIndex, IconIndex icon)
        {
            ReelEngine reelEngine = this.MultiReelEngines.ReelEngines[reelEngineIndex];
            // The draw id is read when the action is built, not when it runs. The swap therefore
            // replaces the icon that was stopped at build time.
            var drawId = reelEngine.GetStopedIconIndex(icon.Reel, icon.Line);
            Index drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            FuncIntervalAction replaceEntityAction = new FuncIntervalAction(() => {
                reelEngine.SubstituteEntity(icon.Reel, icon.Line, drawId, _substituteIconId, true);
                // Also writes the substitute id into the stopped entity's drawable-index component
                // so the entity data matches what is drawn. If no stopped entity is in that cell,
                // this step is skipped.
                reelEngine.GetStopedEntity(icon.Reel, icon.Line)?.Set(drawableIndex, _substituteIconId);
            });
            SequenceInterval seq = new SequenceInterval(replaceEntityAction,
                                                        new EmptyIntervalAction(.1f * 1000),
                                                        new FuncIntervalAction(() => { reelEngine.EntitiesEngine.RemoveEntitiesByFilter(TelmeRia.Shared.Slot.ReelEngineInfra.Systems.SubstituteSystem.SubstituteMarker); }) );
            return seq;
        }

        /// <summary>
        /// The move lasts exactly as long as the object's "fly" animation, so the motion and the
        /// animation end together.
        /// </summary>
        public virtual AbstractIntervalAction GetFlyingObjectsAnimation(int reelEngineIndex, ControlNode flyingObj, Slot119FlyTarget target, IconIndex icon, Vector2D holderPosition )
        {
            Vector2D symbolSize = this.MultiReelEngines.ReelEngines[reelEngineIndex].ReelConfig.SymbolSize;
            float gameObjFlyingTime = flyingObj.GetAnimation("fly").DurationInMilliseconds;

            flyingObj.TransformModel.Position = holderPosition + new Vector2D(symbolSize.X * icon.Reel, symbolSize.Y * icon.Line);
            // Kept hidden until the action actually begins. The object may be positioned well
            // before the move is run.
            flyingObj.Hidden = true;

            var moveAction = new MoveToObject(flyingObj, target.FlyObjectTarget);
            moveAction.DurationInMilliseconds = gameObjFlyingTime;
            var action = moveAction.WithInterpolateFunction(Vector2D.LinearInterpolation);
            action.Beginning += () =>
            {
                flyingObj.Hidden = false; 
                // Posting "default" before "fly" resets the state machine so the fly animation
                // restarts from its beginning.
                flyingObj.PostStateMachineEvent("default"); 
                flyingObj.PostStateMachineEvent("fly");
                CoinFlyStarted(flyingObj, target); 
            };
            action.Done += () =>
            {
                flyingObj.Hidden = true;
                if (target.CoinsSlot != null)
                {
                    // The target slot first goes to "hole" and then to "hole_with_coins", showing
                    // that coins have arrived.
                    target.CoinsSlot.PostStateMachineEvent("hole");
                    target.CoinsSlot.PostStateMachineEvent("hole_with_coins");
                }

                CoinFlyEnded(flyingObj, target);
            };
            return action;
        }

        /// <summary>
        /// Plays "anim_1" and then "anim_2" one after the other on the darkening node.
        /// </summary>
        public virtual AbstractIntervalAction GetOpenFirstSlotAnimation(ProgressiveState state)
        {
            var a1 = _fsDarkening.GetAnimation("anim_1");
            var a2 = _fsDarkening.GetAnimation("anim_2");
            return new SequenceInterval(a1, a2);
        }

        public AbstractIntervalAction GetEnableSecondSlotAnimation()
        {
            return _fsDarkening.GetAnimation("show_2");
        }

        public virtual AbstractIntervalAction GetOpenSecondSlotAnimation(ProgressiveState state)
        {
            return _fsDarkening.GetAnimation("anim_3");
        }

        /// <summary>
        /// Protected raisers let subclasses that override the fly animation raise the same events.
        /// </summary>
        protected void CoinFlyStarted(ControlNode flyingObj, Slot119FlyTarget target)
        {
            OnCoinFlyStarted?.Invoke(flyingObj, target);
        }

        protected void CoinFlyEnded(ControlNode flyingObj, Slot119FlyTarget target)
        {
            OnCoinFlyEnded?.Invoke(flyingObj, target);
        }
    }
}
