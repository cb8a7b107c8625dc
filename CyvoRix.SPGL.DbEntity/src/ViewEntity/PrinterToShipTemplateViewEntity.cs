/*
 * Serializable holder for a print-and-ship template record, carrying the same five properties and
 * JSON names as the first five in LogisticsNoViewEntity, without the current logistics number or
 * Autoadd. Explicit JsonProperty names fix the JSON casing regardless of serializer naming
 * settings.
 */
using System;
using Newtonsoft.Json;

namespace CyvoRix.SPGL.DbEntity.ViewEntity
{
    /// <summary>
    /// Lodop打印立即发货模版
    /// </summary>

    [Serializable]
    public class PrinterToShipTemplateViewEntity
    {
        /// <summary>
        /// Id 
        /// </summary>	
        [JsonProperty("Id")]
        public int Id
        {
            // A non-nullable int, so Id stays 0 when the JSON omits it.
            get;set;
        }

        /// <summary>
        /// Modifytime 
        /// </summary>	
        [JsonProperty("Modifytime")]
        public DateTime Modifytime
        {
            get;set;
        }

        /// <summary>
        /// Printers 
        /// </summary>	
        [JsonProperty("Printers")]
        public string Printers
        {
            get; set;
        }

        /// <summary>
        /// Logisticstmpid
        /// </summary>	
        [JsonProperty("Logisticstmpid")]
        public int Logisticstmpid
        {
            get; set;
        }

        /// <summary>
        /// Logisticstmpname 
        /// </summary>
        [JsonProperty("Logisticstmpname")]
        public string Logisticstmpname
        {
            get; set;
        }
    }
}
