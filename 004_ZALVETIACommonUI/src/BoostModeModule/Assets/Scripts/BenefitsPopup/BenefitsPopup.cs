/*
 * Binds the boost-mode benefits popup to its scene object. InitializeComponents looks up the named
 * nodes, and OnInitialize turns buy and info button clicks into the public BuyButtonClicked and
 * InfoButtonClicked events. Callers then fill in price, duration, benefit icons and per-feature
 * multipliers. SetBoostableFeatureIcon builds the feature icon dictionary that
 * SetBenefitMultiplier reads, so multipliers only land once that task has completed. The other
 * public methods send named events to node state machines, and Dispose releases the icons and the
 * initializer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.BoostMode;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using JetBrains.Annotations;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.BoostMode;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using XLog;
using ZALVETIA.Common.Model.BoostMode.Model;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.BoostMode.BenefitsPopupItems
{
    [SceneResource("BoostMode/BenefitsPopup/BenefitsPopup.object")]
    public class BenefitsPopup : PopupV3Layout<Monosyne.Unit>, IBenefitsPopup
    {
        /// <summary>
        /// Event names for the node state machines; the methods below pass the same strings as
        /// literals.
        /// </summary>
        [UsedImplicitly]
        public static class States
        {
            public const string Show         = "show";
            public const string Hide        = "hide";
            public const string NoSoundHover   = "noSoundHover";
            public const string YesSoundHover   = "yesSoundHover";
            public const string Up         = "up";
            public const string Init     = "init";
        }

        private static readonly Logger Logger = LogManager.Default.GetLogger("BenefitsPopup");
        private readonly IBenefitIconFactory _iconFactory;
        /// <summary>
        /// Runs the asynchronous icon creation and supplies the token handed to the factory; it is
        /// disposed with the popup.
        /// </summary>
        private readonly SafeInitializer _safeInitializer = new SafeInitializer();

        protected ContainerNode _iconsContainer;
        protected BitmapTextNode _purchaseText;
        protected ControlNode _infoButtonContainer;
        protected ButtonNode _closeBtn;
        protected ButtonNode _buyButton;
        protected BitmapTextNode _multiplierText;
        protected BitmapTextNode _durationText;
        protected ContainerNode _benefitsHolder;
        protected ContainerNode _petToasterPlaceholder;
        protected ContainerNode _oddsDisclosureHolder;
        protected ButtonNode _infoButton;
        protected BitmapTextNode _buyButtonText;

        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        /// <summary>
        /// Maps each boostable feature to its icon control. It starts empty, so a multiplier set
        /// before any icons exist goes to the error log.
        /// </summary>
        private Dictionary<BoostableFeature, BoostBenefitsPopupIconsUiControl> _boostableFeatureIcons = new Dictionary<BoostableFeature, BoostBenefitsPopupIconsUiControl>();

        public BenefitsPopup(ContainerNode rootNode, IBenefitIconFactory iconFactory)
            : base(rootNode)
        {
            _iconFactory = iconFactory;
        }

        /// <summary>
        /// The price string goes onto the buy button label. The hours string is written into both
        /// the duration text and the purchase text, so the nodes from InitializeComponents must
        /// already be set.
        /// </summary>
        public void PostInitialize(string price, string durationHours)
        {
            _buyButtonText.TextRenderer.Text = price;
            SetDuration(durationHours);
        }

        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons)
        {
            _benefitsHolder.AddChild(benefitIcons);
        }

        public event Action BuyButtonClicked;
        public event Action InfoButtonClicked;

        /// <summary>
        /// Builds one icon control per boostable feature under the icons container and replaces the
        /// feature map with the factory's result.
        /// </summary>
        public async Task SetBoostableFeatureIcon(Model.BoostMode.Model.BoostInfo boostInfo)
        {
            // Payment is excluded through the supplied BoostInfo before the factory sees it, so no
            // Payment icon is requested.
            boostInfo.ExcludeBoosters(BoostableFeature.Payment);
            // Because the map is reset before the await, SetBenefitMultiplier finds no features
            // while the factory runs, instead of finding controls from an earlier call.
            _boostableFeatureIcons = new Dictionary<BoostableFeature, BoostBenefitsPopupIconsUiControl>();
            _boostableFeatureIcons = await _safeInitializer.InitializeAsync(this, async () =>
            {
                return await _iconFactory.CreateFeatureDictionary<BoostBenefitsPopupIconsUiControl>(boostInfo,
                    _iconsContainer, _safeInitializer.Token);
            });
        }

        public void SetBenefitMultiplier(BoostableFeature feature, int multiplier, BoostType boostType)
        {
            // An unknown feature does not throw; it is logged as an error and otherwise ignored.
            // This covers a feature the factory made no icon for, or any call made before the icon
            // task finishes.
            if (_boostableFeatureIcons.ContainsKey(feature))
            {
                _boostableFeatureIcons[feature].SetMultiplierText(multiplier, boostType);
            }
            else
            {
                Logger.Error($"Not correct feature type : {feature}", null);
            }
        }
        
        /// <summary>
        /// The button handlers forward clicks to the public events; the null-conditional invoke
        /// makes a click with no subscribers do nothing.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _buyButton.Clicked += OnBuyButtonClicked;
            _infoButton.Clicked += OnInfoButtonClicked;
        }

        private void SetDuration(string hours)
        {
            _durationText.TextRenderer.Text = hours;
            _purchaseText.TextRenderer.Text = hours;
        }
        
        private void OnBuyButtonClicked()
        {
            BuyButtonClicked?.Invoke();
        }
        
        private void OnInfoButtonClicked()
        {
            InfoButtonClicked?.Invoke();
        }

        /// <summary>
        /// When disposing, the icons container is emptied, the initializer that owns the creation
        /// token is disposed, and then each icon control is disposed before the base teardown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _iconsContainer.RemoveAllChildren();
                _safeInitializer.Dispose();
                foreach (var boostableFeature in _boostableFeatureIcons.Keys)
                {
                    _boostableFeatureIcons[boostableFeature].Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Each of these methods sends one literal event name to a single node's state machine; the
        /// names match the States constants.
        /// </summary>
        public void InfoButtonContainer_Show()
        {
            _infoButtonContainer.StateMachine.SendEvent("show");
        }

        public void InfoButtonContainer_Hide()
        {
            _infoButtonContainer.StateMachine.SendEvent("hide");
        }

        public void InfoButton_NoSoundHover()
        {
            _infoButton.StateMachine.SendEvent("noSoundHover");
        }

        public void InfoButton_YesSoundHover()
        {
            _infoButton.StateMachine.SendEvent("yesSoundHover");
        }

        public void InfoButton_Up()
        {
            _infoButton.StateMachine.SendEvent("up");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.StateMachine.SendEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.StateMachine.SendEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void BuyButton_NoSoundHover()
        {
            _buyButton.StateMachine.SendEvent("noSoundHover");
        }

        public void BuyButton_YesSoundHover()
        {
            _buyButton.StateMachine.SendEvent("yesSoundHover");
        }

        public void BuyButton_Init()
        {
            _buyButton.StateMachine.SendEvent("init");
        }

        public void BuyButton_Up()
        {
            _buyButton.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Nodes are found by id in the scene object. InfoButton is searched inside
        /// InfoButtonContainer and BuyButtonText inside BuyButton, so those parents must be looked
        /// up first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _iconsContainer = _sceneObject.FindById<ContainerNode>("iconsContainer");
            _purchaseText = _sceneObject.FindById<BitmapTextNode>("PurchaseText");
            _infoButtonContainer = _sceneObject.FindById<ControlNode>("InfoButtonContainer");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _buyButton = _sceneObject.FindById<ButtonNode>("BuyButton");
            _multiplierText = _sceneObject.FindById<BitmapTextNode>("MultiplierText");
            _durationText = _sceneObject.FindById<BitmapTextNode>("DurationText");
            _benefitsHolder = _sceneObject.FindById<ContainerNode>("benefitsHolder");
            _petToasterPlaceholder = _sceneObject.FindById<ContainerNode>("petToasterPlaceholder");
            _oddsDisclosureHolder = _sceneObject.FindById<ContainerNode>("OddsDisclosureHolder");
            _infoButton = _infoButtonContainer.FindById<ButtonNode>("InfoButton");
            _buyButtonText = _buyButton.FindById<BitmapTextNode>("BuyButtonText");
            base.InitializeComponents();
        }
    }
}
