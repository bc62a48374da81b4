/*
 * Holds bank account details as plain auto-properties: institution, branch, branch code, account
 * number, account type and holder. It has no rules or state methods and does not go through
 * SetValue.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;
using System;

namespace EvvaRex.SalesGear.Domain.Party
{
    /// <summary>
    /// Bank Info
    /// </summary>
    [AllowParent]
    public class BankingDetails : Entity<Guid>
    {
        public virtual string Institution { get; set; }

        public virtual string Branch { get; set; }

        public virtual string BranchCode { get; set; }

        public virtual string AccountNumber { get; set; }

        public virtual AccountType Type { get; set; }

        public virtual string AccountHolder { get; set; }
    }
}
