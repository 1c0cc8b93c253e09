/*
 * Stores, per user and project, share transfer and share repurchase values as free-form strings,
 * plus an add time.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class QuitOut
    {
        public int Id { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public string ShareTransfer { get; set; }
        public string ShareRepurchase { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
