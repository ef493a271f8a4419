namespace TelmeRia.Shared.Slot.Config
{
    using Newtonsoft.Json.Linq;

    /// <remarks>
    /// <para>WARNING! This interface is placed in the <c>TelmeRia.Shared</c> layer just because it does not
    /// contain any business logic. Later, this interface will be moved to the higher layer.</para>
    /// <para>It's required that JSON is deserialized into the config model in a Load method.
    /// This allows you to simply decorate JSON data and not duplicate it.</para>
    /// </remarks>
    public interface ICustomGameConfig
    {
        /// <summary>
        /// Loads this <see cref="ICustomGameConfig"/> from the <see cref="JObject"/>
        /// </summary>
        /// <param name="json">The json.</param>
        void Load(JObject json);
    }
}
