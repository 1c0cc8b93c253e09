namespace WellaRen.Common.Test.FrameEnum
{
    /// <summary>
    /// A project's kind, stored in ZCProjects.Category (the admin site's EnumProjectCategory).
    /// </summary>
    public enum EnumProjectType
    {
        Equity = 0,
        Product = 1
    }
}
