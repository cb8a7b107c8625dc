/*
 * Serializable data holder for one electronic waybill setting, pairing a logistics template id and
 * name with printer text, the current logistics number and an Autoadd int, with no logic of its
 * own. Each JsonProperty name equals its property name, so Json.NET keeps that exact casing even
 * when a naming strategy is configured.
 */
using System;
using Newtonsoft.Json;

namespace CyvoRix.SPGL.DbEntity.ViewEntity
{
    /// <summary>
    /// 物流电子面单信息实体类 
    /// </summary>

    [Serializable]
    public class LogisticsNoViewEntity
    {
        /// <summary>
        /// Id 
        /// </summary>	
        [JsonProperty("Id")]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Modifytime 
        /// </summary>	
        [JsonProperty("Modifytime")]
        public DateTime Modifytime
        {
            // Modifytime is a non-nullable DateTime, so it stays DateTime.MinValue when JSON omits
            // it.
            get;
            set;
        }

        /// <summary>
        /// Printers 
        /// </summary>	
        [JsonProperty("Printers")]
        public string Printers
        {
            get;
            set;
        }

        /// <summary>
        /// Logisticstmpid
        /// </summary>	
        [JsonProperty("Logisticstmpid")]
        public int Logisticstmpid
        {
            get;
            set;
        }

        /// <summary>
        /// Logisticstmpname 
        /// </summary>
        [JsonProperty("Logisticstmpname")]
        public string Logisticstmpname
        {
            get;
            set;
        }


        /// <summary>
        /// Curlogisticsno 
        /// </summary>
        [JsonProperty("Curlogisticsno")]
        public string Curlogisticsno
        {
            // Kept as a string, so leading zeros in the logistics number survive.
            get;
            set;
        }
        /// <summary>
        /// Autoadd
        /// </summary>
        [JsonProperty("Autoadd")]
        public int Autoadd
        {
            get;
            set;
        }
    }

}
