/*
 * Jackpot popup on an auto-closing layout that shows one coin total in the totalwin_text node.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old
{
    [SlotResource("slot/popups/jackpot/scene.object")]
    public class AutoCloseInnerJackpotPopup : AutoClosePopupV3Layout<Unit>
    {
        protected AbstractTextRendererNode TotalWinTxt;

        public AutoCloseInnerJackpotPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            TotalWinTxt = _sceneObject.FindById<AbstractTextRendererNode>("totalwin_text");
        }

        public virtual void SetCoinsAmount(long value)
        {
            TotalWinTxt.TextRenderer.Text = FormatCoins(value);
        }

        /// <summary>
        /// Subclasses override this to change how the number is written; SetCoinsAmount here and in
        /// the multi-field subclass both route through it.
        /// </summary>
        protected virtual string FormatCoins(long value)
        {
            return value.ToCommaSeparatedString();
        }
    }
}
