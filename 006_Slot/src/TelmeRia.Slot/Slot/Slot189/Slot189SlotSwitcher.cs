/*
 * Drives the respin-zone visuals and engine switching. The constructor resolves scene nodes,
 * sounds, reel engines and mappings by id once. Most methods return interval actions built from
 * animation names derived from a zone id, so nothing plays until the caller runs them.
 * FuncIntervalAction steps likewise defer counter text, engine activation and footer changes until
 * the action runs. ActivateEnginesByZone pairs engines and mappings by position, so both lists
 * must share one order.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.SlotCommon.Slot189;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot189
{
    internal class Slot189SlotSwitcher
    {
        /// <summary>
        /// Prefix for respin-slot zone animations, so zone 2 becomes "zone2".
        /// </summary>
        private const string Zone = "zone";
        private readonly AbstractNode _respinPanel;
        private readonly AbstractNode _fsStartAnimation;
        private readonly AbstractNode _slotTransition;
        private readonly AbstractNode _sloLocking;
        private readonly BitmapTextNode _moreToUnlockText;

        private readonly SoundPlayerNode _respinBoxTextChangeSound;
        private readonly SoundPlayerNode _respinBoxExitSound;
        private readonly SoundPlayerNode _respinBoxEnterSound;
        private readonly SoundPlayerNode _respinStartSound;
        private readonly SoundPlayerNode _respinsWinSound;
        private readonly Slot189Config _slotConfig;
        private readonly AbstractNode _regularSlot;
        private readonly AbstractNode _respinSlot;
        private readonly AbstractNode _freeSpinsCounter;
        private readonly System.Collections.Generic.IReadOnlyList<ReelEngine> _reelEngines;
        private readonly System.Collections.Generic.IReadOnlyList<Slot189ReelMapping> _reelMappings;
        private readonly ActionLauncher _actionLauncher;

        public Slot189SlotSwitcher(Slot189Config slotConfig, MachineEnvironment machineEnvironment)
        {
            _slotConfig = slotConfig;
            var slotScene = machineEnvironment.SlotScene;
            _respinPanel = slotScene.FindById<AbstractNode>("respin_panel");
            _fsStartAnimation = slotScene.FindById<AbstractNode>("fs_moonfall_transition");
            _slotTransition = slotScene.FindById<AbstractNode>("slot_zone_anim");
            _sloLocking = slotScene.FindById<AbstractNode>("slot_zone_lock_anim");
            _regularSlot = slotScene.FindById<AbstractNode>("regular_slot");
            _respinSlot = slotScene.FindById<AbstractNode>("respin_slot");
            // The free-spins indicator is found in the footer, not in the slot scene.
            _freeSpinsCounter = machineEnvironment.Footer.SlotFooter.RootComponent.FindById<AbstractNode>("indicator");
            _moreToUnlockText = slotScene.FindById<BitmapTextNode>("pearl_counter_txt");

            var soundsScene = machineEnvironment.SoundsScene;
            _respinBoxTextChangeSound = soundsScene.FindById<AbstractNode>("respin_box_text_change").GetSound();
            _respinBoxExitSound = soundsScene.FindById<AbstractNode>("respin_box_exit").GetSound();
            _respinBoxEnterSound = soundsScene.FindById<AbstractNode>("respin_box_enter").GetSound();
            _respinStartSound = soundsScene.FindById<AbstractNode>("jackpot_win_sound").GetSound();
            _respinsWinSound = soundsScene.FindById<AbstractNode>("icon_special_moon_win").GetSound();

            // This cast throws if the environment is not a multi-engine one, and Cast throws if
            // any mapping is not a Slot189ReelMapping. ToList copies the mappings once, so
            // mappings added later are not seen.
            var mainMachineEnvironment = (MultiEngineMachineEnvironment)machineEnvironment;
            _reelEngines = mainMachineEnvironment.MultiReelEngines.ReelEngines;
            _reelMappings = mainMachineEnvironment.ReelMappings.Cast<Slot189ReelMapping>().ToList();

            // Tied to the game's frame pulse and used only by UpdateMoreToUnlockCounterAsync.
            _actionLauncher = new ActionLauncher(machineEnvironment.Game.FramePulse);
        }

        public void StartFreeSpinsAnimation(Monosyne.Events.Event e)
        {
            // Returns the state machine to "default" before posting "show". If the node is null,
            // both calls are skipped.
            _fsStartAnimation?.PostStateMachineEvent("default");
            _fsStartAnimation?.PostStateMachineEvent("show");
        }

        public virtual AbstractIntervalAction GetShowRespinCounterAnimation(int count, bool recovery)
        {
            // The counter text changes at the start of the series, before the panel animation
            // plays; recovery selects "respin_recovery".
            return new SeriesAction(
                new FuncIntervalAction(() => UpdateRespinCounter(count)),
                _respinPanel.GetAnimation(recovery ? "respin_recovery" : "respin"));
        }

        public AbstractIntervalAction GetInitRespinCounterAnimation(int count)
        {
            return new SeriesAction(
                new FuncIntervalAction(() => UpdateRespinCounter(count)),
                new DelayAction((float)_slotConfig.Respins.RespinCounterUpdateDelay));
        }

        public virtual AbstractIntervalAction GetUpdateRespinCounterAnimation(int count)
        {
            return new SeriesAction(
                new FuncIntervalAction(() => UpdateRespinCounter(count)),
                _respinPanel.GetAnimation("respin_update"),
                new DelayAction((float)_slotConfig.Respins.RespinCounterUpdateDelay));
        }

        public AbstractIntervalAction GetShowSlotZoneAnimation(int zoneId)
        {
            // Zone 0 is the regular game: the regular slot shows while the respin slot hides, in
            // parallel. Any other zone first plays the respin slot's zone animation, such as
            // "zone3", and only then hides the regular slot.
            if (zoneId == 0)
            {
                return new ParallelInterval(
                    _regularSlot.GetAnimation("show"),
                    _respinSlot.GetAnimation("hide"));
            }
            return new SequenceInterval(
                _respinSlot.GetAnimation(Zone + zoneId.ToString()),
                _regularSlot.GetAnimation("hide"));
        }

        public AbstractIntervalAction GetChangeSlotZoneAnimation(int zoneId)
        {
            // Unlike GetShowSlotZoneAnimation, this leaves the regular slot untouched.
            return _respinSlot.GetAnimation(Zone + zoneId.ToString());
        }

        public AbstractIntervalAction GetShowZoneOpenAnimation(int zoneId)
        {
            // Resolves to names such as "anim_show_2", and "anim_hide_2" in the method below.
            return _slotTransition.GetAnimation($"{"anim"}_{"show"}_{zoneId}");
        }

        public AbstractIntervalAction GetHideZoneOpenAnimation(int zoneId)
        {
            return _slotTransition.GetAnimation($"{"anim"}_{"hide"}_{zoneId}");
        }

        public AbstractIntervalAction GetZoneLockAnimation(int zoneId)
        {
            return _sloLocking.GetAnimation($"{"locked"}_{zoneId}");
        }

        public AbstractIntervalAction GetZoneUnlockAnimation(int zoneId)
        {
            return _sloLocking.GetAnimation($"{"unlocked"}_{zoneId}");
        }

        public AbstractIntervalAction GetDimmingHideAnimation()
        {
            return _sloLocking.GetAnimation("hide");
        }

        public virtual AbstractIntervalAction GetRespinCompleteAnimation()
        {
            return new SeriesAction(
                _respinPanel.GetAnimation("completed"),
                _respinPanel.GetAnimation("default")
            );
        }

        public void UpdateRespinCounter(int count)
        {
            // The text node is looked up on every call, not cached.
            _respinPanel.FindById<BitmapTextNode>("respin_txt").TextRenderer.Text = count.ToString();
        }

        public Task UpdateMoreToUnlockCounterAsync(int count, int zoneId)
        {
            // The digit roll gets the unlock animation's duration so both end together. They run
            // in parallel and the task comes from the launcher.
            var unlockAnimation = _sloLocking.GetAnimation("update_" + zoneId.ToString());
            var digitChange = ActionHelpers.GetAnimateTextLabelDigitAction(_moreToUnlockText, count,
                unlockAnimation.DurationInMilliseconds);

            return _actionLauncher.StartActionAsync(
                new ParallelInterval(unlockAnimation, digitChange));
        }

        public void UpdateMoreToUnlockCounter(int count)
        {
            _moreToUnlockText.TextRenderer.Text = count.ToString();
        }

        public void PlayRespinStartSound()
        {
            // Starting respins plays two sounds: the box-enter sound and the one from the
            // "jackpot_win_sound" node.
            TelmeRia.Shared.Utils.PlaySound(_respinBoxEnterSound);
            TelmeRia.Shared.Utils.PlaySound(_respinStartSound);
        }

        public void PlayRespinEndSound()
        {
            TelmeRia.Shared.Utils.PlaySound(_respinBoxExitSound);
        }

        public void PlayUpdateRespinCounterSound()
        {
            TelmeRia.Shared.Utils.PlaySound(_respinBoxTextChangeSound);
        }

        public AbstractIntervalAction GetPlayRespinFinalSoundAnimation()
        {
            return TelmeRia.Shared.Utils.GetPlaySoundAnimation(_respinsWinSound);
        }

        private void ActivateEnginesByZone(int zoneId)
        {
            // Assumes there are at least as many engines as mappings. With the mappings from
            // Slot189SlotParams, zone 2 turns the regular engine off and runs the zone-1 rows (2
            // >= 1) and the zone-2 row. It leaves the zone-3 row off, since 2 >= 3 is false.
            for (var index = 0; index < _reelMappings.Count; index++)
            {
                if (_reelMappings[index].ZoneId == 0)
                {
                    _reelEngines[index].Active = zoneId == 0;
                }
                else
                {
                    _reelEngines[index].Active = zoneId >= _reelMappings[index].ZoneId;
                }
            }
        }

        public AbstractIntervalAction GetActivateEnginesByZoneAnimation(int zoneId)
        {
            // Wrapping the switch in an action makes it happen when the action runs in a sequence,
            // not when it is built.
            return new FuncIntervalAction(() => ActivateEnginesByZone(zoneId));
        }

        public void SetFreeSpinsCounterVisible(bool isVisible)
        {
            // "empty" is always posted first, so hiding the counter is just this reset, and
            // showing it adds "freespins" afterwards.
            _freeSpinsCounter.PostStateMachineEvent("empty");
            if (isVisible)
            {
                _freeSpinsCounter.PostStateMachineEvent("freespins");
            }
        }

        public AbstractIntervalAction GetFreeSpinsCounterVisibleAnimation(bool isVisible)
        {
            return new FuncIntervalAction(() => SetFreeSpinsCounterVisible(isVisible));
        }
    }
}
