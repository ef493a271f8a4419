/*
 * Footer component for slot 138. CreateFooter builds a Slot138Footer through
 * PostConstructionFactory and keeps it, and OnGameSceneLoaded later initializes that stored footer
 * with the scene, so the two must run in that order. The UpdateCount handler hides the slot footer
 * root and the End handler shows it again. Win messages update the footer win only while the
 * explode helper finds no activated icons.
 */
using System;
using TelmeRia.Core.EventArgs.FreeSpins;
using ReelsEngine.Entities.Components;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Slot;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot138
{
    internal class Slot138FooterComponent : FooterWithGameStateMachine
    {
        /// <summary>
        /// Passed to the footer as the free spin counter and total win text node names.
        /// </summary>
        private const string FreeSpinsTextName = "freespins_text";
        private const string TotalWinTextName = "txt_bonus_win";

        private readonly Slot138ExplodeAnimationHelper _explodeAnimationHelper;

        /// <summary>
        /// Set in CreateFooter and read by OnGameSceneLoaded; it is null until CreateFooter has
        /// run.
        /// </summary>
        private FooterWithOverlayPanel _footerWithOverlayPanel;

        public Slot138FooterComponent(
            Slot138ExplodeAnimationHelper explodeAnimationHelper,
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams) : base(
            eventAggregator, 
            controlFactory, 
            faceliftFeatureChecker,
            gameSession,
            featuresChecker,
            skinableUnitKeeper,
            slotParams)
        {
            _explodeAnimationHelper = explodeAnimationHelper;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            _footerWithOverlayPanel = PostConstructionFactory.Create(() => new Slot138Footer(
                IsAutoSpinsEnabled,
                _eventAggregator,
                FreeSpinsTextName,
                TotalWinTextName,
                _faceliftFeatureChecker), 
                footerScene);
            
            return _footerWithOverlayPanel;
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            _footerWithOverlayPanel.Initialize(scene);
        }

        public override void Handle(UpdateCount message)
        {
            base.Handle(message);

            // Set after base.Handle, so it is the last change to footer visibility made while
            // handling this message.
            Footer.SlotFooter.RootComponent.Hidden = true;
        }

        public override void Handle(End message)
        {
            base.Handle(message);

            // Shows the footer root again, undoing the hide done on UpdateCount.
            Footer.SlotFooter.RootComponent.Hidden = false;
        }

        /// <summary>
        /// base.Handle is not called, so only this method decides how the footer shows a win.
        /// </summary>
        public override void Handle(SlotEvents.Win message)
        {
            // While activated icons exist, the footer win is not set here.
            if (!_explodeAnimationHelper.IsExplodeAnimation())
            {
                // FreeSpinsAmount is cast to long before it is passed to the footer.
                _footer.SetWin(message.Count, (long)message.FreeSpinsAmount);
            }
        }
    }
}
