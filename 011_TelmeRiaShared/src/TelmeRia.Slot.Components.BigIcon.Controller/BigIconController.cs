/*
 * Shows one big icon: the factory builds its control, its node is added to the holder, the control
 * plays, and the holder is then emptied.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.BigIcon.Control;
using TelmeRia.Slot.Components.BigIcon.Factory;

namespace TelmeRia.Slot.Components.BigIcon.Controller
{
    public class BigIconController : IBigIconController
    {
        private readonly BigIconHolder _bigIconHolder;
        private readonly IBigIconControlFactory _bigIconControlFactory;

        public virtual string IconType => nameof(IconTypeEnum.BigIcon);

        public BigIconController(BigIconHolder bigIconHolder, IBigIconControlFactory bigIconControlFactory)
        {
            _bigIconHolder = bigIconHolder;
            _bigIconControlFactory = bigIconControlFactory;
        }

        public async Task ProcessIconAsync(BigIconDto bigIconDto, CancellationToken token)
        {
            IBigIconUiControl newIcon = await _bigIconControlFactory.CreateAsync(bigIconDto, token);
            _bigIconHolder.AddIcon(newIcon.Node);

            // The finally clears the holder even when playback is cancelled or throws. If
            // CreateAsync fails, nothing has been added.
            try
            {
                await newIcon.PlayAsync(token);
            }
            finally
            {
                _bigIconHolder.RemoveAll();
            }
        }
    }
}
