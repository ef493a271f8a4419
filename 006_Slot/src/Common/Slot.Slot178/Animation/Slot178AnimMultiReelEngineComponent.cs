/*
 * Swaps the Slot178 reels between the animation engine and the regular engine around spin results.
 * IsAvailable decides whether the animation engine may be switched off. DisableAnimEngine returns
 * an interval action that repeats that check when it runs, rewrites the view reels for configured
 * scatter mini games and then deactivates the engine. Both read the current and previous stop
 * responses from the game state machine and defer to the respin detector. The same detector tells
 * SetViewReels to swap icon 28 for random ids on the last respin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot178.Animation
{
    internal class Slot178AnimMultiReelEngineComponent : AnimMultiReelEngineComponent
    {
        private readonly IActivityReSpinDetector _reSpinDetector;
        private readonly IList<int> _scatterMiniGameIds;

        /// <summary>
        /// One Random instance serves both draw helpers for the whole life of the component.
        /// </summary>
        private readonly Random _random;

        public Slot178AnimMultiReelEngineComponent(IActivityReSpinDetector reSpinDetector,
                                                   int animEngineIndex, int regularEngineIndex, IList<int> scatterMiniGameIds)
            : base(animEngineIndex, regularEngineIndex)
        {
            _random = new Random();
            _reSpinDetector = reSpinDetector;
            _scatterMiniGameIds = scatterMiniGameIds;
        }

        protected override bool IsAvailable
        {
            get
            {
                var current = GameStateMachine.Stop.CurrentResponse;
                var previous = GameStateMachine.Stop.PreviousResponse;
                // && binds tighter than ||, so the free-spin test applies only to the win-line
                // branch. A configured scatter mini game qualifies with any non-null WinLines.
                // Otherwise some line needs LineIndex above zero and neither response may have
                // free spins. Example: not a scatter game, one line with LineIndex 3, both
                // CurrentFreeSpins 0, so the result is true.
                var isAvailable = current?.WinLines != null &&
                      (IsSelectScatterMiniGame(current) || current.WinLines.Any(line => line.LineIndex > 0) &&
                      current.CurrentFreeSpins == 0 && previous.CurrentFreeSpins == 0);
              // An active respin overrides the result above and keeps the animation engine on.
              if (isAvailable && _reSpinDetector.IsActive(null, current, previous))
              {
                   return false;
               }
              
              return isAvailable;
            }
        }

        public override AbstractIntervalAction DisableAnimEngine =>
            new FuncIntervalAction(() =>
                                             {
                                                 // The check runs when the action executes, not when
                                                 // the property is read, so it sees the responses
                                                 // current at that moment.
                                                 if (IsAvailable)
                                                 {
                                                     var current = GameStateMachine.Stop.CurrentResponse;
                                                     if (IsSelectScatterMiniGame(current))
                                                     {
                                                         // The icons are substituted before the engine is
                                                         // switched off.
                                                         SubtituteScatterIcons(current);
                                                     }

                                                     SetActiveAnimEngine(false);
                                                 }
                                             });

        private bool IsSelectScatterMiniGame(SpinResponse response)
        {
            return response.IsScatter && _scatterMiniGameIds.Contains(response.miniGameId);
        }

        private void SubtituteScatterIcons(SpinResponse current)
        {
            // Every cell holding 1 becomes 32 and other ids stay as they are. The call goes
            // straight to base.SetViewReels on the first engine, bypassing this class's
            // last-respin replacement.
            var viewReels = current.ViewReels.Select((line, index) => line.Select(i => i == 1 ? 32 : i).ToList()).ToList();
            base.SetViewReels(ReelEngines[0], viewReels);
        }

        protected override void SetViewReels(ReelEngine engine, List<List<int>> viewReels)
        {
            var current = GameStateMachine.Stop.CurrentResponse;
            var previous = GameStateMachine.Stop.PreviousResponse;
            // Outside the last respin the reels pass through unchanged.
            if (!_reSpinDetector.IsLastReSpin(current, previous))
            {
                base.SetViewReels(engine, viewReels);
                return;
            }

            SetViewReelsWithReplacedIcons(engine, viewReels);
        }

        protected virtual void SetViewReelsWithReplacedIcons(ReelEngine engine, IEnumerable<List<int>> viewReels)
        {
            // Each 28 gets its own draw: column 0 draws from FirstReelIconIds and every other
            // column from LowIconIds, so two 28s on one reel can end up different.
            var newViewReels = viewReels.Select((line, index) => 
                                            line.Select(i => i == 28 
                                                               ? (index == 0 ? GetFirstRandom() : GetOtherRandom()) 
                                                               : i).ToList()).ToList();
            base.SetViewReels(engine, newViewReels);
        }


        private int GetOtherRandom()
        {
            // Random.Next excludes its upper bound, hence the +1 so that Last() can be drawn. Any
            // integer from First() to Last() can come out, not only ids in the list.
            return _random.Next(Slot178Constants.LowIconIds.First(), Slot178Constants.LowIconIds.Last() + 1);
        }

        private int GetFirstRandom()
        {
            return _random.Next(Slot178Constants.FirstReelIconIds.First(), Slot178Constants.FirstReelIconIds.Last() + 1);
        }
    }
}
