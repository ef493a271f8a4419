/*
 * Runs as a worker. DoWorkAsync passes the previous and current spin responses, the reel sounds
 * and the token to the action decorator's ExplodeAsync, and returns that task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot57;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot57.Workers
{
    /// <summary>The fall's response came (Respin to Stop): the won icons explode and the reels fall onto it.</summary>
    public class Slot57ReSpinWorker : IWorker
    {
        private readonly IReelSoundModel _sounds;
        private readonly Slot57ActionDecoratorComponent _actionDecorator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot57ReSpinWorker(IReelSoundModel sounds, Slot57ActionDecoratorComponent actionDecorator, IResponseProvider<SpinResponse> responseProvider)
        {
            _sounds = sounds;
            _actionDecorator = actionDecorator;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Both responses are read from the provider at call time, not at construction. The
        /// previous response goes first, then the current one.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token) =>
            _actionDecorator.ExplodeAsync(_responseProvider.Previous, _responseProvider.Current, _sounds, token);
    }
}
