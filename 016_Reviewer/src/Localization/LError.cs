using System;

namespace Reviewer.Localization 
{
    /// <summary>
    /// This class provides programmatically typesafe error codes.
    /// </summary>
    public class LErrorCode
    {       
        /// <summary>
        /// Hashcode for class.
        /// </summary>
        public override int GetHashCode ()
        {
            // Matches Equals: equal codes give equal hashes.
            return (int)_code;
        }

        /// <summary>
        /// Default equals behaves weird.
        /// </summary>
        public override bool Equals(object o)
        {
            // Uses the overloaded == on codes. A null argument fails the "is" test, so
            // Equals(null) is false.
            if (o is LErrorCode && ((LErrorCode)o)==this) 
                return true;
       
            return false;
        }

        /// <summary>
        /// Operator !=
        /// </summary>
        public static bool operator !=(LErrorCode t1, LErrorCode t2)
        {
            if ((object)t1 == null || (object)t2 == null)
                return !ReferenceEquals(t1, t2);
            if (t1.Code != t2.Code)
                return true;

            return false;
        }

        /// <summary>
        /// Operator ==
        /// </summary>
        public static bool operator ==(LErrorCode c1, LErrorCode c2)
        {
            if ((object)c1 == null || (object)c2 == null)
                return ReferenceEquals(c1, c2);
            if (c1.Code == c2.Code)
                return true;

            return false;
        }

        /// <summary>
        /// Code from meta-constant
        /// </summary>
        public uint Code
        { 
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// An LErrorCode is a container for
        /// a server metaconstant code.
        /// </summary>
        /// <param name="code">a codes.* item</param>
        public LErrorCode ( uint code )
        {
            _code = code;
        }


        /// <summary>
        /// Cast from a numeric.
        /// </summary>
        /// <param name="c">Numeric error code.</param>
        /// <returns>The corresponding LErrorCode.</returns>
        public static implicit operator LErrorCode (uint c)
        {
            return new LErrorCode(c);
        }
       
        /// <summary>
        /// Cast to numeric.
        /// </summary>
        /// <param name="c">The LErrorCode to convert.</param>
        /// <returns>The numeric equivalent.</returns>
        public static implicit operator uint(LErrorCode c)
        {
            return c.Code;
        }

        /// <summary>
        /// Convert to string.
        /// </summary>
        public override string ToString()
        {
            return _code.ToString();
        }

        /// <summary>
        /// Get the metaconstant code.
        /// </summary>
        uint _code;
    }

    /// <summary>
    /// Defines error codes allowed in LErrorCode instances.
    /// </summary>
    public class LErrorCodes 
    {
        // Elesys and Duet
        public const uint LError100 = 100;
        public const uint ElesysCouldNotConnect = 101;
        public const uint ElesysLowInk = 102;
        public const uint ElesysNoInk = 103;
        public const uint ElesysCartridgeMissing = 104;
        public const uint ElesysCartridgeBad = 105;
        public const uint ElesysCartridgeDoorOpen = 106;
        public const uint ElesysDiscDoorOpen = 107;
        public const uint ElesysNoDisc = 108;
        public const uint ElesysInvalidDisc = 109;

        // STCD
        public const uint STCDNotInstalled = 110;
        public const uint STCDExpired = 111;
        public const uint STCDComError = 112;
        public const uint LabelDesignNotFound = 113;
        public const uint LabelAlreadyExists = 114;
        public const uint NoCMoveRsp = 115;
        public const uint MoveDestiniationUnknown = 116;
        public const uint MoveUnableToProcess = 117;
        public const uint MoveOutOfResources = 118;
        public const uint STCDRunning = 119;
        public const uint STCDBusy = 120;
    }
}
