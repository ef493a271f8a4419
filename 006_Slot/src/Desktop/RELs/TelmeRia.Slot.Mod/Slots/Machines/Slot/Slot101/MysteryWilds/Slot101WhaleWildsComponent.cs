/*
 * Reveals wilds with a whale that drops onto reels chosen in random order, visiting each reel
 * once. For every reel holding a MysteryPowerWild, it restarts the fall sound, resets the whale
 * and starts its reel-specific move, waits, then sticks that reel's wilds one after another. The
 * move task is awaited after the wilds, so the next reel starts only once the move finishes. When
 * every reel is done, the background sounds are swapped and the base completion step runs.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot101.MysteryWilds
{
    internal class Slot101WhaleWildsComponent : Slot101BaseMysteryWildsComponent
    {
        #region Fields

        private const int WildsDelay = 100;

        private const int ShowWhaleDelay = 700;

        private const string WhalePattern = "whale";

        /// <summary>
        /// This variant reacts to the MysteryPowerWild symbol, while the crab variant uses Wild.
        /// </summary>
        protected override int WildIndex => (int)SlotIcon.MysteryPowerWild;

        private readonly Random _random = new Random();

        private ControlNode _whale;

        private SoundPlayerNode _whaleFallSound;

        private SoundPlayerNode _wildShow;

        private SoundPlayerNode _finishSound;

        #endregion

        #region Override of IGameObject

        public override void Initialize()
        {
            base.Initialize();

            _whale = SlotScene.FindById<ControlNode>(WhalePattern);

            _whaleFallSound = SoundsScene.FindById<ControlNode>("whale_foll").GetSound();
            _wildShow = SoundsScene.FindById<ControlNode>("whale_show_wild").GetSound();
            _finishSound = SoundsScene.FindById<ControlNode>("whale_finish").GetSound();
        }

        #endregion

        #region Override

        protected override async void OnWildsAnimationBeginning()
        {
            var colomnsIndexes = Enumerable.Range(0, SlotParams.ReelCount).ToList();

            while (colomnsIndexes.Count > 0)
            {
                var index = _random.Next(0, colomnsIndexes.Count);
                var reelIndex = colomnsIndexes[index];
                // Indices are distinct, so removing by value drops exactly the chosen reel.
                colomnsIndexes.Remove(reelIndex);

                var linesPositions = GetWildsInReel(reelIndex);

                if (linesPositions.Count > 0)
                {
                    _whaleFallSound.Stop();
                    _whaleFallSound.Play();

                    // The whale is reset to default before the reel-specific event, and that move
                    // runs while the wilds appear.
                    _whale.PostStateMachineEvent("default");
                    var moveWhaleTask = _whale.PostStateMachineEventAsync($"{WhalePattern}_{reelIndex}");

                    await GameTimer.Wait(ShowWhaleDelay);

                    // The first wild follows the 700 ms show delay directly, and each later wild
                    // waits another 100 ms. Example: for rows 0 and 2, row 0 appears 700 ms in,
                    // and row 2 appears 100 ms after row 0's sticky animation ends.
                    var isAppliedDelayToShow = true;

                    for (int i = 0; i < linesPositions.Count; i++)
                    {
                        if (isAppliedDelayToShow)
                        {
                            isAppliedDelayToShow = false;
                        }
                        else
                        {
                            await GameTimer.Wait(WildsDelay);
                        }

                        // A cancellation ends the whole reveal without awaiting the whale move or
                        // calling the base step.
                        if (CancellationTokenSource.IsCancellationRequested)
                        {
                            return;
                        }

                        // The sound is stopped and played again for each wild, so every wild
                        // starts it afresh.
                        _wildShow.Stop();
                        _wildShow.Play();

                        if (await StickyAnimation(reelIndex, linesPositions[i]))
                        {
                            return;
                        }
                    }

                    await moveWhaleTask;
                }
            }

            _finishSound.Play();
            BgSound.Stop();

            NextBgSound.Play();

            base.OnWildsAnimationBeginning();
        }

        #endregion
    }
}
