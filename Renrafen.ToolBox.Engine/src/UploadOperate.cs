/*
 * Defines the upload kind of operation. An UploadOperate belongs to an UploadStep, passes its full
 * configuration to BaseOperate, and adds a per-run key plus upload-specific answers for
 * OpeTypeName, GetKeyInSelected and IsSimpleOperate. Its constructor is internal, so code outside
 * the assembly gets one through UploadStep.AddOperateToStep, which also adds it to the step's
 * operation list.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    public class UploadOperate : BaseOperate
    {
        /// <summary>
        /// Every argument goes to BaseOperate unchanged, but in a different order from this
        /// parameter list: uploadDataType moves before pos, goToOtherStep and fixExist move after
        /// suffix, and keyInSelected moves after replaceEventMethod. A parameter added or moved
        /// here must be placed by name in the base call as well.
        /// </summary>
        internal UploadOperate(UploadStep step,//操作集合中包含该操作的步骤
                                int id,//父操作ID
                                string name,//内容别名
                                string cssSelection,//上传内容对应的CSS选择器
                                OperateTypeEnum operateType,//操作类型
                                string frame,//上传的frame
                                bool manualChangeOpeState,//手动修改操作状态
                                int operateContentId,//操作结果使用的操作内容ID
                                string defaultValue,//给操作结果的默认值
                                bool goToOtherStep,//步骤末尾跳转到其他步骤
                                int uploadDataType,//上传数据的类型
                                bool fixExist, //修正已存在内容
                                bool keyInSelected,//以操作中元素自身为关键词
                                int pos, //操作元素的位置
                                string property,//操作元素的属性
                                string prefix,//内容操作的前缀
                                string suffix,//内容操作的后缀
                                DesElementPosEnum desPos,//属性值与操作元素的关系
                                int finishFollowBrother,//直到接下来N个兄弟元素完成
                                bool gatherFromParent,//采集会自动查找父元素中是否有预设属性
                                int parentLevels,//查找父元素的层数
                                bool waitToExcOther, //等待操作结束以引发其他操作
                                int customPos,//自定义位置
                                string customErrInfo,//自定义错误信息，用于后台的异常处理
                                bool needReplacePro,//替换属性
                                string replaceProName,//替换的属性名
                                string replaceProText,//要替换的属性值
                                bool needReplaceEvent, //替换事件
                                string replaceEventName, //被替换事件名
                                string replaceEventMethod, //替换的事件方法
                                int keyType,// 0： 自动，1： 自定义
                                string keyCustom,// 自定义关键字
                                int inOneTrWithOpe,//0: 不在一个Tr里面， 1： 在同一个tr，2：在接下去的tr里面
                                int maxCount,//最大采集个数，默认：0  有可能有bug，大于1时会导致一个元素多次操作
                                bool gatherAccordingIndex,//按索引采集数据，
                                bool isExcRs,//是否作为判断是否执行操作的判断步骤
                                string judgeCondition,//判断条件
                                bool isFinishWhenErr, //当判断结果为假时完成
                                bool isFinishWhenSuc,//当判断结果为真时完成
                                bool gatherWithRegular,//使用正则使用正则表达式
                                int groupIndex):
                            base(step, id,name,cssSelection,operateType,frame,
                                manualChangeOpeState,operateContentId,defaultValue, 
                                uploadDataType,pos,property,prefix,suffix,goToOtherStep,
                                fixExist,desPos,finishFollowBrother,gatherFromParent,parentLevels,
                                waitToExcOther,customPos,customErrInfo,needReplacePro,replaceProName,
                                replaceProText,needReplaceEvent,replaceEventName,replaceEventMethod,
                                keyInSelected,keyType,keyCustom,inOneTrWithOpe,maxCount,gatherAccordingIndex,
                                isExcRs,judgeCondition, isFinishWhenErr, isFinishWhenSuc,
                                gatherWithRegular,groupIndex)
        {
        }       

        /// <summary>
        /// Key used in automatic keyword mode. It stays null until the two-argument Initial runs,
        /// because the inherited Initial(wb) cannot reach this private field.
        /// </summary>
        private string uploadDataKey;
        /// <summary>
        /// The key is stored before the shared initialisation runs, so it is in place once that
        /// returns and any later GetKeyInSelected call reads it.
        /// </summary>
        public void Initial(MyWebBrowser wb,string uploadDataKey)
        {
            this.uploadDataKey = uploadDataKey;
            Initial(wb);
        }

        public override string OpeTypeName { get { return "上传"; } }

        /// <summary>
        /// Returns null unless KeyInSelected is set. KeyType 0 gives the key stored by Initial,
        /// which may itself be null. Any other KeyType gives KeyCustom when it has at least one
        /// character, and null otherwise; for example KeyType 1 with KeyCustom "" returns null.
        /// </summary>
        public override string GetKeyInSelected()
        {
            if (KeyInSelected)
            {
                if (KeyType == 0)//自动 
                {
                    return uploadDataKey;
                }
                else//自定义
                {
                    if (KeyCustom != null && KeyCustom.Length > 0)
                    {
                        return KeyCustom;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// False for three kinds of operation: sorting (SelectSort), uploading content whose
        /// OperateContent is a product property, and gathering with DataType 1. Everything else
        /// counts as simple, including UploadData with no OperateContent.
        /// </summary>
        public override bool IsSimpleOperate
        {
            get
            {
                if (this.OperateType == OperateTypeEnum.SelectSort) return false;//排序操作
                if ((this.OperateType == OperateTypeEnum.UploadData && this.OperateContent != null &&
                    this.OperateContent.IsPrdProperty)
                    || (this.OperateType == OperateTypeEnum.GatherData && this.DataType == 1)) return false;//采集链接
                return true;
            }
        }
    }
}
