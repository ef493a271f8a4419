/*
 * Plays the animation that turns a multiplier icon on the current engine into a cash icon carrying
 * a bet-scaled value. SubstituteIconAsync finds the icon's position in MultiplierIcons, and that
 * position picks both the multiplier and the cash icon id. It creates a coin control over the reel
 * cell on the holder picked by the 4x5 condition, sets the cell entity's drawable index to 0,
 * updates the footer total win and awaits the animation. Once the try block is entered, the
 * finally block writes the cash id into the entity and removes the control, even on cancellation
 * or error. The current engine is the ReelEngines entry selected by the slot switcher's
 * CurrentMode.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot286.Footer;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot286.CashIcons
{
    /// <summary>
    /// Controller for slot286 cash icons substitution.
    /// </summary>
    internal class Slot286CoinsSubstitutionController
    {
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot286CashIconsConfig _cashIconsConfig;
        private readonly ICondition _condition4X5Types;
        private readonly Slot286FooterTotalWinCalculator _footerTotalWinCalculator;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotSwitcher _slotSwitcher;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        /// <summary>
        /// Lazy so the scene lookup is deferred to the first GetCashIconHolder call and then
        /// reused.
        /// </summary>
        private readonly Lazy<ContainerNode> _stickyIconNode4X5;
        private readonly Lazy<ContainerNode> _stickyIconNode6X5;

        /// <summary>
        /// Re-evaluated on each access from the switcher's current mode.
        /// </summary>
        private ReelEngine CurrentReelEngine => this._multiReelEngine.ReelEngines[this._slotSwitcher.CurrentMode];

        /// <summary>
        /// Initializes a new instance of the <see cref="Slot286CoinsSubstitutionController" /> class.
        /// </summary>
        /// <param name="footerTotalWinCalculator">Total win calculator.</param>
        /// <param name="cashIconsConfig">Slot286 coins config.</param>
        /// <param name="slotUiControlFactory">Factory that creates UI controls from built-in resources.</param>
        /// <param name="slotSceneProvider">Slot scene object provider.</param>
        /// <param name="multiReelEngine">Multi reel engine.</param>
        /// <param name="slotSwitcher">Slot switcher.</param>
        /// <param name="betManagerProvider">Bet manager provider.</param>
        /// <param name="conditionProvider">Condition provider.</param>
        public Slot286CoinsSubstitutionController(
            Slot286FooterTotalWinCalculator footerTotalWinCalculator,
            Slot286CashIconsConfig cashIconsConfig,
            ISlotUiControlFactory slotUiControlFactory,
            ISlotSceneProvider slotSceneProvider,
            IMultiReelEngine multiReelEngine,
            ISlotSwitcher slotSwitcher,
            IBetManagerProvider betManagerProvider,
            IConditionProvider conditionProvider)
        {
            this._footerTotalWinCalculator = footerTotalWinCalculator;
            this._cashIconsConfig = cashIconsConfig;
            this._multiReelEngine = multiReelEngine;
            this._slotSwitcher = slotSwitcher;
            this._slotUiControlFactory = slotUiControlFactory;
            this._betManagerProvider = betManagerProvider;

            // FindById runs on first Value access, so the slot scene need not be loaded when this
            // controller is constructed.
            this._stickyIconNode4X5 = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("fly_holder_4x5"));
            this._stickyIconNode6X5 = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("fly_holder_6x5"));

            this._condition4X5Types = conditionProvider.GetCondition<ICondition>("IsOneOf4x5Types");
        }

        /// <summary>
        /// Substitutes icon on the game field by cashIcon with corresponding multiplier value.
        /// </summary>
        /// <param name="icon">Icon that should be substituted.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>Awaitable task.</returns>
        public async Task SubstituteIconAsync(IconIndex icon, CancellationToken token)
        {
            var drawableIndex = this.CurrentReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            var totalBet = this._betManagerProvider.BetManager.TotalFeatureValue;

            // An icon id absent from MultiplierIcons gives -1 and the next line fails on indexing.
            var availableMultiplierIndex = this._cashIconsConfig.MultiplierIcons.IndexOf(icon.DrawableIndex);
            var currentMultiplierForIcon = this._cashIconsConfig.Multipliers[availableMultiplierIndex];

            // An engine with no mapping ends the call with OperationCanceledException before any
            // UI is created; the mapped value is used both to create the control and as the
            // animation argument.
            if (!this._cashIconsConfig.EnginesMapping.TryGetValue(this._slotSwitcher.CurrentMode, out var iconForAnim))
            {
                throw new OperationCanceledException();
            }

            // Same position as the multiplier, so MultiplierIcons, Multipliers and CashIcons must
            // line up entry for entry.
            var iconForSub = this._cashIconsConfig.CashIcons[availableMultiplierIndex];

            var cashIconHolder = this.GetCashIconHolder();

            var scale = this.GetScaleFactor();

            // Worked example: total bet 200 and multiplier 5 give a win of 1000, shown on the coin
            // and added to the footer.
            var totalWin = totalBet * currentMultiplierForIcon;
            var transformIcon = await this._slotUiControlFactory.CreateAndInitializeAsync<Slot286CoinsUiControl>(token, iconForAnim)
                                                                .WithCancellation(token);
            // A null control ends the call as cancelled, before it is positioned or added to the
            // scene.
            TelmeRia.Shared.Utils.ThrowCanceledIfNull(transformIcon);

            // The reel position is scaled by the same factor as the node, so the coin stays over
            // its cell on the scaled holder.
            transformIcon.SetPosition(this.CurrentReelEngine.GetIconPositionOnReels(icon.Reel, icon.Line) * scale);
            transformIcon.SetMultiplier(this.Format(totalWin));
            transformIcon.Node.TransformModel.Scale = scale;
            cashIconHolder.AddChild(transformIcon.Node);

            // Taken before the try so the finally block restores the same entity even if the mode
            // changes during the animation.
            var entity = this.CurrentReelEngine.GetForceStopedEntity(icon.Reel, icon.Line);

            // The null-conditional skips both this write and the later restore when no entity is
            // at that cell.
            entity?.Set(drawableIndex, 0);

            try
            {
                // The footer is updated before the animation starts, so the amount appears while
                // the coin plays.
                this._footerTotalWinCalculator.UpdateTotalWin(totalWin);

                await transformIcon.AnimAsync(iconForAnim, token).WithCancellation(token);
            }
            finally
            {
                // Runs on completion, cancellation or failure, so the cell ends on the cash icon
                // id whenever the animation was reached.
                entity?.Set(drawableIndex, iconForSub);

                // SingleLevel is the removal mode passed for the coin node.
                cashIconHolder.RemoveChild(transformIcon.Node, ComponentRemoveMode.SingleLevel);
            }
        }

        /// <summary>
        /// The price prefix goes before the value, shortened with the given digit counts and "#.#"
        /// format and rounded down.
        /// </summary>
        private string Format(long value) => this._cashIconsConfig.PricePrefix + value.ToShortenedString(3, 1, "#.#", TypeExtensions.RoundingMode.Floor);

        /// <summary>
        /// In 4x5 layouts the coin keeps its size; otherwise both axes use ScaleCashIcon, e.g. 0.8
        /// gives (0.8, 0.8).
        /// </summary>
        private Vector2D GetScaleFactor()
        => this._condition4X5Types.IsSatisfied()
               ? Vector2D.One
               : new Vector2D(this._cashIconsConfig.ScaleCashIcon, this._cashIconsConfig.ScaleCashIcon);

        /// <summary>
        /// Uses the same condition as GetScaleFactor, so the holder, scale and position always
        /// match one layout.
        /// </summary>
        private ContainerNode GetCashIconHolder() => this._condition4X5Types.IsSatisfied() ? this._stickyIconNode4X5.Value : this._stickyIconNode6X5.Value;
    }
}
