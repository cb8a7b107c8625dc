/*
 * Carries one tool's data for the views: code, name, picture, badge and platform images, and its
 * product record. ViewToolView reads Name, Img, SysImgs and ToolInfo from it and passes Code and
 * Name to its presenter. All members are plain auto-properties with no checks, so any of them can
 * be null.
 */
using System.Collections.Generic;
using System.Drawing;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 工具视图实体
    /// </summary>
    class ToolViewEntity : ViewEntityBase
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public Image Img { get; set; }

        /// <summary>
        /// 推荐、新发布、升级等标识图片
        /// </summary>
        public IList<Image> InfoImgs { get; set; }

        /// <summary>
        /// 适用平台的图片
        /// </summary>
        public IList<Image> SysImgs { get; set; }

        public Tool_productsInfo ToolInfo { get; set; }
    }
}
