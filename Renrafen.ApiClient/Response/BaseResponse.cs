/*
 * Shared response shapes. Every BaseResponse carries an error flag, code and message. ListResponse
 * adds the incremental-update pair: the server's fetch time and the records changed since the
 * request's StartTime.
 */
using System;
using System.Collections.Generic;

namespace Renrafen.ApiClient.Response
{
    /// <summary>
    /// 响应基类
    /// </summary>
    public class BaseResponse
    {
        public bool IsError { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// 基础数据更新的响应：StartTime 之后更新的数据
    /// </summary>
    /// <typeparam name="TDto">数据类型</typeparam>
    public class ListResponse<TDto> : BaseResponse
    {
        /// <summary>
        /// 服务器本次取数的时间，下次更新从此时间开始
        /// </summary>
        public DateTime LastUpdateTime { get; set; }

        public IList<TDto> DataList { get; set; }
    }
}
