/*
 * Sets reel icons for the lock-it-link feature. On feature start, and on restoring a game whose
 * response holds STACKED_ICONS, each view cell is written into its line's own reel engine: special
 * icons become the replacement id and all other icons become the empty id. Restoring plain respins
 * without that feature instead swaps special icons that are not sticky on the main reel engine for
 * random regular icons. Random icons come from the overridden GetIconsRandomFunc, which ignores
 * its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.LockItLink.Events;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Entities;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190IconEnumeratorComponent:
        MultiEngineIconEnumeratorComponent,
        IListener<LockItLinkEvents.Start>
    {
        private readonly int _regularIconMaxIndex;
        private readonly int _specialIconsReplaceIconId;
        private readonly int _emptyIconId;

        private readonly int ReelEngineOffset = 1;
        private readonly IList<int> _specialIcons;
        
        public Slot190IconEnumeratorComponent(int regularIconMaxIndex, 
            IList<int> specialIcons, 
            int nonRegularReplaceIconid, 
            int emptyIconId)
        {
            _regularIconMaxIndex = regularIconMaxIndex;
            // The list is copied, so later changes to the caller's list have no effect here.
            _specialIcons = new List<int>(specialIcons);
            _specialIconsReplaceIconId = nonRegularReplaceIconid;
            _emptyIconId = emptyIconId;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.InitGame.Entered += ConditionalRecovery;
            // The component registers itself with the aggregator so that LockItLinkEvents.Start
            // reaches Handle.
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            GameStateMachine.InitGame.Entered -= ConditionalRecovery;

            base.Unsubscribe();
        }

        private void ConditionalRecovery()
        {
            // This recovery is a one-shot on the first InitGame entry.
            GameStateMachine.InitGame.Entered -= ConditionalRecovery;

            ConditionalRecoveryLockItLink();
            ConditionalReplaceNonStackedIcons();
        }

        private void ConditionalRecoveryLockItLink()
        {
            if (!CurrentResponse.IsFeatureExists("STACKED_ICONS"))
            {
                return;
            }

            CurrentResponse.ViewReels.For((viewReels, reel, line) =>
            {
                var reelEngine = _multiEnvironment.MultiReelEngines.ReelEngines[line + ReelEngineOffset];

                var drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(
                    ReelsEngine.Components.ComponentNames.DrawableIndex);
                
                // Recovery sets only the first stopped entity of each reel, whereas SetLineIcon
                // sets every stopped entity.
                reelEngine.GetStopedEntity(reel, 0)
                    .Set(drawableIndex, GetReplaceIcon(viewReels[reel][line]));
            });
        }

        private void ConditionalReplaceNonStackedIcons()
        {
            // This swap applies only while respins remain, when STACKED_ICONS is absent and sticky
            // indexes exist.
            if (CurrentResponse.ReSpinCount <= 0
                || CurrentResponse.IsFeatureExists("STACKED_ICONS") 
                || CurrentResponse.StickyIndexes.IsNullOrEmpty())
            {
                return;
            }

            var reelEngine = MachineEnvironment.ReelEngine;
            var index = reelEngine.EntitiesEngine.GetComponentIndex(
                ReelsEngine.Components.ComponentNames.DrawableIndex);
            
            foreach (var fixedWild in CurrentResponse.FindIcons(_specialIcons.ToArray()))
            {
                var iconIndex = reelEngine.ReelConfig.ReelCount * fixedWild.Line + fixedWild.Reel;

                if (CurrentResponse.StickyIndexes.Contains(iconIndex))
                {
                    continue;
                }

                var entity = MachineEnvironment.ReelEngine.GetStopedEntity(fixedWild.Reel, fixedWild.Line);
                // Sticky special icons keep their place, and every other special icon gets a
                // random regular icon.
                var icon = GetIconsRandomFunc(0)(0);
                
                entity.Set(index, icon);
            }    
        }

        private int GetReplaceIcon(int sourceIconId)
        {
            if (!_specialIcons.Contains(sourceIconId))
            {
                return _emptyIconId;
            }

            return _specialIconsReplaceIconId;
        }
        
        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            // Random.Next excludes its upper bound, so with a maximum of 10 the ids run from 1 to
            // 9 and the maximum itself is never picked.
            return i => Random.Next(1, _regularIconMaxIndex);
        }

        public void Handle(LockItLinkEvents.Start message)
        {
            SetLineIcons();
        }

        private void SetLineIcons()
        {
            CurrentResponse.ViewReels.For((reels, reel, line) => { SetLineIcon(reel, line, GetReplaceIcon(reels[reel][line])); });
        }

        private void SetLineIcon(int reel, int line, int iconId)
        {
            var multiReel = _multiEnvironment.MultiReelEngines.ReelEngines[line + ReelEngineOffset];
            var index = multiReel.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);

            Entity e;
                    
            var ik = 0;
            // Walks the stopped entities by increasing index until GetStopedEntity returns null,
            // giving all of them the same icon.
            while ((e = multiReel.GetStopedEntity(reel, ik++)) != null)
            {
                e.Set(index, iconId);
            }
        }
    }
}
