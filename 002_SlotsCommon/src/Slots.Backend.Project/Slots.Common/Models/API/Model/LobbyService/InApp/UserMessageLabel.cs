/*
 * Label with get-only text, style, alignment and float coordinates; UserMessageData creates these
 * only for labels with non-empty text.
 */
namespace Slots.Common.API.Model.LobbyService.InApp
{
    public class UserMessageLabel
    {
        public string Text { get; }
        public string Style { get; }
        public string Align { get; }
        public float[] Coordinates { get; }

        public UserMessageLabel(string text, string style, string align, float[] coordinates)
        {
            Text = text;
            Style = style;
            Coordinates = coordinates;
            Align = align;
        }
    }
}
