/*
 * Profile service data shapes: per-field validation errors, their container, and a service status
 * with a code and error text.
 */
namespace Slots.Common.API.Model.UserProfile
{
	public class Error
	{
		public string	field;
		public string	validationMessage;
	}

	public class  Data
	{
		public Error[] errors;
	}

	public class ServiceResponse
	{
		public int		code;
		public string	error_type;
		public string	error_description;
	}
}
