/*
 * Builds a list that holds one display type: the negotiated trail fee. Its English and af-ZA names
 * are set, and its Type is set to the standard trail remuneration fee code. The private
 * constructor runs on the first read of Items, and later reads return the same instance. The
 * static property fetches the entry with the same id constant it was built with.
 */
using System;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Remunerations.Info
{
    public class RemunerationDisplayTypes : ReferenceObjectList<RemunerationDisplayType, string>
    {
        public const string id_TrailRemunerationFee_STANDARD_Negotiated = "TrailRemunerationFee_STANDARD_Negotiated";
        
        private static RemunerationDisplayTypes _default;

        private RemunerationDisplayTypes()
        {
            //RemunerationDisplayType
            RemunerationDisplayType _RemunerationDisplayType = new RemunerationDisplayType(id_TrailRemunerationFee_STANDARD_Negotiated);
            _RemunerationDisplayType.set_Name("","Negotiated Adviser Fee");
            _RemunerationDisplayType.set_Name("af-ZA", "Ooreengekome Adviseerderfooi");
            // This ties the display entry to a shared remuneration code. Code that matches entries
            // by Type needs this value to stay in step with the id constant's name.
            _RemunerationDisplayType.Type = global::EvvaRex.SalesGear.Reference.Shared.RemunerationCodes.TrailRemunerationFee_STANDARD;
            
            InnerList.Add(_RemunerationDisplayType);

        }

        /// <summary>
        /// Built once, on the first read, and shared by every caller after that.
        /// </summary>
        public static RemunerationDisplayTypes Items
        {
            get 
            {
                if ((_default == null))
                {
                    _default = new RemunerationDisplayTypes();
                }
                
                return _default; 
            }
        }

        public static RemunerationDisplayType TrailRemunerationFee_STANDARD_Negotiated { get { return Items[id_TrailRemunerationFee_STANDARD_Negotiated]; } }
    }
}
