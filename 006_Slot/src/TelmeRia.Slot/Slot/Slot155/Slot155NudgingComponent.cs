/*
 * Plays the pre-nudge cue and starts icon moving for reels that are only partly covered by icon id
 * 2. Initialize must run first: it takes the first reel engine, creates the moving component,
 * hooks its StopPreNudging event and hides every "pre_nudge_N" node. Run builds the per-reel
 * moving data from the spin. It either plays a no-move animation, returns, or adds a reference to
 * the awaiter and hands the data to the moving component. StopPreNudgingAnimation hides the
 * pre-nudge nodes again for the reels in the last _movingData.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Components;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot155
{
    internal class Slot155NudgingComponent : SlotComponent, IRunnerComponent
    {
        private const string TopToBottonPreNudgingStateId = "top2bot";
        private const string BottonToTopPreNudgingStateId = "bot2top";

        /// <summary>
        /// Keyed from 1, so node "pre_nudge_k" serves reel index k, and reel index 0 has no node.
        /// </summary>
        private readonly Dictionary<int, ControlNode> _preNudgings = new Dictionary<int, ControlNode>();

        private Awaiter<bool> _awaiter;
        private ControlNode _preNudgeSound;
        private IIconOperationsComponent _iconMovingComponent;
        private ReelEngine _reelEngine;

        /// <summary>
        /// Shared by Run and StopPreNudgingAnimation, so stopping affects the reels of the most
        /// recent Run.
        /// </summary>
        private List<Slot124NudgingData> _movingData = new List<Slot124NudgingData>();
        public override void Initialize()
        {
            base.Initialize();

            // The cast throws unless the environment is a MultiEngineMachineEnvironment.
            MultiEngineMachineEnvironment env = (MultiEngineMachineEnvironment)MachineEnvironment;
            _reelEngine = env.MultiReelEngines.ReelEngines[0];

            _iconMovingComponent = new Slot155IconMovingComponent();
            ((Slot155IconMovingComponent)_iconMovingComponent).StopPreNudging += StopPreNudgingAnimation;
            _iconMovingComponent.Initialize(MachineEnvironment);

            InitNudgings();
            _preNudgeSound = MachineEnvironment.SlotScene.FindById<ControlNode>("pre_nudge_snd");
        }

        private void InitNudgings()
        {
            var i = 1;
            // Collects nodes numbered from 1 until the first missing number. A gap therefore ends
            // the search early.
            while (true)
            {
                string name = $"pre_nudge_{i}";
                ControlNode nudging = MachineEnvironment.GameScene.BfSearch<ControlNode>(name);
                if (nudging == null)
                {
                    break;
                }

                nudging.Hidden = true;
                nudging.Deinitialize();
                _preNudgings.Add(i, nudging);
                i++;
            }
        }

        /// <summary>
        /// Detaches the handler added in Initialize.
        /// </summary>
        public override void Unsubscribe()
        {
            ((Slot155IconMovingComponent)_iconMovingComponent).StopPreNudging -= StopPreNudgingAnimation;
            base.Unsubscribe();
        }

        public override void Unload(LoadContext context)
        {
            // Releases the awaiter from the last Run, if Run has been called.
            _awaiter?.Release();
            _iconMovingComponent?.Deinitialize();
            base.Unload(context);
        }

        public void Run(Awaiter<bool> awaiter)
        {
            _awaiter = awaiter;
            _movingData = FindMovingData(SpinResult.viewReels);
            // True when there are no win lines, or every win line is a scatter or bonus line.
            bool checkScatter = SpinResult.winLines == null || SpinResult.winLines.Count == 0 ||
                                SpinResult.winLines.All(line => line.scatter || line.bonus);


            if (_movingData.Count == 0)
            {
                // With nothing to move but icon id 2 somewhere in view, the component only plays
                // the no-move animation and leaves the awaiter untouched.
                if (SpinResult.viewReels.SelectMany(item => item).Any(item => item == 2))
                {
                    RunNoMoveAnimation();
                    return;
                }
            }

            if (_movingData.Count == 0 | checkScatter)
            {
                return;
            }

            // Drops reels whose index exceeds the longest win line's icon count. For example, a
            // longest line of 3 icons keeps reel 3 and drops reel 4.
            int maxWinLineLength = SpinResult.winLines.Max((line) => line.icons.Count);
            _movingData.RemoveAll(data => data.Reel > maxWinLineLength);
            // Adds one reference before moving starts; Unload releases it.
            _awaiter.AddRef();
            StartPreNudgingAnimation();

            _iconMovingComponent.SubscribeCorrectAction(_movingData);
            _iconMovingComponent.SubscribeSlotStopAction(_awaiter, _movingData);
            _iconMovingComponent.StartMovingProcess(_movingData);
        }

        /// <summary>
        /// Posts "cycle" to icon id 2's display node, then returns it to "default" on the next
        /// ReelAccelerated. The handler removes itself, so it fires once.
        /// </summary>
        private void RunNoMoveAnimation()
        {
            ContainerNode icon = (ContainerNode)_reelEngine.IconModel.Icon(2, true, 0);
            ControlNode iconControl = (ControlNode)icon.Children[0];
            iconControl.PostStateMachineEvent("cycle");

            void Reset(int reel)
            {
                _reelEngine.ReelAccelerated -= Reset;
                iconControl.PostStateMachineEvent("default");
            }

            _reelEngine.ReelAccelerated += Reset;
        }

        private void StartPreNudgingAnimation()
        {
            _preNudgeSound.PostStateMachineEvent("default");
            _preNudgeSound.PostStateMachineEvent("play");
            foreach (Slot124NudgingData data in _movingData)
            {
                if (_preNudgings.ContainsKey(data.Reel))
                {
                    _preNudgings[data.Reel].Initialize();
                    _preNudgings[data.Reel].Hidden = false;
                    _preNudgings[data.Reel].PostStateMachineEvent("default");
                    // A negative direction plays "bot2top", and any other value plays "top2bot".
                    _preNudgings[data.Reel].PostStateMachineEvent(data.Direction < 0
                        ? BottonToTopPreNudgingStateId
                        : TopToBottonPreNudgingStateId);
                }
            }
        }

        /// <summary>
        /// Raised by the moving component through StopPreNudging.
        /// </summary>
        private void StopPreNudgingAnimation()
        {
            foreach (Slot124NudgingData data in _movingData)
            {
                if (_preNudgings.ContainsKey(data.Reel))
                {
                    _preNudgings[data.Reel].PostStateMachineEvent("default");
                    _preNudgings[data.Reel].Hidden = true;
                    _preNudgings[data.Reel].Deinitialize();
                }
            }
        }

        /// <summary>
        /// Counts id 2 in rows 0 to 2 of each reel. Reels with none or with a full LineCount are
        /// skipped. The direction is LineCount minus the count, negated when row 2 holds id 2. For
        /// example, with LineCount 3, id 2 in rows 1 and 2 gives -1, and id 2 only in row 0 gives
        /// 2.
        /// </summary>
        private List<Slot124NudgingData> FindMovingData(List<List<int>> viewReels)
        {
            var movingDataCollections = new List<Slot124NudgingData>();
            for (var reel = 0; reel < _reelEngine.ReelConfig.ReelCount; reel++)
            {
                var reelIndex = reel;

                var bottonScatter = false;
                var righSideReels = 0;

                for (var line = 0; line < 3; line++)
                {
                    if (viewReels[reelIndex][line] == 2)
                    {
                        if (line == 2)
                        {
                            bottonScatter = true;
                        }

                        righSideReels++;
                    }
                }

                if (righSideReels == MachineEnvironment.ReelConfig.LineCount || righSideReels == 0)
                {
                    continue;
                }

                var direction = MachineEnvironment.ReelConfig.LineCount - righSideReels;

                if (bottonScatter)
                {
                    direction *= -1;
                }

                if (!movingDataCollections.Exists(item => item.Reel == reelIndex))
                {
                    movingDataCollections.Add(new Slot124NudgingData {Reel = reelIndex, Direction = direction});
                }
            }

            return movingDataCollections;
        }
    }
}
