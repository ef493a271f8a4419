/*
 * Builds the wheel's bowl data from one of two sources. At the start of the game, or before any
 * spin response exists, it reads the start game's progression state; otherwise it reads the last
 * spin's progression update. When neither holds a bowl progression, the result is an empty data
 * object. Otherwise the checkpoint is the number of user checkpoints already reached, and the
 * delta is forced to zero at the start and during free spins.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;

namespace TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Data
{
    /// <summary>
    /// Reads the wheel's bowl progression from the start game response (at start) or from the last spin.
    /// </summary>
    public class Slot370WheelProgressDataProvider
    {
        private readonly IResponseProvider<Slot370MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot370MaasStartGameModel> _startGameResponseProvider;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot370WheelProgressDataProvider(
            IResponseProvider<Slot370MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot370MaasStartGameModel> startGameResponseProvider,
            ISlotStateProvider slotStateProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _slotStateProvider = slotStateProvider;
        }

        public Slot370WheelProgressData GetData(bool isStartGame)
        {
            // The spin branch is taken only when a spin response exists. If that response lacks
            // Progressions or Update, the result is null and the empty data below is returned; the
            // start game state is not tried as a fallback.
            var progression = isStartGame || _spinResponseProvider.Current == null
                ? _startGameResponseProvider.Current?.Progressions?.State?.BowlProgression
                : _spinResponseProvider.Current.Progressions?.Update?.BowlProgression;

            if (progression == null)
            {
                return new Slot370WheelProgressData();
            }

            return new Slot370WheelProgressData
            {
                Checkpoint = GetCheckpoint(progression),
                Total = progression.Total,
                Delta = isStartGame || _slotStateProvider.IsFreespins ? 0 : progression.Delta,
            };
        }

        private static int GetCheckpoint(Slot370WheelProgressionWrapper progression)
        {
            // A checkpoint counts as soon as Total reaches it. For checkpoints [10, 25, 50] and
            // Total 25, the result is 2. Null checkpoints give 0, and each duplicate value is
            // counted again.
            return progression.UserCheckpoints?.Count(checkpoint => progression.Total >= checkpoint) ?? 0;
        }
    }
}
