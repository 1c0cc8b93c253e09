/*
 * Carries an industry category outward as a plain record: its id, category name, nullable parent
 * id and add time.
 */
namespace WellaRen.Common.Application.ZCIndustry.Dto
{
    /// <summary>
    /// AddTime is a string rather than a DateTime, so any date formatting or parsing happens
    /// outside this class.
    /// </summary>
    public class OutputIndustry
    {
        //
        // 摘要:
        //     Id
        public int ID { get; set; }
        //
        // 摘要:
        //     行业分类
        public string IndustryTypeName { get; set; }
        //
        // 摘要:
        //     父Id
        public int? FatherId { get; set; }
        //
        // 摘要:
        //     添加时间
        public string AddTime { get; set; }
    }
}
