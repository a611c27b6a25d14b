/*
 * Gives the byte sizes of primitive types, both as named constants and as Length overloads that
 * the compiler picks by argument type, so Length(someUint) returns 4; the argument's value is
 * never read.
 */
using System;

namespace LorbeRio.Common.Lib.Misc
{
    public class Constants
    {
        #region Public Constants
        public const ushort LengthByte = 1;
        public const ushort LengthChar = 1;
        public const ushort LengthUInt16 = 2;
        public const ushort LengthInt16 = 2;
        public const ushort LengthUInt32 = 4;
        public const ushort LengthInt32 = 4;
        public const ushort LengthFloat = 4;
        public const ushort LengthDouble = 8;

        public static ushort Length(Byte b) { return (1); }
        public static ushort Length(char b) { return (1); }
        public static ushort Length(ushort b) { return (2); }
        public static ushort Length(short b) { return (2); }
        public static ushort Length(uint b) { return (4); }
        public static ushort Length(int b) { return (4); }
        public static ushort Length(float b) { return (4); }
        public static ushort Length(double b) { return (8); }

        #endregion Public Constants
    }
}
