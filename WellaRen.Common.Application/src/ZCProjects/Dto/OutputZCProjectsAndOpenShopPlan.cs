namespace WellaRen.Common.Application.ZCProjects.Dto
{
    /// <summary>
    /// A project listed with its open shop plan (the plan itself is read through
    /// IOpenShopPlanService by project id); it carries the project's fields and progress.
    /// </summary>
    public class OutputZCProjectsAndOpenShopPlan : OutputZCProjects
    {
    }
}
