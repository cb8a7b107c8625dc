/*
 * Maps the amazon_browseNode table with no typed properties: the constructor makes one
 * EntityCustom named for the table, and the override returns that same object.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Amazon_browseNode
    /// </summary>
    public class Amazon_browseNode : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Amazon_browseNode()
        {
            entityCus = new EntityCustom("amazon_browseNode");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
