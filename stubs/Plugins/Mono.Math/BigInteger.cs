// Stand-in for Mono.Math.BigInteger (Mono's big-number class from Mono.Security), with the members
// src calls, handed on to System.Numerics.BigInteger. Numbers are non-negative and their byte form
// is big-endian unsigned, as in Mono's class.
using System;

namespace Mono.Math
{
    public class BigInteger
    {
        private readonly System.Numerics.BigInteger value;

        private BigInteger(System.Numerics.BigInteger value)
        {
            this.value = value;
        }

        /// <summary>Reads the bytes as a big-endian unsigned number.</summary>
        public BigInteger(byte[] inData)
        {
            value = new System.Numerics.BigInteger(inData, isUnsigned: true, isBigEndian: true);
        }

        public static implicit operator BigInteger(int value)
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException(nameof(value));
            return new BigInteger(new System.Numerics.BigInteger(value));
        }

        /// <summary>this ^ exp mod n.</summary>
        public BigInteger ModPow(BigInteger exp, BigInteger n)
        {
            return new BigInteger(System.Numerics.BigInteger.ModPow(value, exp.value, n.value));
        }

        /// <summary>The number as big-endian unsigned bytes with no leading zero byte (one zero byte for zero).</summary>
        public byte[] GetBytes()
        {
            if (value.IsZero)
                return new byte[1];
            return value.ToByteArray(isUnsigned: true, isBigEndian: true);
        }
    }
}
