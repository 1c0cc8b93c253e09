namespace WellaRen.Common.Application.Users.Dto
{
    /// <summary>
    /// The output name of the user account: InputUsers plus the contact phone, so one shape serves
    /// both directions.
    /// </summary>
    public class OutputUser : InputUsers
    {
        //
        // 摘要:
        //     联系电话
        public string Tel { get; set; }
    }
}
