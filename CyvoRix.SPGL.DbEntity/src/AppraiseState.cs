/*
 * Turns appraisal data into Chinese display labels. AppraiseLevelGetter maps a star level from 1
 * to 5 to its star text. AppraiseStateGetter maps an AppraiseStateEnum value to whether the buyer,
 * the seller, both or neither has rated. Both are stateless static lookups.
 */
using System;

namespace CyvoRix.SPGL.DbEntity
{
    public class AppraiseLevelGetter
    {
        public static String GetAppraiseLevel(int level)
        {
            switch (level)
            {
                case 5:
                    return "5星";
                case 4:
                    return "4星";
                case 3:
                    return "3星";
                case 2:
                    return "2星";
                case 1:
                    return "1星";
                // Levels outside 1..5, such as 0 or 6, give an empty string rather than an error.
                default:
                    return "";
            }
        }

    }


    public class AppraiseStateGetter
    {
        /// <summary>
        /// 获得评价状态名称
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static String GetAppraiseStateByEnum(AppraiseStateEnum state)
        {
            switch (state)
            {
                case AppraiseStateEnum.RATE_UNBUYER_UNSELLER:
                    return "双方未评";
                case AppraiseStateEnum.RATE_BUYER:
                    return "买家已评";
                case AppraiseStateEnum.RATE_SELLER:
                    return "卖家已评";
                case AppraiseStateEnum.RATE_BUYER_SELLER:
                    return "双方已评";
                default:
                    return "";
            }
        }
    }
}
