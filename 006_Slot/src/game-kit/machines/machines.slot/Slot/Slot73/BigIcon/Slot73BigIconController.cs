/*
 * Shows the big icon worked out by the calculator. For non-null data it creates a
 * Slot73BigIconUiControl from the icon id and width and places it over the run's first reel. It
 * then adds the control to the holder, plays it and removes every icon from the holder. A callback
 * on the token also clears the holder on cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Control;
using TelmeRia.Slot.Components.BigIcon.Controller;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot73.BigIcon
{
    public class Slot73BigIconController : IBigIconController
    {
        private readonly IReelsConfig _reelsConfig;
        private readonly BigIconHolder _bigIconHolder;
        private readonly ISlotUiControlFactory _controlFactory;
        public string IconType => "BigIcon";
        
        public Slot73BigIconController(IReelsConfig reelsConfig, BigIconHolder bigIconHolder,
                                       ISlotUiControlFactory controlFactory)
        {
            _reelsConfig = reelsConfig;
            _bigIconHolder = bigIconHolder;
            _controlFactory = controlFactory;
        }

        public async Task ProcessIconAsync(BigIconDto data, CancellationToken token)
        {
            // The registration is made before the null check, so it is in place even when there is
            // nothing to show.
            token.Register(_bigIconHolder.RemoveAll);
            if (data != null)
            {
                //id + 1 - because all symbols are shifted by 1 in Graphics
                var icon = await _controlFactory.CreateAndInitializeAsync<Slot73BigIconUiControl>(token, data.Id + 1, data.Size.Width);
                var symbolSize = _reelsConfig.SymbolSize;
                // x is the symbol width times the starting reel index. y stays 0 because the icon
                // covers the reel from its top row.
                icon.TransformModel.Position =  new(symbolSize.X * data.Position.X , 0);
                _bigIconHolder.AddIcon(icon);
                await icon.PlayAsync(token);
                // The icon stays in the holder only while its animation plays.
                _bigIconHolder.RemoveAll();
            }
        }
    }

    /// <summary>
    /// The resource template has two format slots. The control is created with the shifted icon id
    /// and the run width.
    /// </summary>
    [DynamicSlotResource("slot/icons/icon_{0}/{1}_3.object")]
    public class Slot73BigIconUiControl : BigIconUiControl
    {
        public Slot73BigIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
