/*
 * Produces cyclically shifted copies of a read-only list, shifted left, shifted right, or shifted
 * so that a given element comes first. A zero shift returns the input list itself rather than a
 * copy.
 */
using System.Collections.Generic;

namespace Slots.Common.Utils {
	public static class ArrayRotationExtensions
	{
		public static IReadOnlyList<T> RotateElementToFirstPosition<T>(IReadOnlyList<T> collection, T element) {
			// The element's index becomes the left shift, which brings that element to index 0.
			var indexOfElementInCollection = collection.FirstIndexOf(x => element.Equals(x));
			return RotateLeft(collection, indexOfElementInCollection);
		}

		public static IReadOnlyList<T> RotateLeft<T>(IReadOnlyList<T> collection, int numberOfPositionsToRotate) {
			// A shift equal to Count wraps to 0, so rotating by Count returns the input list.
			if (numberOfPositionsToRotate >= collection.Count) {
				numberOfPositionsToRotate -= collection.Count;
			}

			if (numberOfPositionsToRotate == 0) {
				return collection;
			}

			var result = new T[collection.Count];

			for (int index = 0; index < collection.Count; index++) {
				// Example: [a,b,c,d] rotated left by 1 sends b to index 0 and a to index 3, giving
				// [b,c,d,a].
				int indexInNewCollection = index - numberOfPositionsToRotate;
				if (indexInNewCollection < 0) {
					indexInNewCollection = collection.Count + indexInNewCollection;
				}

				result[indexInNewCollection] = collection[index];
			}

			return result;
		}


		public static IReadOnlyList<T> RotateRight<T>(IReadOnlyList<T> collection, int numberOfPositionsToRotate) {
			if (numberOfPositionsToRotate >= collection.Count) {
				numberOfPositionsToRotate -= collection.Count;
			}

			if (numberOfPositionsToRotate == 0) {
				return collection;
			}

			var result = new T[collection.Count];

			for (int index = 0; index < collection.Count; index++) {
				// Example: [a,b,c,d] rotated right by 1 gives [d,a,b,c].
				int indexInNewCollection = index + numberOfPositionsToRotate;
				if (indexInNewCollection >= collection.Count) {
					indexInNewCollection = indexInNewCollection - collection.Count;
				}

				result[indexInNewCollection] = collection[index];
			}

			return result;
		}
	}
}
