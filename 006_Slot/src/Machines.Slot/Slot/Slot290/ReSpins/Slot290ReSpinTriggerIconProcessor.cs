/*
 * Turns positioned item infos into sticky icon controls and registers each control with the sticky
 * icon holder and the idle event observer. Each icon is then either triggered with a sound or set
 * to an idle state, depending on whether re-spins are starting. Items are handled one after
 * another, and each creation and trigger is awaited before the next item begins.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Icon;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Synchronization;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins
{
    public class Slot290ReSpinTriggerIconProcessor : ISlot280PositionedItemProcessor
    {
        private readonly Slot290NodeIdleEventObserver _eventObserver;
        private readonly Slot290StickyIconsHolder _iconHolder;
        private readonly Slot290StickyIconsFactory _iconsFactory;
        private readonly ISlot290SoundPlayer _soundPlayer;
        private readonly ICondition _respinsStartCondition;
        
        public Slot290ReSpinTriggerIconProcessor(
            Slot290NodeIdleEventObserver eventObserver,
            Slot290StickyIconsHolder iconHolder, 
            Slot290StickyIconsFactory iconsFactory,
            ISlot290SoundPlayer soundPlayer,
            IConditionProvider conditionProvider
        )
        {
            _eventObserver = eventObserver;
            _iconHolder = iconHolder;
            _iconsFactory = iconsFactory;
            _soundPlayer = soundPlayer;
            // The condition is looked up once by name here but evaluated again for every icon, so
            // its answer can change between icons.
            _respinsStartCondition = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
        }

        public async Task ProcessItemsAsync(IEnumerable<Slot280PositionedItemInfo> icons, CancellationToken token)
        {
            // Sequential awaits keep icon creation and trigger animations from overlapping. An
            // empty sequence completes at once.
            foreach (var iconInfo in icons)
            {
                await ProcessItemAsync(iconInfo, token);
            }
        }

        public async Task ProcessItemAsync(Slot280PositionedItemInfo icon, CancellationToken token)
        {
            var iconControl = await _iconsFactory.CreateIconAsync(icon, token);
            // When the factory returns null, nothing is added, observed or played for that item.
            if (iconControl != null)
            {
                await ProcessIconAsync(iconControl, icon, token);
            }
        }

        private async Task ProcessIconAsync(Slot290ReSpinsStickyIconUiControl iconControl, Slot280PositionedItemInfo icon, CancellationToken token)
        {
            _iconHolder.AddIcon(iconControl, icon.Position, icon.Size);
            // The observer is pointed at the newest icon's node, so after a batch it watches the
            // last icon processed.
            _eventObserver.UpdateObservableNode(iconControl.Node);
            
            if (_respinsStartCondition.IsSatisfied())
            {
                _soundPlayer.PlaySound();
                await iconControl.TriggerAsync(token);
            }
            else
            {
                // Outside a re-spin start the icon is shown at rest, with no sound and no trigger
                // animation.
                iconControl.SetStateForInnerStateMachine("idle_1");
            }
        }   
    }
}
