/*
 * A video in-app popup that shows nothing. Its load always reports false, it fades out with no
 * delay and it leaves game sounds running. It also refuses back navigation by returning false from
 * OnNavigateBack.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.InApp;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface.Popups.InApp
{
    public class EmptyVideoInAppPopup : PopupV3Base<VideoInAppData>, IInAppPopup<VideoInAppData>
    {
        public float FadeOut => 0;

        public bool StopGameSounds => false;

        /// <inheritdoc />
        public new event Action<InAppResult<VideoInAppData>> Closed;

        public EmptyVideoInAppPopup(ContainerNode node) : base(node)
        {
        }

        /// <inheritdoc />
        public Task<bool> LoadAsync(CancellationToken cancellation = default)
        {
            // Always reports that nothing was loaded, and completes at once without doing any
            // work.
            return Task.FromResult(false);
        }

        /// <inheritdoc/>
        public override bool OnNavigateBack()
        {
            return false;
        }
    }
}
