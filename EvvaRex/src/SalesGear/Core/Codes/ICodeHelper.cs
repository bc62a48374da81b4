using System.Collections.Generic;

namespace EvvaRex.SalesGear.Core.Codes
{
    /// <summary>
    /// The pricing codes the user enters: found by name, updated from a codes file.
    /// </summary>
    public interface ICodeHelper
    {
        ICollection<CodeCore> Codes { get; }

        CodeCore FindCode(string name);

        Response Update(string path);

        ISafetyIncomeCodeHelper GetSafteyIncomeCodeHelper();
    }
}
