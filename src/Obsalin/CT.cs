/*
 * Holds the forms' default English texts as plain fields of one class, so any caller holding the
 * shared instance may replace a text at run time.
 */
namespace Obsalin
{
    /// <summary>The texts of the forms, read through Sunny.UI.BaseConfig&lt;CT&gt;.Current.</summary>
    public class CT
    {
        public string Options = "Options", Filters = "Filters", Login = "Login", Username = "Username",
            Password = "Password", IsSaveOnlyHasPhone = "Save only leads that have a phone",
            Interval = "Intervals", GetList = "Get list", NextPage = "Next page", GetDetail = "Get detail",
            Seconds = "seconds", FilterBlockedUrls = "Blocked URLs (one a line)", ResetDefault = "Reset default",
            PhoneInitial = "phone initials";
    }
}
