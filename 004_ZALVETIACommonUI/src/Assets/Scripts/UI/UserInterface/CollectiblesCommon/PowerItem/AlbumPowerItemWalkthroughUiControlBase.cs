using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.PowerItem
{
    /// <summary>
    /// UI for card group upgrade walkthrough
    /// </summary>
    public abstract class AlbumPowerItemWalkthroughUiControlBase : UiControl
    {
        /// <summary>
        /// Actions of walkthrough
        /// </summary>
        public List<Func<CancellationToken, Task>> WalkthroughActions => GetWalkthroughActions();

        /// <inheritdoc />
        protected AlbumPowerItemWalkthroughUiControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }
        /// <summary>
        /// Show card info
        /// </summary>
        public abstract void SetCardImage(WebImageNode image, WebImageNode upgradedImage);

        /// <summary>
        /// Show card info
        /// </summary>
        public abstract void SetCardInfo(int count, int goal, int rareness);

        /// <summary>
        /// Get list of actions
        /// </summary>
        protected abstract List<Func<CancellationToken, Task>> GetWalkthroughActions();
    }
}
