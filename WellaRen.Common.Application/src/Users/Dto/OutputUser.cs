namespace WellaRen.Common.Application.Users.Dto
{
    /// <summary>
    /// The output name of the user account: the same shape as InputUsers, so one shape serves
    /// both directions.
    /// </summary>
    public class OutputUser : InputUsers
    {
    }
}
