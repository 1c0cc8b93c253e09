/*
 * Maps the Payment table with an int key from EntityBase, and every other column is text. Property
 * names are the column names, so key, parmsValue and parmsValue3 must keep their spelling and
 * case.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Banks
{
    /// <summary>
    /// 支付接口（与会员站共用 Payment 表）
    /// </summary>
    [Table("Payment")]
    public class Payment : EntityBase<int>
    {
        public string No { get; set; }

        public string key { get; set; }

        public string CertificatePath { get; set; }

        public string Sign { get; set; }

        public string Url { get; set; }

        public string Icon { get; set; }

        public string parmsValue { get; set; }

        public string ParmsValue2 { get; set; }

        public string parmsValue3 { get; set; }
    }
}
