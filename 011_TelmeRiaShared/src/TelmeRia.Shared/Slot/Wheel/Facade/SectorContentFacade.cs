/*
 * Wraps a wheel sector content so that reads, writes and event subscriptions go to the wrapped
 * content, while the facade itself listens to the content's win amount and type changes to refresh
 * the sector's text and state. The constructor pushes the current values to the scene once, and
 * Dispose removes these handlers and disposes the wrapped content.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Wheel.SectorContent;

namespace TelmeRia.Shared.Slot.Wheel.Facade
{
    /// <summary>
    /// A wheel sector's content shown on its scene object: the win amount, formatted, in the sector's text, and the
    /// content type as the object's state (the template with the type, e.g. "sector_2"); both follow the content's changes.
    /// </summary>
    public class SectorContentFacade : IWheelSectorContent
    {
        private readonly IWheelSectorContent _content;
        private readonly Func<long, string> _format;
        private readonly string _contentTypeStateTemplate;

        protected readonly ControlNode SectorObject;
        protected readonly AbstractTextRendererNode SectorTextObject;

        public SectorContentFacade(IWheelSectorContent content, ControlNode sectorObject,
            AbstractTextRendererNode sectorTextObject, Func<long, string> format, string contentTypeStateTemplate)
        {
            _content = content;
            SectorObject = sectorObject;
            SectorTextObject = sectorTextObject;
            _format = format;
            _contentTypeStateTemplate = contentTypeStateTemplate;

            // Subscribed before the two initial calls below, so the scene shows the content's
            // current values and then every later change.
            _content.WinAmountChanged += OnWinAmountChanged;
            _content.ContentTypeChanged += OnContentTypeChanged;
            OnWinAmountChanged(_content.WinAmount);
            OnContentTypeChanged(_content.ContentType);
        }

        /// <summary>
        /// Handlers are added to and removed from the wrapped content itself and are never stored
        /// by the facade.
        /// </summary>
        public event Action<long> WinAmountChanged
        {
            add => _content.WinAmountChanged += value;
            remove => _content.WinAmountChanged -= value;
        }

        public event Action<int> ContentTypeChanged
        {
            add => _content.ContentTypeChanged += value;
            remove => _content.ContentTypeChanged -= value;
        }

        public int ContentId
        {
            get => _content.ContentId;
            set => _content.ContentId = value;
        }

        public int ContentType
        {
            get => _content.ContentType;
            set => _content.ContentType = value;
        }

        public long WinAmount
        {
            get => _content.WinAmount;
            set => _content.WinAmount = value;
        }

        private void OnWinAmountChanged(long winAmount)
        {
            // With no text node the amount is not shown, but the content type state is still
            // posted.
            if (SectorTextObject != null)
            {
                SectorTextObject.TextRenderer.Text = _format(winAmount);
            }
        }

        private void OnContentTypeChanged(int contentType)
        {
            // The template gets the type as its format argument; with no sector object nothing is
            // posted.
            SectorObject?.PostStateMachineEvent(string.Format(_contentTypeStateTemplate, contentType));
        }

        public virtual void Dispose()
        {
            // The facade owns the wrapped content: after removing its own handlers it disposes the
            // content too.
            _content.WinAmountChanged -= OnWinAmountChanged;
            _content.ContentTypeChanged -= OnContentTypeChanged;
            _content.Dispose();
        }
    }
}
