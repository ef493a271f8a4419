/*
 * Free-spins variant of the dancer: a dancer appears when any row of the last reel shows
 * FreeSpinsDancerIndex. Its appearance first plays an anticipation on the reel, then a show
 * animation whose state depends on how many rows the symbol covers and whether it covers row 0.
 * Only then does it hand over to the base appearance, which starts re-spins. IsNeedRun stores the
 * reel it is given for AppearDancerAsync to read, so it must run first, as the base Run does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Shared;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;


namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    public class Slot94FreeSpinsDancersComponent : Slot94BaseDancersComponent
    {
        private List<int> _reel;
        private AbstractNode _showDancer;
        private AbstractNode _wildAppear;
        private SoundPlayerNode _wildAppearSound;
        private SoundPlayerNode _transformSound;

        protected override int PathIndex => 2;
        protected override int IconIndex => Slot94RougeConstants.FreeSpinsDancerIndex;

        public Slot94FreeSpinsDancersComponent(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public override void ProcessEnvironment()
        {
            base.ProcessEnvironment();
            // The show node is taken out of the dancer scene and put under the last reel's holder,
            // drawn one above the icons holder and hidden until an appearance.
            _showDancer = Scene.FindById<AbstractNode>("wild_show");
            Scene.RemoveChild(_showDancer, ComponentRemoveMode.GoToGarbage);
            var iconsHolder = SlotScene.FindById<AbstractNode>("icons_holder");
            _wildAppear = SlotScene.FindById<AbstractNode>("wild_anticipation_reel4");
            _showDancer.DrawOrder = iconsHolder.DrawOrder + 1;
            ReelsPoints[SlotParams.ReelCount - 1].AddChild(_showDancer);
            _showDancer.SetVisibility(false);
            var wildAppearSound = SlotScene.FindById<AbstractNode>("girl_stop");
            // Each sound is taken as the first child of its named node.
            _wildAppearSound = wildAppearSound.Children[0] as SoundPlayerNode;
            wildAppearSound = SlotScene.FindById<AbstractNode>("girl_show");
            _transformSound = wildAppearSound.Children[0] as SoundPlayerNode;
        }
        public override void Initialize()
        {
            base.Initialize();
            AddAnimation(GameStateMachine.FreeSpinToMakeRequest);
        }
        protected override bool IsNeedRun(List<int> lastReel)
        {
            // Kept for AppearDancerAsync and FindRowPosition.
            _reel = lastReel;
            return lastReel.Any(icon => icon == IconIndex);
        }


        protected override async Task AppearDancerAsync(Awaiter<bool> awaiter)
        {
            awaiter.AddRef();
            // index is the match count minus one. A full 4-row reel gives static; [13,13,5,6]
            // gives down1 because row 0 matches; [5,13,13,13] gives up2.
            var isStartFromNeighbours = _reel[0] == IconIndex;
            int index = -1;
            index += _reel.Count(t => t == IconIndex);
            string state = index == _reel.Count - 1 ? "static"
                                                    : isStartFromNeighbours ? $"down{index}" : $"up{index}";
            // Picks the row whose entity is hidden once the show animation starts.
            int row = FindRowPosition(_reel, IconIndex, 4);
            var entity = ReelEngine.GetStopedEntity(SlotParams.ReelCount - 1, row);
            _wildAppearSound.Play();
            await ShowWildAnticipationAsync(state);
            entity?.Set(DrawIdx, -1);
            _showDancer.SetVisibility(true);
            _transformSound.Play();
            // Static has no animation to wait for, so it is posted without awaiting.
            if (state != "static")
                await _showDancer.PostStateMachineEventAsync(state);
            else
                _showDancer.PostStateMachineEvent(state);
            _showDancer.PostStateMachineEvent("default");
            _showDancer.SetVisibility(false);
            // The show node is hidden before the base adds the dancer and starts re-spins, and the
            // reference object is made visible only afterwards.
            await base.AppearDancerAsync(awaiter);
            ReferenceObject.SetVisibility(true);
            awaiter.Release();
        }

        protected virtual async Task ShowWildAnticipationAsync(string state)
        {
            await _wildAppear.PostStateMachineEventAsync(state);
            _wildAppear.PostStateMachineEvent("default");
        }


        /// <summary>
        /// Without a match at row 0, returns the first matching row, for example 1 for
        /// [5,13,13,13]. With a match at row 0, it counts matches: 0 if every row matches,
        /// otherwise match minus length, for example -2 for two matches with length 4.
        /// </summary>
        private int FindRowPosition(List<int> reel, int longIconIndex, int length)
        {
            var hasNeighbours = reel[0] == longIconIndex;
            int match = 0;
            for (int i = 0; i < reel.Count; i++)
            {
                if (reel[i] == longIconIndex)
                {
                    if (hasNeighbours)
                    {
                        match++;
                    }
                    else
                    {
                        return i;
                    }
                }
            }
            if (match == reel.Count) return 0;
            return match - length;
        }

        private void ChangeFreeSpinIcon()
        {
            if (IsFinishReSpin)
            {
                ClearAndApplyShift(Slot94RougeConstants.OrdinaryDancerIndex, 0);
            }
        }
    }
}
