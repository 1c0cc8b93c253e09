using System;

namespace WellaRen.Common.Models
{
    ///<summary>
    ///项目回报表
    ///</summary>
    public class SupportReward
    {
           /// <summary>
           /// One reward tier of a project: the amount a backer pays, what they receive and when.
           /// PeopleTopLimit caps the number of backers, and its doc says 0 means no cap, so a
           /// limit check must treat 0 as unlimited rather than full. A limit of 0 admits any
           /// number of backers, while a limit of 50 admits 50. RewardDate is free text, not a
           /// date. SupportMoney is decimal but DistributionCost is int, so delivery cost holds
           /// whole units only. Subscription caps the support options of a recurring reward.
           /// </summary>
           public SupportReward()
           {


           }
           /// <summary>
           /// Desc:回报ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           public int Id
    {get;set;}

           /// <summary>
           /// Desc:项目id
           /// Default:
           /// Nullable:True
           /// </summary>           
           public int? ProjectId
           {get;set;}

           /// <summary>
           /// Desc:支持金额
           /// Default:
           /// Nullable:True
           /// </summary>           
           public decimal? SupportMoney
           {get;set;}

           /// <summary>
           /// Desc:回报标题
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string RewardTitle
           {get;set;}

           /// <summary>
           /// Desc:回报内容
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string RewardContent
           {get;set;}

           /// <summary>
           /// Desc:回报时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string RewardDate
           {get;set;}

           /// <summary>
           /// Desc:限制人数,为0是无上限
           /// Default:
           /// Nullable:True
           /// </summary>           
           public int? PeopleTopLimit
           {get;set;}

           /// <summary>
           /// Desc:人数余量
           /// Default:
           /// Nullable:True
           /// </summary>           
           public int? PeopleRemain
           {get;set;}

           /// <summary>
           /// Desc:配送费用
           /// Default:
           /// Nullable:True
           /// </summary>           
           public int? DistributionCost
           {get;set;}

           /// <summary>
           /// Desc:发布时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           public DateTime? AddTime
           {get;set;}

           /// <summary>
           /// Desc:支持图片
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string SupportImg
           {get;set;}

           /// <summary>
           /// Desc:说明
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Instruction
           {get;set;}

           /// <summary>
           /// Desc:定期支持回报的支持选项数目上限
           /// Default:
           /// Nullable:True
           /// </summary>           
           public int? Subscription
           {get;set;}

    }
}
