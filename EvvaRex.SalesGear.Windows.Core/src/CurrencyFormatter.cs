/*
 * Formats decimal values as a currency symbol followed by the number, for use as a format provider
 * with string formatting. The symbol comes from the current thread's culture when the instance is
 * created, and it can be replaced afterwards.
 */
using System;
using System.Threading;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class CurrencyFormatter:IFormatProvider,ICustomFormatter
    {
        public string CurrencySymbol
        {
            get;
            set;
        }

        public CurrencyFormatter()
        {
            CurrencySymbol = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
        }

        #region IFormatProvider Members


        /// <summary>
        /// Returns itself for every requested format type, so the formatting call always routes to
        /// Format below.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            return this;
        }

        #endregion

        #region ICustomFormatter Members

        /// <summary>
        /// Arguments that are null or not exactly decimal produce an empty string.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg != null && arg.GetType().Equals(typeof(decimal)))
            {
                // With no format, the number uses the fixed custom pattern "# ##0.00" after the
                // symbol and a space.
                if (format == null || format == string.Empty)
                    return string.Format("{0} {1:# ##0.00}", CurrencySymbol, arg);

                // Braces are doubled so that only the caller's format is substituted; for format
                // "N2" this yields "{0} {1:N2}", which the next line fills with the symbol and the
                // value.
                var formatWithCurrency = string.Format("{{0}} {{1:{0}}}", format);
                return string.Format(formatWithCurrency, CurrencySymbol, arg);
            }
            return string.Empty;
        }

        #endregion
    }
}
