/*
 * Declares an image control with a settable Url and a read-only sprite renderer.
 */
using Monosyne.Renderers;

namespace Slots.Common.Models
{
	public interface IWebImageControl
	{
		string Url
		{
			get;
			set;
		}

		AbstractSpriteRenderer ImageSpriteRenderer
		{
			get;
		}
	}
}
