/*
 * Describes a report by name and a type-name string, resolving the report type and its generator
 * type through Type.GetType on each read.
 */
using System;

using EvvaRex.SalesGear.Core;


namespace EvvaRex.SalesGear.Domain.Work.WorkItems.Info
{
    public class ReportInfo : ReferenceObject<int>
    {
        #region Public properties
        public virtual string Name { get; protected set; }

        public virtual string TypeName { get; protected set; }

        public virtual Type Type { get { return Type.GetType(TypeName); } }

        public virtual Type GeneratorType 
        { 
            get 
            {
                // Any TypeName containing ".xsl", matched case-sensitively, selects the HTML
                // generator; every other name selects the process report generator.
                if (TypeName.IndexOf(".xsl") != -1)
                    return Type.GetType("EvvaRex.SalesGear.Presentation.Risk.HtmlReportGenerator, EvvaRex.SalesGear.Presentation.Risk");
                else
                    return Type.GetType("EvvaRex.SalesGear.Process.Work.ReportGenerator, EvvaRex.SalesGear.Process.Work");
            }
        }
        #endregion
    }
}
