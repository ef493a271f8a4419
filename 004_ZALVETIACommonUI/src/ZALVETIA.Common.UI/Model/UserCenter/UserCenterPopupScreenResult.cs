namespace ZALVETIA.Common.UI.Model.UserCenter
{
    public class UserCenterPopupScreenResult
    {
        public string ErrorMessage { get; }

        /// <summary>
        /// A null or empty message both count as no error.
        /// </summary>
        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);

        public UserCenterPopupScreenResult(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }
    }
}
