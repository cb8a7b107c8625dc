/*
 * Maps content types to data-operate objects held in one static dictionary shared by every factory
 * instance. Entries come from SetDataOperate, which overwrites any existing mapping, or are
 * created lazily by GetDataOperate on first request. It creates a LoginOperate for UploadLogin and
 * LoginApi and an ApiOperate for Api.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Tool.Engine.DataOperate 
{
    public class DataOperateFactory : BaseDataOperateFactory
    {
        private static Dictionary<ContentTypeEnum, BaseDataOperate> dataOpeDic = new Dictionary<ContentTypeEnum, BaseDataOperate>();

        public static bool HasOperater(ContentTypeEnum contentType)
        {
            return dataOpeDic.ContainsKey(contentType);
        }

        public static void SetDataOperate(ContentTypeEnum contentType, BaseDataOperate dataOperate)
        {
            // A null operate is ignored, so a mapping cannot be removed this way.
            if (dataOperate != null)
            {
                dataOpeDic[contentType] = dataOperate;
            }
        }

        public static BaseDataOperate GetDataOperate(ContentTypeEnum contentType)
        {
            if (dataOpeDic.ContainsKey(contentType))
            {
                return dataOpeDic[contentType];
            }

            BaseDataOperate dataOpt = null;
            // Each login type caches its own LoginOperate instance. A type with no mapping and no
            // built-in case returns null and is not cached.
            if (contentType == ContentTypeEnum.UploadLogin || contentType == ContentTypeEnum.LoginApi)
            {
                dataOpt = new LoginOperate();
                dataOpeDic[contentType] = dataOpt;
                return dataOpeDic[contentType];
            }
            else if (contentType == ContentTypeEnum.Api)
            {
                dataOpt = new ApiOperate();
                dataOpeDic[contentType] = dataOpt;
                return dataOpeDic[contentType];
            }
            return null;
        }

        public override BaseDataOperate GetBaseDataOperate(ContentTypeEnum contentType)
        {
            return GetDataOperate(contentType);
        }
    }
}
