/*
 * Drives the top wheel during re-spins. Initialize caches text and jackpot nodes from the
 * transition node, fills them from the wheel's prize list and shows the wheel. UpdateAsync follows
 * the wheel's locked-zone counter and unlocks or hides the wheel. PlayTopWheelAnimationAsync plays
 * the win and pays it into the footer. Prize lists come from the start-game response when present
 * and otherwise from the current spin response, under the key "P_10_10". Coin values are scaled by
 * feature value over line count; jackpot values are ids mapped to lowercase jackpot names that
 * serve as state machine events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Jackpots;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Slot.Slot.Slot354.Model.StartGame;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin
{
    internal class Slot354TopWheelController
    {
        private const string TopWheelModelId = "top_wheel";
        private const string RowCounterId = "row_counter";
        private const string TxtPatternId = "txt_{0}";
        private const string JackpotPatternId = "jackpot_{0}";
        private const string TxtPatternDuplicatedId = "txt_{0}_duplicated";
        private const string FinalWinValueControlId = "win_final_value";
        /// <summary>
        /// The Initialize loop runs with &lt;=, so it collects 14 text nodes, txt_0 through txt_13.
        /// </summary>
        private const int TxtCount = 13;
        /// <summary>
        /// The Initialize loop runs with &lt;=, so it collects 4 jackpot nodes, jackpot_0 through
        /// jackpot_3.
        /// </summary>
        private const int JackpotCount = 3;
        /// <summary>
        /// Together with TopWheelFakeLine this forms the same "P_10_10" key as TopWheelPosition;
        /// the three have to change together.
        /// </summary>
        private const int TopWheelFakeReel = 10;
        private const int TopWheelFakeLine = 10;
        private const string TopWheelPosition = "P_10_10";
        private const int FooterAnimDelay = 100;
        private const int WinFooterAnimationDuration = 500;
        private const string TransitionControlId = "transition";
        private const string TxtFinal = "txt_0_final";
        private const string ValueWin = "value_win";
        /// <summary>
        /// This index selects the text node whose text is copied into the last text node when the
        /// won coin prize equals the last coin entry.
        /// </summary>
        private const int RandomTextFieldIndex = 2;

        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot354ParamsConfig _slotConfig;
        
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IResponseProvider<Slot354MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot354MaasStartGameModel> _responseProviderMaasStartGame;
        
        private readonly Slot354JackpotPopupController _jackpotPopupController;
        private readonly IFooterWinAmountCalculatorController _footerWinAmountCalculatorController;
        
        /// <summary>
        /// Lazy defers the scene lookup until the first use, after construction, and then reuses
        /// the node found.
        /// </summary>
        private readonly Lazy<ControlNode> _topWheel;
        private readonly Lazy<ControlNode> _transition;
        /// <summary>
        /// This list is null until Initialize runs; PlayWinAnimationAsync reads it in the coin
        /// branch.
        /// </summary>
        private List<TextRendererNode> _wheelTxtItems;
        private List<ControlNode> _wheelJackpotItems;
        private TextRendererNode _wheelTxtItem0Duplicated;

        public Slot354TopWheelController(ISlotSceneProvider sceneProvider , 
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig, 
            IResponseProvider<Slot354MaasSpinModel> responseProvider,
            IResponseProvider<Slot354MaasStartGameModel> responseProviderMaasStartGame,
            IBetManagerProvider betManagerProvider,
            Slot354ParamsConfig slotConfig,
            Slot354JackpotPopupController jackpotPopupController,
            IFooterWinAmountCalculatorController footerWinAmountCalculatorController)
        {
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _responseProvider = responseProvider;
            _responseProviderMaasStartGame = responseProviderMaasStartGame;
            _betManagerProvider = betManagerProvider;
            _slotConfig = slotConfig;
            _jackpotPopupController = jackpotPopupController;
            _footerWinAmountCalculatorController = footerWinAmountCalculatorController;
            _topWheel = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(TopWheelModelId));
            _transition = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(TransitionControlId));
        }

        public void Initialize()
        {
            // The text and jackpot nodes are looked up under the transition node, not under the
            // top wheel node.
            _wheelTxtItem0Duplicated = _transition.Value.FindById<TextRendererNode>(string.Format(TxtPatternDuplicatedId, 0));
            _wheelTxtItems = new List<TextRendererNode>();
            for (var i = 0; i <= TxtCount; i++)
            {
                _wheelTxtItems.Add(_transition.Value.FindById<TextRendererNode>(string.Format(TxtPatternId, i)));
            }
            
            _wheelJackpotItems = new List<ControlNode>();
            for (var i = 0; i <= JackpotCount; i++)
            {
                _wheelJackpotItems.Add(_transition.Value.FindById<ControlNode>(string.Format(JackpotPatternId, i)));
            }
            
            // The prize texts and jackpot states are written before "show" is posted.
            SetWheelPrizes();
            _topWheel.Value.PostStateMachineEvent("show");
        }

        public async Task UpdateAsync(Slot354RespinLockedZones currentLockedZonesModel, CancellationToken token, bool isRestore = false)
        {
            // The zone name is lowercased before it is compared with "top_wheel", so the match
            // ignores case.
            var topWheel = currentLockedZonesModel.Locked.Find(l => l.Zone.ToLower().Equals(TopWheelModelId));
            // On restore, a missing top wheel zone hides the wheel at once instead of playing the
            // unlock.
            if (isRestore && topWheel == null)
            {
                _topWheel.Value.PostStateMachineEvent("hide");
                return;
            }

            // While the zone is locked, the row counter displays its remaining count.
            if (topWheel != null)
            {
                _topWheel.Value.FindById<TextRendererNode>(RowCounterId).TextLineRenderer.Text =
                    topWheel.RemainingCounter.ToString();
            }
            else if (_topWheel.Value.GetCurrentStateId() != "hide")
            {
                // The awaited "unlock" event is posted only when the zone is gone and the wheel is
                // not already in the "hide" state.
                await _topWheel.Value.PostStateMachineEventAsync("unlock", token);
            }
        }

        /// <summary>
        /// This returns true only when the end-of-re-spin won prizes hold an entry under the top
        /// wheel key.
        /// </summary>
        public bool IsUnlocked()
        {
            return _responseProvider.Current?.EndRespinWheelWonPrize != null &&
                   _responseProvider.Current.EndRespinWheelWonPrize.WonPrizesModels.TryGetValue(TopWheelPosition, out _);
        }

        private void SetWheelPrizes()
        {
            // Start-game prizes are preferred; the spin response is the fallback.
            var wheelPrizes = _responseProviderMaasStartGame.Current?.ScatWheelPrizes?.PrizesModels ??
                              _responseProvider.Current?.ScatWheelPrizes?.PrizesModels;
            // With no prize map or no entry under the key, the wheel keeps whatever texts and
            // states it already had.
            if (wheelPrizes == null || !wheelPrizes.TryGetValue($"P_{TopWheelFakeReel}_{TopWheelFakeLine}",
                    out var prizes)) return;

            UpdateCoinPrizes(prizes);
            UpdateJackpotPrizes(prizes);
        }

        private void UpdateJackpotPrizes(List<Slot354WheelPrizesModel> prizes)
        {
            // Jackpot prizes in list order go to jackpot_0, jackpot_1 and so on; any prize beyond
            // the node count is ignored.
            var jpPrizes = prizes.Where(p => p.WheelPrizeType == WheelPrizeTypeEnum.Jackpot).ToList();
            for (var i = 0; i < jpPrizes.Count; i++)
            {
                if (i >= _wheelJackpotItems.Count) continue;
                
                // This finds the mapping entry whose id equals the prize Value and posts its
                // lowercase name as the state event.
                var jackpotState = _typeToIdMappingConfig.TypeToIdMapping
                    .FirstOrDefault(p => p.Value == jpPrizes[i].Value).Key.ToString()
                    .ToLower();
                _wheelJackpotItems[i].PostStateMachineEvent(jackpotState);
            }
        }

        private void UpdateCoinPrizes(List<Slot354WheelPrizesModel> prizes)
        {
            var coinPrizes = prizes.Where(p => p.WheelPrizeType == WheelPrizeTypeEnum.Coins).ToList();
            if (coinPrizes.Count > 0)
            {
                // The duplicate of txt_0 gets the first coin prize, scaled the same way as the
                // other texts.
                _wheelTxtItem0Duplicated.TextRenderer.Text = FormatPrize(coinPrizes[0].Value *
                                                                         _betManagerProvider.BetManager.FeatureValue /
                                                                         _slotConfig.LinesCount);
            }
            // Coin prize i goes to txt_i; indexes past the list and null nodes are skipped.
            for (var i = 0; i < coinPrizes.Count; i++)
            {
                if (i >= _wheelTxtItems.Count) continue;

                var coinPrize = coinPrizes[i];
                if (_wheelTxtItems[i] != null)
                {
                    _wheelTxtItems[i].TextRenderer.Text =
                        FormatPrize(coinPrize.Value * _betManagerProvider.BetManager.FeatureValue /
                                    _slotConfig.LinesCount);
                }
            }
        }

        private string FormatPrize(long value)
        {
            return value.ToCommaSeparatedString();
        }
        
        public async Task PlayTopWheelAnimationAsync(CancellationToken token)
        {
            if (_responseProvider.Current?.EndRespinWheelWonPrize != null &&
                _responseProvider.Current.EndRespinWheelWonPrize.WonPrizesModels.TryGetValue(TopWheelPosition,
                    out var topWheelPrizesModel))
            {
                // PlayWinAnimationAsync re-reads the response and checks the key again before
                // animating.
                await PlayWinAnimationAsync(_responseProvider.Current?.EndRespinWheelWonPrize, token);

                if (topWheelPrizesModel.WheelPrizeType == WheelPrizeTypeEnum.Coins)
                {
                    // The coin value is scaled here without changing the model, unlike the scatter
                    // wheel controller, which writes the scaled value back.
                    await ShowFooterCoinsUpdateAsync(ApplyPrizeMultipliers(topWheelPrizesModel.Value), token);
                }
                else
                {
                    // For a jackpot prize, Value is the jackpot id; the footer gets the popup
                    // controller's jackpot value.
                    var jackpotId = (int)topWheelPrizesModel.Value;
                    await _jackpotPopupController.AddJackpotPopupAsync(jackpotId, token);
                    await ShowFooterCoinsUpdateAsync(_jackpotPopupController.GetJackpotValue(jackpotId), token);
                }
            }
        }
        
        private Task PlayWinAnimationAsync(Slot354EndRespinWheelWonPrize currentEndRespinWheelWonPrize,
            CancellationToken token)
        {
            if (currentEndRespinWheelWonPrize == null)
            {
                return Task.CompletedTask;
            }

            // The TryGetValue result is ignored; a missing key leaves the out value null, which
            // the next check catches.
            currentEndRespinWheelWonPrize.WonPrizesModels.TryGetValue(TopWheelPosition, out var wonPrizesModel);

            if (wonPrizesModel == null)
            {
                return Task.CompletedTask;
            }

            // The final-value control is looked up again on each call.
            var finalWinValueControl = _transition.Value.FindById<ControlNode>(FinalWinValueControlId);

            if (wonPrizesModel.WheelPrizeType == WheelPrizeTypeEnum.Coins)
            {
                var txtFinal = finalWinValueControl.FindById<TextRendererNode>(TxtFinal);
                if (txtFinal != null)
                {
                    // With Value 200, FeatureValue 50 and LinesCount 25 the text shows 400,
                    // comma-formatted.
                    txtFinal.TextRenderer.Text = FormatPrize(ApplyPrizeMultipliers(wonPrizesModel.Value));    
                    var coinsModels = GetWheelCoinsModels();
                    // The copy runs only when the won coin value equals the last coin entry on the
                    // wheel and the index lies inside the cached list.
                    if (!coinsModels.IsNullOrEmpty() && wonPrizesModel.Value == coinsModels.Last().Value
                                                     && RandomTextFieldIndex < _wheelTxtItems.Count)
                    {
                        _wheelTxtItems.Last().TextRenderer.Text = _wheelTxtItems[RandomTextFieldIndex].TextRenderer.Text;
                    }
                }

                // ValueWin is posted even when the txt_0_final node is not found.
                finalWinValueControl.PostStateMachineEvent(ValueWin);
            }
            else if (wonPrizesModel.WheelPrizeType == WheelPrizeTypeEnum.Jackpot)
            {
                finalWinValueControl.PostStateMachineEvent(GetJackpotState(
                    _typeToIdMappingConfig.TypeToIdMapping, wonPrizesModel.Value)
                );
            }

            // The caller's await lasts until the "win" state event completes.
            return _topWheel.Value.PostStateMachineEventAsync("win", token);
        }

        /// <summary>
        /// This reads prizes in the same order as SetWheelPrizes. It returns an empty list when
        /// there is no prize map and null when the key is missing; the caller's IsNullOrEmpty
        /// covers both.
        /// </summary>
        private List<Slot354WheelPrizesModel> GetWheelCoinsModels()
        {
            var prizes = new List<Slot354WheelPrizesModel>();
            var wheelPrizes = _responseProviderMaasStartGame.Current?.ScatWheelPrizes?.PrizesModels ??
                              _responseProvider.Current?.ScatWheelPrizes?.PrizesModels;
            wheelPrizes?.TryGetValue($"P_{TopWheelFakeReel}_{TopWheelFakeLine}", out prizes);
            
            return prizes?.FindAll(p => p.WheelPrizeType == WheelPrizeTypeEnum.Coins);
        }
        
        private string GetJackpotState(IDictionary<NamedJackpot, int> typeToIdMappingConfig, long jpPrizeId)
        {
            return typeToIdMappingConfig
                .FirstOrDefault(p => p.Value == jpPrizeId).Key.ToString()
                .ToLower();
        }
        
        private async Task ShowFooterCoinsUpdateAsync(long amount, CancellationToken token)
        {
            // This uses Task.Delay in milliseconds, where the scatter wheel controller uses
            // GameTimer; a cancelled token throws here before the amount is added.
            await Task.Delay(FooterAnimDelay, token);
            await _footerWinAmountCalculatorController.AddAmountAsync(amount, WinFooterAnimationDuration, token);
        }
        
        private long ApplyPrizeMultipliers(long prize)
        {
            // The same formula as the scatter wheel controller: multiply by feature value, then
            // divide by line count.
            return prize * _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount;
        }
    }
}
