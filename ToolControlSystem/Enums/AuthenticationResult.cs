/*
 * Outcomes of a sign-in or password change; the default value 0 is NotAuthenticated.
 */
namespace ToolControlSystem.Enums
{
    public enum AuthenticationResult
    {
        NotAuthenticated,
        Authenticated,
        AuthenticatedButNotInSystem,
        NewPasswordCannotMatchOldPassword,
        NewPasswordCannotBeBlank,
        NewPasswordTooShort,
        PasswordChangeRequired,
        Error
    }
}
