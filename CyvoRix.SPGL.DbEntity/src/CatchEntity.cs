/*
 * Plain data holder for one captured goods listing: its name, description text, description and
 * main image addresses, a price, sku property names with their values, pictures per property and a
 * list of CatchSku rows. All members are auto-properties with no checks, so the collections stay
 * null until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace CyvoRix.SPGL.DbEntity
{
    public class CatchEntity
    {
        public String goodsName
        {
            get;
            set;
        }

        public String goodsContent
        {
            get;
            set;
        }

        public IList<String> goodsContentImgList
        {
            get;
            set;
        }

        /// <summary>
        /// 商品图片地址
        /// </summary>
        public IList<String> imgList
        {
            get;
            set;
        }

        public Decimal price
        {
            get;
            set;
        }

        /// <summary>
        /// 商品属性
        /// </summary>
        public Dictionary<String,List<String>> SkuPropertyDic
        {
            get;
            set;
        }

        /// <summary>
        /// 不同属性对应的图片
        /// </summary>
        public Dictionary<String,String> PropertyPicDic
        {
            get;
            set;
        }

        public IList<CatchSku> skuList 
        {
            get;
            set;
        }
    }
}
