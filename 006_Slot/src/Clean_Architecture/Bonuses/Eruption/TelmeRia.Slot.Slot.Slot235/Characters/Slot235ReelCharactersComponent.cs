/*
 * Tracks four hunter characters across spins and plays their reel effects, popups and icon
 * substitutions. Initialize builds the controllers and hunters and restores the party from the
 * start-game response. On each spin, Run refreshes hunter activity from the current response,
 * shows characters and new hunter appearances, darkens the reels for respins, shows the start
 * popup on the first free spin and then plays abilities. Hunters carry shared state: IsActive is
 * recomputed from each response, while IsInPary marks an appearance that has already played and
 * lasts until FreeSpins.End clears both flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.EventArgs;
using FreeSpins = TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Slot.Slot235.Animations;
using TelmeRia.Slot.Slot.Slot235.Characters;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.StagesBase;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
    internal class Slot235ReelCharactersComponent: ListenerSlotComponent, IRunnerComponent,
        IListener<FreeSpins.End>,
        IListener<ReelsEvents.Accelerate>
    {
        #region fields

        private readonly Slot235Config _config;
        private readonly IStageHolder _stageHolder;

        private ReelCharactersController _charactersController;
        private WildCellsController _wildCellsController;
        private SlotPopupController _popupController;
        private ReplaceableIconFactory _iconFactory;

        /// <summary>
        /// Filled once in CreateCharacters; other methods look hunters up by HeroId and use that id
        /// as the reel index to scan.
        /// </summary>
        private readonly IList<Hunter> _hunters = new List<Hunter>();
        /// <summary>
        /// Set by CheckRespinReels and cleared by CheckDawn on the first later response without
        /// respins, so darkness lasts across a chain of respins.
        /// </summary>
        private bool _isDark;

        #endregion

        #region properties

        public int ReelCount => MachineEnvironment.ReelConfig.ReelCount;
        
        /// <summary>
        /// True only for the response that begins free spins when the previous response had zero
        /// free spins.
        /// </summary>
        public bool IsFirstFreeSpin => CurrentResponse.FreeSpins.IsBegin && PreviousResponse.FreeSpins.Count == 0;

        /// <summary>
        /// Every await below uses the current stage's token, so cancelling the stage stops pending
        /// waits and animations.
        /// </summary>
        private CancellationToken StageToken => _stageHolder.CurrentStage.StageCancellationToken;

        #endregion
        #region constructor

        public Slot235ReelCharactersComponent(Slot235Config config, IStageHolder stageHolder)
        {
            _config = config;
            _stageHolder = stageHolder;
        }
        #endregion
        #region public

        public override void Subscribe()
        {
            base.Subscribe();
            // Plays hero 2's ability whenever a spin request is made while free spins were
            // running.
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            // The null check lets Unsubscribe run without throwing when no state machine is set.
            if (GameStateMachine != null)
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            // The controllers must exist before RestoreExistParty, which drives
            // _charactersController.
            _iconFactory = new ReplaceableIconFactory(ReelCount);
            _popupController = new SlotPopupController(MachineEnvironment.EventAggregator);
            _wildCellsController = new WildCellsController(MachineEnvironment.SlotScene);
            _charactersController = new ReelCharactersController(MachineEnvironment.SlotScene, "characters");
            CreateCharacters();
            // Restoring from the start-game response shows an existing party at once and marks it
            // with IsInPary, so the appearance animation does not replay on the next spin.
            RestoreExistParty(StartGameResponse);
        }

        private void CreateCharacters()
        {
            // Methods below look up HeroId 0, 1, 2 and 3 with First or Contains, so the list must
            // keep these hunters.
            _hunters.Add(new Hunter(0, 12));
            _hunters.Add(new Hunter(1, 13));
            _hunters.Add(new Hunter(2, 14));
            _hunters.Add(new Hunter(3, 15));
        }

        private async void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            // Requests made outside free spins do nothing.
            if (previous.FreeSpins.Count == 0)
                return;
            
            // First throws if no hunter has HeroId 2.
            var mage = _hunters.First(x => x.HeroId == 2);
            if (!mage.IsActive)
                return;
            
            // The method is async void, so cancellation is caught here; no caller can observe an
            // exception from it.
            try
            {
                await _charactersController.ShowHunterAbilityAsync(2, StageToken);
            }
            catch (OperationCanceledException){}
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            // AddRef comes before any work and Release sits in finally, so the awaiter is released
            // even when cancellation ends the run early.
            awaiter.AddRef();
            CheckDawn(CurrentResponse);
            CheckNewAdventure();
            // Must run before CheckNewCharactersAsync and CheckRespinReels, which read the
            // IsActive flags it sets.
            UpdateCharacters(CurrentResponse);
            try
            {
                await CheckNewCharactersAsync(StageToken);
                CheckRespinReels(CurrentResponse);
                if (IsFirstFreeSpin)
                {
                    // First free spin only: wait the configured delay, hide the reel hunters, show
                    // the start popup, then show the hunters already in the party.
                    await GameTimer.Wait(_config.BeforeStartPopupDelay, MachineEnvironment.SlotScene.GetFramePulse(), StageToken);
                    _charactersController.HideHunters();
                    await ShowAdventureStartPopupAsync(StageToken);
                    _charactersController.ShowHuntersOnFreeSpins(_hunters.Where(x => x.IsInPary).Select(x => x.HeroId).ToList());
                }

                // Returning here still runs finally, but skips GameStateMachine.Resume below.
                if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
                    return;
                await CheckCharactersActionsAterSpinAsync(StageToken);
            }
            catch (OperationCanceledException) { }
            finally
            {
                awaiter.Release();
            }

            // Resume runs after the awaiter is released, and only on the first free spin.
            if (IsFirstFreeSpin)
                GameStateMachine.Resume();
        }

        private void CheckDawn(SpinResponse response)
        {
            // Dawn needs both darkness from an earlier respin and no respin in this response.
            if (!_isDark || response.ReSpinCount != 0)
                return;
            _charactersController.MakeDawn();
            _isDark = false;
        }

        private void UpdateCharacters(SpinResponse response)
        {
            foreach (var hunter in _hunters)
                hunter.UpdateCharacterActivity(response);
        }

        private void RestoreExistParty(SpinResponse response)
        {
            UpdateCharacters(response);
            // Free-spins mode is on whenever the restored response has CurrentFreeSpins above
            // zero.
            _charactersController.SetFreeSpinsMode(response.CurrentFreeSpins > 0);
            foreach (var hunter in _hunters)
            {
                // Inactive hunters are skipped, so they keep IsInPary false and can appear later.
                if (!hunter.IsActive)
                    continue;
                _charactersController.RestoreHunterAppearance(hunter.HeroId);
                hunter.IsInPary = true;
            }
        }

        private void CheckNewAdventure()
        {
            // NewAdventureStarted is sent only when the previous response had neither free spins
            // nor respins and the current one has either.
            if (CurrentResponse.FreeSpins.Count > 0 || CurrentResponse.ReSpinCount > 0)
            {
                if (PreviousResponse.FreeSpins.Count == 0 && PreviousResponse.ReSpinCount == 0)
                {
                    MachineEnvironment.EventAggregator.SendMessage<Slot235Events.NewAdventureStarted>();
                }
            }
        }

        private async Task CheckNewCharactersAsync(CancellationToken token)
        {
            foreach (var hunter in _hunters)
            {
                var position = -1;
                // ViewReels is indexed by reel and then row; the hunter's HeroId picks its reel.
                var icons = CurrentResponse.ViewReels[hunter.HeroId];
                for (var i = 0; i < icons.Count; i++)
                {
                    if (icons[i] != hunter.IconId)
                        continue;
                    // The cell index is row * ReelCount + reel; with 5 reels, a match in row 2 of
                    // reel 1 gives 11. Each later match overwrites the earlier one, so only the
                    // last matching row is used.
                    position = i * ReelCount + hunter.HeroId;
                }

                if (position >= 0 && hunter.IsActive)
                    _charactersController.ShowCharacterOnReels(hunter.HeroId, position);
            }

            // Reel 4 is scanned for icon id 16, and each match is swapped for icon 8 under a
            // poster, but only while at least one hunter is active.
            var dragonReel = CurrentResponse.ViewReels[4];
            for (var i = 0; i < dragonReel.Count; i++)
            {
                if (dragonReel[i] != 16)
                    continue;

                if (_hunters.Any(x => x.IsActive))
                {
                    var icon = _iconFactory.Create(4, i, 8);
                    _charactersController.ShowPoster(i * ReelCount + 4);
                    SubstituteIcon(icon);
                    // Cleanup runs after each substitution inside the loop, not once at the end.
                    RemoveSubstitutedIcons();
                }
            }

            // Appearances play one hunter at a time, in list order; IsInPary then stops them from
            // repeating on later spins.
            foreach (var hunter in _hunters)
            {
                if (hunter.IsActive && !hunter.IsInPary)
                {
                    await _charactersController.ShowHunterAppearanceAsync(hunter.HeroId, token);
                    hunter.IsInPary = true;
                }
            }
        }
        public void Handle(ReelsEvents.Accelerate message)
        {
            _charactersController.HideCharacters();
            _charactersController.HideBanners();
        }
        private async Task CheckCharactersActionsAterSpinAsync(CancellationToken token)
        {
            // Ids of the hunters active for the current response.
            var party = _hunters.Where(x => x.IsActive).Select(x => x.HeroId).ToList();
            if (party.Contains(1))
            {
                // Hero 1's ability is awaited; it returns at once when there are no icons to
                // replace.
                await ShowElvenAbilityAsync(token);
            }
            var winAmount = CurrentResponse.WinLines.Sum(x => x.WinAmount);
            if (party.Contains(3) && winAmount > 0)
            {
                // Hero 3's ability starts only when the win lines sum above zero, and it is not
                // awaited, so Run can release its awaiter while it still plays.
                var _ = _charactersController.ShowHunterAbilityAsync(3, token);
            }
        }

        private async Task ShowElvenAbilityAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // Every icon 17 on the reels becomes a replaceable icon at its reel and line with
            // target icon 27.
            var replaceableIcons = CurrentResponse.FindIcons(17)
                .Select(x => _iconFactory.Create(x.Reel, x.Line, 27))
                .ToList();
            // Without matching icons, neither the character animation nor the cell animations
            // start.
            if (replaceableIcons.Count == 0)
                return;
            var character = _charactersController.ShowHunterAbilityAsync(1, token);
            var animations = _wildCellsController.ShowAnimationsAsync(replaceableIcons);
            // Substitution starts as soon as either the character or the cell animations finish,
            // not when both have finished; the token ends the wait early.
            await Task.WhenAny(character, animations).WithCancellation(token);
             
            foreach (var icon in replaceableIcons)
            {
                SubstituteIcon(icon);
            }
            
            // Called once after all substitutions, so entities with the substitute marker are
            // removed together.
            RemoveSubstitutedIcons();
        }

        public void Handle(FreeSpins.End message)
        {
            // Both flags are cleared on every hunter, so the next adventure plays appearances
            // again.
            _charactersController.HideFreeSpinHunters();
            foreach (var hunter in _hunters)
            {
                hunter.IsActive = false;
                hunter.IsInPary = false;
            }
            // FreeSpinsAmount is passed both as a long and as the second argument.
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.UpdateUserBalance((long)message.FreeSpinsAmount, message.FreeSpinsAmount));
        }

        private void CheckRespinReels(SpinResponse response)
        {
            // Without respins, darkness and banners are left as they are.
            if (response.ReSpinCount == 0)
                return;
            _isDark = true;
            _charactersController.MakeDarkness();
            foreach (var hunter in _hunters)
            {
                // Active hunters get a banner on their reel and inactive ones the respin state;
                // reel 4 always gets a banner afterwards.
                if (hunter.IsActive)
                    _charactersController.ShowBannerOnReel(hunter.HeroId);
                else
                    _charactersController.ShowRespinState(hunter.HeroId);
            }

            _charactersController.PlayRespinSound();
            _charactersController.ShowBannerOnReel(4);
        }

        private async Task ShowAdventureStartPopupAsync(CancellationToken token)
        {
            // This check runs before the try block, so a token that is already cancelled skips the
            // PopupIsClosed message below.
            token.ThrowIfCancellationRequested();
            var originalSpinsCount = CurrentResponse.FreeSpins.Count;
            var updatedSpinCount = originalSpinsCount;

            var mage = _hunters.First(x => x.HeroId == 0);
            if (mage.IsActive)
            {
                // Example: 12 free spins with a progress value of 4 for hero 0 gives an original
                // count of 8 and an updated count of 12; when hero 0 is inactive, both counts are
                // 12.
                var bonusSpinsCount = CurrentResponse.GetProgressValue(0);
                originalSpinsCount = updatedSpinCount - bonusSpinsCount;
            }
            
            // Cancellation while creating or showing the popup is swallowed, so PopupIsClosed is
            // still sent afterwards.
            try
            {
                var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot235StartAdventurePopup>(token);
                popup.SetFreeSpinsCount(originalSpinsCount);
                popup.UpdateHuntersActivity(_hunters);
                popup.SetCountValues(originalSpinsCount, updatedSpinCount);
                await _popupController.ShowAsyncV3(popup);
            }
            catch(OperationCanceledException){}

            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }

        private void SubstituteIcon(ReplaceableIcon substitutedIcon)
        {
            var reelEngine = MachineEnvironment.ReelEngine;
            // The entity and its stopped icon index are read before the substitution; afterwards
            // the entity's drawable-index component is set to the new icon id.
            var entity = reelEngine.GetStopedEntity(substitutedIcon.ReelId, substitutedIcon.LineId);
            var index = reelEngine.GetStopedIconIndex(substitutedIcon.ReelId, substitutedIcon.LineId);
            reelEngine.SubstituteEntity(substitutedIcon.ReelId, substitutedIcon.LineId, index, substitutedIcon.IconId, false);
            var iconIndex = reelEngine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
            entity.Set(iconIndex, substitutedIcon.IconId);
        }

        private void RemoveSubstitutedIcons()
        {
            // All reel animations stop before the marked substitute entities are removed.
            MachineEnvironment.ReelEngine.StopAllAnimations();
            MachineEnvironment.ReelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }

        #endregion
    }
}
