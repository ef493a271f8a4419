/*
 * Flies a progress object from each coin on the reels to one target node and completes when every
 * flight has finished. The synchronous SetProgress does nothing, so only the async path has an
 * effect. Coin positions come from the coin reels provider. The symbol at each position is read
 * from the current spin response's ViewReels, indexed as [X][Y].
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Progress
{
    public class Slot311FlyProgress : IProgress<Slot237ProgressData>
    {
        private readonly Slot311CoinReelsProvider _coinReelsProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot237FlyProgressProcessor _flyObjectProcessor;
        private readonly ISlot290NodeSceneProvider _flyTargetProvider;
        private readonly ISlot290SoundPlayer _soundPlayer;

        public Slot311FlyProgress(
            Slot311CoinReelsProvider coinReelsProvider,
            IResponseProvider<SpinResponse> responseProvider,
            ISlot237FlyProgressProcessor flyObjectProcessor, 
            ISlot290NodeSceneProvider flyTargetProvider, 
            ISlot290SoundPlayer soundPlayer
        )
        {
            _coinReelsProvider = coinReelsProvider;
            _responseProvider = responseProvider;
            _flyObjectProcessor = flyObjectProcessor;
            _flyTargetProvider = flyTargetProvider;
            _soundPlayer = soundPlayer;
        }

        public void SetProgress(Slot237ProgressData data) {}

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var tasks = new List<Task>();
            
            // The positions are materialised once, so the Any check and the loop below see the
            // same set.
            var coinIndexes = _coinReelsProvider.GetReelCoins().ToList();

            // The sound plays once per call, not once per coin, and only when there is at least
            // one coin.
            if (coinIndexes.Any())
            {
                _soundPlayer.PlaySound();
            }

            foreach (var coinIndex in coinIndexes)
            {
                // All flights start together and head to the node the target provider returns. The
                // same token is handed to each flight.
                tasks.Add(_flyObjectProcessor.MoveProgressToAsync(
                    new IconIndex(coinIndex.X, coinIndex.Y, _responseProvider.Current.ViewReels[coinIndex.X][coinIndex.Y], true),
                    _flyTargetProvider.GetNode(),
                    token
                ));
            }

            // With no coins the list is empty, so WhenAll completes at once and no sound has
            // played.
            var stateDelayTask = Task.WhenAll(tasks);
            
            // The returned task is tied to the token, so the caller can stop waiting even if
            // flights are still running.
            return stateDelayTask.WithCancellation(token);
        }
    }
}
