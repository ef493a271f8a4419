/*
 * Exposes a browser type and a browser version as read-only strings.
 */
using Monosyne.Ext;
using Monosyne.Ext.Data.Serialization;
using Monosyne.Scene.Common;
using Monosyne.Utils.ContentCollections;

namespace Slots.Common.Analytics
{
    public interface IBrowserInfoAwarener
    {
        string BrowserType { get; }
        string BrowserVersion { get; }
    }
}
