namespace WellaRen.Common.Test
{
    /// <summary>
    /// Red packet kinds, stored in UserRedPacket.Type. Normal is the activated packet (20) that the
    /// repository's balance queries count; Unlimited is the stackable one (25).
    /// </summary>
    public enum EumRedPacketType
    {
        Normal = 20,
        Unlimited = 25
    }
}
