using TelmeRia.Core.Conditions;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot326.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot333.Footer {
    /// <summary>
    /// Клас кастомного слот 333 футеру
    /// </summary>
    internal class Slot333Footer : Slot326Footer {
        /// <summary>
        /// Конструктор Слот333 Футеру
        /// </summary>
        /// <param name="autoSpinEnabled"></param>
        /// <param name="eventAggregator"></param>
        /// <param name="faceliftFeatureChecker"></param>
        /// <param name="conditionProvider"></param>
        public Slot333Footer(bool autoSpinEnabled,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker, conditionProvider) {
        }

        /// <summary>
        /// Переменая отвечающая за FS-режим футера
        /// </summary>
        public override bool IsFreeSpinCounterEnabled => false;

        /// <summary>
        /// Метод отвечающий за смену режима на фриспин
        /// </summary>
        /// <param name="enable"></param>
        public override void SetFreeSpinMode(bool enable) {
            _isInFreeSpin = enable;
        }

        /// <summary>
        /// Метод вызывающийся для переключения на холостое вращение
        /// </summary>
        public override void ToIdleSpin() {
            if (SlotFooter == null) {
                return;
            }

            base.ToIdleSpin();
        }
    }
}
