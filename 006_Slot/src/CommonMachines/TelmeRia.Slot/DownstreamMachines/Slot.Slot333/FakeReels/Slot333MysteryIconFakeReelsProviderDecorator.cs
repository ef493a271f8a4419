using System.Collections.Generic;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels;
using TelmeRia.Slot.Slot.Slot333.Configs;

namespace TelmeRia.Slot.Slot.Slot333.FakeReels {
    /// <summary>
    /// Класс декоратора слот 333 для загрузки информации
    /// загадочного символа в фейковые барабаны
    /// </summary>
    public class Slot333MysteryIconFakeReelsProviderDecorator : IFakeReelsProvider {
        /// <summary>
        /// Ссылка на декорируемый класс фейковыхх барабанов
        /// </summary>
        private readonly IFakeReelsProvider _decoreeProvider;

        /// <summary>
        /// Ссылка на провайдер загадочного символа
        /// </summary>
        private readonly ISlot311MysteryIconProvider _mysteryIconProvider;

        /// <summary>
        /// Ссылка на конфигурацию слота 333
        /// </summary>
        private readonly Slot333IconsConfig _fakeReelsConfig;

        /// <summary>
        /// Конструктор класса Slot333MysteryIconFakeReelsProviderDecorator
        /// </summary>
        /// <param name="decoreeProvider"></param>
        /// <param name="mysteryIconProvider"></param>
        /// <param name="fakeReelsConfig"></param>
        public Slot333MysteryIconFakeReelsProviderDecorator(IFakeReelsProvider decoreeProvider,
            ISlot311MysteryIconProvider mysteryIconProvider, Slot333IconsConfig fakeReelsConfig) {
            _decoreeProvider = decoreeProvider;
            _mysteryIconProvider = mysteryIconProvider;
            _fakeReelsConfig = fakeReelsConfig;
        }

        /// <summary>
        /// Метод, возвращающий информацию для фейковых
        /// барабанов
        /// </summary>
        /// <returns></returns>
        public List<List<int>> GetFakeReels() {
            var reels = _decoreeProvider.GetFakeReels().ConvertAll(reel => new List<int>(reel));
            var reelsCount = reels.Count;
            
            for (var i = 0; i < reelsCount; i++) {
                var mysteryIcon = _mysteryIconProvider.GetIconForReel(i);
                var iconsCount = reels[i].Count;

                for (var j = 0; j < iconsCount; j++) {
                    if (reels[i][j] == _fakeReelsConfig.MysteryIconId) {
                        reels[i][j] = mysteryIcon;
                    }
                }
            }
            
            return reels;
        }
    }
}
