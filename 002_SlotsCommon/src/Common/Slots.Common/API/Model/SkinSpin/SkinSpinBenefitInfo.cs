/*
 * Describes a skin-spin benefit with a name, a page attribute id and a delegate that returns the
 * icon sprite as a task; building the object does not call the delegate, so callers get the icon
 * only when they invoke GetIcon.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace Slots.Common.API.Model.SkinSpin
{
    public class SkinSpinBenefitInfo
    {
        public Func<Task<SpriteNode>> GetIcon { get; }
        public string Name { get; }
        public int PageAttributeId { get; }

        public SkinSpinBenefitInfo(Func<Task<SpriteNode>> getIcon, string name, int pageAttributeId)
        {
            GetIcon = getIcon;
            Name = name;
            PageAttributeId = pageAttributeId;
        }
    }
}
