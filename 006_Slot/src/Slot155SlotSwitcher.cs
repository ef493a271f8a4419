/*
 * Switches the scene between the regular slot and the respin slot, and drives the respin counter
 * panel, the cover and the respin music. The constructor looks up every node by id once. Most
 * public methods return actions for the caller to run: SeriesAction steps run one after another,
 * ParallelInterval steps run together, and FuncIntervalAction wraps code as a step. The cover
 * starts hidden and deinitialized, InitCover brings it back, and the hide sequence deinitializes
 * it again. The show and hide sequences also flip the icon state machines.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot137;
using MinigameEngine;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using System.Collections.ObjectModel;

namespace TelmeRia.Slot.Slot.Slot155
{
    class Slot155SlotSwitcher
    {
        const string CoverFeatureAnimItemId = "cover_feature";
        const string CoverLinkAnimItemId = "cover_link";
        readonly ControlNode _regularSlot;
        readonly ControlNode _respinSlot;
        readonly ControlNode _respinPanel;
        readonly ControlNode _jackpotPanel;
        readonly ControlNode _coverFadeOutSound;
        readonly ControlNode _reSpinBgMusic;
        readonly ControlNode _cover;
        readonly IIconModel _iconModel;
        readonly ReadOnlyCollection<ReelEngine> _reelEngines;
        readonly Slot137Config _slotConfig;
        public Slot155SlotSwitcher(ReadOnlyCollection<ReelEngine> reelEngines, Slot137Config slotConfig, ContainerNode slotScene, ContainerNode soundScene, IIconModel iconModel)
        {
            _iconModel = iconModel;
            _reelEngines = reelEngines;
            _slotConfig = slotConfig;
            _regularSlot = slotScene.FindById<ControlNode>("slot_0");
            _respinSlot = slotScene.FindById<ControlNode>("slot_1");
            _cover = slotScene.FindById<ControlNode>("cover");
            // The cover is hidden and deinitialized at construction, so it stays off screen until
            // InitCover runs.
            _cover.Hidden = true;
            _cover.Deinitialize();
            _respinPanel = slotScene.FindById<ControlNode>("respin_panel");
            _jackpotPanel = slotScene.FindById<ControlNode>("jackpot");
            _coverFadeOutSound = slotScene.FindById<ControlNode>("cover_back_snd");
            _reSpinBgMusic = soundScene.FindById<ControlNode>("respins_bg");
        }
        /// <summary>
        /// Music starts here only on recovery; in the normal flow, GetStartCoverAnimation posts the
        /// same sound event. The counter text is set before the panel's static animation plays.
        /// </summary>
        public AbstractIntervalAction GetShowRespinCounterAnimation(int count, bool recovery)
        {
            return new SeriesAction(
                new FuncIntervalAction(() =>
                {
                    if (recovery)
                    {
                        _reSpinBgMusic.PostStateMachineEvent("sound");
                    }
                }, true),
                new FuncIntervalAction(() => UpdateRespinCounter(count), true),
                 _respinPanel.GetAnimation("static"));
        }
        /// <summary>
        /// Sets the counter without any panel animation, then waits the config's
        /// RespinCounterUpdateDelay.
        /// </summary>
        public AbstractIntervalAction GetInitRespinCounterAnimation(int count)
        {
            return new SeriesAction(
                new FuncIntervalAction(() => UpdateRespinCounter(count), true),
                new DelayAction(_slotConfig.RespinCounterUpdateDelay));
        }
        /// <summary>
        /// The new count is written first, then the recycle animation plays, then the configured
        /// delay runs.
        /// </summary>
        public AbstractIntervalAction GetUpdateRespinCounterAnimation(int count)
        {
            return new SeriesAction(
                new FuncIntervalAction(() => UpdateRespinCounter(count), true),
                _respinPanel.GetAnimation("recycle"),
                 new DelayAction(_slotConfig.RespinCounterUpdateDelay));
        }

        /// <summary>
        /// For the jackpot panel, recovery always uses empty, whatever isFreeSpins is; otherwise it
        /// is hide_dimmed in free spins and hide elsewhere. Icons switch to their fs state only
        /// after the regular slot has been hidden.
        /// </summary>
        public AbstractIntervalAction GetShowRespinSlotAnimation(bool recovery, bool isFreeSpins = false)
        {
            return new SeriesAction(
                _jackpotPanel.GetAnimation(recovery ? "empty" : isFreeSpins ? "hide_dimmed" : "hide"),
                _respinSlot.GetAnimation("show"),
                _regularSlot.GetAnimation("hide"),
                new FuncIntervalAction(() => SwitchIcons(true), true));
        }
        /// <summary>
        /// Runs the show steps in reverse. Icons return to the reel state just after the regular
        /// slot goes back to default and before the respin slot hides. The cover is deinitialized
        /// near the end so the next InitCover sets it up again, and the respin music stops last.
        /// </summary>
        public AbstractIntervalAction GetHideRespinSlotAnimation(bool isFreeSpins)
        {
            return new SeriesAction(
                _regularSlot.GetAnimation("default"),
                new FuncIntervalAction(() => SwitchIcons(false), true),
                _respinSlot.GetAnimation("hide"),
                _respinPanel.GetAnimation("hide"),
                _jackpotPanel.GetAnimation(isFreeSpins? "show_dimmed" : "show"),
                _cover.GetAnimation("default"),
                new FuncIntervalAction(() =>
                {
                    _cover.Hidden = true;
                    _cover.Deinitialize();
                }, true),
                new FuncIntervalAction(() => _reSpinBgMusic.PostStateMachineEvent("stop_sound"), true)
            );
        }
        /// <summary>
        /// Guarded by IsInitialized, so repeat calls do nothing while the cover is already set up.
        /// </summary>
        public void InitCover()
        {
            if (!_cover.IsInitialized)
            {
                _cover.Initialize();
                _cover.Hidden = false;
            }
        }
        /// <summary>
        /// Plays the cover link animation and starts the respin music at the same time.
        /// </summary>
        public AbstractIntervalAction GetStartCoverAnimation()
        {
            return new ParallelInterval(
                _cover.GetAnimation(CoverLinkAnimItemId),
                new FuncIntervalAction(() => { _reSpinBgMusic.PostStateMachineEvent("sound"); }, true));
        }
        /// <summary>
        /// Plays the cover feature animation together with the cover fade-out sound node.
        /// </summary>
        public AbstractIntervalAction GetTransformCoverAnimation()
        {
            return new ParallelInterval(
                _cover.GetAnimation(CoverFeatureAnimItemId),
                _coverFadeOutSound.GetAnimation("play"));
        }

        /// <summary>
        /// Wraps EnableRespinEngine as a step so the engine toggle lands at its place in a
        /// sequence.
        /// </summary>
        public AbstractIntervalAction GetEnableRespinEngineAnimation(bool enable)
        {
            return new FuncIntervalAction(() =>
            {
                EnableRespinEngine(enable);
            },
                true);
        }
        public AbstractIntervalAction GetRespinCompleteAnimation()
        {
            return _respinPanel.GetAnimation("default");
        }
        /// <summary>
        /// Posts static and then spend to the respin panel's state machine, in that order.
        /// </summary>
        public void StartRespinStepAnimation()
        {
            _respinPanel.PostStateMachineEvent("static");
            _respinPanel.PostStateMachineEvent("spend");
        }

        /// <summary>
        /// Looks up the text node again on every call.
        /// </summary>
        public void UpdateRespinCounter(int count)
        {
            var textNode = _respinPanel.FindById<AbstractTextRendererNode>("respin_txt");
            textNode.TextRenderer.Text = count.ToString();
        }
        /// <summary>
        /// Posts to icons 1 through 11 of the icon model. Each must be a ContainerNode whose first
        /// child is a ControlNode, or the casts throw.
        /// </summary>
        void SwitchIcons(bool isRespins)
        {
            for (int i = 1; i < 12; i++)
            {
                ((ControlNode)((ContainerNode)_iconModel.Icon(i)).Children[0]).PostStateMachineEvent(isRespins ? "fs" : "reel");
            }
        }
        /// <summary>
        /// Engines 0 and 4 are never touched; with five engines, only 1, 2 and 3 change Active.
        /// </summary>
        public void EnableRespinEngine(bool enable)
        {
            for (int i = 0; i < _reelEngines.Count; i++)
            {
                if (i != 4 && i != 0)
                {
                    _reelEngines[i].Active = enable;
                }
            }
        }
    }
}
