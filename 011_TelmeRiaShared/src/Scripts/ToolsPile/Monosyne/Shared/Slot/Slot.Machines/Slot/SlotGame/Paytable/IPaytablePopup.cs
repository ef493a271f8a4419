/*
 * Receives the paytable setup: a count of dynamic pages and the sprite nodes to use as
 * backgrounds.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.SlotGame.Paytable
{
    public interface IPaytablePopup
    {
        void InitializePaytableData(int dynamicPagesCount,
            List<SpriteNode> backgroundImages);
    }
}
