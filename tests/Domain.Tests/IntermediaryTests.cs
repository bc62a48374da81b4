/*
 * Checks that an intermediary saved with a password can be found by its code, and that changing
 * the password replaces the old one. Using the Domain fixture's intermediary and party services,
 * the test saves, calls Forget, looks up by code and compares passwords, first for the original
 * password and then after a change.
 */
using System;
using EvvaRex.SalesGear.Domain.Party;
using Xunit;

namespace Domain.Tests
{
    public class IntermediaryTests
    {
        [Fact]
        public void IntermediaryLogsOnChangesItsPasswordAndTheOldOneIsRefused()
        {
            using (var domain = new Domain())
            {
                var intermediary = domain.Intermediaries.NewIntermediary();
                // The code is saved as "4711" but looked up below as "004711", so the test expects
                // both forms to reach the same intermediary.
                intermediary.Code = "4711";
                var person = domain.Parties.New<Person>();
                person.Surname = "Mokoena";
                intermediary.Person = person;
                // The password is set as plain text and only ever read back through
                // PasswordMatches, never through the stored value.
                intermediary.PlainTextPassword = "first";
                domain.Intermediaries.SaveChanges(intermediary);
                domain.Forget();

                var logon = domain.Intermediaries.GetByCode("004711");
                Assert.True(logon.PasswordMatches("first"));
                Assert.False(logon.PasswordMatches("wrong"));
                logon.PlainTextPassword = "second";
                domain.Intermediaries.SaveChanges(logon);
                domain.Forget();

                var again = domain.Intermediaries.GetByCode("004711");
                // After the change the first password must fail and the person must still be
                // linked, so saving the new password left the person untouched.
                Assert.False(again.PasswordMatches("first"));
                Assert.True(again.PasswordMatches("second"));
                Assert.Equal("Mokoena", again.Person.Surname);
            }
        }
    }
}
