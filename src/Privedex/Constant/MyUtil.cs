/*
 * Time-difference helpers that subtract DateTime2 from DateTime1 using raw tick counts, so a later
 * first argument gives a positive result. DateTime.Kind is ignored, so a UTC time and a local time
 * are compared as plain numbers.
 */
using UnityEngine;
using System;

namespace Privedex.Constant
{  
    public class MyUtil
    {  
        public MyUtil()
        {
        }		
        public static double DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            System.TimeSpan ts1 = new System.TimeSpan(DateTime1.Ticks);
            System.TimeSpan ts2 = new System.TimeSpan(DateTime2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2);
            // Whole and fractional seconds: 90 seconds apart gives 90.0.
            return ts.TotalSeconds;
        }
		
		
		/// <summary>
        /// 返回天数差
        /// </summary>
        /// <param name="DateTime1">时间1</param>
        /// <param name="DateTime2">时间2</param>
        /// <returns></returns>
        public static double DateDiffDay(DateTime DateTime1, DateTime DateTime2)
        {
            System.TimeSpan ts1 = new System.TimeSpan(DateTime1.Ticks);

            System.TimeSpan ts2 = new System.TimeSpan(DateTime2.Ticks);

            TimeSpan ts = ts1.Subtract(ts2);
            // Fractional days: 36 hours apart gives 1.5.
            return ts.TotalDays;
        }


        /// <summary>
        /// 返回日期时分秒差值
        /// </summary>
        /// <param name="DateTime1">时间1</param>
        /// <param name="DateTime2">时间2</param>
        /// <returns></returns>
        public static TimeSpan DateDiffTime(DateTime DateTime1, DateTime DateTime2)
        {
            System.TimeSpan ts1 = new System.TimeSpan(DateTime1.Ticks);
            System.TimeSpan ts2 = new System.TimeSpan(DateTime2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2);
            // Same difference as a TimeSpan, negative when DateTime1 is earlier.
            return ts;
        }

		
		
	}
}
