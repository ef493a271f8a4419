/*
 * Declares a disposable scroll item that gets its model through SetData. The in modifier lets a
 * view of a base type be used where a view of a derived type is expected.
 */
using System;
using Monosyne.MVC;

namespace Slots.Common.Models
{
	public interface IDataView<in TDataType> : IScrollItem, IDisposable
	{
		void SetData(TDataType model);
	}
}
