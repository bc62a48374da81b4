/*
 * Holds one questionnaire answer: the question it responds to, the selected value of type TAnswer
 * and a free-text elaboration, each stored through the base SetValue. Its text comes from the
 * parent Questionaire of the same TAnswer type, found through GetParent.
 */
namespace EvvaRex.SalesGear.Domain.Shared
{
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Reference.Shared;

	[AllowParent]
	public class Answer<TAnswer> : Entity<System.Guid>
	{
		private string _elaboration;

		private QuestionInfo _question;

		/// <summary>
		/// Holds default(TAnswer) until a value is set, so a new answer reports that as its
		/// selection.
		/// </summary>
		private TAnswer _selected;

		public virtual QuestionInfo Question
		{
			get
			{
				return this._question;
			}

			set
			{
				this.SetValue(ref this._question, value);
			}
		}

		public virtual TAnswer Selected
		{
			get
			{
				return this._selected;
			}

			set
			{
				this.SetValue(ref this._selected, value);
			}
		}

		public virtual string Elaboration
		{
			get
			{
				return this._elaboration;
			}

			set
			{
				this.SetValue(ref this._elaboration, value);
			}
		}

		public override string ToString()
		{
			// Describes itself by the owning questionnaire's title when it has one, and falls back
			// to the base text otherwise.
			var questionaire = this.GetParent<Questionaire<TAnswer>>();
			return questionaire == null ? base.ToString() : questionaire.ToString();
		}
	}
}
