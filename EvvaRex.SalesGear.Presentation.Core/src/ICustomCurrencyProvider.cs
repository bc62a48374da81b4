/*
 * Declares one contract: a source that supplies a currency string on request.
 */
namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface ICustomCurrencyProvider
    {
        string GetCurrencyString();
    }
}
