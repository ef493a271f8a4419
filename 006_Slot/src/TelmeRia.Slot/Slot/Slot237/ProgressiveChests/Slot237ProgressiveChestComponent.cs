/*
 * Coordinates the wild-to-chest animation for every configured chest after a spin. At Initialize
 * it creates one chest per progressive id and syncs it with the start-game response. Run builds
 * one parallel action containing a sequence per chest. Each sequence animates and flies every
 * matching wild icon into its chest, substitutes those icons, then reparses progress, plays any
 * win and shows the new step. A wild sound is added when any wild was found. When the action
 * finishes, substituted entities are removed and the runner's awaiter is released. Bonus-related
 * events reset the chests or adjust the free-spins amount.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Minigame;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Aligment;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using static TelmeRia.Shared.Slot.Events.SlotEvents;

namespace TelmeRia.Slot.Slot.Slot237.ProgressiveChests
{
    [Obsolete("Use TelmeRia.Slot.Slot.Slot237.Progress infrastructure instead")]
    internal class Slot237ProgressiveChestComponent : ListenerSlotComponent,
        IListener<ProgressiveBonusCompleted>,
        IListener<BonusCanceled>,
        IListener<BonusEnded>,
        IRunnerComponent
    {
        /// <summary>
        /// Resource name of the object that flies from a wild icon to its chest.
        /// </summary>
        protected const string FlyObjectName = "slot/coins.object";

        protected readonly ISlot237ChestConfig ChestConfig;

        private readonly IIconReplaceRule _iconReplaceRule;


        private ReelEngine _reelEngine;
        private SoundPlayerNode _wildSound;
        protected readonly List<ISlotChest> Chests = new List<ISlotChest>();

        protected virtual ReelEngine ReelEngine => _reelEngine;

        /// <summary>
        /// Component index that Substitute writes to change which icon a reel entity draws.
        /// </summary>
        protected virtual Monosyne.Entities.Index DrawableIndex =>
            ReelEngine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);

        /// <summary>
        /// Delay before each coin flight starts, passed to DelayAction.
        /// </summary>
        protected virtual int DelayBeforeFly => 750;

        protected virtual string HolderName => "chests";

        public Slot237ProgressiveChestComponent(ISlot237ChestConfig chestConfig, IIconReplaceRule iconReplaceRule)
        {
            ChestConfig = chestConfig;
            _iconReplaceRule = iconReplaceRule;
        }

        public override void Initialize()
        {
            base.Initialize();
            _reelEngine = MachineEnvironment.ReelEngine;
            _wildSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("wild_sound").GetSound();

            var scene = MachineEnvironment.SlotScene.FindById<AbstractNode>(HolderName);
            // The chest id is the position in the config list, so ChestWildIds needs at least as
            // many entries as ChestProgressiveIds.
            for (int i = 0; i < ChestConfig.ChestProgressiveIds.Count; i++)
            {
                var chestId = i;
                var progressiveId = ChestConfig.ChestProgressiveIds[chestId];
                var wildId = ChestConfig.ChestWildIds[chestId];
                var chestFlyActivator = CreateFlyingObjectActivator(chestId);
                var chest = CreateChest(scene, chestFlyActivator, chestId, progressiveId, wildId);
                Chests.Add(chest);
            }

            // Chests show their stored progress from the start-game response before any spin
            // plays.
            ParseProgressiveStates(StartGameResponse);
            SetChestStep();
        }

        protected virtual ISlotChest CreateChest(AbstractNode chestHolder,
            Slot125FlyingObjectActivatorBase flyingObjectActivator, int chestId,
            int progressiveId, int wildId)
        {
            var chest = new Slot237Chest(chestHolder, flyingObjectActivator, chestId, progressiveId, wildId);
            chest.Initialize();
            return chest;
        }

        protected virtual Slot125FlyingObjectActivatorBase CreateFlyingObjectActivator(int chestId)
        {
            // The cast throws InvalidCastException unless the environment is a
            // MultiEngineMachineEnvironment.
            var multiEngine = (MultiEngineMachineEnvironment) MachineEnvironment;
            // Each chest gets its own activator. Its target holder is "coins_holder_" plus the
            // chest id, for example "coins_holder_1".
            return new Slot125FlyingObjectActivatorBase(
                MachineEnvironment.SlotScene,
                MachineEnvironment.Game,
                MachineEnvironment.ResourceFactory,
                multiEngine.MultiReelEngines.ReelEngines,
                FlyObjectName,
                "fly_holder",
                "coins_holder_" + chestId
            );
        }


        public void Handle(ProgressiveBonusCompleted message)
        {
            ResetChestsOnBonusCompleted(message.StartGame);
        }

        protected virtual void ResetChestsOnBonusCompleted(StartGameResponse startGame)
        {
            // After a progressive bonus, chests are rebuilt from the last spin result carried by
            // the new start-game data.
            var response = startGame.lastSpinResult.ToSpinResponse();
            ResetChests(response);
        }


        public void Handle(BonusCanceled message)
        {
            ResetChestsOnBonusCancelled();
        }

        private void ResetChests(SpinResponse response)
        {
            // ResetChest runs before the new parse, so the reset still plays on the chests' old
            // steps.
            Chests.ForEach(x => x.ResetChest());
            ParseProgressiveStates(response);
            SetChestStep();
        }

        public void Handle(BonusEnded message)
        {
            UpdateTotalWinAmount(message.WinAmount);
        }

        protected virtual void ResetChestsOnBonusCancelled()
        {
            ResetChests(StartGameResponse);
        }

        protected virtual void UpdateTotalWinAmount(double winAmount)
        {
            // Adds the win only when the previous response had free spins and the current one has
            // none.
            if (PreviousResponse?.FreeSpins.Count > 0)
            {
                if (CurrentResponse?.FreeSpins.Count == 0)
                {
                    CurrentResponse.FreeSpinsAmount += winAmount;
                }
            }
        }

        /// <summary>
        /// Scans the visible reels (i is the reel, j the line) and collects every position whose
        /// icon equals iconId. Returns an empty list when there are none.
        /// </summary>
        private List<IconIndex> GetWildIcons(SpinResponse response, int iconId)
        {
            var result = new List<IconIndex>();
            var view = response.ViewReels;
            for (int i = 0; i < view.Count; i++)
            {
                for (int j = 0; j < view[i].Count; j++)
                {
                    var icon = view[i][j];
                    if (iconId == icon)
                    {
                        result.Add(new IconIndex(i, j, icon, true));
                    }
                }
            }

            return result;
        }

        private void ParseProgressiveStates(SpinResponse response)
        {
            Chests.ForEach(x => x.ParseProgressiveStates(response));
        }

        private void SetChestStep()
        {
            Chests.ForEach(x => x.SetChestStep());
        }

        protected virtual void Substitute(int reel, int line, int id)
        {
            // Replaces the icon both in the stopped reel strip and on the force-stopped entity
            // when that entity exists.
            var stopIndex = ReelEngine.GetStopedIconIndex(reel, line);
            ReelEngine.SubstituteEntity(reel, line, stopIndex, id);

            ReelEngine.GetForceStopedEntity(reel, line)?.Set(DrawableIndex, id);
        }

        /// <summary>
        /// Runs after the whole Run action: animations are stopped first, then every entity
        /// carrying the substitute marker is removed.
        /// </summary>
        private void RemoveSubstitutedIcons()
        {
            ReelEngine.StopAllAnimations();
            ReelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }


        protected virtual void StartAnimationOnIcon(IconIndex icon)
        {
            var entity = ReelEngine.GetStopedEntity(icon.Reel, icon.Line);
            ReelEngine.StartAnimation(entity, string.Empty);
        }

        private AbstractIntervalAction GetAnimationActions()
        {
            // Set when any chest has at least one wild, so the sound plays once for the whole spin
            // rather than once per wild.
            bool soundRequired = false;
            var baseActions = new List<AbstractIntervalAction>();
            foreach (var chest in Chests)
            {
                var wilds = GetWildIcons(CurrentResponse, chest.WildId);
                var chestActions = new List<AbstractIntervalAction>();
                var substituteActions = new List<AbstractIntervalAction>();
                foreach (var wild in wilds)
                {
                    var chestAnimations = new List<AbstractIntervalAction>();
                    // From C# 5 on, each foreach iteration has its own wild variable, so every
                    // lambda uses its own icon.
                    chestAnimations.Add(new FuncIntervalAction(() => StartAnimationOnIcon(wild)));
                    chestAnimations.Add(GetCoinFlyAnimation(chest, wild));

                    var substituteAnimations = new List<AbstractIntervalAction>();
                    substituteAnimations.Add(new OnceFactoredLazyAction(
                        () => new DelayAction(chest.GetSubstituteDelay())
                    ));
                    // The replacement id comes from the rule, based on the wild's drawn icon.
                    substituteAnimations.Add(new FuncIntervalAction(() => Substitute(wild.Reel, wild.Line, _iconReplaceRule.GetReplacedWildIcon(wild.DrawableIndex))));
                    chestActions.Add(new SequenceInterval(chestAnimations));
                    substituteActions.Add(new SequenceInterval(substituteAnimations));
                    soundRequired = true;
                }

                // Chests with no wilds still get a sequence, so every chest reparses its state and
                // sets its step after each spin.
                baseActions.Add(GetChestAnimations(chest, wilds, chestActions, substituteActions));
            }

            if (soundRequired)
            {
                baseActions.Add(GetSoundActions());
            }

            return new ParallelInterval(baseActions);
        }

        protected virtual AbstractIntervalAction GetSoundActions()
        {
            return TelmeRia.Shared.Utils.GetPlaySoundAnimation(_wildSound);
        }

        protected virtual AbstractIntervalAction GetChestAnimations(ISlotChest chest, List<IconIndex> wilds,
            List<AbstractIntervalAction> chestActions, List<AbstractIntervalAction> substituteActions)
        {
            // All of this chest's coin flights run in parallel first. Then the icon substitutions
            // run alongside the chest's update animation. Then the chest parses the current
            // response. The win animation is created through a factory so it reads the win flag
            // set by that parse. Finally the new step is shown.
            return new SequenceInterval(
                new ParallelInterval(chestActions),
                new ParallelInterval(
                    new ParallelInterval(substituteActions),
                    GetChestUpdateAnimation(chest, wilds)
                ),
                new FuncIntervalAction(() => chest.ParseProgressiveStates(CurrentResponse)),
                new OnceFactoredLazyAction(() => chest.GetWinAnimation()),
                new FuncIntervalAction(() => chest.SetChestStep())
            );
        }

        protected virtual AbstractIntervalAction GetChestUpdateAnimation(ISlotChest chest, List<IconIndex> wilds)
        {
            // The coin-update animation plays only when at least one wild reached this chest.
            if (wilds.Count > 0)
            {
                return chest.GetUpdateAnimation();
            }
            else
            {
                return new EmptyIntervalAction(0);
            }
        }

        protected virtual AbstractIntervalAction GetCoinFlyAnimation(ISlotChest chest, IconIndex wild)
        {
            // The WaitAction holds the sequence until the flight's end callback sets Skip.
            var waitAction = new WaitAction();
            return new SequenceInterval(
                new DelayAction(DelayBeforeFly),
                new FuncIntervalAction(() =>
                {
                    chest.StartFlying(wild.Reel, wild.Line, () => { waitAction.Skip = true; });
                }),
                waitAction
            );
        }

        /// <summary>
        /// The awaiter is referenced before the await and released only after cleanup, so the
        /// runner waits for the whole animation and the icon removal.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            var action = GetAnimationActions();
            awaiter.AddRef();

            await MachineEnvironment.Game.FramePulse.StartActionAsync(action);

            RemoveSubstitutedIcons();
            awaiter.Release();
        }
    }
}
