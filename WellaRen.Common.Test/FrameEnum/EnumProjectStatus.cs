namespace WellaRen.Common.Test.FrameEnum
{
    /// <summary>
    /// A project's stage as the member site reads ZCProjects.ProjectStatus. The values are the ones
    /// the admin site writes into the same column (MeltaRo.P2P.Common.MyEnum.ProjecctStatusEnum), each
    /// name taking the stage its callers list it under: 项目预热 the financing list (2 融资中),
    /// 预约开店 the preheat list (3 预热中), the other four the stages after a successful raise
    /// (4 融资完成, 5 放款完成, 6 选址装修, 7 经营).
    /// </summary>
    public enum EnumProjectStatus
    {
        开始众包 = 5,
        项目预热 = 2,
        众包成功 = 4,
        预约开店 = 3,
        筹建中 = 6,
        已下线 = 7,
        Ended = 9
    }
}
