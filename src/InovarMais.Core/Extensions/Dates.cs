using System;
using System.Globalization;

namespace InovarMais.Core.Extensions
{
    public static class Dates
    {
        /// <summary>The date as dd/MM/yyyy: two-digit day and month, four-digit year.</summary>
        public static string To_ddmmyyyy_ZeroPadded(this DateTime date)
        {
            return date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
