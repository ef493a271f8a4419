/*
 * Plays landing animations and sounds for chosen icons on one reel engine and reports how long
 * reel stops should wait for them. ProcessResponse records, for each reel, where the watched icons
 * sit in the new view and the longest landing length on that reel. The engine's ReelStoped event
 * then animates those icons and plays one sound as each reel stops. The stop-pressed flags set by
 * the owning component decide whether landings play after a user stop and whether GetSlotStopDelay
 * reports a wait. Subclasses adjust the flow through the virtual hooks for activity, per-reel
 * permission, condition calculation and sound choice.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    public class BaseLandingAnimator : ILandingAnimator
    {
        protected readonly ReelEngine _reelEngine;
        protected readonly int _engineIndex;
        protected readonly int _gameSubTypeId;
        protected readonly Func<List<List<int>>> GetViewReels;

        protected readonly int[] _iconsIds;
        /// <summary>
        /// One entry per watched icon, in the order of _iconsIds: the anticipation length plus 100
        /// ms of padding, and the sound node to play.
        /// </summary>
        protected readonly int[] _landingAnimationLengths;
        protected readonly SoundPlayerNode[] _landingSounds;
        /// <summary>
        /// Has one slot more than the reel count. Reel r's landing length is stored at r + 1, so
        /// GetDelayForReel(r + 1) makes the next reel wait for it, and the last reel's length sits
        /// in the final slot.
        /// </summary>
        protected readonly int[] _reelStopDelays;

        protected readonly bool _playLandingAfterStopPressed;
        /// <summary>
        /// Icons still waiting to land, one list per reel; OnReelStopped empties a reel's list once
        /// that reel is handled.
        /// </summary>
        protected readonly List<IconIndex>[] _landedIcons;

        protected bool _isStoppedByUser;
        /// <summary>
        /// Set when the last reel is handled, or when a stop is pressed while icons are still
        /// pending; without it GetSlotStopDelay reports 0.
        /// </summary>
        protected bool _isLandingInProgress;

        /// <summary>
        /// Both events pass the engine index, reel, line and icon id.
        /// </summary>
        public event Action<int, int, int, int> OnLandingStarted;
        public event Action<int, int, int, int> OnLandingEnded;
        
        public BaseLandingAnimator(ReelEngine reelEngine, 
            int engineIndex, 
            int gameSubTypeId, 
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed,
            params int[] iconsIds)
        {
            _reelEngine = reelEngine;
            _engineIndex = engineIndex;
            _gameSubTypeId = gameSubTypeId;
            GetViewReels = viewReelsGetter;
            _iconsIds = iconsIds;
            _landingAnimationLengths = new int[iconsIds.Length];
            _landingSounds = new SoundPlayerNode[iconsIds.Length];
            _reelStopDelays = new int[reelEngine.ReelConfig.ReelCount + 1];
            _landedIcons = Enumerable.Range(0, reelEngine.ReelConfig.ReelCount).Select(x => new List<IconIndex>()).ToArray();
            _playLandingAfterStopPressed = playLandingAfterStopPressed;

            // Subscribes at construction, so Unsubscribe must be called to detach from the reel
            // engine.
            SubscribeToReelStopped();
        }

        public virtual void Initialize(ContainerNode soundsScene, IIconModel iconModel)
        {
            for (int i = 0; i < _iconsIds.Length; i++)
            {
                // Every watched icon must have an "anticipation" animation; for example, a 500 ms
                // animation gives a landing length of 600.
                var duration = iconModel.Icon(_iconsIds[i]).GetAnimation("anticipation").DurationInMilliseconds;
                // The sound node id comes from the template with the icon id put in place of {0};
                // subclasses can change the template.
                var soundName = string.Format(GetLandingSoundTemplate(), _iconsIds[i]);
                
                _landingAnimationLengths[i] = (int)duration + 100;
                _landingSounds[i] = soundsScene.FindById<AbstractNode>(soundName).ExtractSound();
            }
        }

        public virtual void Unsubscribe()
        {
            UnsubscribeFromReelStopped();
        }

        #region ReelStopped

        private void SubscribeToReelStopped()
        {
            _reelEngine.ReelStoped += OnReelStopped;
        }

        private void UnsubscribeFromReelStopped()
        {
            _reelEngine.ReelStoped -= OnReelStopped;
        }

        #endregion //ReelStopped

        #region IListeners

        public void SetStopPressed()
        {
            _isStoppedByUser = true;
            // After a stop, landing stays in progress only if some reel still has icons waiting;
            // with none waiting, GetSlotStopDelay returns 0.
            _isLandingInProgress = _landedIcons.Any(x => x.Count > 0);
        }

        public void ResetStopPressed()
        {
            _isStoppedByUser = false;
            _isLandingInProgress = false;
        }

        #endregion //IListeners

        protected virtual string GetLandingSoundTemplate()
        {
            return "icon_landing_{0}_sound";
        }

        protected virtual void CalculateLandingConditions(List<List<int>> viewReels)
        {
        }

        protected virtual bool IsLandingActive(SpinResponse current, SpinResponse previous, int engineIndex)
        {
            return true;
        }

        protected virtual bool IsLandingAllowedForReel(int reelIndex)
        {
            return true;
        }

        public virtual void ProcessResponse(SpinResponse current, SpinResponse previous)
        {
            // Reset first, so state from the previous spin never carries into this one, even when
            // landing is inactive and the method returns early.
            _landedIcons.ForEach(x => x.Clear());
            for (int i = 0; i < _reelStopDelays.Length; i++)
                _reelStopDelays[i] = 0;

            if (!IsLandingActive(current, previous, _engineIndex))
                return;

            var viewReels = GetViewReels();
            CalculateLandingConditions(viewReels);

            AddLandingIcons(viewReels);
        }

        protected virtual void AddLandingIcons(List<List<int>> viewReels)
        {
            // The view must have no more reels than ReelConfig.ReelCount, because _landedIcons and
            // _reelStopDelays are sized from that count.
            for (var reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
            {
                var icons = _landedIcons[reelIndex];
                for (var iconIndex = 0; iconIndex < viewReels[reelIndex].Count; iconIndex++)
                {
                    // The position in _iconsIds links a view icon to its landing length; an icon
                    // that is not watched gives -1 and is ignored.
                    var viewReelIcon = Array.IndexOf(_iconsIds, viewReels[reelIndex][iconIndex]);
                    if (viewReelIcon >= 0)
                    {
                        icons.Add(new IconIndex(reelIndex, iconIndex, viewReels[reelIndex][iconIndex]));

                        // Keeps the longest length among the watched icons on the reel; for
                        // example, icons with lengths 600 and 900 on reel 1 leave slot 2 at 900.
                        if (_reelStopDelays[reelIndex + 1] < _landingAnimationLengths[viewReelIcon])
                        {
                            _reelStopDelays[reelIndex + 1] = _landingAnimationLengths[viewReelIcon];
                        }
                    }
                }

                // A disallowed reel keeps its recorded icons but adds no delay; OnReelStopped
                // checks the same rule and skips the animation for that reel.
                if (!IsLandingAllowedForReel(reelIndex))
                {
                    _reelStopDelays[reelIndex + 1] = 0;
                }
            }
        }

        public static void ProcessResponse<TResponse>(IResponseState<TResponse> stopState, IList<ILandingAnimator> landingAnimators)
            where TResponse : SpinResponse
        {
            landingAnimators.ForEach(x => x.ProcessResponse(stopState.CurrentResponse, stopState.PreviousResponse));
        }

        public static void ProcessResponse<TResponse>(TResponse current, TResponse previous, IList<ILandingAnimator> landingAnimators)
            where TResponse : SpinResponse
        {
            landingAnimators.ForEach(x => x.ProcessResponse(current, previous));
        }

        public virtual int GetDelayForReel(int engineIndex, int reelIndex)
        {
            // Reel indexes past the last slot have no delay; engineIndex is not used here.
            if (reelIndex >= _reelStopDelays.Length)
                return 0;

            return _reelStopDelays[reelIndex];
        }

        protected virtual void OnReelStopped(int reelIndex)
        {
            // After a user stop, landings are skipped unless the animator is configured to play
            // them anyway.
            if (!_playLandingAfterStopPressed && _isStoppedByUser)
                return;

            if (_landedIcons[reelIndex] == null || _landedIcons[reelIndex].Count == 0 || !IsLandingAllowedForReel(reelIndex))
                return;

            var icons = _landedIcons[reelIndex];

            for (int i = 0; i < icons.Count; i++)
            {
                // Only icons for which the engine returns an entity are animated; the others are
                // passed over.
                var forceStopedEntity = _reelEngine.GetForceStopedEntity(icons[i].Reel, icons[i].Line);
                if(forceStopedEntity != null)
                   StartLandingAnimation(forceStopedEntity, icons, i);
            }

            bool shouldPlayLandingSound = icons.Count > 0;

            if (_isStoppedByUser)
            {
                // The current reel's icons are still counted here. After a user stop, the sound
                // therefore plays only when no other reel has icons pending.
                if (_landedIcons.Count(x => x.Count > 0) > 1)
                    shouldPlayLandingSound = false;
            }

            if (shouldPlayLandingSound)
            {
                var iconDrawableIndexForPlayLandingSound = GetIconIdForPlayLandingSound(icons);
                PlayLandingSound(iconDrawableIndexForPlayLandingSound);
            }

            var reelCount = _reelEngine.ReelConfig.ReelCount;
            // Reaching the last reel marks landing as in progress, so GetSlotStopDelay can report
            // the last reel's length, which is still stored in the final slot.
            if (reelIndex == reelCount - 1)
            {
                _isLandingInProgress = true;
            }

            _landedIcons[reelIndex].Clear();
            
            // In a normal spin, the delay that held this reel is used up and cleared. After a user
            // stop, all delays are kept, so GetSlotStopDelay still sees their maximum.
            if (!_isStoppedByUser)
                _reelStopDelays[reelIndex] = 0;
        }

        protected virtual void StartLandingAnimation(Entity entity, List<IconIndex> icons, int index)
        {
            var icon = icons[index];
            // OnLandingEnded fires from the engine's completion callback, while OnLandingStarted
            // fires right after the animation is started.
            _reelEngine.StartAnimation(entity, "anticipation", () =>
            {
                OnLandingEnded?.Invoke(_engineIndex, icon.Reel, icon.Line, icon.DrawableIndex);
            });
            OnLandingStarted?.Invoke(_engineIndex, icon.Reel, icon.Line, icon.DrawableIndex);
        }

        protected virtual int GetIconIdForPlayLandingSound(List<IconIndex> icons)
        {
            if (icons.Count == 0)
                return -1;

            // Picks the first recorded icon on the reel, which is the watched icon on the lowest
            // line.
            return icons[0].DrawableIndex;
        }

        protected void PlayLandingSound(int iconId)
        {
            var indexOf = Array.IndexOf(_iconsIds, iconId);
            if (indexOf >= 0 && _landingSounds[indexOf] != null)
            {
                _landingSounds[indexOf].Stop();
                _landingSounds[indexOf].Play();
            }
        }

        public void StopAllLandingAnimations()
        {
            // Engine animations are stopped only while the engine is active, but delays and sounds
            // are reset either way; landed icons and flags are left as they are.
            if (_reelEngine.Active)
            {
                _reelEngine.StopAllAnimations();
            }
            for (int i = 0; i < _reelStopDelays.Length; i++)
                _reelStopDelays[i] = 0;

            _landingSounds.ForEach(x => x?.Stop());
        }

        public virtual int GetSlotStopDelay()
        {
            // There is no wait after a user stop unless landings play then, and none before
            // landing is in progress. Otherwise the result is the longest stored delay; for
            // example, slots {0, 0, 600, 0, 0, 900} give 900.
            if ((_isStoppedByUser && !_playLandingAfterStopPressed) || !_isLandingInProgress)
                return 0;

            return _reelStopDelays.Max();
        }
    }
}
