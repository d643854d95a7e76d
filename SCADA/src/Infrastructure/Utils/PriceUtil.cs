/*
 * Formats a positive price with culture group separators and a ₫ sign, and returns a fixed text
 * otherwise.
 */
using System;

namespace SCADA.Infrastructure.Utils
{
    public static class PriceUtil
    {
        public static String toStringPriceVND(this int price)
        {
            if (price <= 0) return "Giá liên hệ";
            return price.ToString("#,##0") + "₫";
        }
    }
}
