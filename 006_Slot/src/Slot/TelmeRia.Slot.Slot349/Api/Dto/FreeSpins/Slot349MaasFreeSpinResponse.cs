using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins
{
    public class Slot349MaasFreeSpinResponse : IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
    {
        /// <summary>
        /// Игровое поле после обработки устойчивых скаттеров
        /// </summary>
        public GameField GameField { get; set; }

        /// <summary>
        /// Состояние пользователя
        /// </summary>
        public MaasUserStatus UserBalance { get; set; }

        /// <summary>
        /// Выигрыш спина
        /// </summary>
        public WinInfo WinInfo { get; set; }

        /// <summary>
        /// Информация о доступных фриспинах после спина
        /// </summary>
        public FreeSpinsDto FreeSpins { get; set; }

        /// <summary>
        /// Выигрыш с фриспинов
        /// </summary>
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }

        /// <summary>
        /// Данные для следующего спина
        /// </summary>
        public NextRouteModel Route { get; set; }

        /// <summary>
        /// Комбинации экрана (двойной ТТ из иконки zentebex)
        /// </summary>
        public Combinations Combinations { get; set; }

        /// <summary>
        /// Тип выигрыша
        /// </summary>
        public WinTypeModel WinType { get; set; }

        /// <summary>
        /// Информация об уже накопленном выигрыше на УС
        /// </summary>
        public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }

        /// <summary>
        /// Prog data of Scats
        /// </summary>
        public Slot349ScatsAccumulations Accumulations { get; set; }

        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }
}
