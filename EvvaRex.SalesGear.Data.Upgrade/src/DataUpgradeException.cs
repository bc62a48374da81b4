/*
 * Exception types for the data upgrade: a base type that carries a message, and a fixed-message
 * subtype for a database newer than expected.
 */
using System;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public class DataUpgradeException : Exception
    {
        public DataUpgradeException(string message) : base(message)
        {
        }
    }

    public class DatabaseNewerThanExpectedException : DataUpgradeException
    {
        public DatabaseNewerThanExpectedException() : base("Database newer than expected")
        {
        }
    }
}
