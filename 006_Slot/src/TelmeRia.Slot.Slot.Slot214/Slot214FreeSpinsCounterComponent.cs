/*
 * Keeps the free-spin counters in two scene branches showing the same value and plays an
 * "increasing" sound when the free-spin count grows. In the runner stage, only in regular mode
 * (freeSpinModeId 0), it checks rows 0 to 2 of reel 4 for icon 19. For each hit it announces
 * ScatterLanded, starts that row's scatter animation, and swaps the stopped icon on reel engine 2
 * to icon 20, with configured delays between steps. All substituted entities are removed at the
 * end. Initialize must run before any handler, since every handler uses the scene nodes it looks
 * up.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common;
using Start = TelmeRia.Core.EventArgs.FreeSpins.Start;

namespace TelmeRia.Slot.Slot.Slot214.Features
{
    internal sealed class Slot214FreeSpinsCounterComponent : ListenerSlotComponent,
        IListener<Start>,
        IListener<UpdateCount>,
        IRunnerComponent
    {
        /// <summary>
        /// Index into ViewReels and also the reel id passed to the engine substitution.
        /// </summary>
        private const int ScatterReelId = 4;

        private readonly string _freeSpinsCounterId;
        private readonly Slot214Config _slotConfig;

        private List<AbstractNode> _scatters;
        private AbstractNode _increasedSound;
        private AbstractTextRendererNode _sherlockSpinsCounter;
        private AbstractTextRendererNode _ireneSpinsCounter;

        public Slot214FreeSpinsCounterComponent(string freeSpinsCounterId, Slot214Config slotConfig)
        {
            _freeSpinsCounterId = freeSpinsCounterId;
            _slotConfig = slotConfig;
        }

        public override void Initialize()
        {
            base.Initialize();

            var slotScene = MachineEnvironment.SlotScene;

            // Both counters use the same child id, so they are told apart only by the parent scene
            // node they are searched under.
            _sherlockSpinsCounter = slotScene.FindById<AbstractNode>(Slot214Constants.SherlockSpinsSceneId)
                .FindById<AbstractTextRendererNode>(_freeSpinsCounterId);
            _ireneSpinsCounter = slotScene.FindById<AbstractNode>(Slot214Constants.IreneSpinsSceneId)
                .FindById<AbstractTextRendererNode>(_freeSpinsCounterId);
            // Scatter nodes come from the Irene scene and are indexed by row 0 to 2 in Run, so the
            // pattern search must find at least three.
            _scatters = slotScene.FindById<AbstractNode>(Slot214Constants.IreneSpinsSceneId)
                .FindAllByPattern<AbstractNode>("scatter_{0}");

            _increasedSound = slotScene.FindById<AbstractNode>("increasing_sound");
        }

        public void Handle(Start message)
        {
            UpdateCounters(message.CurrentFreeSpins);
        }

        public void Handle(UpdateCount message)
        {
            UpdateCounters(message.CurrentFreeSpins);

            // Sound plays only if the earlier response already had free spins and the count grew.
            // For example, 5 going to 8 plays it; 0 going to 10, the initial award, does not. A
            // null previous response also skips it.
            if (PreviousResponse != null && PreviousResponse.FreeSpins.Count > 0 &&
                CurrentResponse.FreeSpins.Count > PreviousResponse.FreeSpins.Count)
            {
                _increasedSound.PostStateMachineEvent("play");
            }
        }

        private void UpdateCounters(int value)
        {
            _sherlockSpinsCounter.TextRenderer.Text = value.ToString();
            _ireneSpinsCounter.TextRenderer.Text = value.ToString();
        }

        /// <summary>
        /// The awaiter is held across the whole loop, so the runner waits for every delay. If rows
        /// 0 and 2 both show icon 19, two full rounds of popup, replace and animation delays run
        /// before Release.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            if (CurrentResponse.freeSpinModeId != 0)
            {
                return;
            }

            awaiter.AddRef();

            for (var line = 0; line < 3; line++)
            {
                if (CurrentResponse.ViewReels[ScatterReelId][line] == 19)
                {
                    MachineEnvironment.EventAggregator.SendMessage<Slot214Events.ScatterLanded>();

                    await Wait(_slotConfig.AfterPopupDelay);
                    _scatters[line].PostStateMachineEvent("start");
                    await Wait(_slotConfig.BeforeIconReplaceDelay);
                    // Replaces the scatter on reel 4 at this row with icon id 20 on reel engine 2.
                    SubstituteIcon(new ReplaceableIcon(ScatterReelId, line, 20, 5));
                    await Wait(_slotConfig.AdditionalAnimationsDelay);
                }
            }

            // Runs whether or not any scatter was found, so stale substitutes from earlier spins
            // are cleared too.
            RemoveSubstitutedIcons();

            awaiter.Release();
        }

        /// <summary>
        /// Reads the stopped entity and its icon index before substituting. It then writes the new
        /// icon id into the entity's DrawableIndex component so the renderer shows the replacement.
        /// The cast needs a MultiEngineMachineEnvironment and throws otherwise.
        /// </summary>
        private void SubstituteIcon(ReplaceableIcon substitutedIcon)
        {
            var reelEngine = ((MultiEngineMachineEnvironment) MachineEnvironment)
                .MultiReelEngines.ReelEngines[2];

            var entity = reelEngine.GetStopedEntity(substitutedIcon.ReelId, substitutedIcon.LineId);
            var iconIndex = reelEngine.GetStopedIconIndex(substitutedIcon.ReelId, substitutedIcon.LineId);

            reelEngine.SubstituteEntity(
                substitutedIcon.ReelId, substitutedIcon.LineId, iconIndex, substitutedIcon.IconId);

            var drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            entity.Set(drawableIndex, substitutedIcon.IconId);
        }

        /// <summary>
        /// Animations are stopped first, then every entity carrying the substitute marker is
        /// removed from engine 2.
        /// </summary>
        private void RemoveSubstitutedIcons()
        {
            var reelEngine = ((MultiEngineMachineEnvironment) MachineEnvironment)
                .MultiReelEngines.ReelEngines[2];

            reelEngine.StopAllAnimations();
            reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }

        /// <summary>
        /// Delays are measured against the slot scene's frame pulse, in GameTimer's units.
        /// </summary>
        private Task Wait(int delay)
        {
            return GameTimer.Wait(delay, MachineEnvironment.SlotScene.GetFramePulse());
        }
    }
}
