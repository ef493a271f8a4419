using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>
    /// The external bonus games that the current spin response gives (its EXTERNAL_BONUS_GAME feature, as 383's Maas
    /// response providers put the wheel there): one for each of the game's uids; none before a response.
    /// </summary>
    public class SpinResponseBonusGameDataProvider : IExternalBonusGameDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public SpinResponseBonusGameDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public IList<BonusGameData> GetData()
        {
            var response = _responseProvider.Current;
            if (response == null)
            {
                return new List<BonusGameData>();
            }

            return response.GetFeatureValues<MachineExternalBonusGame>("EXTERNAL_BONUS_GAME")
                .SelectMany(game => (game.GameUids ?? new List<string>())
                    .Select(uid => new BonusGameData { GameType = game.GameType, GameUid = uid }))
                .ToList();
        }
    }
}
