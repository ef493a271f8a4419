/*
 * Builds jackpot popup data from the current spin response. Only the first win line is inspected.
 * If it is a jackpot line, the icon at its last index is looked up on the view reels, and the
 * config maps that icon's drawable index to a jackpot id and a multiplier. Otherwise null is
 * returned.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot320.Configs;

namespace TelmeRia.Slot.Slot.Slot320.Jackpot
{
    public class Slot320JackpotDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot320JackpotConfig _jackpotConfig;

        public Slot320JackpotDataProvider(IResponseProvider<SpinResponse> responseProvider, Slot320JackpotConfig jackpotConfig)
        {
            _responseProvider = responseProvider;
            _jackpotConfig = jackpotConfig;
        }

        public Slot320JackpotDto GetJackpotData()
        {
            var line = _responseProvider.Current.WinLines.FirstOrDefault();
            if (line != null && line.IsJackpot)
            {
                var jackpotIconIndex = line.IconsIndexes.Last();
                var iconIndex = _responseProvider.Current.ViewReels.GetIndex(jackpotIconIndex);
                var jackpotId = 0;
                var multiplier = 1;
                // Icons found in neither mapping keep id 0 and multiplier 1.
                if (_jackpotConfig.JackpotIconToJackpotIdMapping.ContainsKey(iconIndex.DrawableIndex))
                {
                    jackpotId = _jackpotConfig.JackpotIconToJackpotIdMapping[iconIndex.DrawableIndex];
                }

                // The double mapping is checked second, so an icon listed in both ends up with the
                // double id and the configured double multiplier.
                if (_jackpotConfig.DoubleJackpotIconToJackpotIdMapping.ContainsKey(iconIndex.DrawableIndex))
                {
                    jackpotId = _jackpotConfig.DoubleJackpotIconToJackpotIdMapping[iconIndex.DrawableIndex];
                    multiplier = _jackpotConfig.DoubleMultiplier;
                }

                return new Slot320JackpotDto()
                {
                    Id = jackpotId,
                    Multiplier = multiplier,
                    WinAmount = _responseProvider.Current.WinAmount
                };
            }

            return null;
        }
    }
}
