using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin
{
    public class Slot349MaasReSpinResponse : IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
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
        /// Информация о переспинах
        /// </summary>
        public Slot336MaasReSpins ReSpin { get; set; }

        /// <summary>
        /// Информация об уже накопленном выигрыше на УС
        /// </summary>
        public Slot336AccumulatedWin AccumulatedWin { get; set; }

        /// <summary>
        /// Информация о прогрессии
        /// </summary>
        public ProgressUpdateDto Progressions { get; set; }

        /// <summary>
        /// Информация по апгрейду иконок Микса
        /// </summary>
        public Slot336ScatterUpgradeDto ScatUpgrade { get; set; }

        /// <summary>
        /// Информация о выигрыше соц джекпота
        /// </summary>
        public Slot336SocialJackpotData SocialJackpot { get; set; }

        /// <summary>
        /// Информация о джекпотах
        /// </summary>
        public Slot336JackpotsData Jackpots { get; set; }

        /// <summary>
        /// Информация по добавлению и опционального апгрейда иконок Рокки в переспинах
        /// </summary>
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }

        /// <summary>
        /// Prog data of scats
        /// </summary>
        public Slot349ScatsAccumulations Accumulations { get; set; }

        /// <summary>
        /// Респины, возможно с удвоением.  
        /// </summary>
        public Slot349DoubledRespin DoubledRespin { get; set; }
        
        /// <summary>
        /// Большие бутылки в FSW.
        /// </summary>       
        public Slot349RespinMode ReSpinMode { get; set; } 

        public Slot349MaasReSpins ReSpins { get; set; }

        public Slot349JackPotReSpinPrizes JackPotReSpinPrizes { get; set; }

        public Slot349ReSpinsAccumulation ReSpinAccumulations { get; set; }

        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }
}
