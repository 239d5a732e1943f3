/*
 * Wraps a 16-bit word, orders instances by value and prints the word as a padded bit pattern.
 */
using System;

namespace ZallaLor.PLC.Data {
    public class PlcWord : IComparable
    {
        ushort _value;
        public ushort Value {
            get {
                return _value;
            }
            set {
                _value = value;
            }
        }

        /// <summary>
        /// Null sorts before this word and any non-PlcWord object counts as greater; otherwise the
        /// values decide. For example, 3 against 7 gives -1.
        /// </summary>
        public int CompareTo(object obj) {
            if (obj == null) {
                return 1;
            }
            else if (obj is PlcWord) {
                if (_value == ((PlcWord)obj).Value)
                    return 0;
                else {
                    if (_value > ((PlcWord)obj).Value)
                        return 1;
                    else return -1;
                }
            }
            else {
                return -1;
            }
        }

        public override string ToString() {
            // Binary, padded to 16 digits: Value 5 gives 0000000000000101.
            return Convert.ToString(Value, 2).PadLeft(16, '0');
        }
    }
}
