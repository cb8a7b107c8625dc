/*
 * Defines two event argument types for a running execution: one carries a progress message, the
 * other reports at the end whether it succeeded, the exception if any, and a result string. Both
 * are read-only once constructed.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
	/// <summary>
	/// 执行进度改变事件参数
	/// </summary>
	public class ExcProgressChangedEventArgs : EventArgs
	{
		public ExcProgressChangedEventArgs(string progressInfo)
		{
            this.ProgressInfo = progressInfo;
		}

        /// <summary>
        /// 进度信息
        /// </summary>
        public string ProgressInfo { get; private set; }
	}

	/// <summary>
	/// 执行结束事件参数
	/// </summary>
	public class ExcFinishEventArgs : EventArgs
	{
		string excRs;
		bool isSuc;
		Exception ex;

		/// <summary>
		/// Values are stored as given; the constructor does not check that ex is null when isSuc is
		/// true, so handlers read both.
		/// </summary>
		public ExcFinishEventArgs(bool isSuc,Exception ex,string excRs)
		{
			this.isSuc = isSuc;
			this.ex = ex;
			this.excRs = excRs;
		}

		/// <summary>
		/// 是否执行成功完成
		/// </summary>
		public bool IsSuc
		{
            get { return this.isSuc; }
		}

		/// <summary>
		/// 执行结果
		/// </summary>
		public string ExcRs
		{
            get { return this.excRs; }
		}

		/// <summary>
		/// 异常对象
		/// </summary>
		public Exception Ex
		{
            get { return this.ex; }
		}
	}
}
