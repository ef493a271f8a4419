/*
 * Drives the animated view of one sticky cash icon, which carries two prize sides, left and right.
 * Each visual change is a state-machine event. Whole-icon transitions, such as reveal, landing,
 * per-side prize and boost reveals and the static states, go to the root node. Per-side value,
 * boost and jackpot states go to the left or right value container. InitializeComponents must run
 * first, since it resolves the root and both containers that the other methods use. SetCoinValue
 * picks what one side shows: a boost wins, then values at or below the Progressive_6 id show as a
 * jackpot state, else as a shortened number.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky
{
    [NotUniquePerMoment(14)]
    [DynamicSlotResource("slot/sticky_icons/scene.object")]
    public class Slot367StickyIconUiControl : UiControl, IMovableIcon
    {
        private const string RevealId = "reveal";
        private const string ValueLeftContainerId = "value_left";
        private const string ValueRightContainerId = "value_right";
        private const string ValueStateId = "value";
        private const string BoostStateId = "boost";
        private const string StaticState = "static_empty";
        private const string MajorState = "major";
        private const string CointTxtLeftId = "coin_txt_left";
        private const string CointTxtRightId = "coin_txt_right";
        private const string PrizeLeftState = "prize_left";
        private const string PrizeLeftToRightState = "prize_left_to_right";
        private const string PrizeRightToLeftState = "prize_right_to_left";
        private const string PrizeRightState = "prize_right";
        private const string PrizeBothStaticState = "static_both";
        private const string PrizeLeftStaticState = "static_left";
        private const string PrizeRightStaticState = "static_right";
        private const string BoostLeftState = "boosted_left";
        private const string BoostLeftToBothState = "boosted_left_to_both";
        private const string BoostRightState = "boosted_right";
        private const string BoostRightToLeftState = "boost_to_value_right";
        private const string BoostLeftToRightState = "boost_to_value_left";
        private const string LandingState = "landing";
        private ControlNode _root;
        private ControlNode _valueLeftContainer;
        private ControlNode _valueRightContainer;
        public AbstractNode Node => this;
        public Point CurrentPosition { get; set; }

        public Slot367StickyIconUiControl(AbstractNode rootNode, IFramePulse framePulse) : base(rootNode)
        {
        }

        /// <summary>
        /// Returns the task of posting the event to the root, so callers can await the transition;
        /// the token is passed through.
        /// </summary>
        public Task ShowAsync(string state, CancellationToken token) => _root.PostStateMachineEventAsync(state, token);

        public Task PlayRevealAsync(CancellationToken token) => ShowAsync(RevealId, token);

        public void ShowPrizeBoth()
        {
            _root.PostStateMachineEvent(PrizeBothStaticState);
        }

        public void ShowPrizeLeft()
        {
            _root.PostStateMachineEvent(PrizeLeftStaticState);
        }

        public void ShowPrizeRight()
        {
            _root.PostStateMachineEvent(PrizeRightStaticState);
        }

        /// <summary>
        /// Sides other than LeftPrize and RightPrize complete at once with no animation; the other
        /// side switches below behave the same way.
        /// </summary>
        public Task ShowPrizeAsync(Slot367ScatPrizeSide side, CancellationToken token)
        {
            switch (side)
            {
                case Slot367ScatPrizeSide.LeftPrize:
                    return ShowAsync(PrizeLeftState, token);
                case Slot367ScatPrizeSide.RightPrize:
                    return ShowAsync(PrizeRightState, token);
                default:
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Left posts "boost_to_value_left" and right posts "boost_to_value_right"; the constant
        /// names read LeftToRight and RightToLeft, but these are the strings sent.
        /// </summary>
        public Task ShowValueAfterBoostAsync(Slot367ScatPrizeSide side, CancellationToken token)
        {
            switch (side)
            {
                case Slot367ScatPrizeSide.LeftPrize:
                    return ShowAsync(BoostLeftToRightState, token);
                case Slot367ScatPrizeSide.RightPrize:
                    return ShowAsync(BoostRightToLeftState, token);
                default:
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// On the left, a newly landed icon plays boosted_left and one already on the reels plays
        /// boosted_left_to_both; the right side plays boosted_right whatever isNewLanded is.
        /// </summary>
        public Task ShowBoostedAsync(Slot367ScatPrizeSide side, bool isNewLanded,CancellationToken token)
        {
            switch (side)
            {
                case Slot367ScatPrizeSide.LeftPrize:
                    return isNewLanded
                        ? ShowAsync(BoostLeftState, token)
                        : ShowAsync(BoostLeftToBothState, token);
                case Slot367ScatPrizeSide.RightPrize:
                    return ShowAsync(BoostRightState, token);
                default:
                    return Task.CompletedTask;
            }
        }

        public Task ShowRightPrizeAfterLeft(CancellationToken token) => ShowAsync(PrizeLeftToRightState, token);
        
        public Task ShowLeftPrizeAfterRight(CancellationToken token) => ShowAsync(PrizeRightToLeftState, token);

        /// <summary>
        /// Example with the default mapping, where Progressive_6 is 3: value 2 posts "minor" to
        /// that side's container; value 0 posts "grand"; value 500 posts "value" and writes the
        /// shortened 500 into the side's text.
        /// </summary>
        public void SetCoinValue(Slot367ScatPrizeSide side, long value, IDictionary<NamedJackpot, int> typeToIdMappingConfig, bool iconHasBoost = false)
        {
            // The dictionary indexer throws if Progressive_6 is not mapped, and this runs before
            // the boost check.
            var isJp = value <= typeToIdMappingConfig[NamedJackpot.Progressive_6];
            // A boost takes precedence, so a boosted side gets no jackpot state and no text
            // update.
            if (iconHasBoost)
            {
                SetBoostState(side);
                return;
            }
            
            if (isJp)
            {
                SetCoinJackpotState(side, GetJackpotState(typeToIdMappingConfig, value));
            }
            else
            {
                SetCoinValueState(side);
                // The text node is looked up under the root by the side's id; if it is not found,
                // the value state is still posted but no text is set.
                var valueText = _root.FindById<TextRendererNode>(GetCoinTextId(side));
                if (valueText != null)
                    valueText.TextLineRenderer.Text = value > 0 ? FormatPrize(value) : string.Empty;
            }
        }

        public void SetBoostState(Slot367ScatPrizeSide side)
        {
            var container = GetContainer(side);
            // A side whose container was not found is skipped without error; the private state
            // setters use the same guard.
            if (container == null)
                return;
            container.PostStateMachineEvent(BoostStateId);
        }

        /// <summary>
        /// Posts the same events per side as ShowValueAfterBoostAsync.
        /// </summary>
        public Task ShowBoostAsync(Slot367ScatPrizeSide side, CancellationToken token)
        {
            switch (side)
            {
                case Slot367ScatPrizeSide.LeftPrize:
                    return ShowAsync(BoostLeftToRightState, token);
                case Slot367ScatPrizeSide.RightPrize:
                    return ShowAsync(BoostRightToLeftState, token);
                default:
                    return Task.CompletedTask;
            }
        }
        
        /// <summary>
        /// Posts "boost_to_value_left", the same event ShowBoostAsync sends for the left side.
        /// </summary>
        public Task ShowRightBoostAfterLeft(CancellationToken token) => ShowAsync(BoostLeftToRightState, token);

        public void SetStaticEmpty() => _root.PostStateMachineEvent(StaticState);

        public Task PlayLandingAsync(CancellationToken token) => ShowAsync(LandingState, token);

        /// <summary>
        /// Both containers are looked up once here and cached; a missing one stays null, and the
        /// per-side setters tolerate that.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _root = (ControlNode) _sceneObject;

            _valueLeftContainer = _root.FindById<ControlNode>(ValueLeftContainerId);
            _valueRightContainer = _root.FindById<ControlNode>(ValueRightContainerId);
        }

        private void SetCoinJackpotState(Slot367ScatPrizeSide side, string state)
        {
            ControlNode container = GetContainer(side);
            if (container == null)
                return;
            container.PostStateMachineEvent(state);
        }

        private void SetCoinValueState(Slot367ScatPrizeSide side)
        {
            ControlNode container = GetContainer(side);
            if (container == null)
                return;
            container.PostStateMachineEvent(ValueStateId);
        }

        /// <summary>
        /// Any side other than LeftPrize maps to the right container.
        /// </summary>
        private ControlNode GetContainer(Slot367ScatPrizeSide side) => side == Enums.Slot367ScatPrizeSide.LeftPrize ? _valueLeftContainer : _valueRightContainer;

        private string FormatPrize(long value) => value.ToShortenedString();
        
        private string GetCoinTextId(Slot367ScatPrizeSide side) => side == Slot367ScatPrizeSide.LeftPrize ? CointTxtLeftId : CointTxtRightId;

        /// <summary>
        /// Gives the lower-cased name of the first jackpot whose id matches, e.g. id 1 gives
        /// "major", and that name is posted as the container's state event.
        /// </summary>
        private string GetJackpotState(IDictionary<NamedJackpot, int> typeToIdMappingConfig, long jpPrizeId)
        {
            return typeToIdMappingConfig.FirstOrDefault(p => p.Value == jpPrizeId).Key.ToString().ToLower();
        }
    }
}
