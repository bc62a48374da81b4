/*
 * Abstract questionnaire entity that keeps one typed answer per question of a QuestionaireInfo,
 * which is loaded by InfoId when the container calls Initialise. Populate and SetAnswer find
 * answers by question Id and resolve new ones from the container, so Initialise must run first.
 */
namespace EvvaRex.SalesGear.Domain.Shared
{
	using System.Linq;

	using Unity;

	using Newtonsoft.Json;

	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Core.Data;
	using EvvaRex.SalesGear.Reference.Shared;

	[AllowParent]
	public abstract class Questionaire<TAnswer> : Entity<System.Guid>
	{
		private IEntityCollection<Answer<TAnswer>> _answers;

		private QuestionaireInfo _info;

		protected Questionaire()
		{
			// Starts with an empty collection so Populate and SetAnswer can add answers straight
			// away.
			this._answers = new BindingBag<Answer<TAnswer>>();
		}

		protected abstract int InfoId { get; }

		[InjectionMethod]
		public override void Initialise(IUnityContainer iocContainer)
		{
			base.Initialise(iocContainer);

			var infoRepository = iocContainer.Resolve<IRepository<QuestionaireInfo, int>>();
			this.Info = infoRepository.GetById(this.InfoId);
		}

		[JsonIgnore]
		public virtual QuestionaireInfo Info
		{
			get
			{
				return this._info;
			}

			set
			{
				this.SetValue(ref this._info, value);
			}
		}

		public virtual IEntityCollection<Answer<TAnswer>> Answers
		{
			get
			{
				return this._answers;
			}

			set
			{
				this.SetValue(ref this._answers, value);
			}
		}

		public virtual void Populate()
		{
			// Without Info there are no questions, so no answers are created.
			if (this.Info == null)
			{
				return;
			}

			foreach (var info in this.Info.Questions)
			{
				// Matching by question Id lets repeated calls reuse existing answers instead of
				// adding duplicates.
				var answer = this.Answers.FirstOrDefault(match => match.Question.Id == info.Id);
				if (answer == null)
				{
					answer = this.IocContainer.Resolve<Answer<TAnswer>>();
					this.Answers.Add(answer);
				}

				answer.Question = info;
			}
		}

		public virtual void SetAnswer(QuestionInfo question, TAnswer answer)
		{
			var _answer = this.Answers.FirstOrDefault(match => match.Question.Id == question.Id);
			if (_answer == null)
			{
				_answer = this.IocContainer.Resolve<Answer<TAnswer>>();
				this.Answers.Add(_answer);
			}

			_answer.Question = question;
			_answer.Selected = answer;
		}

		/// <summary>
		/// The index is a position in Answers, not a question Id.
		/// </summary>
		public virtual TAnswer GetAnswer(int index)
		{
			var answer = this.Answers[index];
			return answer.Selected;
		}

		public virtual TAnswer GetAnswer(QuestionInfo question)
		{
			// Unlike the other lookups, this skips answers whose Question is not yet set.
			var answer = this.Answers.FirstOrDefault(match => match.Question != null && match.Question.Id == question.Id);
			if (answer != null)
			{
				return answer.Selected;
			}

			// For an unanswered question this is null for reference types or 0 for int.
			return default(TAnswer);
		}

		public override bool ValidValue
		{
			get
			{
				// Valid once any answer exists, even if its Selected value is still default.
				return this.Answers.Count > 0;
			}
		}

		public override string ToString()
		{
			if (this.Info == null)
			{
				return base.ToString();
			}

			return (string)this.Info.Title;
		}
	}
}
