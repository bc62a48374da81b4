/*
 * Shows submission options on an options page as two check boxes and a three-choice question font
 * size picker. LoadOptions copies each value from ParentView.Options into the editors, and
 * SaveOptions copies them back. The page holds no state outside the editors, which are also bound
 * to the user settings.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Options
{
    public partial class SubmissionPage : Page
    {
        public SubmissionPage()
        {
            InitializeComponent();
        }

        public bool StartSubmissionWhenComplete
        {
            // The cast throws if EditValue is null or not a boxed bool.
            get { return (bool)chAutoSubmit.EditValue; }
            set { chAutoSubmit.EditValue = value; }
        }

        public bool OfferToSaveClientsWhenClosing
        {
            get { return (bool)ceAutoSave.EditValue; }
            set { ceAutoSave.EditValue = value; }
        }

        public int QuestionFontSizeOption
        {
            // The radio items carry int values 0, 1 and 2 (Small, Medium, Large), so the cast
            // succeeds once one is selected.
            get { return (int) rgQuestionSize.EditValue; }
            set { rgQuestionSize.EditValue = value; }
        }

        public override void LoadOptions()
        {
            base.LoadOptions();

            StartSubmissionWhenComplete = ParentView.Options.StartSubmissionWhenComplete;
            OfferToSaveClientsWhenClosing = ParentView.Options.OfferToSaveClientsWhenClosing;
            QuestionFontSizeOption = ParentView.Options.QuestionFontSizeOption;
        }

        public override void SaveOptions()
        {
            base.SaveOptions();

            ParentView.Options.StartSubmissionWhenComplete = StartSubmissionWhenComplete;
            ParentView.Options.OfferToSaveClientsWhenClosing = OfferToSaveClientsWhenClosing;
            ParentView.Options.QuestionFontSizeOption = QuestionFontSizeOption;
        }
    }
}
