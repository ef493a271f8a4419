/*
 * Shows sticky wild overlays during free spins, using the sticky positions in the current
 * response. When a reel stops, only that reel's new stickies are added, each awaiting its "show"
 * state in turn. After game init, all new stickies are added at once with no show step.
 * Already-placed icons are kept in _stickedIcons and skipped through the comparer, so repeated
 * calls add no duplicates. The start or end of free spins and Unload dispose all overlays and
 * clear both lists. Overlays are loaded by icon id and placed by symbol size inside engine 0's
 * animated icon holder.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Slot.Slot199.Components;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot199;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using System.Collections.Generic;
using Monosyne;
using System;
using System.Linq;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot223
{
    internal class Slot223StickyIconComponent : MultiEngineStickyIconComponent
    {
        private readonly TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse> _stateMachine;

        /// <summary>
        /// Icons already overlaid in this round; StickIcons excludes them so a later call never
        /// places a second overlay.
        /// </summary>
        private readonly List<IconIndex> _stickedIcons = new List<IconIndex>();
        /// <summary>
        /// Nodes created for those icons, kept so UnStickIcons can dispose them.
        /// </summary>
        private readonly List<AbstractNode> _stickyObjects = new List<AbstractNode>();
        private ContainerNode _stickyHolder;
        private ReelEngine _reelEngine;
        private readonly OverlayIconsAnimationComparer _overlayIconsAnimationComparer = new OverlayIconsAnimationComparer();

        private const string WildFileTemplate = "slot/wild{0}.object";
        private const string StickySoundTemplate = "wild_sticky_{0}_sound";
        private readonly IActivityEngineDetector _fsDetector = new FreeSpinsActivityEngineDetector();
        public Slot223StickyIconComponent(TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse> stateMachine,params int[] staticEngineIndexes):base(staticEngineIndexes)
        {
            _stateMachine = stateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();
            var animIconHolderFormat = MultiEnviroment.MultiSlotParams.Params[0].ResourceConvention.AnimIconHolderName;
            // The holder name is built from engine 0's naming format with index 0.
            _stickyHolder = MachineEnvironment.SlotScene.BfSearch<ContainerNode>(string.Format(animIconHolderFormat, 0));
            _reelEngine = MultiEnviroment.MultiReelEngines.ReelEngines[0];

            // Removed in Unload rather than in Unsubscribe.
            _reelEngine.ReelStoped += OnReelStopped;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.InitGame.Exited += InitGameOnExited;
            _stateMachine.StopToBeginFreeSpin.Triggered += OnFreeSpinsStarted;
            _stateMachine.EndOfFreeSpins.Exited += OnFreeSpinsEnded;
        }

        public override void Unsubscribe()
        {
            _stateMachine.InitGame.Exited -= InitGameOnExited;
            _stateMachine.StopToBeginFreeSpin.Triggered -= OnFreeSpinsStarted;
            _stateMachine.EndOfFreeSpins.Exited -= OnFreeSpinsEnded;
            base.Unsubscribe();
        }

        private AbstractNode LoadStickyObject(int iconId, int reelIndex, int lineIndex)
        {
            AbstractNode stickyObject = MachineEnvironment.ResourceFactory.Load<AbstractNode>(string.Format(WildFileTemplate, iconId));
            stickyObject.TransformModel.Position = GetPositionInReels(reelIndex, lineIndex);
            _stickyHolder.AddChild(stickyObject);
            return stickyObject;
        }


        private void OnReelStopped(int reelIndex)
        {
            StickIcons(reelIndex);
        }

        private void InitGameOnExited()
        {
            // Uses the default reel of -1, so every reel's stickies are placed at once after init.
            StickIcons();
        }
        private void OnFreeSpinsStarted(Monosyne.Events.Event e)
        {
            UnStickIcons();
        }


        private void OnFreeSpinsEnded()
        {
            UnStickIcons();
        }

        /// <summary>
        /// async void, so no caller waits for it; reel -1 means all reels, any other value limits
        /// work to that reel.
        /// </summary>
        private async void StickIcons(int reel = -1)
        {
            if(MultiEnviroment.CancellationTokenSource.IsCancellationRequested)
                return;
            // Outside free spins nothing is stuck.
            if(!_fsDetector.IsActive(null,CurrentResponse,PreviousResponse))
                return;

            var stickyIcons = SpinResponseExtensions.FromStickyIndexes(CurrentResponse);

            if (stickyIcons.Count == 0)
                return;

            // A negative reel keeps every sticky; otherwise only that reel's, minus those already
            // placed.
            List<IconIndex> newStickyIcons = stickyIcons
                .Where(x => reel<0 || x.Reel == reel)
                .Except(_stickedIcons, _overlayIconsAnimationComparer)
                .ToList();

            if (newStickyIcons.Count == 0)
                return;

            // The sound is picked by the first new icon's drawable index only and played once per
            // call; stopping first restarts it if it was playing.
            var stickyIndex = newStickyIcons.First().DrawableIndex;

            var stickyMusic = string.Format(StickySoundTemplate, stickyIndex);
            var sound = MachineEnvironment.SoundsScene.FindById<AbstractNode>(stickyMusic).GetSound();
            sound?.Stop();
            sound?.Play();
            foreach (IconIndex stickyIcon in newStickyIcons)
            {
                AbstractNode stickyObject = LoadStickyObject(stickyIcon.DrawableIndex, stickyIcon.Reel, stickyIcon.Line);
                _stickyObjects.Add(stickyObject);
                stickyObject.PostStateMachineEvent("default");
                // In the all-reels path there is no show step, and each overlay goes straight to
                // "anim".
                if (reel < 0)
                {
                    stickyObject.PostStateMachineEvent("anim");
                    continue;
                }
                // Awaited inside the loop, so shows on a stopped reel play one after another.
                await stickyObject.PostStateMachineEventAsync("show");
                stickyObject.PostStateMachineEvent("anim");
            }

            // Placed icons are recorded only after every overlay in this call exists.
            _stickedIcons.AddRange(newStickyIcons);
        }

        private Vector2D GetPositionInReels(int reelIndex, int lineIndex)
        {
            return new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * reelIndex, _reelEngine.ReelConfig.SymbolSize.Y * lineIndex);
        }

        private void UnStickIcons()
        {
            // Both lists are cleared so the next free-spin round starts empty.
            _stickyObjects.ForEach(x => x.RemoveFromParentAndDispose());
            _stickyObjects.Clear();
            _stickedIcons.Clear();
        }

        public override void Unload(LoadContext context)
        {
            UnStickIcons();
            // The null check covers an Unload without a prior Initialize.
            if (_reelEngine != null)
                _reelEngine.ReelStoped -= OnReelStopped;
            base.Unload(context);
        }
    }
}
