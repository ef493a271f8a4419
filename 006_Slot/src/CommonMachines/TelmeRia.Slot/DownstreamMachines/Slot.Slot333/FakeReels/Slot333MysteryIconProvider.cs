using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot311.FakeReels;
using TelmeRia.Slot.Slot.Slot333.Configs;
using ReelsEngine;
using Slots.Common.API.Model.Machine.Features;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot333.FakeReels {
    /// <summary>
    /// Класс провайдера загадочного символа для слот 333
    /// </summary>
    public class Slot333MysteryIconProvider : ISlot311MysteryIconProvider {
        /// <summary>
        /// Ссылка на конфигурацию слот 333
        /// </summary>
        private readonly Slot333IconsConfig _fakeReelsConfig;
        
        /// <summary>
        /// Ссылка на конфигурацию барабанов
        /// </summary>
        private readonly IReelsConfig _reelsConfig;

        /// <summary>
        /// Ссылка на стартовый ответ сервера
        /// </summary>
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        /// <summary>
        /// Ссылка на провайдер ответов сервера
        /// </summary>
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// Конструктор класса Slot333MysteryIconProvider
        /// </summary>
        /// <param name="fakeReelsConfig"></param>
        /// <param name="reelsConfig"></param>
        /// <param name="startGameResponseProvider"></param>
        /// <param name="responseProvider"></param>
        public Slot333MysteryIconProvider(Slot333IconsConfig fakeReelsConfig,
            IReelsConfig reelsConfig, IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> responseProvider) {
            _fakeReelsConfig = fakeReelsConfig;
            _reelsConfig = reelsConfig;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Метод, возвращающий иконку с заменой от загадочно иконки, исходя
        /// из ответа сервера в стартовом ответе и текущему ответу
        /// </summary>
        /// <param name="reelId"></param>
        /// <returns></returns>
        public int GetIconForReel(int reelId) {
            var response = _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;
            MappingItem mysteryIconReplacement = response.GetMappingFeature()
                .FirstOrDefault(i =>  i.From % _reelsConfig.ReelCount == reelId);
            
            return mysteryIconReplacement == null
                ? _fakeReelsConfig.BaseGameAndFreeSpinsIconDrawOrder.RandomElement()
                : mysteryIconReplacement.To;
        }
    }
}
