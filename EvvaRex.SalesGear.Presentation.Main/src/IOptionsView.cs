/*
 * Declares the editable option values, plus an options dialog contract that loads them, exposes
 * them through Options and saves them.
 */
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public interface IOptionProperties
    {
        string PrintLanguage { get; set; }
        bool PrintInColor { get; set; }
      
        bool StartSubmissionWhenComplete { get; set; }
        bool OfferToSaveClientsWhenClosing { get; set; }
        int QuestionFontSizeOption { get; set; }
    }
    
    /// <summary>
    /// Joins modal behaviour with the codes, auto-update and IAboutView contracts, so one dialog
    /// carries all their callback slots.
    /// </summary>
    public interface IOptionsView : IModalView, ICodesView, IAutoUpdateView, IAboutView
    {
        IOptionProperties Options { get; }
        void LoadOptions();
        void SaveOptions();
    }
}
