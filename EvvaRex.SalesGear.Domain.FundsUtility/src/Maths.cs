using System;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Domain.FundsUtility
{
    public class Maths
    {
        #region === Maths methods ===
        /// <summary>
        /// Calculate the standard deviation of a collection of numbers, probably the standard deviation of returns.
        /// </summary>
        /// <param name="num">list of numbers</param>
        /// <returns>standard deviation</returns>
        /// <remarks>Look here for information on Formula http://en.wikipedia.org/wiki/Standard_deviation </remarks>
        public static double CalculateStandardDeviation(IList<double> num)
        {
            double valueList = 0;
            double average = CalculateAverage(num);
            double varience = 0;
            double x = 0;
            double y = 0;
            for (int i = 0; i < num.Count; i++)
            {
                x = num[i];
                y = (double)average;
                varience = (double)(x - y);
                valueList += Math.Pow(varience, 2.0);
            }
            // An empty list returns 0 instead of dividing by -1.
            if (num.Count > 0)
            {
                double z = num.Count;
                // Sample standard deviation: divides by n - 1, so {2, 4} gives sqrt((1 + 1) / 1) =
                // 1.414. A single value gives 0 / 0, which is NaN rather than 0.
                return Math.Sqrt(valueList / (z - 1.0));
            }
            return 0;
        }

        /// <summary>
        /// Calculates the average.
        /// </summary>
        /// <param name="num">The num.</param>
        /// <returns>double average</returns>
        public static double CalculateAverage(IList<double> num)
        {
            double valueList = 0;
            for (int i = 0; i < num.Count; i++)
            {
                valueList += num[i];
            }
            // An empty list averages to 0, so the standard deviation of an empty list also sees an
            // average of 0.
            if (num.Count > 0)
            {
                double average = valueList / num.Count;
                return average;
            }
            return 0;
        }
        #endregion
    }
}
