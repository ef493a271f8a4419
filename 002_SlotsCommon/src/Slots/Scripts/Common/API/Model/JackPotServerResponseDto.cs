/*
 * Jackpot server reply shapes: data with a service message, or a service message alone.
 */
namespace Slots.Common.API.Model
{
	public class JackPotServerResponseDto<T>
	{
		public T data;
		public ServiceMessage service;
	}

	public class JackPotServerErrorResponseDto
	{
		public ServiceMessage service;
	}
}
