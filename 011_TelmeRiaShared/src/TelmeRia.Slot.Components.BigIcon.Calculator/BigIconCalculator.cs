/*
 * Turns the current spin response into big-icon DTOs. The detector's first super stack becomes one
 * BigIcon covering the stack rectangle, followed by a 1x1 AdditionalBigIcon for each surrounding
 * icon. Nothing is yielded when the description is null or not valid.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.SuperStack;
using Monosyne;

namespace TelmeRia.Slot.Components.BigIcon.Calculator
{
    public class BigIconCalculator : IBigIconCalculator
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISuperStackProvider _stackDetector;

        public BigIconCalculator(IResponseProvider<SpinResponse> responseProvider, ISuperStackProvider stackDetector)
        {
            _responseProvider = responseProvider;
            _stackDetector = stackDetector;
        }

        /// <summary>
        /// As an iterator, it runs the detector on the response that is current when enumeration
        /// starts, and again on each new enumeration.
        /// </summary>
        public IEnumerable<BigIconDto> GetIcons()
        {
            SuperStackDescription superStack = _stackDetector.GetSuperStack(_responseProvider.Current);

            if (superStack != null && superStack.IsValid)
            {
                yield return GetIconInfo(superStack.IconId, superStack.Position, superStack.Size, nameof(IconTypeEnum.BigIcon));

                foreach (IconInfo icon in superStack.AdditionalIcons)
                {
                    yield return GetIconInfo(icon.IconId, new Point(icon.ReelId, icon.RowId), new Size(1, 1),
                         nameof(IconTypeEnum.AdditionalBigIcon));
                }
            }
        }

        /// <summary>
        /// Any stops after the first element, so only the detector call and the first DTO are
        /// produced.
        /// </summary>
        public bool IsBigIcons()
        {
            return GetIcons().Any();
        }

        private BigIconDto GetIconInfo(int iconId, Point position, Size size, string type)
        {
            return new BigIconDto
            {
                Id = iconId,
                Position = position,
                Size = size,
                Type = type
            };
        }
    }
}
