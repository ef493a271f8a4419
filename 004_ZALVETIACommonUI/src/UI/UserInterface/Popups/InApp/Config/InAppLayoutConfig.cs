/*
 * Describes the layout of an in-app popup as a list of call-to-action areas, each given by
 * position and size.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.UserInterface.Popups.InApp.Config
{
    public class InAppLayoutConfig
    {
        /// <summary>
        /// One area at (0, 0) with width and height 1. The instance is static and its list is
        /// mutable, so a change made through it is seen by every user.
        /// </summary>
        public static readonly InAppLayoutConfig SingleCta = new InAppLayoutConfig(new List<InAppCtaArea>
        {
            new InAppCtaArea(0f, 0f, 1f, 1f)
        });

        public IList<InAppCtaArea> Layouts { get; set; }

        public InAppLayoutConfig(IList<InAppCtaArea> layouts)
        {
            Layouts = layouts;
        }
    }

    public class InAppCtaArea
    {
        public InAppCtaArea(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }
}
