/*
 * Describes the rate feed the app reads. AAFinanceDataResponse wraps the request outcome (Url,
 * Code, Message) around AAFinanceDataResult, which holds Success, an Errors list, the
 * AAFinanceDataItem rows and a carousel timeout. Each item holds one symbol's values. Its prices
 * and rise flags are nullable, so a field the payload leaves out stays null instead of reading as
 * 0 or false.
 */
using System;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class AAFinanceData
    {
        public AAFinanceData()
        {

        }

        public AAFinanceDataItem[] DataItems { get; set; }
    }

    public class AAFinanceDataItem
    {
        public string Id { get; set; }
        public string EmtiaId { get; set; }
        public int McSiraNo { get; set; }
        public string EmtiaSembol { get; set; }
        /// <summary>
        /// DateTime properties in this item are not nullable, so a date the payload leaves out
        /// reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime GuncellemeZamani { get; set; }
        public int DegerTipi { get; set; }
        public double? SonAcilisDegeri { get; set; }
        public double? SonKapanisDegeri { get; set; }
        public double? OrtalamaDegeri { get; set; }
        public double? SonDegeri { get; set; }
        public double? SonAlisDegeri { get; set; }
        public double? SonSatisDegeri { get; set; }
        public double? SonKapanistanNetYukselis { get; set; }
        public bool? AcilistanYukseldimi { get; set; }
        public bool? KapanistanYukseldimi { get; set; }
        public bool? SonDegerdenYukseldimi { get; set; }
        public bool? OrtalamadanYukseldimi { get; set; }
        public double? EnYuksekDeger { get; set; }
        public double? EnDusukDeger { get; set; }
        public double? KapanistanYukselis { get; set; }
        public int VeriKaynagi { get; set; }
        public DateTime GelisZamani { get; set; }
        public string Sembol { get; set; }
        public string EmtiaKey { get; set; }
        public string ViopSozlesilenSembol { get; set; }
        public DateTime SozlesmeVadesi { get; set; }
        public int BeklemeZamani { get; set; }
        public DateTime ListeEkleme { get; set; }
        public int Tip { get; set; }
        /// <summary>
        /// IsNew and IsDirty are plain bools, so they read as false unless something sets them.
        /// </summary>
        public bool IsNew { get; set; }
        public bool IsDirty { get; set; }
    }

    public class AAFinanceDataResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public AAFinanceDataResult Result { get; set; }
    }

    public class AAFinanceDataResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public List<AAFinanceDataItem> AAFinanceData { get; set; }
        /// <summary>
        /// Nullable, so a response that sends no timeout can be told apart from one that sends 0.
        /// </summary>
        public int? CurrencyCarouselTimeout { get; set; }
    }
}
