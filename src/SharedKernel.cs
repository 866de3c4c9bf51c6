/*
 * Key naming the logged-in user's entry in LogedInUserData lists.
 */
namespace SharedKernel.Global.Constants
{
    public static class LogedInUserData
    {
        public const string logedInUser1 = "logedInUser1";
    }
}
