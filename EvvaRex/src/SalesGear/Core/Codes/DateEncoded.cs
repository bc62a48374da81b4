/*
 * Prefixes the payload with a start date packed as day (5 bits), month (4 bits) and a year offset
 * (3 or 4 bits), so payload indexes 0 to 2 are the date and the caller's sizes follow, before the
 * CRC slot. StartDate reads and writes those fields straight from bit 0. Validation adds, after
 * the CRC check, that the start is not in the future and that its period has not run out, judged
 * against today or, for users with rights, a given back date.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Security.Principal;

namespace EvvaRex.SalesGear.Core.Codes
{
    public class DateEncoded : CrcEncoded
    {
        public static int CodeStartYear
        {
            // start of code following change from hard coding
            get { return 2023; }
        }

        private readonly PeriodType _periodType;
        private readonly int _validPeriod;

        /// <summary>
        /// Year field width and the year the stored field is counted from.
        /// </summary>
        private readonly int _yearBits;
        private readonly int _yearOffSet;

        public DateEncoded(int codeLength, string key, int[] payloadSizes, int crcLength, int yearOffSet, int validPeriod, PeriodType periodType)
            : base(codeLength, key, Helper(payloadSizes, yearOffSet), crcLength)
        {
            _yearOffSet = yearOffSet;
            _yearBits = CalcYearsBits(yearOffSet);

            _validPeriod = validPeriod;
            _periodType = periodType;            
        }

        public DateTime StartDate
        {
            get
            {
                int start = 0;
                int day = Bits.Value[start, 5];
                start += 5;
                int month = Bits.Value[start, 4];
                start += 4;
                // The stored year is added to the offset: a stored 5 means five years after it.
                int year = Bits.Value[start, _yearBits] + _yearOffSet;

                try
                {
                    return new DateTime(year, month, day);
                }
                catch
                {
                    return new DateTime(_yearOffSet, 1, 1);
                }

            }

            set
            {
                int start = 0;
                Bits.Value[start, 5] = value.Day;
                start += 5;
                Bits.Value[start, 4] = value.Month;
                start += 4;
                // Only the field's low bits are kept, so a year more than 7 past the offset wraps
                // around in a 3-bit field.
                Bits.Value[start, _yearBits] = value.Year - _yearOffSet;
            }
        }

        /// <summary>
        /// Formula for working out how many bits in the code should be used to represent the year for any given 
        /// year offset.
        /// </summary>
        public static int CalcYearsBits(int yearOffSet)
        {
            // heading towards end end of 3 digits leaving extra space (used in encoded strings) for future years
            return yearOffSet >= CodeStartYear ? 3 : 4;
        }


        /// <summary>
        /// Static so the constructor chain can call it before fields exist; it works out the year
        /// width itself. For sizes {8,8} and a 3-bit year it yields {5,4,3,8,8}.
        /// </summary>
        public static int[] Helper(int[] payloadSizes, int yearOffSet)
        {
            
            List<int> sizes = new List<int>(payloadSizes);
            int yearsBits = CalcYearsBits(yearOffSet);
            int[] dateParts = new int[] { 5, 4, yearsBits };

            sizes.InsertRange(0, dateParts);
            return sizes.ToArray();
        }

        /// <summary>
        /// This Validate method was created to assist with the existing logic for Back-dated Day 1 code entry.  
        /// </summary>
        protected override void DoValidate(DateTime BackDatedDate)
        {
            // Calls the undated base check, so the CRC comparison applies here too.
            base.DoValidate();

            bool userHasRights = false;

            // first check if the 'User has rights' is set to super user.
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\EvvaRex\Front Office");

            // Values 1 or 2 grant rights; any other value, or no key, falls through to the Windows
            // role test.
            if ((regKey != null) && (regKey.GetValue("UserRights") != null))
            {
                switch ((string)regKey.GetValue("UserRights"))
                {
                    case "1":
                    // super user
                    case "2":
                        // super specialist user
                        userHasRights = true;
                        break;
                    default:
                        break;
                }
            }

            // if not then check if the user is a member of a windows group.
            if (!userHasRights)
            {
                // A failure looking up the current identity leaves rights false.
                try
                {
                    WindowsIdentity identity = WindowsIdentity.GetCurrent();
                    WindowsPrincipal principal = new WindowsPrincipal(identity);

                    if (principal.IsInRole(@"FrontOfficeSuperUsers") ||
                        principal.IsInRole(@"FrontOfficeSpecialistUsers"))
                    {
                        userHasRights = true;
                    }
                }
                catch { }
            }

            // Without rights the back date is ignored and today is the reference.
            DateTime dtTax = DateTime.Now.Date;
          
            if(userHasRights)
            {
			    // the signed in user has rights to allow back-dated
			    //	day 1 entry
                     
                dtTax = BackDatedDate;
            }

            if (StartDate > dtTax)
            {
                throw new Exception("Future start");
            }
            {
                // Day periods expire on start plus the period, so a 3-day code starting on day 1
                // is good on days 1 to 3; month periods stay good through the same day that many
                // months on. Other PeriodType values skip the expiry check.
                switch (_periodType)
                {
                    case PeriodType.Day:
                        if (dtTax >= (StartDate.AddDays(_validPeriod)))
                        {
                            throw new Exception("Period expired");
                        }

                        break;
                    case PeriodType.Month:
                        if (dtTax > (StartDate.AddMonths(_validPeriod)))
                        {
                            throw new Exception("Period expired");
                        }

                        break;
                }
            }

        }

        protected override void DoValidate()
        {
            base.DoValidate();

            // Same checks as above, with today as the reference.
            DateTime startDate = StartDate;
            if (startDate > DateTime.Now.Date)
            {
                throw new Exception("Future start");
            }
            
            {
                switch (_periodType)
                {
                    case PeriodType.Day:
                        if (DateTime.Now.Date >= (startDate.AddDays(_validPeriod)))
                        {
                            throw new Exception("Period expired");
                        }

                        break;
                    case PeriodType.Month:
                        if (DateTime.Now.Date > (startDate.AddMonths(_validPeriod)))
                        {
                            throw new Exception("Period expired");
                        }

                        break;
                }
            }
        }
    }
}
