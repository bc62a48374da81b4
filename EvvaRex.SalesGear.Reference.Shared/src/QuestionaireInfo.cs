/*
 * An int-keyed reference object grouping a name, a culture-dependent title and a list of
 * QuestionInfo entries. All three are virtual and settable only from this class or subclasses.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Reference.Shared{
  public class QuestionaireInfo: ReferenceObject<int>
	{
		public virtual string Name
		{
			get;protected set;
		}
		public virtual CultureString Title
		{
			get;protected set;
		}
		public virtual IList<QuestionInfo> Questions
		{
			get;protected set;
		}
	}
}
