namespace WellaRen.Common.Application.UserPoint.Dto
{
    /// <summary>
    /// The input name of the points record: the same shape as OutputUserPoint.
    /// </summary>
    public class InputUserPoint : OutputUserPoint
    {
    }
}
