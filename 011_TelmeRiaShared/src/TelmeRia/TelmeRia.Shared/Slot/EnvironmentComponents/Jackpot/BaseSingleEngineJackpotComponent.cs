/*
 * Binds the jackpot logic to a single reel engine: reel-stop events drive anticipation animations
 * and sounds, game-init and request states of the state machine feed progressive states, and every
 * jackpot symbol is recorded with engine index 0. ProcessEnvironment must run before Subscribe,
 * because Subscribe attaches to the cached engine. Derived classes provide the win animation time
 * read at game init.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using Monosyne.Entities;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot
{
    internal abstract class BaseSingleEngineJackpotComponent : BaseJackpotComponent
    {
        private ReelEngine _reelEngine;

        protected BaseSingleEngineJackpotComponent(IBaseJackpotHelper helper) : base(helper) { }

        /// <summary>
        /// Caches the engine; Subscribe dereferences it, so this call must come first.
        /// </summary>
        public override void ProcessEnvironment()
        {
            _reelEngine = MachineEnvironment.ReelEngine;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _reelEngine.ReelStoped += OnReelStopped;
            GameStateMachine.InitGame.ParamedEntered += OnInitGameParamEntered;
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequestParamEntered;
        }

        /// <summary>
        /// The null checks let this run even if ProcessEnvironment or Subscribe never did.
        /// </summary>
        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequestParamEntered;
                GameStateMachine.InitGame.ParamedEntered -= OnInitGameParamEntered;
            }
            if (_reelEngine != null)
            {
                _reelEngine.ReelStoped -= OnReelStopped;
            }
            base.Unsubscribe();
        }

        /// <summary>
        /// On game start or restore, progressive states are parsed with isInit true, so restored
        /// wins are not flagged for a popup, and values are set as outside a spin. If free spins
        /// remain, the counters are frozen at their values before the panel animation starts.
        /// </summary>
        protected virtual void OnInitGameParamEntered(SpinResponse current, SpinResponse previous)
        {
            JackpotIconsWinAnimationTime = GetWinAnimationTime();

            ParseProgressiveStates(current, true);
            UpdateJackpots(false);

            if (current.FreeSpins.Count > 0)
            {
                OnFreeSpinsStart();
            }
            StartJackpotPanelAnimations();
        }

        /// <summary>
        /// Skipped after the user pressed stop or when there is no response. If the reel is not
        /// anticipated but holds a jackpot icon, every recorded anticipation animation is stopped;
        /// otherwise the landing animation starts for that reel's jackpot icons.
        /// </summary>
        private void OnReelStopped(int reelIndex)
        {
            if (IsStoppedByUser || GameStateMachine.Stop.CurrentResponse == null)
            {
                return;
            }

            var viewReels = GameStateMachine.Stop.CurrentResponse.ViewReels;

            if (!IsReelAnticipated(reelIndex))
            {
                if (Helper.IsJackpotIconOnReel(viewReels, reelIndex))
                {
                    AnticipatedEntities.ForEach(entity => _reelEngine.StopAnimation(entity.Entity, "repeated"));
                }

                return;
            }

            StartLandingAnimationJackpotIcons(reelIndex, viewReels);
        }

        /// <summary>
        /// Starts the repeated animation on each force-stopped jackpot symbol of the reel and
        /// records it. The reel's anticipation sound plays once if any jackpot icon is there, even
        /// when no entity was found for it.
        /// </summary>
        private void StartLandingAnimationJackpotIcons(int reelIndex, List<List<int>> viewReels)
        {
            var isAnticipated = false;
            var reel = viewReels[reelIndex];

            for (var row = 0; row < reel.Count; row++)
            {
                var reelItem = reel[row];

                if (Helper.IsJackpotIcon(reelItem))
                {
                    var entity = _reelEngine.GetForceStopedEntity(reelIndex, row);
                    if (entity != null)
                    {
                        _reelEngine.StartAnimation(entity, "repeated");
                        AnticipatedEntities.Add(new JackpotEntity {EngineIndex = 0, Entity = entity});
                    }

                    isAnticipated = true;
                }
            }

            if (isAnticipated && AnticipationSounds[reelIndex] != null)
            {
                AnticipationSounds[reelIndex].Play();
            }
        }

        /// <summary>
        /// Collects the stopped entities of every cell whose icon matches jackpotId, skipping cells
        /// without an entity.
        /// </summary>
        protected override IList<JackpotEntity> GetJackpotEntities(List<List<int>> viewReels, int jackpotId)
        {
            var entities = new List<JackpotEntity>();
            for (var i = 0; i < viewReels.Count; i++)
            {
                var viewReel = viewReels[i];
                for (var j = 0; j < viewReel.Count; j++)
                {
                    var icon = viewReel[j];
                    if (IsJackpotIcon(icon, jackpotId))
                    {
                        var entity = _reelEngine.GetStopedEntity(i, j);
                        if (entity != null)
                        {
                            entities.Add(new JackpotEntity { EngineIndex = 0, Entity = entity });
                        }
                    }
                }
            }

            return entities;
        }

        /// <summary>
        /// The default ignores jackpotId and accepts any jackpot icon.
        /// </summary>
        protected virtual bool IsJackpotIcon(int iconId, int jackpotId)
        {
            return Helper.IsJackpotIcon(iconId);
        }

        protected override void StartAnimation(IList<JackpotEntity> entities, string animation)
        {
            entities.ForEach(entity => _reelEngine.StartAnimation(entity.Entity, animation));
        }

        protected override void StopAnimation(IList<JackpotEntity> entities, string animation)
        {
            entities.ForEach(entity => _reelEngine.StopAnimation(entity.Entity, animation));
        }

        protected abstract int GetWinAnimationTime();
    }
}
