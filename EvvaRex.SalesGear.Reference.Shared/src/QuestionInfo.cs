/*
 * An int-keyed reference object whose own data is a culture-dependent description, which ToString
 * returns through CultureString's conversion to string.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
namespace EvvaRex.SalesGear.Reference.Shared
{
  public class QuestionInfo : ReferenceObject<int>
  {
    public virtual CultureString Description
    {
      get;protected set;
    }
    public override string ToString()
    {
      return this.Description;
    }
  }
}
