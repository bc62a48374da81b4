/*
 * Empty internal class with only a parameterless constructor and no state.
 */
namespace EvvaRex.SalesGear.Calculators.RIYClasses
{
    class BaseRIYParameter
    {
        public BaseRIYParameter()
        {
        }
    }
}
