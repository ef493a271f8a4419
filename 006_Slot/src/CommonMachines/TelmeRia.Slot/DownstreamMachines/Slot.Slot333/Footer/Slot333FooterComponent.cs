using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot326.Footer;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot333.Footer {
    /// <summary>
    /// Класс кастомного слот 333 футера
    /// </summary>
    internal class Slot333FooterComponent : Slot326FooterComponent {
        /// <summary>
        /// Конструктор класса Слот333 Футер
        /// </summary>
        /// <param name="stateMachine"></param>
        /// <param name="responseProvider"></param>
        /// <param name="eventAggregator"></param>
        /// <param name="controlFactory"></param>
        /// <param name="faceliftFeatureChecker"></param>
        /// <param name="gameSession"></param>
        /// <param name="featuresChecker"></param>
        /// <param name="skinableUnitKeeper"></param>
        /// <param name="slotParams"></param>
        /// <param name="conditionProvider"></param>
        /// <param name="responseProvider"></param>
        public Slot333FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams, IGameStateMachine<SpinResponse> stateMachine, IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams, stateMachine, conditionProvider, responseProvider) {
        }

        /// <summary>
        /// Метод отвечающий за создание футера
        /// </summary>
        /// <param name="context"></param>
        /// <param name="footerScene"></param>
        /// <returns></returns>
        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene) {
            MachineEnvironment.SlotParams.FooterType = FooterType.Default;
            return PostConstructionFactory.Create<Slot333Footer, ISlotFooter>(
                () => new Slot333Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, ConditionProvider), footerScene);
        }
    }
}
