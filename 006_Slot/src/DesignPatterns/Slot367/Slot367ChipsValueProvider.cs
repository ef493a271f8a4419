/*
 * Looks up the value shown on a respin chip at a reel position by reading the latest server
 * responses. The spin response is read first, and the start-game response only when no spin
 * response is current. When asked, the spin's boost initial values are searched before the regular
 * scatter values. In each list, the first entry whose X and Y both match the position is used.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;
using Monosyne.Ext;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky
{
    public class Slot367ChipsValueProvider : ISlot367ChipsValueProvider
    {
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _startGameResponseProvider;

        public Slot367ChipsValueProvider(IResponseProvider<Slot367MaasSpinModel> responseProvider, IResponseProvider<Slot367MaasStartGameModel> startGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        /// <summary>
        /// Returns null when no list has an entry at the position. For example, with boost values
        /// on and a boost entry at (2,1), position (2,1) returns the boost entry even if
        /// ScatIconsValues also lists (2,1). With useBoostInitialValues false, only the scatter
        /// values are searched.
        /// </summary>
        public Slot367ScatValue GetChipValue(Point position, bool useBoostInitialValues = true, bool isJackpot = false)
        {
            var value = useBoostInitialValues ? GetChipInitialValue(position) : null;
            var scatValues = _responseProvider.Current != null
                ? _responseProvider.Current.ScatValues
                : _startGameResponseProvider.Current.ScatValues;
            value ??= scatValues.ScatIconsValues.FirstOrDefault(s => s.Position.X == position.X && s.Position.Y == position.Y);

            return value;
        }

        private Slot367ScatValue GetChipInitialValue(Point position)
        {
            // Returns null before searching when there is no spin response, no boost block, or an
            // empty boost list, so the caller falls back to the scatter values.
            if (_responseProvider.Current?.BoostScatInitalValues == null
                || _responseProvider.Current.BoostScatInitalValues.ScatIconsValues.IsNullOrEmpty())
            {
                return null;
            }

            return _responseProvider.Current.BoostScatInitalValues.ScatIconsValues
                ?.FirstOrDefault(s => s.Position.X == position.X && s.Position.Y == position.Y);
        }
    }
}
