/*
 * Base for news-feed entries shown in a slider. Subclasses supply initialization, loading, sizing,
 * positioning, the UI node and hiding. The base keeps the UserMessage and the payments writer and
 * exposes the touch and initialization events. Subclasses raise those events through the protected
 * helpers, because a C# event can only be invoked inside its declaring class.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Analytics.EventStreaming.Payments;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.UI.Slider;

namespace Slots.Common.Models.NewsFeed
{
    public abstract class NewsFeedItemModel : ISliderElement, IDisposable
    {
        public readonly IEventStreamPaymentsWriter EsPaymentsWriter;

        protected NewsFeedItemModel(UserMessage userMessage, IEventStreamPaymentsWriter esPaymentsWriter)
        {
            EsPaymentsWriter = esPaymentsWriter;
            UserMessage = userMessage;
        }

        public UserMessage UserMessage { get; }

        public event Action<NewsFeedItemModel> OnElementTouch;

        public event Action<ISliderElement, bool> OnInitializationComplete;

        public abstract float TimeToSlide { get; }
        public abstract bool ItemShowingWasCompleted { get; }

        public abstract Task InitializeAsync();
        public abstract bool IsInitialized();
        public abstract Task<bool> LoadAsync();

        public abstract Size GetSize();
        public abstract void FitToSize(Size size, Size maxSize);
        public abstract void SetPosition(Vector2D position);

        public abstract AbstractNode GetUiContent();
        public abstract void Hide();

        /// <summary>
        /// Does nothing by default, so subclasses override it only when they hold something to
        /// release.
        /// </summary>
        public virtual void Dispose()
        {
        }

        protected void InvokeInitializationComplete(ISliderElement item, bool success)
        {
            // With no subscribers this is a no-op. Passing false for success tells listeners that
            // this element failed to initialize.
            OnInitializationComplete?.Invoke(item, success);
        }
        
        protected void ElementTouched(NewsFeedItemModel item)
        {
            OnElementTouch?.Invoke(item);
        }
    }
}
