/*
 * Formats a DateTime as a year-first date-time string with millisecond precision.
 */
using System;
using System.Data.SqlClient;
using log4net;

using TORTEZA.PrinoVex.MailExaminer.CommonUtility;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework
{
    public class CommonMethods
    {
        public static string convertDateTimeToSqlLiteString(DateTime p_dt)
        {
            // Zero-padded, year-first fields and a 24-hour clock make string order match time
            // order.
            return p_dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
