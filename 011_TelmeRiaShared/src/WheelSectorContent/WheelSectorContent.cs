/*
 * Observable holder for what a wheel sector shows (content type, id and win amount), where each
 * setter raises its change event.
 */
using System;

namespace TelmeRia.Slot.Wheel.SectorContent
{
    public class WheelSectorContent : IWheelSectorContent
    {
        private int _contentType;
        private int _contentId;
        private long _winAmount;

        public event Action<long> WinAmountChanged;
        public event Action<int> ContentTypeChanged;
        public event Action<int> ContentIdChanged;

        public int ContentId
        {
            get { return _contentId; }
            // Events fire on every set, even when the value is unchanged.
            set { _contentId = value; OnContentIdChanged(); }
        }

        public virtual int ContentType
        {
            get { return _contentType; }
            set { _contentType = value; OnContentTypeChanged(); }
        }

        public virtual long WinAmount
        {
            get { return _winAmount; }
            set { _winAmount = value; OnWinAmountChanged(); }
        }

        public WheelSectorContent(int contentType) : this(contentType, 0)
        {
        }

        /// <summary>
        /// Fields are set directly, so no events fire during construction; ContentId starts at 0.
        /// </summary>
        public WheelSectorContent(int contentType, long winAmount)
        {
            _contentType = contentType;
            _winAmount = winAmount;
        }

        protected void OnWinAmountChanged()
        {
            WinAmountChanged?.Invoke(_winAmount);
        }

        protected void OnContentTypeChanged()
        {
            ContentTypeChanged?.Invoke(_contentType);
        }

        protected void OnContentIdChanged()
        {
            ContentIdChanged?.Invoke(_contentId);
        }

        /// <summary>
        /// Nothing to release; the controller calls this for every sector when it is disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
