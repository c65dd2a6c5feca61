/*
 * Carries a currency snapshot. CurrencyResponse wraps CurrencyResult, whose CurrencyInfoGeneral
 * holds the list of Currency rows together with daily, monthly, annual and total figures as
 * strings and their publication dates. Each Currency works out its own display value from its
 * rates.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class CurrencyDTO
    {
        public CurrencyDTO()
        {

        }
    }

    public class CurrencyInfoGeneral
    {

        public List<Currency> CurrencyInfoList { get; set; }
        public string Daily { get; set; }
        public string Monthly { get; set; }
        public string Annual { get; set; }
        public string Total { get; set; }
        public DateTime DailyPublishedDate { get; set; }
        public DateTime MonthlyPublishedDate { get; set; }
        public DateTime AnnualPublishedDate { get; set; }
    }

    public class Currency
    {
        public string CurrencyIconUrl { get; set; }
        public string CurrencyCode { get; set; }
        public decimal CurrencyPurchaseRate { get; set; }
        public decimal CurrencySalesRate { get; set; }
        public decimal CurrencyCrossRate { get; set; }
        /// <summary>
        /// The differences, their percentage and their icon are kept as text, not numbers.
        /// </summary>
        public string CurrencyRateDifferences { get; set; }
        public string CurrencyRateDifferencePercentage { get; set; }
        public string CurrencyRateDifferencesIcon { get; set; }
        /// <summary>
        /// Read-only and computed on every read, so no payload value can set it. A cross rate above
        /// zero wins; otherwise the purchase rate is used. Both are formatted with N2 in the
        /// current culture: cross 0 with purchase 32.5 gives "32.50", cross 1.0845 gives "1.08",
        /// and a negative cross rate falls back to the purchase rate.
        /// </summary>
        public string CurrencyValue
        {
            get
            {
                return (CurrencyCrossRate > 0) ? CurrencyCrossRate.ToString("N2") : CurrencyPurchaseRate.ToString("N2");
            }
        }
    }

    public class CurrencyResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public CurrencyResult Result { get; set; }
    }

    public class CurrencyResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        public CurrencyInfoGeneral CurrencyInfoGeneral { get; set; }
    }
}
