/*
 * Plain holder for one sku row: its specs text, a count and a price, with no checks.
 */
using System;

namespace CyvoRix.SPGL.DbEntity
{
    public class CatchSku
    {
        public String specs
        {
            get;
            set;
        }

        public int num
        {
            get;
            set;
        }

        public Decimal price
        {
            get;
            set;
        }
    }
}
