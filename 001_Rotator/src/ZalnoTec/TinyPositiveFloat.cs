using System;
using System.Linq;
using System.Text;

namespace ZalnoTec
{
    // 16 bit positive floating point number
    // exponent 3 bit [defined as 0..7] positive offset of 4
    // decimal part on 13 bit
    // exponent 0 means a not normalized number
    public class TinyPositiveFloat
    {
        // meaning as TinyPositiveFloat; short should be ok provided that padding aren't added by compiler [unsigned to avoid mistakes]
        public UInt16 value;

        // defines
        private const int TINYFLOAT_DECIMAL_DIGITS = 13;
        private const int TINYFLOAT_EXPONENT_DIGITS = 3;
        private const int TINYFLOAT_EXPONENT_MAX = 7;
        private const int TINYFLOAT_EXPONENT_ZERO = 4;


        // converting to float, no lib needed
        static public explicit operator float(TinyPositiveFloat tinyPositiveFloat)
        {
            // mantissa
            uint mantissa = tinyPositiveFloat.value & (uint)((1<<TINYFLOAT_DECIMAL_DIGITS)-1);

            // exponent
            uint exponent = (uint)(tinyPositiveFloat.value >> TINYFLOAT_DECIMAL_DIGITS);

            // if 0 then x/65536
            if (exponent == 0)
            {
                // Exponent 0 reads m/65536 = 2^-3·m/8192, so the subnormal range meets exponent 1
                // at 0.125 without a gap.
                return (float)mantissa / (1 << 16);
            }
            else
            {
                // A stored exponent e in 1..7 means 2^(e-4)·(1 + m/8192). Adding 123 reaches the
                // float bias, and the 13 mantissa bits move to the top of the 23-bit field.
                // Example: 0x9000 has e = 4, m = 4096 and reads 1.5.
                exponent += 127 - TINYFLOAT_EXPONENT_ZERO;
                UInt32 retVal = (exponent << 23) | (mantissa << (23-TINYFLOAT_DECIMAL_DIGITS));
                return BitConverter.ToSingle(BitConverter.GetBytes(retVal), 0);
            }
        }
        // converting to double, no lib needed
        static public explicit operator double(TinyPositiveFloat tinyPositiveFloat)
        {
            // Goes through float, whose 24-bit mantissa holds every code exactly.
            return (float)tinyPositiveFloat;
        }

        // epsilon of min double value
        static public double Epsilon()
        {
            TinyPositiveFloat tp = new TinyPositiveFloat((UInt16)0);
            TinyPositiveFloat tpe = new TinyPositiveFloat((UInt16)0);

            // 0x8000 is 1.0 and the next code is 1 + 1/8192, so this returns the step near 1,
            // about 1.22e-4.
            tp.value = (1 << (TINYFLOAT_DECIMAL_DIGITS + TINYFLOAT_EXPONENT_DIGITS - 1));
            tpe.value = (UInt16)(tp.value + 1);
            return ((double)tpe - (double)tp);
        }

        // maximum of range
        static public double Maximum()
        {
            TinyPositiveFloat tp = new TinyPositiveFloat((UInt16)0);

            // 0xFFFF reads 8·(1 + 8191/8192) = 15.9990234375.
            tp.value = ((1 << (TINYFLOAT_DECIMAL_DIGITS + TINYFLOAT_EXPONENT_DIGITS)) - 1);

            return (double)tp;
        }
        // minimum of range
        static public double Minimum()
        {
            TinyPositiveFloat tp = new TinyPositiveFloat((UInt16)0);

            // The smallest nonzero code, 1/65536.
            tp.value = 1;

            return (double)tp;
        }

        // constructor copy
        public TinyPositiveFloat(double d)
        {
            // Zero, negative and NaN input all store 0.
            if (d > 0)
            {
                // 0 000 000000000
                int exponent = TINYFLOAT_EXPONENT_ZERO;

                // scale down
                while (d >= 2f)
                {
                    // sign is positive
                    d /= 2;
                    // Input of 16 or more saturates to 0xFFFF, while 15.99 halves three times to
                    // exponent 7.
                    exponent++;
                    if (exponent > TINYFLOAT_EXPONENT_MAX)
                    {
                        // saturate
                        value = ((1 << (TINYFLOAT_DECIMAL_DIGITS + TINYFLOAT_EXPONENT_DIGITS)) - 1);
                        return;
                    }
                }

                // scale up
                while(d<1f)
                {
                    exponent--;
                    // At exponent 0 d is not doubled again, so d·8192 equals the original·65536;
                    // 0.1 stores 6553, which reads back as 0.09999.
                    if(exponent == 0)
                    {
                        // do not normalize
                        value = (UInt16)(d * (1 << TINYFLOAT_DECIMAL_DIGITS));
                        return;
                    }
                    // sign is positive
                    d *= 2;
                }

                // normalize [sign implicitly positive, as we have checked that d>=0 already]
                // we desire 13 bit shift
                d -= 1;

                // shift to most significant
                d *= (1 << (TINYFLOAT_DECIMAL_DIGITS));

                // The cast truncates the fraction, so values round down; 1.5 stores 0x9000.
                value = (UInt16)((UInt16)d | (exponent<<TINYFLOAT_DECIMAL_DIGITS));
            }
            else
            {
                value = 0;
            }
        }

        // constructor custom: use MCD and configure max left-shift automatically
        public TinyPositiveFloat(UInt32 num, UInt32 den)
        {
           // outer ensured that it is not <=0
           if (den == 0)
           {
               value = ((1 << (TINYFLOAT_DECIMAL_DIGITS + TINYFLOAT_EXPONENT_DIGITS)) - 1);
           }
           else if (num == 0)
           {
               value = 0;
           }
           else
           {
               // both num den enlarge to 31 bit max
               // increase exponent to allow future decimation
               // ok, this is a singular case
               int exponent = 0;
               // Keeps value = num/den·2^exponent: shifting num left or stripping trailing zero
               // bits from den each decrements exponent. Filling all 32 bits of num keeps the most
               // precision through the integer division. Example: 3/2 ends as 0x9000, the same
               // code 1.5 gives.
               while ((num & (1 << 31)) == 0)
               {
                   num <<= 1;
                   exponent--;
               }
               while ((den & 1) == 0)
               {
                   den >>= 1;
                   exponent--;
               }

               // decimate in order to obtain decace number
               num = num / den;

               // if decimation is 0, return a regular zero
               if(num == 0)
               {
                   value = 0;
               }
               else
               {
                   
                   // decimate until we reach under 14 bit mantissa representation
                   while ((num & ~((1u << (TINYFLOAT_DECIMAL_DIGITS + 1)) - 1)) != 0)
                   {
                       num >>= 1;
                       exponent++;
                   }

                   // enlarge up to 14 bit representation (exponent saved if there is sign left-shift conversion)
                   while ((num & (1 << (TINYFLOAT_DECIMAL_DIGITS))) == 0)
                   {
                       num <<= 1;
                       exponent--;
                   }

                   // here we should have a number represented with 14 bits

                   // exponent adjustement to include the normalization of mantissa
                   // because exponent IS a left shift factor
                   exponent += TINYFLOAT_DECIMAL_DIGITS + TINYFLOAT_EXPONENT_ZERO;

                   // overflow test
                   if(exponent>TINYFLOAT_EXPONENT_MAX)
                   {
                       // saturate
                       value = ((1 << (TINYFLOAT_DECIMAL_DIGITS + TINYFLOAT_EXPONENT_DIGITS)) - 1);
                   }
                   // minimum exponent is 1, as 0 exponent with 14 bit mantissa is an overflow
                   else if(!(exponent>0))
                   {
                       // At exponent 0 or below, num is shifted right until exponent is 1 and is
                       // stored with a zero exponent field, which reads num/65536.
                       while(!(exponent>0))
                       {
                           num >>= 1;
                           exponent++;
                       }
                       // assume num = 0 xd0xxxxxxxxxxxx
                       value = (UInt16)num;
                   }
                   else
                   {
                       // assume num = 0 xd0xxxxxxxxxxxx
                       value = (UInt16)((exponent << TINYFLOAT_DECIMAL_DIGITS) | (num & ((1 << (TINYFLOAT_DECIMAL_DIGITS)) - 1)));
                   }
               }
           }
        }

        // constructor copy from value
        public TinyPositiveFloat(UInt16 value)
        {
            // Raw bits, stored without conversion.
            this.value = value;
        }
    }

}
