/*
 * Wraps one row of the pdd_sort table: each typed property is a thin view over a single
 * EntityCustom, writing the value under its column key and reading it back through DataConvert.
 * Unlike some other entities here, it has no list helpers.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Pdd_sort
    /// </summary>
    public class Pdd_sort : BaseEntity
    {
        /// <summary>
        /// The single store of all column values, made in the constructor; every property below
        /// goes through it.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pdd_sort()
        {
            entityCus = new EntityCustom("pdd_sort");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// Parentid and Parentkey are kept under separate keys, parentid and parentkey, so setting
        /// one leaves the other unchanged.
        /// </summary>
        public int Parentid
        {
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
        }

        public int Sortkey
        {
            get { return DataConvert.ToInt(entityCus["sortkey"]); }
            set { entityCus["sortkey"] = value; }
        }

        public string Sortname
        {
            get { return DataConvert.ToString(entityCus["sortname"]); }
            set { entityCus["sortname"] = value; }
        }

        public int Level
        {
            get { return DataConvert.ToInt(entityCus["level"]); }
            set { entityCus["level"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// Del, like HasClothesFabric, is stored as an int; no values are checked here, so any int
        /// is accepted and stored.
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        public int HasClothesFabric
        {
            get { return DataConvert.ToInt(entityCus["hasClothesFabric"]); }
            set { entityCus["hasClothesFabric"] = value; }
        }

        public int Parentkey
        {
            get { return DataConvert.ToInt(entityCus["parentkey"]); }
            set { entityCus["parentkey"] = value; }
        }
        #endregion
    }
}
