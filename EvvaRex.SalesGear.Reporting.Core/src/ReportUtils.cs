/*
 * Reads report values out of XML and entity properties. GetXMLStringValue does the core work: it
 * compiles an XPath, formats the first matching node or the evaluated result, and escapes it for
 * RTF. The double, date, int and bool readers call it with no format, parse its text, and return
 * null when the text doesn't fit.
 */
using System;
using System.Xml.XPath;
using EvvaRex.SalesGear.Core;
using System.Reflection;
using System.Text.RegularExpressions;

namespace EvvaRex.SalesGear.Reporting.Core
{
    public static class ReportUtils
    {
        public static bool IsNumber(string value)
        {
            // Accepts an optional minus, then digits, an optional point and more digits. So "-12",
            // "3." and "4.50" pass, while "+1", ".5", "1e3", "1,5" and " 7" fail.
            Regex r = new Regex(@"^-?[0-9]+\.?[0-9]*$");
            return r.Match(value).Success;
        }

        public static bool IsNullOrEmpty(string strVal)
        {
            // Unlike string.IsNullOrEmpty, whitespace-only text also counts as empty here.
            return ((strVal == null) || (strVal.Trim().Length == 0));
        }

        public static string FormatForRTF(string input)
        {
            if (input == null) return string.Empty;
            if (input.Trim() == string.Empty)
                return input;

            // Backslashes are doubled first. Escaping the braces first would double the
            // backslashes just added, turning "{" into "\\{" instead of "\{".
            string sc = input.Replace(@"\", @"\\");
            sc = sc.Replace(@"{", @"\{");
            sc = sc.Replace(@"}", @"\}");
            return sc;
        }

        public static string GetXMLStringValue(this XPathNavigator nav, string XPath, string Format = "")
        {
            if (nav == null)
                return string.Empty;

            // Wraps Format in a composite format string: "N2" gives "{0:N2}".
            string formatString = string.Format("{{0:{0}}}", Format);

            string value = string.Empty;
            
            XPathExpression expr;
            try
            {
                expr = nav.Compile(XPath);
            }
            catch (XPathException ex)
            {
                // A malformed expression is rethrown as a plain Exception that names the XPath,
                // with the XPathException kept as the inner exception.
                throw new Exception(string.Format("Invalid xpath expression: '{0}'.", XPath), ex);
            }
            switch (expr.ReturnType)
            {
                case XPathResultType.NodeSet:
                    {
                        XPathNodeIterator iter = nav.Select(expr);
                        // Only the first matching node is used, and no match leaves value empty.
                        if (iter.MoveNext())
                        {
                            string val = iter.Current.Value;
                            // For these two formats, text that parses as a date is reformatted and
                            // the switch ends. Text that doesn't parse falls through to the number
                            // and text paths.
                            if (Format == "d" || Format == "dd/MM/yyyy")
                            {
                                DateTime d;
                                if (DateTime.TryParse(val, out d))
                                {
                                    value = d.ToString(Format);
                                    break;
                                }
                            }

                            if (IsNumber(val))
                            {
                                value = string.Format(formatString, iter.Current.ValueAsDouble) ?? string.Empty;
                                // Ordinary spaces in the formatted number, such as group
                                // separators some cultures emit, become non-breaking spaces, which
                                // keeps a value like "1 234,50" on one line.
                                value = value.Replace(' ', '\u00A0');
                            }
                            else
                            {
                                value = string.Format(formatString, iter.Current.Value) ?? string.Empty;
                            }
                        }
                        break;
                    }
                case XPathResultType.Number:
                case XPathResultType.String:
                case XPathResultType.Boolean:
                    value = string.Format(formatString, nav.Evaluate(expr)) ?? string.Empty;
                    break;
                default:
                    // For any other result type, such as Any, there is text only when Evaluate
                    // returns a string; otherwise the value is empty.
                    value = (nav.Evaluate(expr) as string) ?? string.Empty;
                    break;
            }

            // Every returned string, formatted or not, is RTF-escaped.
            return FormatForRTF(value);
        }

        public static double? GetXMLDoubleValue(XPathNavigator nav, string xpath)
        {
            string strVal = GetXMLStringValue(nav, xpath, "");
            if (IsNumber(strVal))
            {
                // This branch is reached only after IsNumber passes, and the parse uses the
                // current culture. Empty text from a missing node fails IsNumber and gives null.
                return double.Parse(strVal);   
            }

            return null;
        }

        public static DateTime? GetXMLDateValue(XPathNavigator nav, string xpath)
        {
            string strVal = GetXMLStringValue(nav, xpath, "");
            DateTime dt = DateTime.MinValue;
            // Empty or unreadable text gives null, not the DateTime.MinValue a failed parse leaves.
            if (DateTime.TryParse(strVal, out dt))
            {
                return dt;
            }

            return null;
        }

        public static int? GetXMLIntValue(this XPathNavigator nav, string xpath)
        {
            // A missing node yields empty text, which fails IsNumber and returns null.
            string strVal = GetXMLStringValue(nav, xpath, "");
            if (IsNumber(strVal))
            {
                // Text such as "2.5" passes IsNumber and reads as its whole part, 2; values beyond
                // int range overflow and throw.
                return (int)decimal.Parse(strVal, System.Globalization.CultureInfo.InvariantCulture);
            }

            return null;
        }

        public static bool? GetXMLBoolValue(this XPathNavigator nav, string xpath)
        {
            string strVal = GetXMLStringValue(nav, xpath, "");
            // Matching is case-insensitive on true/yes and false/no. Blank text and any other
            // text, such as "1", give null.
            if (strVal.Trim() == string.Empty)
            {
                return null;
            }
            else if (strVal.ToLower().Equals("true") || strVal.ToLower().Equals("yes"))
            {
                return true;
            }
            else if (strVal.ToLower().Equals("false") || strVal.ToLower().Equals("no"))
            {
                return false;
            }

            return null;
        }

        public static bool NodeExist(this XPathNavigator context, string xpath)
        {
            XPathNodeIterator it = context.Select(xpath);
            return it.MoveNext();
        }

        public static XPathNodeIterator GetNodes(XPathNavigator context, string xpath)
        {
            return context.Select(xpath);
        }

        public static string GetPropertyText(EntityCore source, string propertyName, string format)
        {
            Type type = source.GetType();

            // Finds a public property by exact name. A missing property returns null, which stays
            // distinct from the empty string returned for a null value.
            PropertyInfo pInfo = type.GetProperty(propertyName);

            if (pInfo != null)
            {
                object val = pInfo.GetValue(source, null);
                // IFormattable values such as numbers and dates apply format with the current
                // culture, since the provider is null. Other values ignore format and use
                // ToString.
                IFormattable iout = val as IFormattable;

                if (iout != null)
                    return iout.ToString(format, null);
                else
                    return val != null ? val.ToString() : string.Empty;
            }

            return null;
        }
    }
}
