namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using ZALVETIA.Common.UI.Model.PromotionWheel;
    using Slots.Common.Images;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    [NotUniquePerMoment(5)]
    [SceneResource("BenefitIcons/Icons/promotionWheel.object")]
    /// <summary>
    /// Class PromotionWheelBenefitIconUiControl.
    /// Implements the <see cref="Slots.Common.Screen.UiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.UiControl" />
    public class PromotionWheelBenefitIconUiControl : UiControl
    {
        /// <summary>
        /// The load image helper function
        /// </summary>
        private readonly Func<ILoadImageHelper> _loadImageHelperFunc;
        /// <summary>
        /// The change state actions
        /// </summary>
        private IList<Action> _changeStateActions;
        /// <summary>
        /// The new state actions
        /// </summary>
        private IList<Action> _newStateActions;
        /// <summary>
        /// The image place holders
        /// </summary>
        private IList<ContainerNode> _imagePlaceHolders;

        /// <summary>
        /// The holder states
        /// </summary>
        protected ControlNode _holderStates;
        /// <summary>
        /// The benefit holder one
        /// </summary>
        protected ControlNode _benefitHolderOne;
        /// <summary>
        /// The benefit holder two
        /// </summary>
        protected ControlNode _benefitHolderTwo;
        /// <summary>
        /// The benefit holder three
        /// </summary>
        protected ControlNode _benefitHolderThree;

        /// <summary>
        /// The benefit holder one holder
        /// </summary>
        protected ContainerNode _benefitHolderOneholder;
        /// <summary>
        /// The benefit holder two holder
        /// </summary>
        protected ContainerNode _benefitHolderTwoholder;
        /// <summary>
        /// The benefit holder three holder
        /// </summary>
        protected ContainerNode _benefitHolderThreeholder;

        /// <summary>
        /// The disposal token
        /// </summary>
        private readonly CancellationTokenSource _disposeToken = new CancellationTokenSource();

        #region States

        /// <summary>
        /// The states
        /// </summary>
        public static class States
        {
            /// <summary>
            /// The one state
            /// </summary>
            public const string One = "One";
            /// <summary>
            /// The two state
            /// </summary>
            public const string Two = "Two";
            /// <summary>
            /// The three
            /// </summary>
            public const string Three = "Three";

            /// <summary>
            /// The default
            /// </summary>
            public const string Default = "default";
            /// <summary>
            /// The new icon
            /// </summary>
            public const string NewIcon = "new_icon";
        }

        /// <summary>
        /// The holder states one.
        /// </summary>
        public void HolderStates_One()
        {
            _holderStates.StateMachine.SendEvent("One");
        }

        /// <summary>
        /// The holder states two.
        /// </summary>
        public void HolderStates_Two()
        {
            _holderStates.StateMachine.SendEvent("Two");
        }

        /// <summary>
        /// The holder states three.
        /// </summary>
        public void HolderStates_Three()
        {
            _holderStates.StateMachine.SendEvent("Three");
        }

        /// <summary>
        /// The benefit holder one default state.
        /// </summary>
        public void BenefitHolderOne_Default()
        {
            _benefitHolderOne.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// The benefit holder one new icon state.
        /// </summary>
        public void BenefitHolderOne_NewIcon()
        {
            _benefitHolderOne.StateMachine.SendEvent("new_icon");
        }

        /// <summary>
        /// The benefit holder two default state.
        /// </summary>
        public void BenefitHolderTwo_Default()
        {
            _benefitHolderTwo.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// The benefit holder two new icon state.
        /// </summary>
        public void BenefitHolderTwo_NewIcon()
        {
            _benefitHolderTwo.StateMachine.SendEvent("new_icon");
        }

        /// <summary>
        /// The benefit holder three default state.
        /// </summary>
        public void BenefitHolderThree_Default()
        {
            _benefitHolderThree.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// The benefit holder three new icon state.
        /// </summary>
        public void BenefitHolderThree_NewIcon()
        {
            _benefitHolderThree.StateMachine.SendEvent("new_icon");
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PromotionWheelBenefitIconUiControl"/> class.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="loadImageHelperFunc">The load image helper function.</param>
        public PromotionWheelBenefitIconUiControl(AbstractNode rootNode, Func<ILoadImageHelper> loadImageHelperFunc) : base(rootNode)
        {
            _loadImageHelperFunc = loadImageHelperFunc;
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _changeStateActions = new List<Action>
            {
                HolderStates_One,
                HolderStates_Two,
                HolderStates_Three
            };

            _newStateActions = new List<Action>
            {
                BenefitHolderOne_NewIcon,
                BenefitHolderTwo_NewIcon,
                BenefitHolderThree_NewIcon
            };

            _imagePlaceHolders = new List<ContainerNode>
            {
                _benefitHolderOneholder,
                _benefitHolderTwoholder,
                _benefitHolderThreeholder
            };
        }

        /// <summary>
        /// Initializes the specified benefit information.
        /// </summary>
        /// <param name="benefitInfo">The benefit information.</param>
        public async void Init(IList<IPromotionWheelBenefitInfo> benefitInfo)
        {
            try
            {
                benefitInfo = benefitInfo.Where(t => t.Id > 0L).Take(3).ToList();
                if (benefitInfo.Count > 0)
                {
                    _changeStateActions.ElementAtOrDefault(benefitInfo.Count - 1)?.Invoke();

                    await Task.WhenAll(benefitInfo.Select((t, index) => LoadCustomImageAsync(t, _imagePlaceHolders.ElementAtOrDefault(index), _newStateActions.ElementAtOrDefault(index))));
                }
                else
                {
                    HolderStates_One();
                    BenefitHolderOne_Default();
                }
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }

        /// <summary>
        /// Loads the custom image asynchronous.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="holder">The holder.</param>
        /// <param name="enterAction">The enter action.</param>
        /// <returns>Task.</returns>
        private Task LoadCustomImageAsync(IPromotionWheelBenefitInfo info, ContainerNode holder, Action enterAction)
        {
            if (string.IsNullOrWhiteSpace(info.BenefitIconUrl) || holder == null)
            {
                return Task.CompletedTask;
            }

            var loadImgHelper = _loadImageHelperFunc();
            loadImgHelper.Tag = "PromotionWheelBenefitIconUiControl";

            enterAction?.Invoke();
            AddOwnership(loadImgHelper);

            return loadImgHelper.LoadImageAsync(
                holder,
                info.BenefitIconUrl,
                true,
                _disposeToken.Token);
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _disposeToken.Cancel();
            }

            base.Dispose(disposing);
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _holderStates = _sceneObject.FindById<ControlNode>("holderStates");
            _benefitHolderOne = _holderStates.FindById<ControlNode>("benefitHolderOne");
            _benefitHolderTwo = _holderStates.FindById<ControlNode>("benefitHolderTwo");
            _benefitHolderThree = _holderStates.FindById<ControlNode>("benefitHolderThree");

            _benefitHolderOneholder = _benefitHolderOne.FindById<ContainerNode>("holder");
            _benefitHolderTwoholder = _benefitHolderTwo.FindById<ContainerNode>("holder");
            _benefitHolderThreeholder = _benefitHolderThree.FindById<ContainerNode>("holder");
            base.InitializeComponents();
        }
    }
}
