using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot322.StickyIconsModule.Ui;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot322.StickyIconsModule
{
    public partial class Slot322StickyIconsLoader
    {
        // one sticky icon from the "sticky_icon" template, put on the holder at the icon's place on the reels
        private async Task<T> LoadStickyObjectAsync<T>(int iconDrawIndex, CancellationToken token)
            where T : Slot322StickyIconUiControl
        {
            var stickyObject = await _uiControlFactory.CreateAndInitializeAsync<T>(token, IconName)
                .WithCancellation(token);

            var icon = iconDrawIndex.GetIndex(_slotParams.ReelCount);
            stickyObject.TransformModel.Position = _iconsPositionProvider.GetPosition(_reelEngine, icon.Reel, icon.Line);
            _holder.Value.AddChild(stickyObject);

            return stickyObject;
        }
    }
}
