/*
 * Runs the scatter pick minigame popup. PostInitialize locates the pay text, win effect and inner
 * finish popup, plus one multiplier text and one flying text per button. ParseResponse turns a
 * scatter response into GameSelected, snapping each possible win to a fixed multiplier list.
 * OnButtonSelected then reveals the multipliers, animates the chosen one into the pay total, dims
 * the other buttons and raises Finished. ShowFinishPopupAsync is a later step: it shows the inner
 * popup with the total win and closes the popup after its back button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter;
using TelmeRia.Shared.Slot.ScatterGameSelector;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;
using ScatterGameRequestAsync = TelmeRia.Slot.SlotCommon.LoadContext.ScatterGameRequestAsync;

namespace TelmeRia.Slot.Slot.Slot180
{
    [SlotResource("slot/popups/scatter/scene.object")]
    internal class Slot180ScatterPopup : AbstractScatterPopup, IDisposable
    {
        private const string PayTextName = "coin_wins";
        private const string WinEffectName = "win_effect";
        private const string FlyTextName = "fly_text";
        private const string FlyTextNamePattern = "fly_text_{0}";
        private const string BackgroundSoundName = "bg_sounds";
        private const string InnerPopupName = "inner_popup";
        private const string InnerPopupBackButtonName = "back_button";
        private const string InnerPopupFinishCoinsText = "pay_text";

        /// <summary>
        /// Both lists are indexed like Buttons: entry i belongs to button i and to the scene node
        /// fly_text_i.
        /// </summary>
        private readonly IList<BitmapTextNode> _multipliers = new List<BitmapTextNode>();
        private readonly IList<AbstractNode> _flyMultipliers = new List<AbstractNode>();

        private AbstractNode _winEffect;
        private BitmapTextNode _payText;

        private ContainerNode _innerPopup;
        private BitmapTextNode _finishPopupCoinsText;
        private ButtonNode _innerBackButton;
        private AbstractNode _backgroundSound;

        public Slot180ScatterPopup(ContainerNode node) : base(node)
        {
        }

        public override void PostInitialize(ScatterGameRequestAsync scatterGameRequest,
            ScatterPopupConfigurationDto dto)
        {
            base.PostInitialize(scatterGameRequest, dto);

            _innerPopup = Scene.FindById<ContainerNode>(InnerPopupName);
            _innerBackButton = _innerPopup.FindById<ButtonNode>(InnerPopupBackButtonName);
            _finishPopupCoinsText = _innerPopup.FindById<BitmapTextNode>(InnerPopupFinishCoinsText);

            _payText = Scene.FindById<BitmapTextNode>(PayTextName);
            // Starts at the total bet and is replaced by the total win once the pick animation
            // reaches it.
            _payText.TextRenderer.Text = TotalBet.ToCommaSeparatedString();
            _winEffect = Scene.FindById<AbstractNode>(WinEffectName);

            _backgroundSound = Scene.FindById<AbstractNode>(BackgroundSoundName);

            for (var i = 0; i < Buttons.Length; i++)
            {
                _multipliers.Add(Buttons[i].FindById<BitmapTextNode>("win_text"));
                _flyMultipliers.Add(Scene.FindById<AbstractNode>(string.Format(FlyTextNamePattern, i)));
            }
        }

        protected override async Task OnButtonSelected(int index)
        {
            await base.OnButtonSelected(index);
            
            // Each info's Id is a button index, so each listed multiplier is written on that
            // button, e.g. x5.
            GameSelected.ScatterInfos.ForEach((info, idx) => _multipliers[info.Id].TextRenderer.Text = string.Format("x{0}", info.BetMultiplier));
            
            await HighlightSelectedItemAsync(index);

            // The other buttons dim in parallel, and Finished fires only after all of them are
            // done.
            await Task.WhenAll(Buttons.Where((b, idx) => idx != index).Select(i => i.PostStateMachineEventAsync("dimmed")));

            Finished.Invoke(GameSelected);
        }

        public async Task ShowFinishPopupAsync()
        {
            _backgroundSound.PostStateMachineEvent("stop_sound");
            // DrawOrder -1 places the dimming layer behind the inner popup's own content.
            var fade = new FadeWidgetNode(Scene.Game, 0.8f) {DrawOrder = -1};
            _innerPopup.AddSceneAsChild(fade);
            _finishPopupCoinsText.TextRenderer.Text = GameSelected.TotalWin.ToCommaSeparatedString();

            await ShowPopupUntilClickAsync("show", _innerBackButton);

            _innerPopup.RemoveChild(fade);
            fade.Dispose();
            Close();
        }

        private async Task HighlightSelectedItemAsync(int index)
        {
            // Steps run strictly in order: the button's win state, the multiplier flying out, the
            // pay text switching to the total win, then the win effect.
            await Buttons[index].PostStateMachineEventAsync("win");
            var flyMultiplier = _flyMultipliers[index];
            flyMultiplier.FindById<BitmapTextNode>(FlyTextName).TextRenderer.Text = _multipliers[index].TextRenderer.Text;
            await flyMultiplier.PostStateMachineEventAsync("fly");
            _payText.TextRenderer.Text = GameSelected.TotalWin.ToCommaSeparatedString();
            await _winEffect.PostStateMachineEventAsync("win");
        }

        protected override void ParseResponse(ScatterResponse response)
        {
            // Reordered around the selected index first; because Id is the list position, the
            // order after this decides which button each multiplier lands on.
            ScatterMinigamePopup.ReorderPossibleWins(response, GameSelected.SelectedIndex);

            var infos = new List<ScatterInfo>();
            for (int i = 0; i < response.PossibleWins.Count; i++)
            {
                infos.Add(new ScatterInfo {Id = i, BetMultiplier = GetMultiplier(response.PossibleWins[i])});
            }

            GameSelected = new GameSelected(infos, response.Choose)
                {TotalWin = (long) Math.Truncate((double) response.TotalWin)};
        }

        /// <summary>
        /// Maps a win to the nearest allowed multiplier. With candidates 2, 5 and 10 and a win of
        /// six bets, the differences are 4, 1 and 4, so 5 is returned. On a tie the earlier
        /// candidate wins, because only a strictly smaller difference replaces the choice.
        /// </summary>
        private int GetMultiplier(long win)
        {
            var multipliers = Slot180Constants.MinigamePossbileMultipliers;
            int multiplier = Convert.ToInt32(win/TotalBet);
            int index = -1;
            int minDiff = int.MaxValue;

            for (int i = 0; i < multipliers.Count; i++)
            {
                var diff = Math.Abs(multipliers[i] - multiplier);

                if (diff < minDiff)
                {
                    minDiff = diff;
                    index = i;
                }
            }

            return multipliers[index];
        }

        private Task ShowPopupUntilClickAsync(string showState, ButtonNode button)
        {
            var tcs = new TaskCompletionSource<bool>();
            _innerPopup.PostStateMachineEvent(showState);
            // The handler detaches after the first click, so the task completes once, and the
            // inner popup is posted back to default before the result is set.
            EventUtils.SubscribeFireOnceEvent(a => button.Clicked += a, a => button.Clicked -= a, () =>
            {
                _innerPopup.PostStateMachineEvent("default");
                tcs.SetResult(true);
            });

            return tcs.Task;
        }

        public void Dispose()
        {
            // Null-conditional calls let Dispose run even if PostInitialize never assigned these
            // nodes.
            _winEffect?.Dispose();
            _payText?.Dispose();
            _innerPopup?.Dispose();
            _finishPopupCoinsText?.Dispose();
            _innerBackButton?.Dispose();
            _backgroundSound?.Dispose();
        }
    }
}
