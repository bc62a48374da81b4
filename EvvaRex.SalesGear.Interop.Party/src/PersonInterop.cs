/*
 * Wraps a domain Person for COM callers. On top of the shared party members it adds the daily
 * activity answers, the nickname, the alternate IRP details and the IPerson view through This.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Domain.Shared;
    using EvvaRex.SalesGear.Interop.Core;

    public class PersonInterop : PartyCoreInterop<Person, IPerson>, IPersonInterop
    {
        public PersonInterop(Person party) : base(party)
        {
            
        }

        /// <summary>
        /// Takes the question at the given position in the daily activity question list and returns
        /// the person's answer to it.
        /// </summary>
        private decimal Answer(int index)
        {
            return this.Class.DailyActivities.GetAnswer(Class.DailyActivities.Info.Questions[index]);
        }

        public decimal Administration
        {
            // Administration, Physical and Travel read questions 0, 1 and 2, so they depend on the
            // question list keeping that order.
            get { return Answer(0); }
        }

        public decimal Physical
        {
            get { return Answer(1); }
        }

        public decimal Travel
        {
            get { return Answer(2); }
        }

        
        public string NickName
        {
            get { return Class.NickName; }
        }

        public IAlternateIRPDetails AlternateIRPDetails
        {
            get
            {
                IAlternateIRPDetails wrapper = DynamicInterfaceWrapper.GetWrapper<IAlternateIRPDetails, AlternateIRPDetails>(Class.AlternateIRPDetails);

                return wrapper;
            }
        }

        IPerson IPersonInterop.This
        {
            get { return base.This; }
        }
    }
}
