/*
 * Represents one gather condition: an operator, the kind of data it compares, and a value set by
 * the caller, used to test whether a gathered string passes. Instances come from the six-argument
 * constructor, which maps stored integers through ContentTypeGetter, CompareTypeGetter and
 * CompareDataTypeGetter, or from Clone. Only ConditionValue can change afterwards.
 * IfAccordWithCondition trims the input, lets unconditioned or empty cases pass, then dispatches
 * by CompareDataType to a numeric, date or string comparison.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
	public class GatherCondition
	{
		/// <summary>
		/// Used by Clone, which then sets the private setters itself.
		/// </summary>
		public GatherCondition()
		{
			
		}
		/// <summary>
		/// Ids with no matching enum member fall back inside the getters: content type to None,
		/// operator to None (every value passes), data type to String.
		/// </summary>
		public GatherCondition(int contentType, string conditionCode, string conditionName, int compareType,int compareDataType, string enumcode)
		{
			this.ContentType = ContentTypeGetter.GetContentType(contentType);
			this.ConditionCode = conditionCode;
			this.ConditionName = conditionName;
			this.CompareType = CompareTypeGetter.GetCompareType(compareType);
			this.CompareDataType = CompareDataTypeGetter.GetCompareDataType(compareDataType);
			this.EnumCode = enumcode;
		}

        /// <summary>
        /// 枚举代码
        /// </summary>
        public string EnumCode { get; private set; }

        /// <summary>
		/// 内容类型
		/// </summary>
        public ContentTypeEnum ContentType { get; private set; }

        /// <summary>
        /// 当前采集条件的值的类型
        /// </summary>
        public CompareDataTypeEnum CompareDataType { get; private set; }

        /// <summary>
        /// 采集条件编码
        /// </summary>
        public string ConditionCode { get; private set; }

        /// <summary>
        /// 采集条件名称
        /// </summary>
        public string ConditionName { get; private set; }

        /// <summary>
        /// 比较运算符
        /// </summary>
        public CompareTypeEnum CompareType { get; private set; }

		/// <summary>
		/// 比较值
		/// </summary>
		public string ConditionValue { get; set; }

		/// <summary>
		/// 判断值是否符合采集条件
		/// </summary>
		/// <param name="gatherValue">被侧值</param>
		/// <returns></returns>
		private bool IfAccordWithConditionOfString(string gatherValue)
		{
			// Starts as passing, and each operator case can only turn it to false; operators with
			// no case here, such as None, leave it true.
			bool isAccord=true;
			switch (CompareType)
			{
				case CompareTypeEnum.Contain://包含指定值

					// IndexOf(string), StartsWith, EndsWith and CompareTo all compare using the
					// current culture, so these results can depend on the thread's culture.
					if (gatherValue.IndexOf(ConditionValue) < 0)
					{
						isAccord = false;
					}
					break;
				case CompareTypeEnum.EndWith://以指定值结尾

					if (!gatherValue.EndsWith(ConditionValue))
					{
						isAccord = false;
					}
					break;
				case CompareTypeEnum.Equal://等于

					// Equality here is exact and case-sensitive, unlike the culture-based checks
					// around it.
					if (gatherValue != ConditionValue)
					{
						isAccord = false;
					}
					break;

				case CompareTypeEnum.NotContain://不包含指定值

					if (gatherValue.IndexOf(ConditionValue) >= 0)
					{
						isAccord = false;
					}
					break;
				case CompareTypeEnum.StartWith://以指定值开头

					if (!gatherValue.StartsWith(ConditionValue))
					{
						isAccord = false;
					}
					break;


				case CompareTypeEnum.MoreThan://大于

					// Ordering here is text order, not numeric: "10".CompareTo("9") is negative,
					// so "10" is not MoreThan "9" when the data type is String.
					if (gatherValue.CompareTo(ConditionValue) <= 0)
					{
						isAccord = false;
					}
					break;
				case CompareTypeEnum.MoreEqualThan://大于等于

					if (gatherValue.CompareTo(ConditionValue) < 0)
					{
						isAccord = false;
					}
					break;
				case CompareTypeEnum.LessThan://小于

					if (gatherValue.CompareTo(ConditionValue) >= 0)
					{
						isAccord = false;
					}
					break;
				case CompareTypeEnum.LessEqualThan://小于等于

					if (gatherValue.CompareTo(ConditionValue) > 0)
					{
						isAccord = false;
					}
					break;
			}
			return isAccord;
		}

		/// <summary>
		/// 判断值是否符合采集条件
		/// </summary>
		/// <param name="gatherValue">被侧值</param>
		/// <returns></returns>
        private bool IfAccordWithConditionOfDate(string gatherValue)
        {
			bool isAccord = true;

            DateTime gatherValueDate, cnValueDate;
            // Both sides are cut to their date part, so two times on the same day compare as equal
            // and LessThan needs an earlier day.
            gatherValueDate = Renrafen.CommonUtil.DataConvert.ToDateTime(gatherValue).Date;
            cnValueDate = Renrafen.CommonUtil.DataConvert.ToDateTime(this.ConditionValue).Date;

            switch (CompareType)
            {
                // Passes if reached; IfAccordWithCondition already returns before dispatching when
                // the operator is None.
                case CompareTypeEnum.None:
                    break;
                case CompareTypeEnum.LessThan:
                    if (gatherValueDate >= cnValueDate)
                    {
                        isAccord = false;
                    }
                    break;
                case CompareTypeEnum.LessEqualThan:
                    if (gatherValueDate > cnValueDate)
                    {
                        isAccord = false;
                    }
                    break;
                case CompareTypeEnum.MoreThan:
                    if (gatherValueDate <= cnValueDate)
                    {
                        isAccord = false;
                    }
                    break;
                case CompareTypeEnum.MoreEqualThan:
                    if (gatherValueDate < cnValueDate)
                    {
                        isAccord = false;
                    }
                    break;
                case CompareTypeEnum.Equal:
                    if (gatherValueDate.Date != cnValueDate.Date)
                    {
                        isAccord = false;
                    }
                    break;
                default:
                    // Contain, NotContain, StartWith and EndWith have no date meaning and land
                    // here.
                    throw new Exception("日期时间类型的数据不支持比较元素符:" + CompareTypeGetter.GetCompareType(this.CompareType));
            }
			return isAccord;
        }

        /// <summary>
        /// 判断值是否符合采集条件
        /// </summary>
        /// <param name="gatherValue">被侧值</param>
        /// <returns></returns>
        private bool IfAccordWithConditionOfNumeric(string gatherValue)
        {
			bool isAccord = true;

            decimal gatherValueNum, cnValueDate;
            // Both sides are parsed as decimal, so "10" MoreThan "9" is true here, unlike in the
            // string comparison.
            gatherValueNum = Renrafen.CommonUtil.DataConvert.ToDecimal(gatherValue);
            cnValueDate =Renrafen.CommonUtil.DataConvert.ToDecimal(this.ConditionValue);

            switch (CompareType)
            {
                case CompareTypeEnum.None:
                    break;
                case CompareTypeEnum.LessThan:
                    if (gatherValueNum >= cnValueDate)
                    {
                        isAccord = false;
                    }
                    break;
                case CompareTypeEnum.LessEqualThan:
                    if (gatherValueNum > cnValueDate)
                    {
                        isAccord = false;
                    }
                    break;
                case CompareTypeEnum.MoreThan:
                    if (gatherValueNum <= cnValueDate)
                    {
                        isAccord = false;
                    }
                    break;
                case CompareTypeEnum.MoreEqualThan:
                    if (gatherValueNum < cnValueDate)
                    {
                        isAccord = false;
                    }
                    break;
                case CompareTypeEnum.Equal:
                    if (gatherValueNum != cnValueDate)
                    {
                        isAccord = false;
                    }
                    break;
                default:
                    // Text operators such as Contain reach this throw for numeric data.
                    throw new Exception("数值类型的数据不支持比较元素符:" + CompareTypeGetter.GetCompareType(this.CompareType));
            }
			return isAccord;
        }

		/// <summary>
		/// 判断值是否符合采集条件
		/// </summary>
		/// <param name="gatherValue">被侧值</param>
		/// <returns></returns>
		public bool IfAccordWithCondition(string gatherValue)
		{
			bool isAccord = true;
            // Null input stays null and then passes at the empty check below.
            if (gatherValue != null)
            {
                gatherValue = gatherValue.Trim();
            }

			//无条件
			if (CompareType== CompareTypeEnum.None)
			{
				// None means no condition, so every value passes.
				return isAccord;
			}

            //被测值和比较值不能为空
            if (string.IsNullOrEmpty(gatherValue) || string.IsNullOrEmpty(ConditionValue))
            {
                // An empty gathered value or an unset ConditionValue also passes, so a condition
                // without a value never filters anything out. Trimming has already happened, so
                // input made only of whitespace counts as empty.
                return isAccord;
            }

			//比较类型为数字
            if (this.CompareDataType == CompareDataTypeEnum.Numeric)
			{
                // Numeric and DateTime get typed comparisons; String, File and any other data type
                // fall through to the text comparison.
                return IfAccordWithConditionOfNumeric(gatherValue);
			}
                //比较类型为日期和时间
            else if (this.CompareDataType == CompareDataTypeEnum.DateTime)
			{
                return IfAccordWithConditionOfDate(gatherValue);
			}
            else
            {
                //比较类型为字符串
                return IfAccordWithConditionOfString(gatherValue);
            }
		}

		/// <summary>
		/// 克隆一个采集条件
		/// </summary>
		/// <returns></returns>
		public GatherCondition Clone()
		{
			// Copies every property including ConditionValue; GatherConditionGetter hands out
			// clones so callers can set values without changing its cache.
			GatherCondition gc = new GatherCondition();
			gc.CompareType = this.CompareType;
			gc.ConditionCode = this.ConditionCode;
			gc.ConditionName = this.ConditionName;
			gc.ConditionValue = this.ConditionValue;
			gc.ContentType = this.ContentType;
			gc.CompareDataType = this.CompareDataType;
			gc.EnumCode = this.EnumCode;
			return gc;
		}
	}
}
