/*
 * Packs boolean flags into one int that callers test, set and clear by bit mask; as a serializable
 * struct it is copied by value, so changing a copy leaves the original alone.
 */
namespace Prisavel.Web
{
    using System;

    [Serializable]
    internal struct SimpleBitVector32
    {
        int data;

        internal SimpleBitVector32(int data)
        {
            this.data = data;
        }

        internal int IntegerValue
        {
            get { return data; }
            set { data = value; }
        }



        internal bool this[int bit]
        {
            // True only when every bit in the mask is set: for data 4 and mask 6, 4 & 6 is 4, not
            // 6, so the result is false.
            get { return (data & bit) == bit; }
            set
            {
                int v = data;
                if (value)
                {
                    data = v | bit;
                }
                else
                {
                    data = v & ~bit;
                }
            }
        }

        internal void Set(int bit)
        {
            data |= bit;
        }

        internal void Clear(int bit)
        {
            data &= ~bit;
        }
    }

}
