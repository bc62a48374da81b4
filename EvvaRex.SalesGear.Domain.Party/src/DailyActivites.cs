/*
 * The working-hours allocation questionnaire, with info id 1; it is valid once any answer has a
 * Selected value above 0, and with no answers it is invalid.
 */
using System.Linq;
using EvvaRex.SalesGear.Domain.Shared;

namespace EvvaRex.SalesGear.Domain.Party
{
    public partial class DailyActivites : Questionaire<decimal>
    {
        protected override int InfoId
        {
            get { return 1; }
        }

        public override bool ValidValue
        {
            get { return Answers.Aggregate(false, (current, ans) => current | (ans.Selected > 0)); }
        }

        public override string ToString()
        {
            return "Allocation of working hours";
        }
    }
}
