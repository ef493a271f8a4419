/*
 * Drives the quick-hit feature visuals: a lamp glow, icon animations on the first reel engine, and
 * a row of jackpot panel nodes lit one after another. The constructor looks up the lamp and, for
 * each jackpot slot, a node and its "_top" counterpart in the game scene, keeping the two lists
 * index-aligned. GetQuickHitFeatureAction only builds a sequence, which the caller runs.
 * ResetPanel is its counterpart: it returns every node to "default" and stops the reel animations.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150QuickHitFeatureAnimator
    {
        /// <summary>
        /// Final pause appended after the jackpot steps, so the sequence's total duration includes
        /// it.
        /// </summary>
        private const int WaitAnimationTime = 1000;
        /// <summary>
        /// Delay multiplier for the jackpot loop: the step for item i lasts at least
        /// AnimationTimeOffset * i.
        /// </summary>
        private const int AnimationTimeOffset = 375;
        /// <summary>
        /// Scene ids start at jackpot_4, so list index 0 holds jackpot_4. The same offset is
        /// subtracted from animItemsCount when choosing how many items to light.
        /// </summary>
        private const int StartJackpotItemsIndex = 4;

        private readonly List<ControlNode> _jackpotItems = new List<ControlNode>();
        private readonly List<ControlNode> _jackpotItemsTop = new List<ControlNode>();
        private readonly MultiEngineMachineEnvironment _machineEnvironment;
        private readonly ControlNode _lampGlow;
        private readonly int _jackpotItemsCount;
        private readonly int _quickHitFeatureIconId;

        public Slot150QuickHitFeatureAnimator(MultiEngineMachineEnvironment machineEnvironment, int jackpotItemsCount, int quickHitFeatureIconId)
        {
            _quickHitFeatureIconId = quickHitFeatureIconId;
            _jackpotItemsCount = jackpotItemsCount;
            _machineEnvironment = machineEnvironment;
            _lampGlow = _machineEnvironment.GameScene.FindById<ControlNode>("lamp_glow");

            // Example: with jackpotItemsCount 3, this loads jackpot_4 to jackpot_6 and their _top
            // nodes into indices 0 to 2 of the two lists.
            for (int i = StartJackpotItemsIndex; i < _jackpotItemsCount + StartJackpotItemsIndex; i++)
            {
                var jack = _machineEnvironment.GameScene.FindById<ControlNode>($"jackpot_{i}");
                _jackpotItems.Add(jack);

                var jackTop = _machineEnvironment.GameScene.FindById<ControlNode>($"jackpot_{i}_top");
                _jackpotItemsTop.Add(jackTop);
            }
        }

        /// <summary>
        /// animItemsCount - 4 panel items are lit. With 4 or fewer, none are; with more than
        /// _jackpotItemsCount + 4, the indexing would run past the lists.
        /// </summary>
        public AbstractIntervalAction GetQuickHitFeatureAction(int animItemsCount)
        {
            var actions = new List<AbstractIntervalAction>();

            actions.Add(new FuncIntervalAction(() =>
            {
                _lampGlow.PostStateMachineEvent("active");
            }));

            // Icon positions are collected now, when the action is built, not when the sequence
            // plays.
            var animPositions = GetJackpotIconsPositions();
            actions.Add(new FuncIntervalAction(() =>
            {
                for (int i = 0; i < animPositions.Count; i++)
                {
                    var rowIndex = animPositions[i].Item1;
                    var reelIndex = animPositions[i].Item2;
                    
                    var engine = _machineEnvironment.MultiReelEngines.ReelEngines[0];
                    var entity = engine.GetForceStopedEntity(rowIndex, reelIndex);

                    engine.StartAnimation(entity);
                }
            }));

            // Example: animItemsCount 6 gives two steps. Index 0 gets "active" with no delay, then
            // index 1, the last, gets "active_top" on both its node and its top node in a step
            // delayed by 375.
            for (int i = 0; i < animItemsCount - StartJackpotItemsIndex; i++)
            {
                // Copies the loop variable so each closure keeps its own index; a C# for-loop
                // variable is shared by the lambdas of all iterations.
                int itemPosition = i;
                if (itemPosition == animItemsCount - StartJackpotItemsIndex - 1)
                {
                    actions.Add(new ParallelInterval(
                        new EmptyIntervalAction(AnimationTimeOffset * itemPosition),
                        new FuncIntervalAction(() =>
                        {
                            _jackpotItemsTop[itemPosition].PostStateMachineEvent("active_top");
                            
                        }),
                        new FuncIntervalAction(() =>
                        {
                            _jackpotItems[itemPosition].PostStateMachineEvent("active_top");
                        })
                    ));
                }
                else
                {
                    actions.Add(new ParallelInterval(
                        new EmptyIntervalAction(AnimationTimeOffset * itemPosition),
                        new FuncIntervalAction(() =>
                        {
                            _jackpotItems[itemPosition].PostStateMachineEvent("active");
                        })
                    ));
                }
                
            }

            actions.Add(new EmptyIntervalAction(WaitAnimationTime));

            // Steps run in list order: lamp glow, reel icon animations, jackpot items, then the
            // final wait.
            return new SequenceInterval(actions);
        }

        public void ResetPanel()
        {
            for (int i = 0; i < _jackpotItemsCount; i++)
            {
                _jackpotItems[i].PostStateMachineEvent("default");
                _jackpotItemsTop[i].PostStateMachineEvent("default");
            }

            _lampGlow.PostStateMachineEvent("default");

            _machineEnvironment.MultiReelEngines.ReelEngines[0].StopAllAnimations();
        }

        /// <summary>
        /// Scans the first sub-view grid for the quick-hit icon id and records each hit as a tuple
        /// of (outer index, inner index). The action passes these as rowIndex, then reelIndex. The
        /// list is empty when the icon is absent, and then no reel animation starts.
        /// </summary>
        private List<Tuple<int, int>> GetJackpotIconsPositions()
        {
            var res = new List<Tuple<int, int>>();
            var viewReels = _machineEnvironment.MultiResponseHolder.SubViewReels[0];

            for (int i = 0; i < viewReels.Count; i++)
            {
                for (int j = 0; j < viewReels[i].Count; j++)
                {
                    if (viewReels[i][j] == _quickHitFeatureIconId)
                    {
                        res.Add(new Tuple<int, int>(i, j));
                    }
                }
            }

            return res;
        }
    }
}
