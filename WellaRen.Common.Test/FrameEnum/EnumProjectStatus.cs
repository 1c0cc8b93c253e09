namespace WellaRen.Common.Test.FrameEnum
{
    /// <summary>
    /// A project's stage as the member site reads ZCProjects.ProjectStatus. The values are the ones
    /// the admin site writes into the same column (MeltaRo.P2P.Common.MyEnum.ProjecctStatusEnum).
    /// </summary>
    public enum EnumProjectStatus
    {
        开始众包 = 2,
        项目预热 = 3,
        众包成功 = 4,
        预约开店 = 5,
        筹建中 = 6,
        已下线 = 7,
        Ended = 9
    }
}
