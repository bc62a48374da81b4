/*
 * Describes one step with a description, a presenter type held as a string, and three flags. Every
 * setter is protected, so code outside the class hierarchy can only read these values.
 */
namespace EvvaRex.SalesGear.Domain.Work
{
    using EvvaRex.SalesGear.Core;


    /// <summary>
    /// Defines the steps for a given advice item. 
    /// </summary>
    public class StepInfo : ReferenceObject<int>
    {
        #region Properties
        virtual public string Description { get; protected set; }
        virtual public string PresenterType { get; protected set; }
        virtual public bool ManualAdd { get; protected set; }
        virtual public bool AddAsTab { get; protected set; }
        virtual public bool AddAtEnd { get; protected set; }

        #endregion
    }
}
