/*
 * Validates a 10- or 12-digit number by recomputing its check digits from weighted digit sums; the
 * string overload also accepts an 'F' prefix before 10 digits.
 */
using System;

namespace FenveVik {
    public static class CheckINN {

        static readonly int[] arrMul10 = { 2, 4, 10, 3, 5, 9, 4, 6, 8 };
        static readonly int[] arrMul121 = { 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };
        static readonly int[] arrMul122 = { 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };

        /// <summary>
        /// Проверка ИНН
        /// </summary>
        public static Boolean IsINN(String value) {
            // An 11-character string passes only when it starts with 'F'. That letter is stripped
            // and the remaining 10 characters are checked. Any parse failure returns false.
            if (value.Length == 11) {
                if (value[0] != 'F') return false;
                value = value.Remove(0, 1);
            }

            if(value.Length != 10 && value.Length != 12) return false;

            try {
                return IsINN(Int64.Parse(value));
            } catch { return false; }
        }
        /// <summary>
        /// Проверка ИНН
        /// </summary>
        public static Boolean IsINN(Int64 value) {
            if (value < 1000000000 || value >= 1000000000000) return false;
            int valueLength = (int)(Math.Log10(value)) + 1;
            switch (valueLength) {
                case 10:
                case 12:
                    var str_value = value.ToString("D" + valueLength);
                    var arr = valueLength == 10 ? arrMul10 : arrMul122;
                    // Each pass multiplies the leading arr.Length digits by their weights, sums
                    // them, and reduces the sum mod 11 and then mod 10, so a sum of 21 gives 10
                    // and then 0. The result must equal the next digit. A 10-digit value takes one
                    // pass with nine weights. A 12-digit value checks the last digit with eleven
                    // weights, then the eleventh digit with ten weights; setting valueLength to 0
                    // ends the loop.
                    while (true) {
                        Int64 sum = 0;
                        for (int i = 0; i < arr.Length; i++) {
                            sum += Byte.Parse(str_value[i].ToString()) * arr[i];
                        }
                        sum %= 11;
                        sum %= 10;

                        if(sum != Byte.Parse(str_value[arr.Length].ToString())) return false;
                        if(valueLength != 12) break;

                        arr = arrMul121;
                        valueLength = 0;
                    }
                    return true;
                default: return false;
            }
        }
    }
}
