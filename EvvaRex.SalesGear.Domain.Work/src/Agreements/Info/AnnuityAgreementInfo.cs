/*
 * Declares an agreement info subtype that adds no members of its own.
 */
namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    public class AnnuityAgreementInfo : AgreementInfo
    {
        #region Constructor
        #endregion
    }
}
