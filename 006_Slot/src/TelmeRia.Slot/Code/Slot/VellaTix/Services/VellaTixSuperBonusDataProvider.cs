/*
 * Builds the super-bonus popup data from the stored free-spin wheel play response. Each
 * super-wheel value's free-spin name becomes a mode id and then a sector. The spins used are
 * subtracted from a fixed total of 8, and the average bet is added.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Bonus;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot277.SuperBonus;

namespace TelmeRia.Slot.Slot.VellaTix.Services
{
    public class VellaTixSuperBonusDataProvider : ISlot277SuperBonusDataProvider
    {
        private const int DefaultFreeSpinsToBonusCount = 8;
        private readonly IVellaTixResponseConverter _responseConverter;
        private readonly Slot277BonusConfig _bonusConfig;
        private readonly IAverageBetDataProvider _averageBetDataProvider;
        private readonly ISlotSharedDataStorage _responseStorage;

        public VellaTixSuperBonusDataProvider(IVellaTixResponseConverter responseConverter, Slot277BonusConfig bonusConfig,
            IAverageBetDataProvider averageBetDataProvider, ISlotSharedDataStorage responseStorage)
        {
            _responseConverter = responseConverter;
            _bonusConfig = bonusConfig;
            _averageBetDataProvider = averageBetDataProvider;
            _responseStorage = responseStorage;
        }
        
        public Slot277SuperBonusPopupDto GetData()
        {
            // The stored response is dereferenced without a check, so the FreeSpinWheelPlay entry
            // must exist. Only its SuperFreeSpinWheel may be null, which counts as zero spins used
            // and no sectors.
            var superBonusWinInformation = _responseStorage.Get<VellaTixFreeSpinWheelPlayResponse>("FreeSpinWheelPlay").SuperFreeSpinWheel;
            var usedFreeSpins = superBonusWinInformation?.SuperFreeSpinWheelValues.Count ?? 0;
            // For example, three recorded wheel values leave 8 - 3 = 5.
            var allFreeSpinsLeft = DefaultFreeSpinsToBonusCount - usedFreeSpins;
            // Names go through GetFreeSpinModeId with its default count of 7, so freeSpinWins
            // becomes 8.
            var superBonusIndices = superBonusWinInformation == null ? new List<int>() : superBonusWinInformation.SuperFreeSpinWheelValues.Select(i => _responseConverter.GetFreeSpinModeId(i.FreeSpinName)).ToList();
            return new Slot277SuperBonusPopupDto
            {
                ActiveSectors = superBonusIndices.Select(i => _bonusConfig.SectorMappings[i]),
                FreeSpinsLeft = allFreeSpinsLeft,
                AverageBet = _averageBetDataProvider.GetAverageBet()
            };
        }
    }
}
