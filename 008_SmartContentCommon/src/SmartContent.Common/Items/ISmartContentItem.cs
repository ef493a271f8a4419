/*
 * A content item is a scene node plus a settable Order used for sorting, and it is ownable and
 * disposable.
 */
using System;
using Monosyne.Scene.V3;
using SmartContent.Common.Ownership;

namespace SmartContent.Common.Items
{
    public interface ISmartContentItem : IOwnership, IDisposable
    {
        #region Public Properties

        AbstractNode Node { get; }

        int Order { get; set; }

        #endregion
    }
}
