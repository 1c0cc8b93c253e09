/*
 * Pairs an Id with a MessageName and an optional AddTime, with no logic.
 */
using System;

namespace WellaRen.Common.Models
{
    public class MessageTypes
    {
        public int Id { get; set; }
        public string MessageName { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
