using Slots.Common.API.Model.Promocodes;

namespace Slots.Common.Entities.Inbox.Promocodes
{
    /// <summary>
    /// An inbox promocode shown over a background picture of its own (the vault promocodes): the picture is the
    /// promocode's image.
    /// </summary>
    public abstract class PromocodeWithBgEntity : PromocodeEntity
    {
        public string BackgroundUri => _promocode.imageUrl;

        protected PromocodeWithBgEntity(Promocode promocode, string userFirstName)
            : base(promocode, userFirstName)
        {
        }
    }
}
