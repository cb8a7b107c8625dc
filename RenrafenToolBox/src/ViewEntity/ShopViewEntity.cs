/*
 * Holds everything the shop screens show and use for one shop: its id, owner, name and remark, the
 * platform system with its name and icon, the credentials and tokens for that platform, account
 * data, order version, state and deadline, and status and error details. Every member is a plain
 * auto-property with no checks. Values are therefore stored exactly as callers set them, and any
 * member left unset keeps its type default.
 */
using System;
using Renrafen.ToolBox.Common;
using System.Drawing;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 网店视图实体
    /// </summary>
    class ShopViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 是否有到期信息
        /// </summary>
        public bool HasExpiryInfo
        {
            // False until set; nothing in this class links it to OrderDeadLine.
            get;
            set;
        }

        /// <summary>
        /// 是否是商城(0,1,2,3,10,11,20,21,100)
        /// </summary>
        public bool IsMall
        {
            // Only true or false can be stored here, whatever codes a caller maps onto it.
            get;
            set;
        }

        /// <summary>
        /// 网店编号
        /// </summary>
        public int ShopId
        {
            // Stays 0 until set.
            get;
            set;
        }

        /// <summary>
        /// 所属登录账号
        /// </summary>
        public long UserId
        {
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get;
            set;
        }

        /// <summary>
        /// 网店名称
        /// </summary>
        public string ShopName
        {
            get;
            set;
        }

        /// <summary>
        /// t-shop网店认证码
        /// </summary>
        public string AuthCode
        {
            get;
            set;
        }

        /// <summary>
        /// 帐号
        /// </summary>
        public string Acount
        {
            get;
            set;
        }

        /// <summary>
        /// AppKey
        /// </summary>
        public string AppKey
        {
            get;
            set;
        }

        /// <summary>
        /// AppSecret
        /// </summary>
        public string AppSecret
        {
            // Stored as a plain string, exactly as given; this class does not encode it.
            get;
            set;
        }

        /// <summary>
        /// 亚马逊Secret
        /// </summary>
        public string AwsSecret
        {
            get;
            set;
        }

        /// <summary>
        /// 系统ID
        /// </summary>
        public int SysId
        {
            get;
            set;
        }

        /// <summary>
        /// 系统图标
        /// </summary>
        public System.Drawing.Image SysImg
        {
            // Holds a reference to an Image object; this class does not dispose it.
            get;
            set;
        }

        /// <summary>
        /// 系统名称
        /// </summary>
        public string SysName
        {
            get;
            set;
        }

        /// <summary>
        /// 水手账号
        /// </summary>
        public string SsUserName
        {
            get;
            set;
        }

        /// <summary>
        /// 水手帐号序列号
        /// </summary>
        public string SsSequence
        {
            get;
            set;
        }

        /// <summary>
        /// 水手密码
        /// </summary>
        public string SsPwd
        {
            // Kept as given, like AppSecret.
            get;
            set;
        }

        /// <summary>
        /// 网店状态信息
        /// </summary>
        public string StateInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 错误代码
        /// </summary>
        public int ErrCode
        {
            // Stays 0 until set; this class defines no codes.
            get;
            set;
        }

        /// <summary>
        /// 订单版本
        /// </summary>
        public string OrderVer
        {
            get;
            set;
        }

        /// <summary>
        /// 订单审核匹配数量
        /// </summary>
        public int OrderVerNum
        {
            get;
            set;
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int OrderState
        {
            get;
            set;
        }

        /// <summary>
        /// 订单到期时间
        /// </summary>
        public DateTime OrderDeadLine
        {
            // DateTime.MinValue until set, the same as R2_expires_in and W2_expires_in.
            get;
            set;
        }

        public DateTime R2_expires_in
        {
            get;
            set;
        }

        public DateTime W2_expires_in
        {
            get;
            set;
        }

        public string codeToken
        {
            get;
            set;
        }

        public string code
        {
            get;
            set;
        }

        public string MobileCode
        {
            get;
            set;
        }

        public string Mobile
        {
            get;
            set;
        }
    }
}
