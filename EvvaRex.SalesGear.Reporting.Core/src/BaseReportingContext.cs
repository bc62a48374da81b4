/*
 * Reporting contexts chain to their parents through ParentContext, and each holds an arbitrary
 * context object and parameters keyed by name.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reporting.Core
{
    public class BaseReportingContext
    {
        private BaseReportingContext parentContext;
        public BaseReportingContext ParentContext { get { return parentContext; } }

        private object contextData;
        public object ContextObject
        {
            get { return contextData; }
            set { contextData = value; }
        }

        private Dictionary<string, object> parameters;
        public Dictionary<string, object> Parameters
        {
            get
            {
                // The dictionary is created on first read, so the getter never returns null.
                if (parameters == null)
                {
                    parameters = new Dictionary<string, object>();
                }
                return parameters;
            }
        }

        /// <summary>
        /// The parent is stored as given, and null is accepted.
        /// </summary>
        public BaseReportingContext(BaseReportingContext parent)
        {
            this.parentContext = parent;
        }

    }
}
