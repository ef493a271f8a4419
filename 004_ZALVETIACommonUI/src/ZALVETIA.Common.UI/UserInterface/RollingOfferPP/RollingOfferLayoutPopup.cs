/*
 * Runs a rolling-offer popup that shows three or four purchase options in a row, each either
 * already bought, currently buyable, or locked. InitializeComponents resolves the scene nodes.
 * AddBenefitControllers and then PostInitialize supply the data, switch the layout to the matching
 * option count and build the options one by one through a caller-supplied factory. UpdateOptions
 * later advances the row to a new state by reloading images on the options already in the holder.
 * The option count chooses which holder, layout event and tooltip set are used, and buy clicks
 * from every option are raised as BuyBtnClicked.
 */
using ZALVETIA.Common.Model.BenefitIcons;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Audio.Model;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using Slots.Common.Lobby.Model.Payments;
using ZALVETIA.Common.RO3;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    /// <summary>
    /// The fields below are filled from this scene by InitializeComponents, so they are null until
    /// the base class has run it.
    /// </summary>
    [SceneResource("RollingOffer/Horizontal/scene.Object")]
    public class RollingOfferLayoutPopup : PopupV3Layout<bool>,
        IRollingOfferV2Popup,
        IOddsHolderUiControl

    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RollingOfferLayoutPopup");
        /// <summary>
        /// These strings are the same events that CloseBtn_Up and the OptionContainerStates methods
        /// send as literals.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string N3options = "3options";
            public const string N4options = "4options";
        }

        /// <summary>
        /// Set by PostInitialize and called once per option, with the benefit and tooltip
        /// controllers at that option's index.
        /// </summary>
        private Func<IBenefitsController, IBenefitsTooltipController, CancellationToken, Task<RollingOfferDynamicOptionUiControl>> _initializeOptionItemFunc;

        /// <summary>
        /// Keys are a BackgroundType's String() form followed by the 1-based option number, as
        /// built in GetImagesByIndex.
        /// </summary>
        private IDictionary<string, WebImageNode> _images;
        /// <summary>
        /// Keyed by option index and read only for the current option and the ones after it.
        /// </summary>
        public IDictionary<int, List<ZALVETIA.Common.Model.BenefitIcons.IconStateModels.IBenefitIconState>> BenefitsStates { get; set; }
        public event Action BuyBtnClicked;
        /// <summary>
        /// Indexed by option index, so both lists must be set through AddBenefitControllers before
        /// PostInitialize and must hold at least one entry per option.
        /// </summary>
        private IList<IBenefitsTooltipController> _tooltipControllers;
        private IList<IBenefitsController> _benefitsControllers;
        public ContainerNode PopupContent => Content;
        public ContainerNode TimerHolder
        {
            get
            {
                return _timerContent;
            }
        }
        public IDictionary<string, WebImageNode> ImagesList
        {
            get
            {
                return _images;
            }
        }

        /// <summary>
        /// Parallel lists filled in PaymentPageInfo order, so entry i is the quantity and cost of
        /// option i.
        /// </summary>
        private List<double> _quantities;
        private List<double> _costs;
        /// <summary>
        /// Only 3 and 4 select a holder and layout, and other values leave the layout and holders
        /// untouched.
        /// </summary>
        private int _noOfOptions;

        protected ControlNode _contentStates;
        protected ContainerNode _backgroundPlaceholder;
        protected ContainerNode _timerContent;
        protected ButtonNode _closeBtn;
        protected BitmapTextNode _disclaimerTxt;
        protected ControlNode _optionContainerStates;
        protected ContainerNode _rewardTooltipHolder;
        protected ContainerNode _oddsDisclosureHolder;
        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;
        protected SpriteNode _placeholder_close_up;
        protected SpriteNode _placeholder_close_down;
        /// <summary>
        /// Holder 0 receives the options of the three-option layout, and holder 1 those of the
        /// four-option layout.
        /// </summary>
        protected Monosyne.Scene.V3.Layout.LinearLayoutGroupNode _optionHolder0;
        protected Monosyne.Scene.V3.Layout.LinearLayoutGroupNode _optionHolder1;
        /// <summary>
        /// Tooltip anchors for the three- and four-option layouts, looked up by position in
        /// GetRewardsTooltipHolder.
        /// </summary>
        protected IReadOnlyCollection<ContainerNode> _rewardTooltipHolderrewardTooltipHolder3;
        protected IReadOnlyCollection<ContainerNode> _rewardTooltipHolderrewardTooltipHolder4;

        public RollingOfferLayoutPopup(ContainerNode rootNode)
            : base(rootNode)
        {
        }

        public void AddBenefitControllers(
            IList<IBenefitsController> benefitsControllers,
            IList<IBenefitsTooltipController> tooltipControllers)
        {
            _benefitsControllers = benefitsControllers;
            _tooltipControllers = tooltipControllers;
        }
       
        /// <summary>
        /// Fields are copied before SetLayoutState because it reads _noOfOptions. The returned task
        /// finishes once every option is created and added, or fails on the first option that
        /// cannot be built.
        /// </summary>
        public Task PostInitialize(
            RollingOfferV2DataDto data,
            int state,
            Func<IBenefitsController, IBenefitsTooltipController, CancellationToken, Task<RollingOfferDynamicOptionUiControl>>
            createDynamicOptionAsync,
            CancellationToken token)
        {
            BenefitsStates = data.BenefitsList;
            _images = data.Images;
            _noOfOptions = data.OptionsCount;
            _disclaimerTxt.TextRenderer.Text = data.DisclaimerText;

            _quantities = new List<double>();
            _costs = new List<double>();
            data.PaymentPageInfo.ForEach(pp =>
            {
                _quantities.Add(pp.quantity);
                _costs.Add(pp.cost);
            });

            _initializeOptionItemFunc = createDynamicOptionAsync;

            SetLayoutState();
            return CreateOptionsItemsAsync(state, token);
        }

        /// <summary>
        /// Sets only images, option count and disclaimer. It neither switches the layout nor builds
        /// options, and it leaves benefit states, quantities and costs as they were.
        /// </summary>
        public void PostInitializeV3(RollingOfferV3DataDto data)
        {
            _images = data.Images;
            _noOfOptions = data.PaymentPageWithSkuRewards.Options.Count;
            _disclaimerTxt.TextRenderer.Text = data.DisclaimerText;
        }
        
        /// <summary>
        /// A null images argument gives each option an empty image map, because GetImagesByIndex
        /// returns an empty dictionary for null.
        /// </summary>
        public void UpdateOptions(int state, IDictionary<string, WebImageNode> images = null)
        {
            switch (_noOfOptions)
            {
                case 3:
                    UpdateRoOptions(_optionHolder0, images, state);
                    break;

                case 4:
                    UpdateRoOptions(_optionHolder1, images, state);
                    break;
            }
        }

        /// <summary>
        /// The collection is copied to a list on each call, and an index past its end throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ContainerNode GetRewardsTooltipHolder(int tooltipIndex)
        {
            switch (_noOfOptions)
            {
                case 3:
                    return _rewardTooltipHolderrewardTooltipHolder3.ToList()[tooltipIndex];
                case 4:
                    return _rewardTooltipHolderrewardTooltipHolder4.ToList()[tooltipIndex];
                default:
                    throw new Exception(
                        $"RollingOffer3. GetRewardsTooltipHolder(). Unsupported number of options: {_noOfOptions}");
            }
        }

        /// <summary>
        /// Touches only three children: the one at state-1 becomes After, the one at state becomes
        /// Before, and the one at state+1 shows its locked info. For state 2, index 1 turns After,
        /// index 2 Before and index 3 locked, while index 0 is left alone. Images are requested
        /// with alreadyLoaded true, so only the After image and the current option's Coins image
        /// are passed.
        /// </summary>
        private void UpdateRoOptions(
            Monosyne.Scene.V3.Layout.LinearLayoutGroupNode optionHolder,
            IDictionary<string, WebImageNode> images,
            int state)
        {
            var i = 0;
            // The cast in foreach throws InvalidCastException if the holder has a child of another
            // type.
            foreach (RollingOfferDynamicOptionUiControl option in optionHolder.Children)
            {
                if (i == state - 1)
                {
                    option.LoadItemsAsync(
                        RollingOfferStates.After,
                        GetImagesByIndex(images, i, state, true));
                    // The current option gets draw order 10 and the one just bought gets 1, so the
                    // current option is drawn above its neighbour.
                    option.DrawOrder = 1;
                }
                else if (i == state)
                {
                    option.LoadItemsAsync(
                        RollingOfferStates.Before,
                        GetImagesByIndex(images, i, state, true));
                    option.DrawOrder = 10;
                }
                else if (i == state + 1)
                {
                    option.InfoStatesLocked_Show();
                }

                i++;
            }
        }

        /// <summary>
        /// Options are awaited one after another, so they are added in index order, which the index
        /// checks in UpdateRoOptions rely on. With 3 options and state 1, index 0 is After, index 1
        /// Before and index 2 Lock.
        /// </summary>
        private async Task CreateOptionsItemsAsync(int state, CancellationToken token)
        {
            Log.Info(
                $"number of options: {_noOfOptions}, state: {state}, benefits controllers: {_benefitsControllers.Count}, tooltip controllers: {_tooltipControllers.Count}, benefit states: {BenefitsStates.Count}, quantities: {_quantities.Count}, costs: {_costs.Count}");
            for (var i = 0; i < _noOfOptions; i++)
            {
                RollingOfferStates currentState;
                if (i < state)
                {
                    currentState = RollingOfferStates.After;
                }
                else if (i == state)
                {
                    currentState = RollingOfferStates.Before;
                }
                else
                {
                    currentState = RollingOfferStates.Lock;
                }

                // Checked before each option, so cancellation stops the loop between options and
                // leaves the already added options in place.
                token.ThrowIfCancellationRequested();
                try
                {
                    IDictionary<BackgroundType, WebImageNode> images = GetImagesByIndex(_images, i, state);
                    
                    var option = await _initializeOptionItemFunc.Invoke(_benefitsControllers[i], _tooltipControllers[i], token);
                    // Past options get null benefit states. The last argument is true only for the
                    // option right after the current one.
                    option.PostInitialize(
                        images,
                        currentState,
                        (i >= state) ? BenefitsStates[i] : null,
                        _noOfOptions,
                        i + 1,
                        _quantities[i], _costs[i],
                        OnBuyButtonClicked,
                        (i == (state + 1)));
                    if(currentState == RollingOfferStates.Before)
                    {
                        option.DrawOrder = 10;
                    }
                    AddOption(option);
                    images = null;
                }
                catch (Exception e) when (!(e is OperationCanceledException))
                {
                    var errorMessage =
                        $"RO option initialization error, state: {state}, number of options: {_noOfOptions}, benefits count: {_benefitsControllers.Count}, tooltips count: {_tooltipControllers.Count}, quantities count: {_quantities.Count}, costs count: {_costs.Count}, lists index : {i}";
                    Log.Error(LogCategory.Exception, errorMessage);
                    throw new Exception(errorMessage, e);
                }
            }
        }
        /// <summary>
        /// Counts other than 3 or 4 send no event, so the layout state machine stays in its current
        /// state.
        /// </summary>
        public void SetLayoutState()
        {
            switch (_noOfOptions)
            {
                case 3:
                    OptionContainerStates_3options();
                    break;
                case 4:
                    OptionContainerStates_4options();
                    break;
            }
        }

        /// <summary>
        /// With a count other than 3 or 4 the option is not attached to either holder.
        /// </summary>
        public void AddOption(LayoutElementUiControl option)
        {
            switch (_noOfOptions)
            {
                case 3:
                    _optionHolder0.AddLayoutElementAsChild(option);
                    break;
                case 4:
                    _optionHolder1.AddLayoutElementAsChild(option);
                    break;

            }
        }

        /// <summary>
        /// For index 0 and state 1, iterden is 1 and the After1 and Coins1 keys are looked up.
        /// Missing keys are skipped rather than throwing, and a null or empty map gives an empty
        /// result.
        /// </summary>
        private IDictionary<BackgroundType, WebImageNode> GetImagesByIndex(
            IDictionary<string, WebImageNode> imagesList,
            int index,
            int state,
            bool alreadyLoaded = false)
        {
            var retList = new Dictionary<BackgroundType, WebImageNode>();
            if (imagesList == null || imagesList.Count == 0)
            {
                return retList;
            }
            // Option numbers in image keys are 1-based.
            int iterden = index + 1;

            string beforeCellName = string.Format(BackgroundType.Before.String() + iterden);
            string afterCellName = string.Format(BackgroundType.After.String() + iterden);
            string coinsCellName = string.Format(BackgroundType.Coins.String() + iterden);

            // Past options take the After image and, on a first load, Coins. The current option
            // takes Before on a first load and always Coins. Later options take Before only on a
            // first load.
            if (index < state)
            {
                if (imagesList.ContainsKey(afterCellName))
                {
                    retList.Add(BackgroundType.After, imagesList[afterCellName]);
                }

                if (!alreadyLoaded && imagesList.ContainsKey(coinsCellName))
                {
                    retList.Add(BackgroundType.Coins, imagesList[coinsCellName]);
                }
            }
            else if (index == state)
            {
                if (!alreadyLoaded && imagesList.ContainsKey(beforeCellName))
                {
                    retList.Add(BackgroundType.Before, imagesList[beforeCellName]);
                }

                if (imagesList.ContainsKey(coinsCellName))
                {
                    retList.Add(BackgroundType.Coins, imagesList[coinsCellName]);
                }
            }
            else
            {
                if (!alreadyLoaded && imagesList.ContainsKey(beforeCellName))
                {
                    retList.Add(BackgroundType.Before, imagesList[beforeCellName]);
                }
            }
            return retList;
        }

        /// <summary>
        /// Passed to every option as its buy callback, and without subscribers it does nothing.
        /// </summary>
        public void OnBuyButtonClicked()
        {
            BuyBtnClicked?.Invoke();
        }

        public void AddTimer(RollingOfferTimerUiControl timer)
        {
            _timerContent.AddChild(timer);
        }

        public ContainerNode GetBgPlaceholder()
        {
            return _backgroundPlaceholder;
        }

        /// <summary>
        /// Blocking only sets Disabled, so the button's visual state is left to CloseBtn_Up and the
        /// button itself.
        /// </summary>
        public void BlockCloseBtn()
        {
            _closeBtn.Disabled = true;
        }

        public void UnblockCloseBtn()
        {
            _closeBtn.Disabled = false;
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void OptionContainerStates_3options()
        {
            _optionContainerStates.StateMachine.SendEvent("3options");
        }

        public void OptionContainerStates_4options()
        {
            _optionContainerStates.StateMachine.SendEvent("4options");
        }

        /// <summary>
        /// contentStates is found first because most other nodes are searched beneath it. The close
        /// sprites are searched under the close button and the option holders under
        /// optionContainerStates. The base call comes last, after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
            _backgroundPlaceholder = _contentStates.FindById<ContainerNode>("backgroundPlaceholder");
            _timerContent = _contentStates.FindById<ContainerNode>("timerContent");
            _closeBtn = _contentStates.FindById<ButtonNode>("CloseBtn");
            _disclaimerTxt = _contentStates.FindById<BitmapTextNode>("disclaimerTxt");
            _optionContainerStates = _contentStates.FindById<ControlNode>("optionContainerStates");
            _rewardTooltipHolder = _contentStates.FindById<ContainerNode>("rewardTooltipHolder");
            _oddsDisclosureHolder = _contentStates.FindById<ContainerNode>("OddsDisclosureHolder");
            _placeholder_close_up = _closeBtn.FindById<SpriteNode>("placeholder_close_up");
            _placeholder_close_down = _closeBtn.FindById<SpriteNode>("placeholder_close_down");
            _optionHolder0 = _optionContainerStates.FindById<Monosyne.Scene.V3.Layout.LinearLayoutGroupNode>("optionHolder0");
            _optionHolder1 = _optionContainerStates.FindById<Monosyne.Scene.V3.Layout.LinearLayoutGroupNode>("optionHolder1");
            // FindAllById returns every matching node, giving one anchor per option slot.
            _rewardTooltipHolderrewardTooltipHolder3 = _rewardTooltipHolder.FindAllById<ContainerNode>("rewardTooltipHolder3");
            _rewardTooltipHolderrewardTooltipHolder4 = _rewardTooltipHolder.FindAllById<ContainerNode>("rewardTooltipHolder4");

            base.InitializeComponents();
        }
    }

}
