namespace WellaRen.Common.Test
{
    /// <summary>
    /// Marks a service or repository that the site's container registers by its interfaces.
    /// </summary>
    public interface IDependency
    {
    }
}
