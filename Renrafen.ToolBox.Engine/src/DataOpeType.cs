/*
 * Holds one read-only operation description built from raw values. The content-type code is
 * converted through ContentTypeGetter, the operate type is mapped to Download or Upload, and id,
 * name, code and value are exposed as given.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    public class DataOpeType
    {
        private ContentTypeEnum contentType;
        private string name;
        private string code;
        private int value;
        private int id;

        public DataOpeType(int id,int contentType, string name, string code, int value, int operateType)
        {
            this.id = id;
            this.name = name;
            this.code = code;
            this.value = value;
            this.contentType = ContentTypeGetter.GetContentType(contentType);
            // Only 0 maps to Download; every other value, such as 1 or -1, maps to Upload.
            if (operateType == 0)
            {
                this.OpeType = OpeTypeEnum.Download;
            }
            else
            {
                this.OpeType = OpeTypeEnum.Upload;
            }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        public OpeTypeEnum OpeType { get; private set; }

        /// <summary>
        /// SYS_OPERATE的id
        /// </summary>
        public int ID
        {
            get { return this.id; }
        }

        /// <summary>
        /// 与xml中搜索模板的value属性对应
        /// </summary>
        public int Value
        {
            get { return value; }
        }

        /// <summary>
        /// 该方法上传__的标示，在splitTag.xml中对应
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// refUpload中找方法关键字
        /// </summary>
        public string Code
        {
            get { return code; }
        }

        public ContentTypeEnum ContentType
        {
            get { return contentType; }
        }
    }
}
