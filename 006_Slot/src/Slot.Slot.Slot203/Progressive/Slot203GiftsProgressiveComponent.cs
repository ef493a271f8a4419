/*
 * Runs the free-spins gift progressives on the first reel engine. Initialize creates one
 * Slot203GiftInfo per configured progressive state. The Start, End and Recovery messages show and
 * hide the gift panel and switch the related scene states. Each Run syncs the gifts from the
 * current response, plays the win animation for gifts that have just completed, then turns
 * random-wild icons into wild animations and substituted symbols. All animations go through a
 * private ActionLauncher that pauses while the game scene is inactive. When the MakeRequest state
 * exits, substitute entities are cleared and every entity is made visible again.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot119.FreeSpins;
using TelmeRia.Slot.SlotCommon.Slot203;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.Components;
using Slots.Common;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot203.Progressive
{
    public class Slot203GiftsProgressiveComponent : ListenerSlotComponent, IListener<Start>,
                                                    IListener<End>,
                                                    IListener<Recovery>,
                                                    IListener<SlotCommon.Slot203.Slot203Events.GiftFlyEnded>,
                                                    IRunnerComponent
    {
        /// <summary>
        /// Resource loaded once for each pooled wild object.
        /// </summary>
        private const string GiftObjectName = "slot/gifts.object";
        private readonly IIconReplaceRule _iconReplaceRule;
        private readonly Slot203Config _slotConfig;
        private readonly Slot203Helper _slotHelper;
        private readonly Slot119ProgressiveStateHelper _progressiveStateHelper = new Slot119ProgressiveStateHelper();
        /// <summary>
        /// Gifts in creation order; ParseGifts gives ids 0, 1, 2…, so a list index equals GiftId.
        /// </summary>
        private readonly List<Slot203GiftInfo> _gifts = new List<Slot203GiftInfo>();
        /// <summary>
        /// Pool of wild objects that grows on demand and is reused across spins; the i-th icon of a
        /// spin uses the i-th object.
        /// </summary>
        private readonly List<AbstractNode> _wildObjects = new List<AbstractNode>();

        private AbstractNode _background;
        private AbstractNode _giftWildTooltip;
        private AbstractNode _giftsPanel;
        private AbstractNode _infoProgress;
        private AbstractNode _infoTooltipReels;
        private SoundPlayerNode _giftFlyEndSound;
        private SoundPlayerNode _giftSubstituteSound;
        private SoundPlayerNode _giftCollectedSound;
        private ContainerNode _wildHolder;

        private ActionLauncher _actionLauncher;
        private ReelEngine _reelEngine;
        /// <summary>
        /// Size of one symbol cell, used to place wild objects on the reel and line grid.
        /// </summary>
        private Vector2D _symbolSize;
        /// <summary>
        /// Component slot for an entity's drawable id, overwritten when an icon is substituted.
        /// </summary>
        private Index _drawableIndex;

        public Slot203GiftsProgressiveComponent(IIconReplaceRule iconReplaceRule, Slot203Config config, Slot203Helper slotHelper)
        {
            _iconReplaceRule = iconReplaceRule;
            _slotConfig = config;
            _slotHelper = slotHelper;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Ticks on the game's frame pulse; OnActiveChanged pauses it.
            _actionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse);

            var multiEngineMachineEnvironment = (MultiEngineMachineEnvironment) MachineEnvironment;
            
            _background = MachineEnvironment.SlotScene.FindById<AbstractNode>("reel_bg_0");
            _giftWildTooltip = MachineEnvironment.SlotScene.FindById<AbstractNode>("gift_wild_tooltip");
            _giftsPanel = MachineEnvironment.SlotScene.FindById<AbstractNode>("fs_gifts");
            _infoProgress = MachineEnvironment.SlotScene.FindById<AbstractNode>("info_progress");
            _infoTooltipReels = MachineEnvironment.SlotScene.FindById<AbstractNode>("info_tooltip_reels");
            _giftFlyEndSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("sound_gift_collected").GetSound();
            _giftSubstituteSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("sound_transform_to_wild").GetSound();
            _giftCollectedSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("sound_gift_collected_completed").GetSound();
            _wildHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>("random_wild_holder");
            // Icons are read and substituted only on the first reel engine.
            _reelEngine = multiEngineMachineEnvironment.MultiReelEngines.ReelEngines.First();
            _symbolSize = multiEngineMachineEnvironment.MultiReelEngines.ReelEngines.First().ReelConfig.SymbolSize;

            _drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            var response = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;

            // Gifts are created once from the start-game response; later updates match them by
            // StateId.
            ParseGifts(response.ProgressiveStates);
        }

        public override void Subscribe()
        {
            base.Subscribe();

            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;

            // MakeRequest is subscribed only when a state machine exists; Unsubscribe uses the
            // same check.
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.Exited += OnMakeRequest;
            }
        }

        public void Handle(Start message)
        {
            // Only a Start whose CurrentFreeSpins is zero or less resets the gifts and shows the
            // panel; any other Start is ignored.
            if (message.CurrentFreeSpins > 0)
            {
                return;
            }
            
            ResetGifts();
            UpdateOnFreeSpinsStart();
        }

        public void Handle(End message)
        {
            _giftsPanel.PostStateMachineEvent("hide");
            _infoProgress.PostStateMachineEvent("default");
            _infoTooltipReels.PostStateMachineEvent("default");
            _background.PostStateMachineEvent("default");
        }

        public void Handle(Recovery message)
        {
            // Recovery restores the panel and progress but does not reset the win flags the way
            // Start does.
            UpdateOnFreeSpinsStart();
        }

        private void UpdateOnFreeSpinsStart()
        {
            _giftsPanel.PostStateMachineEvent("show");
            _infoProgress.PostStateMachineEvent("hide");
            _infoTooltipReels.PostStateMachineEvent("hide");
            // Both events are posted in this order, so "fs" is the last state the background
            // receives.
            _background.PostStateMachineEvent("default");
            _background.PostStateMachineEvent("fs");

            UpdateGifts(CurrentResponse.ProgressiveStates);
        }

        public async void Handle(SlotCommon.Slot203.Slot203Events.GiftFlyEnded message)
        {
            // Stopped before playing, the same pattern GetSoundPlayAction uses.
            _giftFlyEndSound.Stop();
            _giftFlyEndSound.Play();

            // GiftIndex is used directly as a list index. The sender's awaiter is released only
            // after the gift's "anim" task finishes.
            await _gifts[message.GiftIndex].OnFlyEnded();
            message.Awaiter.Release();
        }

        private void OnActiveChanged(GameComponent pulser)
        {
            // Animations stop advancing while the game scene is inactive.
            _actionLauncher.Pause = !pulser.Active;
        }

        private void ParseGifts(IList states)
        {
            var i = 0;
            // Counter i numbers the matched states, so the i-th state gets id i and the i-th entry
            // of GiftsProgressiveReelsIds. For example, three matches give ids 0–2 with reel ids
            // [0]–[2]. The reel-id list must be at least as long as the matches.
            var statesList = _slotHelper.GetProgressStates(states, _slotConfig.FreeSpins.GiftsProgressiveIds);
            foreach (var state in statesList)
            {
                var reelId = _slotConfig.FreeSpins.GiftsProgressiveReelsIds[i];
                _gifts.Add(new Slot203GiftInfo(i++, reelId, state, MachineEnvironment.SlotScene));
            }
        }

        private void UpdateGifts(IList states)
        {
            var statesList = _slotHelper.GetProgressStates(states, _slotConfig.FreeSpins.GiftsProgressiveIds);
            
            foreach (var state in statesList)
            {
                // Every matched state must have a gift with the same StateId from ParseGifts,
                // otherwise First throws.
                _gifts.First(x => x.StateId == state.id).UpdateProgress(state.currentProgress, state.progressiveSize);
            }
        }

        private void LoadWildObject()
        {
            // Each load creates a new node under "random_wild_holder".
            var wildObject = MachineEnvironment.ResourceFactory.Load<AbstractNode>(GiftObjectName);
            _wildHolder.AddChild(wildObject);
            
            _wildObjects.Add(wildObject);
        }

        private AbstractIntervalAction GetSubstituteAction(IconIndex icon)
        {
            // The draw id is read when the action is built, before the substitution changes the
            // reel.
            var drawId = _reelEngine.GetStopedIconIndex(icon.Reel, icon.Line);
            // Swaps in the wild chosen by the replace rule for the original draw id. The stopped
            // entity's drawable is also overwritten, so later reads of that cell return the wild.
            var action = new FuncIntervalAction(() =>
            {
                var replaceIcon = _iconReplaceRule.GetReplacedWildIcon(drawId);
                _reelEngine.SubstituteEntity(icon.Reel, icon.Line, drawId, replaceIcon, false);
                _reelEngine.GetStopedEntity(icon.Reel, icon.Line).Set(_drawableIndex, replaceIcon);
            });

            // After SubstituteRemoveDelay this removes every substitute-marked entity, not just
            // the one for this icon.
            return new SequenceInterval(
                                        action,
                                        new DelayAction(_slotConfig.FreeSpins.SubstituteRemoveDelay),
                                        new FuncIntervalAction(() => _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker)));
        }

        /// <summary>
        /// Scans ViewReels reel by reel and line by line, so icons come in reel-major order; that
        /// order decides which pooled wild object each icon gets.
        /// </summary>
        private List<IconIndex> GetWildIcons(SpinResponse response)
        {
            var icons = new List<IconIndex>();
            var reels = response.ViewReels;

            for (var reel = 0; reel < reels.Count; reel++)
            {
                var reelData = reels[reel];

                for (var line = 0; line < reelData.Count; line++)
                {
                    var iconId = reelData[line];

                    if (_iconReplaceRule.IsRandomWildIcon(iconId))
                    {
                        icons.Add(new IconIndex(reel, line, iconId, true));
                    }
                }
            }

            return icons;
        }

        /// <summary>
        /// Hides the force-stopped entity under each wild icon and skips cells that have no entity.
        /// </summary>
        private void HideEntities(List<IconIndex> icons)
        {
            foreach (var icon in icons)
            {
                var entity = _reelEngine.GetForceStopedEntity(icon.Reel, icon.Line);

                if (entity != null)
                {
                    _reelEngine.SetVisible(entity, false);
                }
            }
        }

        private void OnMakeRequest()
        {
            ShowAllEntities();
        }

        /// <summary>
        /// Undoes HideEntities and the substitutions. It runs at the end of the wild sequence and
        /// again when MakeRequest exits.
        /// </summary>
        private void ShowAllEntities()
        {
            _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);

            foreach (var entity in _reelEngine.EntitiesEngine.GetAllEntities().Array)
            {
                _reelEngine.SetVisible(entity, true);
            }
        }

        private AbstractIntervalAction CreateWildAnimationActions(List<IconIndex> icons)
        {
            // With no wild icons this returns a zero-length action and loads nothing.
            if (icons.Count == 0) return new EmptyIntervalAction(0);

            // Tops up the pool so each icon has its own object; with 3 icons and 1 pooled object,
            // two are loaded.
            while (icons.Count > _wildObjects.Count)
            {
                LoadWildObject();
            }

            var actions = new List<AbstractIntervalAction>();
            
            for (var i = 0; i < icons.Count; i++)
            {
                var icon = icons[i];
                var wildObject = _wildObjects[i];

                // Animation named by reel, for example "anim4" for reel 4.
                var giftWinAnimation = wildObject.GetAnimation("anim" + icon.Reel);
                
                var showAction = new FuncIntervalAction(() =>  wildObject.Hidden = false);
                var hideAction = new FuncIntervalAction(() =>  wildObject.Hidden = true);

                wildObject.TransformModel.Position = new Vector2D(icon.Reel * _symbolSize.X, icon.Line * _symbolSize.Y);

                // The substitution and the show/animate/hide sequence go into the same parallel
                // list, so they run together for every icon.
                actions.Add(GetSubstituteAction(icon));
                                
                actions.Add(new SequenceInterval(showAction, giftWinAnimation, hideAction));
            }

            // Order: delay, hide the original icons, play the substitute sound, run all per-icon
            // actions in parallel, then restore visibility.
            return new SequenceInterval(
                                        new DelayAction(_slotConfig.FreeSpins.DelayBeforeReplaceIcons),
                                        new FuncIntervalAction(() => HideEntities(icons)),
                                        GetSoundPlayAction(_giftSubstituteSound),
                                        new ParallelInterval(actions),
                                        new FuncIntervalAction(ShowAllEntities));
        }

        private void ResetGifts()
        {
            _gifts.ForEach(x => x.Reset());
        }

        private AbstractIntervalAction GetGiftWinAmimation()
        {
            // Completed gifts whose win has not played yet. GetWinAnimation sets the flag, so each
            // gift plays once until Reset.
            var giftsForWin = _gifts
                              .Where(x => x.IsCompleted && !x.IsWinAnimationPlayed).ToList();

            if (giftsForWin.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            var parralelAnimations = new ParallelInterval(
                                                          giftsForWin.Select(y => y.GetWinAnimation()).ToArray());

            var tooltipAnimations = new List<AbstractIntervalAction>();
            for (var i = 0; i < giftsForWin.Count; i++)
            {
                // Tooltip slots follow the position in the win list, not the gift id. The second
                // winning gift with ReelId 3 uses "gift_1_wild" and its "gift3" animation.
                var scene = _giftWildTooltip.FindById<AbstractNode>("gift_" + i + "_wild");
                tooltipAnimations.Add(scene.GetAnimation("gift" + giftsForWin[i].ReelId));
            }
            
            // Chosen by the number of winners; two gifts play "gift_count_2".
            var tooltipGiftCountAnimation = _giftWildTooltip.GetAnimation("gift_count_" + giftsForWin.Count);

            // Order: the collected sound, all gift win animations in parallel, all tooltip
            // animations in parallel, then the count animation.
            return new SequenceInterval(
                                        GetSoundPlayAction(_giftCollectedSound),
                                        parralelAnimations,
                                        new ParallelInterval(tooltipAnimations),
                                        tooltipGiftCountAnimation);
        }

        /// <summary>
        /// Stopping first restarts the sound each time it is played.
        /// </summary>
        private AbstractIntervalAction GetSoundPlayAction(SoundPlayerNode sound)
        {
            return new SequenceInterval(
                                  new StopSoundAction(sound),
                                  new PlaySoundAction(sound));
        }

        private AbstractIntervalAction GetIconReplaceAmimation()
        {
            var icons = GetWildIcons(CurrentResponse);

            return CreateWildAnimationActions(icons);
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            // The caller's awaiter is held until both animations finish and the Release below
            // runs.
            awaiter.AddRef();
            // Progress is synced from the response first, so IsCompleted reflects this spin when
            // the winners are chosen.
            UpdateGifts(CurrentResponse.ProgressiveStates);

            // The gift win sequence finishes before the icon replacement starts.
            await _actionLauncher.StartActionAsync(GetGiftWinAmimation());
            await _actionLauncher.StartActionAsync(GetIconReplaceAmimation());
            
            awaiter.Release();
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;

            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.Exited -= OnMakeRequest;
            }

            base.Unsubscribe();
        }

        public override void Dispose()
        {
            // Null-conditional because the launcher exists only after Initialize.
            _actionLauncher?.Dispose();

            base.Dispose();
        }
    }
}
