/*
 * Finds the spin button in a scene container by a fixed id and wraps it in a SpinButtonView.
 * Lookup failures throw instead of returning null.
 */
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;

namespace TelmeRia.Slot.Footer.SpinButtons
{
    public static class SpinButtonViewHelper
    {
        private const string SpinButtonId = "spin_button";
        private const string MissingButtonMessageFormat = "The scene doesn't contain the object with id '{0}'";

        /// <summary>
        /// An extension method, so any container can produce its view; the lookup errors come from
        /// FindSpinButton.
        /// </summary>
        public static SpinButtonView CreateSpinButtonView(this ContainerNode component)
        {
            return new SpinButtonView(FindSpinButton(component));
        }

        /// <summary>
        /// Throws ArgumentNullException for a null container, and ArgumentException naming the id
        /// when no button with that id is found. The button is returned only when it is non-null.
        /// </summary>
        public static AbstractButtonNode FindSpinButton(ContainerNode container)
        {
            if (container == null)
                throw new ArgumentNullException("container");

            var spinButton = container.FindById<AbstractButtonNode>(SpinButtonId);
            if (spinButton == null)
            {
                throw new ArgumentException(string.Format(MissingButtonMessageFormat, SpinButtonId), "container");
            }
            else
            {
                return spinButton;
            }
        }
    }
}
