/*
 * Binds the loot bank's scene nodes, passes Grab-and-Go clicks to a public callback, and keeps a
 * cache of reward elements keyed by SKU id and SKU type, which callers fill, update and clear
 * together with the placeholder layout. OnInitialize subscribes to the button that
 * InitializeComponents looks up by id. Every scroll method uses _scrollArea, so
 * InitializeScrollArea must run first. Visual changes are string events sent to node state
 * machines, either sent at once or posted and awaited.
 */
using ZALVETIA.Common.UI.UserInterface.LootLift.Models;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Text;
using Slots.Common;
using Slots.Common.PaymentsV2;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    [SceneResource("LootLift/LootLiftLootBank/lootBank.object")]
    public class LootLiftLootBankUiControl : UiControl
    {
        /// <summary>
        /// This is a plain delegate field, not an event, so any caller can assign it and replace
        /// the handlers already attached.
        /// </summary>
        public Action GrabAndGoClicked;

        private LootBankScrollArea _scrollArea;

        /// <summary>
        /// Keys come from BuildDictKey. The values are disposed in ClearCacheAndPlaceholder, so the
        /// dictionary holds the only disposal path shown here.
        /// </summary>
        private readonly Dictionary<string, LootBankCachedElement> _rewardsCache = new Dictionary<string, LootBankCachedElement>();

        protected ControlNode _skuHolderStates;
        protected ButtonNode _grabAndGoBtn;
        protected LinearLayoutGroupNode _skuPlaceholder;

        public LinearLayoutGroupNode Placeholder => _skuPlaceholder;

        public LootLiftLootBankUiControl(AbstractNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _grabAndGoBtn.Clicked += OnGrabAndGoClicked;
        }

        public Task SkuHolderStates_StaticAsync(CancellationToken cancellationToken)
        {
            return
                _skuHolderStates.PostStateMachineEventAsync(
                    States.Static,
                    cancellationToken);
        }

        public Task SkuHolderStates_AnimationAsync(CancellationToken cancellationToken)
        {
            return
                _skuHolderStates.PostStateMachineEventAsync(
                    States.Animation,
                    cancellationToken);
        }

        private void OnGrabAndGoClicked()
        {
            GrabAndGoClicked?.Invoke();
        }

        #region Cache

        private string BuildDictKey(SkuId skuId, string skuType)
        {
            // The key is the SkuId's string form followed directly by skuType, with no separator.
            // A null skuType is treated as an empty string by concatenation.
            return skuId + skuType;
        }

        public bool IsInCache(SkuId skuId, string skuType)
        {
            var key = BuildDictKey(skuId, skuType);
            return _rewardsCache.ContainsKey(key);
        }

        public bool TryGetElementFromCache(SkuId skuId, string skuType, out LootBankCachedElement cachedElement)
        {
            var key = BuildDictKey(skuId, skuType);
            return _rewardsCache.TryGetValue(key, out cachedElement);
        }

        public void AddToCache(SkuId skuId, string skuType, LootBankCachedElement element)
        {
            var key = BuildDictKey(skuId, skuType);
            // Dictionary.Add throws ArgumentException when the key is already present, so check
            // IsInCache first or use UpdateCacheForSku for existing SKUs.
            _rewardsCache.Add(key, element);
        }

        public void UpdateCacheForSku(SkuId skuId, string skuType, LootBankCachedElement element)
        {
            // This only replaces an existing entry. A missing key is ignored, so the method never
            // adds, and the replaced element is not disposed here.
            if (!IsInCache(skuId, skuType))
            {
                return;
            }

            var key = BuildDictKey(skuId, skuType);
            _rewardsCache[key] = element;
        }

        public void ClearCacheAndPlaceholder()
        {
            // Each element is disposed before the placeholder children are removed, the layout is
            // recomputed and the dictionary is emptied.
            foreach (var kv in _rewardsCache)
            {
                kv.Value.Dispose();
            }

            Placeholder.RemoveAllChildren();
            Placeholder.UpdateLayout();
            _rewardsCache.Clear();
        }

        #endregion

        #region Scroll

        public void InitializeScrollArea()
        {
            // The scroll area is built over the SKU placeholder with an empty size. Calling this
            // again replaces the previous instance.
            _scrollArea = new LootBankScrollArea(Game, Size.Empty, _skuPlaceholder);
        }

        public Task ScrollToIndexAsync(int index, CancellationToken token)
        {
            return _scrollArea.ScrollToIndexAsync(index, token);
        }

        public Task ScrollToTopAsync(CancellationToken token)
        {
            return _scrollArea.ScrollToTopAsync(token);
        }

        public void CalculateScrollArea()
        {
            _scrollArea.CalculateScrollArea();
        }

        public void EnableManualScroll()
        {
            _scrollArea.EnableManualScroll();
        }

        public void DisableManualScroll()
        {
            _scrollArea.DisableManualScroll();
        }

        #endregion

        #region Grab and go button

        public void EnableGrabAndGoButton()
        {
            // The Disabled flag and the "up" visual state change together; DisableGrabAndGoButton
            // mirrors this with "dis".
            _grabAndGoBtn.Disabled = false;
            GrabAndGoBtn_Up();
        }

        public void DisableGrabAndGoButton()
        {
            _grabAndGoBtn.Disabled = true;
            GrabAndGoBtn_Dis();
        }

        #endregion

        #region States

        /// <summary>
        /// These strings must match the event names defined in the scene's state machines.
        /// </summary>
        public static class States
        {
            public const String Static = "static";
            public const String Animation = "animation";
            public const String Up = "up";
            public const String Dis = "dis";
        }

        /// <summary>
        /// These send the event and return at once, unlike the awaited Async variants above.
        /// </summary>
        public void SkuHolderStates_Static() => _skuHolderStates.StateMachine.SendEvent(States.Static);

        public void SkuHolderStates_Animation() => _skuHolderStates.StateMachine.SendEvent(States.Animation);

        public void GrabAndGoBtn_Up() => _grabAndGoBtn.StateMachine.SendEvent(States.Up);

        public void GrabAndGoBtn_Dis() => _grabAndGoBtn.StateMachine.SendEvent(States.Dis);
        #endregion

        protected override void InitializeComponents()
        {
            _skuHolderStates = _sceneObject.FindById<ControlNode>("skuHolderStates");
            _grabAndGoBtn = _sceneObject.FindById<ButtonNode>("grabAndGoBtn");

            // The placeholder is searched for under _skuHolderStates, so that node has to be found
            // first.
            _skuPlaceholder = _skuHolderStates.FindById<LinearLayoutGroupNode>("skuPlaceholder");

            base.InitializeComponents();
        }

    }
}
