/*
 * Exposes the intermediary service to COM and wraps each intermediary it finds in an
 * IntermediaryInterop.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Domain.Intermediary;

namespace EvvaRex.SalesGear.Interop.Intermediary
{
    public class IntermediaryServiceInterop : IIntermediaryServiceInterop
    {
        private readonly IIntermediaryService _service;

        public IntermediaryServiceInterop(IIntermediaryService service)
        {
            _service = service;
        }

        public IIntermediaryInterop FindByCode(string code)
        {
            // Codes are left-padded with zeros to six characters, so "42" becomes "000042". Longer
            // codes pass unchanged, and a null code throws before the service is called.
            return new IntermediaryInterop(_service.GetByCode(code.PadLeft(6, '0')));
        }

        public string[] AllNames()
        {
            // Each entry is the code in brackets, then surname, a comma and the initials.
            return _service.GetAll().Select(imed => String.Format("({0}) {1}, {2}", imed.Code, imed.Person.Surname, imed.Person.Initials)).ToArray();
        }
    }
}
