/*
 * Converts values read from XPlan XML into .NET strings, numbers, dates and booleans.
 * GetXMLStringValue compiles an XPath, takes the first matching node's text or the evaluated
 * scalar result, and formats it. The typed readers call it with an empty format, then strip or
 * parse the text, and most return null for empty input. The XPlan-specific readers also unpick
 * coded strings that carry a currency amount or a date in labelled parts. A few extensions trim
 * objects, read yes/no flags and map strategy labels.
 */
using EvvaRex.SalesGear.Domain.Party;
using System;
using System.Text.RegularExpressions;
using System.Xml.XPath;

namespace EvvaRex.SalesGear.Plugin.XPlan
{
    public static class Utilities
    {
        public static bool IsNumber(string value)
        {
            // The pattern takes an optional leading minus, at least one digit, an optional dot and
            // trailing digits: "12", "-3." and "4.50" match, while ".5", "1 000" and "" do not.
            var regex = new Regex(@"^-?[0-9]+\.?[0-9]*$");
            return regex.Match(value).Success;
        }

        public static string RegExReplace(string value, string replacementValue, string regexStr)
        {
            // regexStr is a pattern rather than literal text, and a new Regex is built on every
            // call.
            var regEx = new Regex(regexStr);
            return regEx.Replace(value, replacementValue);
        }

        public static string GetTrimmedString(this object obj)
        {
            // Null gives an empty string instead of throwing, so helpers built on this method
            // accept null.
            if (obj != null)
            {
                return obj.ToString().Trim();
            }
            else
                return string.Empty;
        }

        public static string GetXMLStringValue(XPathNavigator nav, string XPath, string Format)
        {
            string retVal = string.Empty;
            if (nav == null)
            {
                return retVal;
            }
            // Format "N2" becomes the composite pattern "{0:N2}", where the doubled braces emit
            // literal braces. An empty Format becomes "{0:}", which writes the value with its
            // default formatting.
            string formatStr = string.Format("{{0:{0}}}", Format);
            XPathExpression xpathExp;

            try
            {
                xpathExp = nav.Compile(XPath);
            }
            catch (XPathException xpe)
            {
                // The message names the failing expression, and the original XPathException is
                // kept as the inner exception.
                throw new Exception(string.Format("Invalid xpath expression: '{0}'.", XPath), xpe);
            }

            switch (xpathExp.ReturnType)
            {
                case XPathResultType.NodeSet:
                    XPathNodeIterator iter = nav.Select(xpathExp);
                    // Only the first matching node is used; when nothing matches, the result stays
                    // empty.
                    if (iter.MoveNext())
                    {
                        var value = iter.Current.Value;

                        // Date formats are tried first. Text that does not parse as a date falls
                        // through to the number and plain-format handling below.
                        if (Format == "d" || Format == "dd/MM/yyyy")
                        {
                            DateTime date;
                            if (DateTime.TryParse(value, out date))
                            {
                                retVal = date.ToString(Format);
                                // This break leaves the whole switch, so the number check below is
                                // skipped for parsed dates.
                                break;
                            }
                        }

                        // Number-like text is returned as it stands, without the format pattern.
                        if (IsNumber(value))
                            retVal = value.Replace(' ', '\u00A0'); //if number strip number format
                        else
                            retVal = string.Format(formatStr, iter.Current.Value) ?? string.Empty;
                    }
                    break;

                case XPathResultType.String:
                case XPathResultType.Number:
                case XPathResultType.Boolean:
                    // Scalar results such as count() or sum() are formatted here. For example,
                    // Format "N2" applied to a sum of 1234.5 gives "1,234.50" under an English
                    // culture.
                    retVal = string.Format(formatStr, nav.Evaluate(xpathExp)) ?? string.Empty;
                    break;

                default:
                    // Any other result type contributes only when its evaluation is a string;
                    // otherwise the result is empty.
                    retVal = nav.Evaluate(xpathExp) as string ?? string.Empty;
                    break;
            }
            return retVal;
        }

        public static double? GetXMLDoubleValue(XPathNavigator nav, string xpath)
        {
            string value = GetXMLStringValue(nav, xpath, "");
            if (value == "")
            {
                return null;
            }
            // Everything except digits and dots is removed before parsing, so "R 1 234.50" becomes
            // "1234.50" and parses to 1234.5.
            return double.Parse(RegExReplace(value, "", "[^0-9.]"));
        }

        public static decimal? GetXMLDecimalValue(XPathNavigator nav, string xpath)
        {
            string value = GetXMLStringValue(nav, xpath, "");
            if (value == "")
            {
                return null;
            }

            return decimal.Parse(RegExReplace(value, "", "[^0-9.]"));
        }

        public static decimal GetStringDecimalValue(this string formattedString)
        {
            // A null input becomes "" through GetTrimmedString, and "R 1,234.50" reduces to
            // "1234.50".
            string unformattedValue = RegExReplace(Utilities.GetTrimmedString(formattedString), "", "[^0-9.]");
            bool containsNumbers = System.Text.RegularExpressions.Regex.IsMatch(unformattedValue, @"\d");            
            // Text with no digits left, such as "." or "", returns 0 instead of reaching
            // decimal.Parse.
            if (unformattedValue == "" || !containsNumbers)
                return 0;

            return decimal.Parse(unformattedValue);
        }

        public static string GetXPlanCurrencyValue(XPathNavigator nav, string xpath)
        {
            string value = GetXMLStringValue(nav, xpath, "").ToUpper();
            // The text is uppercased first, so matching ignores case. It must start with CODE and
            // contain ZAR, otherwise the result is null.
            if (!value.StartsWith("CODE") || !value.Contains("ZAR"))
                return null;
            else
            {
                if (value.EndsWith("VALUE0"))
                    return "0";
                // Everything after the first VALUE is returned, so "CODEZARVALUE1500" gives
                // "1500".
                int start = value.IndexOf("VALUE") + 5; //start after "VALUE"
                value = value.Substring(start, value.Length - start);
                return value;
            }
        }

        public static DateTime? GetXPlanDateValue(XPathNavigator nav, string xpath)
        {
            string value = GetXMLStringValue(nav, xpath, "").ToUpper();
            if (!value.StartsWith("DYEAR"))
                return null;
            else
            {
                // Example: "DYEAR2020MONTH3DAY15THOUR…" is cut to "DYEAR2020MONTH3DAY15", then to
                // "2020MONTH3DAY15". That gives start 9 and end 13, so year "2020", month "3" and
                // day "15".
                value = value.Substring(0, value.IndexOf("THOUR")); //strip off end part
                value = value.Replace("DYEAR", "");
                int start = value.IndexOf("MONTH") + 5;//start after "MONTH"
                int end = value.IndexOf("DAY") + 3; //end at "DAY"
                try
                {
                    string year = value.Substring(0, 4);
                    string month = value.Substring(start, end - 3 - start);
                    string day = value.Substring(end, value.Length - end);

                    int y;
                    int m;
                    int d;

                    if (int.TryParse(year, out y) && int.TryParse(month, out m) && int.TryParse(day, out d))
                        return new DateTime(y, m, d);
                }
                catch { }
                return null;
            }
        }

        public static DateTime? GetXMLDateValue(XPathNavigator nav, string xpath, string inputFormat)
        {
            string value = GetXMLStringValue(nav, xpath, "");
            // A value of "0" means no date.
            if (value == "0")
                return null;
            DateTime d = DateTime.MinValue;

            if (!string.IsNullOrEmpty(inputFormat))
            {
                short day = 0;
                short month = 0;
                short year = 0;
                switch (inputFormat)
                {
                    case "yyyyMMdd":
                        int intDate = 0;
                        if (IsNumber(value) && int.TryParse(value, out intDate))
                        {
                            // Example: 20200315 splits into year 2020, month 3 and day 15.
                            year = (short)(intDate / 10000);
                            month = (short)((intDate / 100) % 100);
                            day = (short)(intDate % 100);
                            d = new DateTime(year, month, day);
                        }
                        break;

                    // Any inputFormat other than yyyyMMdd, or a non-numeric value, leaves d at
                    // DateTime.MinValue.
                    default:
                        break;
                }
            }
            else
            {
                // If TryParse fails, d ends up as DateTime.MinValue, and that is returned rather
                // than null.
                DateTime.TryParse(value, out d);
            }

            return d;
        }

        public static int? GetXMLIntValue(XPathNavigator nav, string xpath)
        {
            string value = GetXMLStringValue(nav, xpath, "");
            if (value == "")
            {
                return null;
            }
            return int.Parse(RegExReplace(value, "", "[^0-9.]"));
        }

        public static bool? GetXMLBoolValue(XPathNavigator nav, string xpath)
        {
            string value = GetXMLStringValue(nav, xpath, "");
            // Whitespace-only text gives null. Below, words are compared ignoring case but without
            // trimming, while "1" and "0" are compared after trimming. Any other text also gives
            // null.
            if (value.Trim() == string.Empty)
            {
                return null;
            }
            else if (value.ToLower().Equals("true") || value.ToLower().Equals("yes") || value.Trim().Equals("1"))
            {
                return true;
            }
            else if (value.ToLower().Equals("false") || value.ToLower().Equals("no") || value.Trim().Equals("0"))
            {
                return false;
            }
            return null;
        }

        public static bool NodeExist(XPathNavigator context, string xpath)
        {
            // Returns true when at least one node matches.
            XPathNodeIterator iter = context.Select(xpath);
            return (iter.MoveNext());
        }

        public static XPathNodeIterator GetNodes(XPathNavigator context, string xpath)
        {
            // The iterator starts before the first node, so callers must call MoveNext before
            // reading Current.
            return context.Select(xpath);
        }

        /// <summary>
        /// Needs an exact, case-sensitive match on the full label; any other text gives None. A
        /// null argument throws at ToString.
        /// </summary>
        public static ScenarioInvestmentStrategy MapInvestmentStrategy(this object obj)
        {
            var s = GetTrimmedString(obj.ToString());
            switch (s)
            {
                case "High Interest / Enhanced Income":
                    return ScenarioInvestmentStrategy.EhancedIncome;
                case "Real Preservation / Inflation plus 2%-3%":
                    return ScenarioInvestmentStrategy.InflationPlusTwoToThree;
                case "Stable Growth / Inflation plus 3%-4%":
                    return ScenarioInvestmentStrategy.InflationPlusThreeToFour;
                case "Balanced Growth / Inflation plus 4%-5%":
                    return ScenarioInvestmentStrategy.InflationPlusFourToFive;
                case "High Growth / Inflation plus 5%-7%":
                    return ScenarioInvestmentStrategy.InflationPlusFiveToSeven;
                default:
                    return ScenarioInvestmentStrategy.None;
            }
        }

        public static bool ToBool(this object obj)
        {
            // Only "yes" in any case, after trimming, is true; "true", "1" and null all give
            // false.
            return obj != null && obj.ToString().Trim().ToLower() == "yes";
        }
    }
}
