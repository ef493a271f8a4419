/*
 * Runs jackpot icon landing, anticipation and win animations across several reel engines. It maps
 * between each engine's local reel index and the flat reel index of the response.
 * ProcessEnvironment captures the engines and sizes the handler array, so it must run before
 * Subscribe, which attaches one ReelStoped handler per engine. When a reel stops on an anticipated
 * reel, its jackpot icons start the "repeated" animation and an anticipation sound plays. Win
 * entities are collected from the flat view reels and animated through their owning engine. The
 * win popup is loaded from a scene object and given the win amount and icon count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Monosyne.Ext;
using Monosyne.Components;
using Slots.Common.Utils;
using TelmeRia.Slot.Slot.Slot141.Jackpot;
using TelmeRia.Shared.Slot.Components.MultiEngineHelper;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot141.Jackpot
{
    internal class Slot141MultiEngineJackpotComponent : BaseJackpotComponent
    {
        private readonly IMultiIconsJackpotHelper _jackpotHelper;
        private readonly IEngineHelper _engineHelper;
        private ReelEngine[] _reelEngines;
        /// <summary>
        /// Stored per engine so that Unsubscribe removes the same delegate instances Subscribe
        /// added.
        /// </summary>
        private Action<int>[] _actions;

        public Slot141MultiEngineJackpotComponent(JackpotConfig config, IMultiIconsJackpotHelper helper, IEngineHelper engineHelper) : base(helper)
        {
            _jackpotHelper = helper;
            _engineHelper = engineHelper;
            // The landing calculator gets the maximum jackpots on the reels, the jackpot icon ids
            // and the minimum icon count needed to win, all taken from config.
            LandingCalculator = new LandingCalculator(config.MaxJackpotsOnReels, _jackpotHelper.JackpotIconIds, config.JackpotMinimumIconsToWin);
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            // Anticipation sounds are loaded for the first jackpot icon id only.
            LoadAnticipationSounds<SoundPlayerNode>(_jackpotHelper.JackpotIconIds[0]);
        }

        public override void ProcessEnvironment()
        {
            var env = (MultiEngineMachineEnvironment) MachineEnvironment;
            // A snapshot copy, so engines added to the environment later are not handled here.
            _reelEngines = env.MultiReelEngines.ReelEngines.ToArray();
            _actions = new Action<int>[_reelEngines.Length];
        }

        public override void Subscribe()
        {
            base.Subscribe();
            for (var i = 0; i < _reelEngines.Length; i++)
            {
                // A copy of the loop variable, so each lambda captures its own engine index rather
                // than the shared counter.
                var engineIndex = i;
                _actions[i] = reelIndex => OnReelStopped(engineIndex, reelIndex);
                _reelEngines[i].ReelStoped += _actions[i];
            }

            GameStateMachine.InitGame.ParamedEntered += OnInitGameParamEntered;
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequestParamEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequestParamEntered;
                GameStateMachine.InitGame.ParamedEntered -= OnInitGameParamEntered;
            }
            // Skips handler removal when ProcessEnvironment never ran and the engines were never
            // captured.
            if (_reelEngines != null)
            {
                for (var i = 0; i < _reelEngines.Length; i++)
                {
                    _reelEngines[i].ReelStoped -= _actions[i];
                }
            }
            base.Unsubscribe();
        }

        private void OnInitGameParamEntered(SpinResponse current, SpinResponse previous)
        {
            JackpotIconsWinAnimationTime = GetIconsWinAnimationTime();
            ParseProgressiveStates(current, true);
            UpdateJackpots(false);

            // When the game resumes inside free spins, free-spin handling starts before the panel
            // animations.
            if (current.FreeSpins.Count > 0)
            {
                OnFreeSpinsStart();
            }
            
            StartJackpotPanelAnimations(false);
        }
        
        protected virtual int GetIconsWinAnimationTime()
        {
            // Duration of the first jackpot icon's "anim" animation plus 500 ms, cut to whole
            // milliseconds. For example, 1200 ms gives 1700.
            return (int) MachineEnvironment.IconModel.Icon(_jackpotHelper.JackpotIconIds[0], true, 0).GetAnimation("anim").DurationInMilliseconds + 500;
        }

        protected override bool IsJackpotActive(int freeSpinModeId)
        {
            // Jackpots count only outside free spins, whatever the mode id.
            return !IsFreeSpins;
        }
        private void OnReelStopped(int engineIndex, int reelIndex)
        {
            // Nothing happens after a user stop or before the stop state has a response.
            if (IsStoppedByUser || GameStateMachine.Stop.CurrentResponse == null) return;
            var viewReels = GameStateMachine.Stop.CurrentResponse.ViewReels;
            var realReelIndex = _engineHelper.GetResponseReelIndex(engineIndex, reelIndex);
            // On a reel that is not anticipated, a jackpot icon there stops the "repeated"
            // animation on all entities collected so far, and no landing animation starts.
            if (!IsReelAnticipated(realReelIndex))
            {
                if (Helper.IsJackpotIconOnReel(viewReels, realReelIndex))
                {
                    StopAnimation(AnticipatedEntities, "repeated");
                }
                return;
            }
            StartLandingAnimationJackpotIcons(engineIndex, reelIndex, viewReels);
        }
        
        private void StartLandingAnimationJackpotIcons(int engineIndex, int reelIndex, List<List<int>> viewReels)
        {
            var isAnyJackpotOnReel = false;
            var viewReel = viewReels[_engineHelper.GetResponseReelIndex(engineIndex, reelIndex)];
            for (var i = 0; i < viewReel.Count; i++)
            {
                if (Helper.IsJackpotIcon(viewReel[i]))
                {
                    // A missing entity is not animated, but the icon still counts toward playing
                    // the sound.
                    var entity = _reelEngines[engineIndex].GetForceStopedEntity(reelIndex, i);
                    if (entity != null)
                    {
                        _reelEngines[engineIndex].StartAnimation(entity, "repeated");
                        AnticipatedEntities.Add(new JackpotEntity
                        {
                            EngineIndex = engineIndex,
                            Entity = entity
                        });
                    }
                    isAnyJackpotOnReel = true;
                }
            }

            // Sounds are indexed by the engine-local reel index, so the same reel position on
            // different engines shares one sound.
            if (isAnyJackpotOnReel && AnticipationSounds[reelIndex] != null)
            {
                AnticipationSounds[reelIndex].Stop();
                AnticipationSounds[reelIndex].Play();
            }
        }

        protected override IList<JackpotEntity> GetJackpotEntities(List<List<int>> viewReels, int jackpotId)
        {
            var entities    = new List<JackpotEntity>();
            for (var i = 0; i < viewReels.Count; i++)
            {
                for (var j = 0; j < viewReels[i].Count; j++)
                {
                    if (Helper.IsJackpotIcon(viewReels[i][j]))
                    {
                        // Maps the flat response reel index back to its engine and to the reel
                        // inside that engine.
                        var engineIndex = _engineHelper.GetEngineIndex(i);
                        var reelIndex = _engineHelper.GetReelIndex(i);
                        var entity      = _reelEngines[engineIndex].GetStopedEntity(reelIndex, j);
                        if (entity != null)
                        {
                            entities.Add(new JackpotEntity
                            {
                                EngineIndex = engineIndex,
                                Entity      = entity
                            });
                        }
                    }
                }
            }

            return entities;
        }

        protected override void StartAnimation(IList<JackpotEntity> entities, string animation)
        {
            entities.ForEach(entity => _reelEngines[entity.EngineIndex].StartAnimation(entity.Entity, animation));
        }

        protected override void StopAnimation(IList<JackpotEntity> entities, string animation)
        {
            entities.ForEach(entity => _reelEngines[entity.EngineIndex].StopAnimation(entity.Entity, animation));
        }

        protected override void SwitchPanelVisibility(int freeSpinsModeId)
        {
            // In mode 1 the panel is left as it is. Otherwise items are dimmed during free spins
            // and have their highlight stopped outside them.
            if (freeSpinsModeId == 1) return;
            if (IsFreeSpins)
            {
                DimItems();
            }
            else
            {
                StopHighlightItems();
            }
        }

        protected override async Task ShowPopupAsync(JackpotPanelItem item)
        {
            var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot141JackpotPopup>("slot/popups/jackpot/scene.object");
            ConfigurePopup(popup, item);
            await PopupController.ShowAsyncV3(popup);
        }

        protected virtual void ConfigurePopup(Slot141JackpotPopup popup, JackpotPanelItem item)
        {
            popup.SetWin(item.WinAmount);
            // The popup state is chosen from the number of jackpot icons that produced the win.
            popup.SetState(item.IconsAmount);
        }
    }
}
