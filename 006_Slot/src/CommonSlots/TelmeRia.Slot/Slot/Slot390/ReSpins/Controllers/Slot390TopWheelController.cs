/*
 * Fills the top bonus wheel's segments with coin amounts scaled by the current bet and with
 * jackpot states, then plays the win sequence for the prize named in the spin response. Scene
 * nodes are found lazily, and Initialize caches the segment text and jackpot nodes that later
 * updates use, so it has to run before the win methods. The won prize is matched by id against the
 * start-game prize list. Coin wins and jackpot wins are shown differently, and a row-based
 * multiplier from the multiplies provider scales the result. Jackpot wins are passed on to the
 * popup controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins.TopWheel;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Jackpots;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers
{
    internal class Slot390TopWheelController
    {
        private const string TopWheelModelId = "top_wheel";
        private const string TopWheelMultiplyId = "multiply_fx";
        private const string TopWheelMultiplyAnim = "show_fx";
        private const string TxtPatternId = "txt_{0}";
        private const string JackpotPatternId = "jackpot_{0}";
        private const string TxtPatternDuplicatedId = "txt_{0}_duplicated";
        private const string FinalWinValueControlId = "win_final_value";
        /// <summary>
        /// The fill loop is inclusive, so this yields fourteen text nodes, txt_0 through txt_13.
        /// </summary>
        private const int TxtCount = 13;
        /// <summary>
        /// Also used inclusively, giving four jackpot nodes, jackpot_0 through jackpot_3.
        /// </summary>
        private const int JackpotCount = 3;
        private const int FooterAnimDelay = 100;
        private const int WinFooterAnimationDuration = 500;
        private const string TransitionControlId = "transition";
        private const string TxtFinal = "txt_0_final";
        private const string ValueWin = "value_win";
        /// <summary>
        /// Index of the segment text that gets copied into the last segment when the last listed
        /// prize is won.
        /// </summary>
        private const int RandomTextFieldIndex = 2;
        /// <summary>
        /// Row whose entry in the multiplier map applies to the wheel.
        /// </summary>
        private const int WheelRowId = 9;
        private const int NoMultiplier = 1;

        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot390ParamsConfig _slotConfig;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        private readonly Slot390JackpotPopupsController _jackpotPopupController;
        private readonly IFooterWinAmountCalculatorController _footerWinAmountCalculatorController;
        private readonly ISlot390MultipliesProvider _multipliesProvider;
        /// <summary>
        /// Lazy delays the scene lookup until first use, so construction does not depend on the
        /// scene being built.
        /// </summary>
        private readonly Lazy<ControlNode> _topWheel;
        private readonly Lazy<ControlNode> _transition;
        private List<TextRendererNode> _wheelTxtItems;
        private List<ControlNode> _wheelJackpotItems;
        private TextRendererNode _wheelTxtItem0Duplicated;
        private readonly Lazy<ControlNode> _topWheelMultiply;

        public Slot390TopWheelController(
            ISlotSceneProvider sceneProvider,
            IBetManagerProvider betManagerProvider,
            Slot390ParamsConfig slotConfig,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IResponseProvider<Slot390MaasSpinModel> responseProvider,
            IResponseProvider<Slot390StartGameModel> startGameResponseProvider,
            Slot390JackpotPopupsController jackpotPopupController,
            IFooterWinAmountCalculatorController footerWinAmountCalculatorController,
            ISlot390MultipliesProvider multipliesProvider)
        {
            _betManagerProvider = betManagerProvider;
            _slotConfig = slotConfig;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _jackpotPopupController = jackpotPopupController;
            _footerWinAmountCalculatorController = footerWinAmountCalculatorController;
            _multipliesProvider = multipliesProvider;
            _topWheel = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(TopWheelModelId));
            _transition = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(TransitionControlId));
            _topWheelMultiply = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(TopWheelMultiplyId));
        }

        /// <summary>
        /// Caches the duplicate first text field, the segment texts and the jackpot nodes. It
        /// writes the prizes into them, then starts the wheel's show and play states.
        /// </summary>
        public void Initialize()
        {
            _wheelTxtItem0Duplicated = _transition.Value.FindById<TextRendererNode>(string.Format(TxtPatternDuplicatedId, 0));
            _wheelTxtItems = new List<TextRendererNode>();
            for (var count = 0; count <= TxtCount; count++)
            {
                _wheelTxtItems.Add(_transition.Value.FindById<TextRendererNode>(string.Format(TxtPatternId, count)));
            }
            _wheelJackpotItems = new List<ControlNode>();
            for (var count = 0; count <= JackpotCount; count++)
            {
                _wheelJackpotItems.Add(_transition.Value.FindById<ControlNode>(string.Format(JackpotPatternId, count)));
            }
            SetWheelPrizes();
            _topWheel.Value.PostStateMachineEvent("show");
            _transition.Value.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Does nothing when the response names no won prize. A jackpot prize's popup waits until
        /// the wheel win animation has finished, and it receives the same multiplier.
        /// </summary>
        public async Task PlayTopWheelAnimationAsync(CancellationToken token)
        {
            var wonPrize = GetWonPrize();
            if (wonPrize == null) return;
            var multiplier = GetWheelMultiplier();
            await PlayWinAnimationAsync(wonPrize, token);
            if (GetPrizeType(wonPrize.Type) == WheelPrizeTypeEnum.Jackpots)
            {
                await _jackpotPopupController.AddJackpotPopupAsync(wonPrize.Value, token, multiplier);
            }
        }

        /// <summary>
        /// Resolves the won prize id to the full prize entry from the start-game list, which
        /// carries its type and value.
        /// </summary>
        private Slot390PrizeDto GetWonPrize()
        {
            if (_responseProvider.Current.WheelPrizeWon == null)
            {
                return null;
            }
            var wonPrizeId = _responseProvider.Current.WheelPrizeWon?.Id;
            return _startGameResponseProvider.Current.WheelPrizes?.WheelPrizes?.First(i => i.Id == wonPrizeId);
        }

        /// <summary>
        /// The wheel counts as unlocked whenever the current spin response names a won prize.
        /// </summary>
        public bool IsUnlocked() => GetWonPrize() != null;

        /// <summary>
        /// Coin prizes are bet-scaled and then multiplied. Jackpot values come from the popup
        /// controller with the multiplier. Any other type yields 0.
        /// </summary>
        public long GetTopWheelWin()
        {
            var wonPrize = GetWonPrize();
            var prizeType = GetPrizeType(wonPrize.Type);
            var multiplier = GetWheelMultiplier();
            if (prizeType == WheelPrizeTypeEnum.Coins)
            {
                return GetPrize(wonPrize.Value) * multiplier;
            }
            else if (prizeType == WheelPrizeTypeEnum.Jackpots)
            {
                return _jackpotPopupController.GetJackpotValue(wonPrize.Value, multiplier);
            }
            return 0;
        }

        /// <summary>
        /// Shows the unmultiplied prize first, then plays the win state.
        /// </summary>
        private async Task PlayWinAnimationAsync(Slot390PrizeDto wonPrize, CancellationToken token)
        {
            if (wonPrize == null) return;
            var finalWinControl = _transition.Value.FindById<ControlNode>(FinalWinValueControlId);
            var prizeType = GetPrizeType(wonPrize.Type);
            var multiplier = GetWheelMultiplier();
            if (prizeType == WheelPrizeTypeEnum.Coins)
            {
                UpdateFinalWinWithCoins(finalWinControl, wonPrize);
            }
            else if (prizeType == WheelPrizeTypeEnum.Jackpots)
            {
                UpdateFinalWinWithJackpot(finalWinControl, wonPrize);
            }
            await _topWheel.Value.PostStateMachineEventAsync("win", token);
            // The multiply effect runs only for a real multiplier and not when the value maps to
            // the Mega jackpot.
            if (multiplier > NoMultiplier && !IsMegaJackpotWon(wonPrize.Value))
            {
                await _topWheelMultiply.Value.PostStateMachineEventAsync(TopWheelMultiplyAnim, token);
            }
            // After the effect, coin text is rewritten with the multiplied amount, so the display
            // steps from base to final value.
            if (prizeType == WheelPrizeTypeEnum.Coins)
            {
                UpdateFinalWinWithCoins(finalWinControl, wonPrize, multiplier);
            }
        }

        private void UpdateFinalWinWithJackpot(ControlNode finalWinControl, Slot390PrizeDto wonPrize)
        {
            finalWinControl.PostStateMachineEvent(GetJackpotState(wonPrize.Value));
        }

        private void UpdateFinalWinWithCoins(ControlNode finalWinControl, Slot390PrizeDto wonPrize, int multiplier = NoMultiplier)
        {
            var txtFinal = finalWinControl.FindById<TextRendererNode>(TxtFinal);
            txtFinal.TextRenderer.Text = FormatPrize(GetPrize(wonPrize.Value) * multiplier);
            // Start-game prizes are preferred, with the spin response's list as fallback.
            var prizes = _startGameResponseProvider.Current?.WheelPrizes?.WheelPrizes ?? _responseProvider.Current?.WheelPrizes?.WheelPrizes;
            if (prizes.IsNullOrEmpty()) return;
            if (!prizes.IsNullOrEmpty()
                && wonPrize.Value == prizes.Last().Value
                && RandomTextFieldIndex < _wheelTxtItems.Count)
            {
                // When the won value equals the last listed prize, the last segment text takes on
                // the text of segment 2.
                _wheelTxtItems.Last().TextRenderer.Text = _wheelTxtItems[RandomTextFieldIndex].TextRenderer.Text;
            }
            finalWinControl.PostStateMachineEvent(ValueWin);
        }

        /// <summary>
        /// Reads multipliers without recovery. An empty map, or a map without the wheel row, means
        /// a multiplier of 1.
        /// </summary>
        private int GetWheelMultiplier()
        {
            var multipliers = _multipliesProvider.GetMultipliersByRow(isRecovery: false);
            if (multipliers.IsNullOrEmpty())
            {
                return NoMultiplier;
            }
            return !multipliers.TryGetValue(WheelRowId, out var multiplier) ? NoMultiplier : multiplier;
        }

        private void SetWheelPrizes()
        {
            // With no prize list from either response, the wheel keeps its existing texts and
            // states.
            var prizes = _startGameResponseProvider.Current?.WheelPrizes?.WheelPrizes ?? _responseProvider.Current?.WheelPrizes?.WheelPrizes;
            if (prizes.IsNullOrEmpty()) return;
            UpdateCoinPrizes(prizes);
            UpdateJackpotPrizes(prizes);
        }

        private void UpdateJackpotPrizes(List<Slot390PrizeDto> prizes)
        {
            var jackpotPrizes = prizes.Where(p => GetPrizeType(p.Type) == WheelPrizeTypeEnum.Jackpot).ToList();
            for (var i = 0; i < _wheelJackpotItems.Count; i++)
            {
                // Jackpot nodes beyond the number of jackpot prizes reuse prizes counted back from
                // the end of the node list.
                var index = i < jackpotPrizes.Count ? i : _wheelJackpotItems.Count - i - 1;
                var prize = jackpotPrizes[index];
                if (_wheelJackpotItems[i] == null || prize == null) continue;
                // The state name is the lower-cased jackpot type whose mapped id equals the prize
                // value.
                var state = _typeToIdMappingConfig.TypeToIdMapping
                    .FirstOrDefault(p => p.Value == prize.Value)
                    .Key.ToString().ToLower();

                _wheelJackpotItems[i].PostStateMachineEvent(state);
            }
            var finalValue = _transition.Value.FindById<ControlNode>(FinalWinValueControlId);
            // Resets the final-value control to the no-jackpot state.
            finalValue.PostStateMachineEvent(NamedJackpot.None.ToString().ToLower());
        }

        private void UpdateCoinPrizes(List<Slot390PrizeDto> prizes)
        {
            var coinPrizes = prizes.Where(p => GetPrizeType(p.Type) == WheelPrizeTypeEnum.Coins).ToList();
            // The duplicate first field always shows the first coin prize scaled by bet.
            _wheelTxtItem0Duplicated.TextRenderer.Text = FormatPrize(coinPrizes[0].Value * _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount);
            for (var i = 0; i < _wheelTxtItems.Count; i++)
            {
                // With 14 text nodes and 10 coin prizes, nodes 10 to 13 use prizes 3, 2, 1 and 0,
                // because the index is 14 - i - 1.
                var index = i < coinPrizes.Count ? i : _wheelTxtItems.Count - i - 1;
                var prize = coinPrizes[index];
                if (_wheelTxtItems[i] == null || prize == null) continue;
                _wheelTxtItems[i].TextRenderer.Text = FormatPrize(prize.Value * _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount);
            }
        }

        private string GetJackpotState(long jpPrizeId) =>
            _typeToIdMappingConfig.TypeToIdMapping.FirstOrDefault(p => p.Value == jpPrizeId).Key.ToString().ToLower();

        private WheelPrizeTypeEnum GetPrizeType(string wheelPrize)
        {
            WheelPrizeTypeEnum value;
            // A failed parse leaves the enum's zero value, which callers compare against.
            Enum.TryParse(wheelPrize, true, out value);
            return value;
        }

        private string FormatPrize(long value) => value.ToCommaSeparatedString();

        /// <summary>
        /// The multiplication happens before the integer division. A value of 50 with a feature
        /// value of 200 over 25 lines gives 10000 / 25 = 400.
        /// </summary>
        private long GetPrize(long value) => value * _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount;

        /// <summary>
        /// True when the prize value is the id the mapping assigns to the Mega jackpot.
        /// </summary>
        private bool IsMegaJackpotWon(int wonPrizeValue) =>
            _typeToIdMappingConfig.TypeToIdMapping
                .FirstOrDefault(p => p.Value == wonPrizeValue).Key == NamedJackpot.Mega;
    }
}
