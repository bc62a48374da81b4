using EvvaRex.SalesGear.Presentation.RiskAdvice.Properties;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
    public partial class NeedRiskSolutionPresenter<TModel>
    {
        /// <summary>
        /// Shows the participant eligibility messages gathered when the solution was created, or
        /// that every participant was eligible when there are none.
        /// </summary>
        private void ShowSolutionMessages()
        {
            var messages = Subject.Messages;
            Subject.Rules.MessagingService.Show(string.IsNullOrEmpty(messages) ? Resources.advice_AllParticipantsEligible : messages);
        }
    }
}
