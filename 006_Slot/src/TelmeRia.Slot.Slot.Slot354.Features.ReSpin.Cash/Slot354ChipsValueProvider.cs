/*
 * Works out a cash chip's value from the start-game pay table, the current feature bet and the
 * configured line count.
 */
#region

using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Model.StartGame;
using Monosyne;

#endregion

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Cash
{
    public class Slot354ChipsValueProvider : ISlot354ChipsValueProvider
    {
        private readonly IResponseProvider<Slot354MaasStartGameModel> _startGameResponseProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot354ParamsConfig _slotConfig;
        
        public Slot354ChipsValueProvider(IResponseProvider<Slot354MaasStartGameModel> startGameResponseProvider, IBetManagerProvider betManager, Slot354ParamsConfig slotConfig)
        { 
            this._startGameResponseProvider = startGameResponseProvider;
            this._betManagerProvider = betManager;
            this._slotConfig = slotConfig;
        }
        
        public long GetChipValue(int iconId, Point position, bool isValueCollection = false, bool isJackpot = false)
        {
            // Finds the first pay table entry whose id matches the icon.
            var item = this._startGameResponseProvider.Current.PayTable.FirstOrDefault(x => x.id == iconId);
            if (item == null)
            {
                // An icon with no pay table entry is worth 0.
                return 0;
            }
            // Only the first prize counts, and First throws if that list is empty. For example,
            // prize 10 with FeatureValue 500 and LinesCount 50 gives 100.
            return item.prizes.First() * this._betManagerProvider.BetManager.FeatureValue / this._slotConfig.LinesCount;
        }
    }
}
