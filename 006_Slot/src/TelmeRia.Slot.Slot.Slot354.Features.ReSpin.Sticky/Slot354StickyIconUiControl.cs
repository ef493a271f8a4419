/*
 * Scene control for one sticky icon, driven by state machine events: it shows coin values, runs
 * win, idle and transition events, and fills a prize wheel with coin and jackpot prizes.
 * InitializeComponents finds the root and coin text. InitializeWheel must run before
 * SetWheelPrizes, because it fills the wheel text and jackpot lists that SetWheelPrizes writes to.
 * Event names are put together from fixed parts plus optional jackpot and wheel suffixes. Dispose
 * clears the wheel lists.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;

#endregion

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky
{
    [NotUniquePerMoment(40)]
    [DynamicSlotResource("slot/sticky_icons/scene.object")]
    public class Slot354StickyIconUiControl : UiControl, IMovableIcon
    {
        /// <summary>
        /// The final win control is looked up on first use, after the scene object exists.
        /// </summary>
        private readonly Lazy<ControlNode> _finalWinControl;

        private const int AnimDuration = 1000;
        private const string CoinTextId = "coin_txt";
        private const string TxtPatternId = "txt_{0}";
        private const string TxtPatternDuplicatedId = "txt_{0}_duplicated";
        private const string JackpotPatternId = "jackpot_{0}";
        private const string TransitionSpinControlId = "transition_spin_0";
        private const string TransitionHyperSpin = "transition_hyper_0";
        private const string FinalWinValueControlId = "win_final_value";

        private const int TxtCount = 11;
        private const int JackpotCount = 2;

        private const string FinalWinAnim = "final";
        private const string TxtWin = "txt_win";
        private const string ValueWinState = "value_win";

        /// <summary>
        /// Both nodes are set in InitializeComponents. Every method that posts events or sets the
        /// coin text relies on that having run.
        /// </summary>
        private ControlNode? _root;
        private TextRendererNode? _coinText;

        private List<MultilineBitmapTextNode> _wheelTxtItems;
        private List<ControlNode> _wheelJackpotItems;

        private MultilineBitmapTextNode _wheelTxtItem0Duplicated;
        /// <summary>
        /// When set, this name is added to the final win animation event.
        /// </summary>
        public string JackpotName;

        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        public Slot354StickyIconUiControl(AbstractNode rootNode, IFramePulse framePulse)
            : base(rootNode)
        {
            this._finalWinControl = new Lazy<ControlNode>(() => this._sceneObject.FindById<ControlNode>(FinalWinValueControlId));
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            this._root = (ControlNode) this._sceneObject;
            this._coinText = this._root.FindById<TextRendererNode>(CoinTextId);
        }

        public Task PlayWinAnimAsync(CancellationToken token)
        {
            string anim = FinalWinAnim;
            // For example, JackpotName "grand" gives the event "final_grand", and an empty or null
            // name leaves "final".
            if (!this.JackpotName.IsNullOrEmpty())
            {
                anim += "_" + this.JackpotName;
            }

            return this._root!.PostStateMachineEventAsync(anim, token);
        }

        public Task PlayScatterWheelWinAsync(Slot354WheelPrizesModel winPrizesModel,
                                               IDictionary<NamedJackpot, int> typeToIdMappingConfig, CancellationToken token)
        {
            switch (winPrizesModel.WheelPrizeType)
            {
                case WheelPrizeTypeEnum.Coins:
                    // The coin text is optional. Without it, only the value_win state is posted.
                    var txtNode = this._finalWinControl.Value.FindById<MultilineBitmapTextNode>(TxtWin);
                    if (txtNode != null)
                    {
                        txtNode.TextRenderer.Text = this.FormatPrize(winPrizesModel.Value);
                    }

                    this._finalWinControl.Value.PostStateMachineEvent(ValueWinState);
                    break;
                case WheelPrizeTypeEnum.Jackpot:
                    // The jackpot state is the lower-case name of the jackpot mapped to this prize
                    // id.
                    this._finalWinControl.Value.PostStateMachineEvent(this.GetJackpotState(typeToIdMappingConfig, winPrizesModel.Value));
                    break;
            }

            // The transition event is posted to the root whatever the prize type, including types
            // the switch does not handle.
            return this._root.PostStateMachineEventAsync(TransitionHyperSpin, token);
        }

        public async Task ShowAsync(bool withWinAnimation, CancellationToken token, string? jackpotState = null, string? scatterWheel = null)
        {
            try
            {
                if (withWinAnimation)
                {
                    var winEvent = "win";
                    // With scatterWheel "wheel" and jackpotState "major", the win event is
                    // "win_wheel_major".
                    winEvent += !scatterWheel.IsNullOrEmpty() ? "_" + scatterWheel : string.Empty;
                    winEvent += !jackpotState.IsNullOrEmpty() ? "_" + jackpotState : string.Empty;

                    await this._root!.PostStateMachineEventAsync(winEvent, token)
                        .WithCancellation(token);
                }

                // The same call then ends on "transition_spin_0_major", or on "idle_major" without
                // a wheel name.
                string finalEvent = !scatterWheel.IsNullOrEmpty() ? TransitionSpinControlId : "idle";
                finalEvent += !jackpotState.IsNullOrEmpty() ? "_" + jackpotState : string.Empty;

                // If the win event is cancelled, the catch below swallows it and this final event
                // is never posted.
                this._root.PostStateMachineEvent(finalEvent);
            }
            catch (OperationCanceledException) { }
        }

        public void StopAnimation()
        {
            // Puts the root back into its "default" state.
            this._root.PostStateMachineEvent("default");
        }

        public void SetCoinValue(long value)
        {
            // Values of zero or less clear the coin text instead of showing 0.
            this._coinText.TextLineRenderer.Text = value > 0
                ? this.FormatPrize(value)
                : string.Empty;
        }

        public void InitializeWheel()
        {
            this._wheelTxtItem0Duplicated = this._root.FindById<MultilineBitmapTextNode>(string.Format(TxtPatternDuplicatedId, 0));

            this._wheelTxtItems = new List<MultilineBitmapTextNode>();
            // The bound is inclusive, so 12 text nodes are looked up, txt_0 to txt_11.
            for (int i = 0; i <= TxtCount; i++)
            {
                this._wheelTxtItems.Add(this._root.FindById<MultilineBitmapTextNode>(string.Format(TxtPatternId, i)));
            }

            this._wheelJackpotItems = new List<ControlNode>();
            // Also inclusive, giving 3 jackpot nodes, jackpot_0 to jackpot_2.
            for (int i = 0; i <= JackpotCount; i++)
            {
                this._wheelJackpotItems.Add(this._root.FindById<ControlNode>(string.Format(JackpotPatternId, i)));
            }
        }

        public void SetWheelPrizes(List<Slot354WheelPrizesModel> prizes, IDictionary<NamedJackpot, int> typeToIdMappingConfig)
        {
            // Coin prizes fill the text slots in the order they arrive.
            var txtPrizes = prizes.Where(p => p.WheelPrizeType == WheelPrizeTypeEnum.Coins).ToList();

            if (txtPrizes.Count > 0)
            {
                // The duplicated first slot gets the same value as the first coin prize.
                this._wheelTxtItem0Duplicated.TextRenderer.Text = this.FormatPrize(txtPrizes[0].Value);
            }

            for (var i = 0; i < txtPrizes.Count; i++)
            {
                var prize = txtPrizes[i];
                // Coin prizes beyond the available slots are skipped.
                if (i < this._wheelTxtItems.Count)
                {
                    this._wheelTxtItems[i].TextRenderer.Text = this.FormatPrize(prize.Value);
                }
            }

            var jackpotPrizes = prizes.Where(p => p.WheelPrizeType == WheelPrizeTypeEnum.Jackpot).ToList();
            for (var i = 0; i < jackpotPrizes.Count; i++)
            {
                if (i < this._wheelJackpotItems.Count)
                {
                    // Jackpot prizes go to the jackpot slots in order, and any extra ones are
                    // skipped.
                    this._wheelJackpotItems[i].PostStateMachineEvent(this.GetJackpotState(typeToIdMappingConfig, jackpotPrizes[i].Value));
                }
            }
        }

        private string GetJackpotState(IDictionary<NamedJackpot, int> typeToIdMappingConfig, long jpPrizeId)
        {
            // Finds the first mapping whose id matches. For example, {Grand: 1} with id 1 gives
            // "grand".
            return typeToIdMappingConfig.FirstOrDefault(p => p.Value == jpPrizeId).Key.ToString().ToLower();
        }

        private string FormatPrize(long value)
        {
            // Uses the shared short number format for every prize text on this control.
            var prizeString = value.ToShortenedString();
            return prizeString;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The wheel lists are dropped on dispose, so the wheel methods need
                // InitializeWheel again before further use.
                this._wheelJackpotItems = null;
                this._wheelTxtItems = null;
            }

            base.Dispose(disposing);
        }
    }
}
