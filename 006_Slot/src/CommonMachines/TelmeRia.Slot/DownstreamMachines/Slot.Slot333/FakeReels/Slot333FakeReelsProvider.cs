using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.Slot.Slot326.FakeReels;
using TelmeRia.Slot.Slot.Slot333;
using TelmeRia.Slot.Slot.Slot333.Configs;

namespace TelmeRia.Slot.Slot.Slot333.FakeReels {
    /// <summary>
    /// Класс провайдера фейковых барабанов для slot333
    /// </summary>
    public class Slot333FakeReelsProvider : Slot326FakeReelsProvider {
        /// <summary>
        /// Конструктор класса Slot333FakeReelsProvider
        /// </summary>
        /// <param name="baseConfig"></param>
        /// <param name="responseProvider"></param>
        /// <param name="gameConfig"></param>
        /// <param name="reSpinsConfig"></param>
        public Slot333FakeReelsProvider(ISlot326BaseConfig baseConfig, IResponseProvider<SpinResponse> responseProvider, IGameConfig gameConfig, Slot326ReSpinsConfig reSpinsConfig) : base(baseConfig, responseProvider, gameConfig, reSpinsConfig) {
        }

        /// <summary>
        /// Метод, предоставляющий информацию для наполнения
        /// фейковых барабанов
        /// </summary>
        /// <returns></returns>
        public override List<List<int>> GetFakeReels() {
            var gameStage = ResponseProvider.Current?.GameStage;
            var reSpinCount = ResponseProvider.Current?.ReSpinCount;

            if (reSpinCount > 0) {
                return BaseConfig.ReSpinsFakeReels[gameStage.ToString()];
            }
            
            return GetDefaultFakeReels();
        }
    }
}
