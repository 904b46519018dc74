/*
 * Wraps one byte as eight boolean flags, with bit 0 the least significant. Instance methods change
 * the stored byte, while the static helpers work on a caller's byte passed by value or by ref.
 * Equality compares the stored byte.
 */
using System;
using System.Runtime.CompilerServices;
namespace RENRITIA.DrawLib.GraphControls
{
	public class TBitArray
	{
		private byte m_ByteValue;
		public TBitArray(byte value)
		{
			this.m_ByteValue = value;
		}
		public byte Count()
		{
			return 8;
		}
		public byte ByteValue
		{
			get
			{
				return this.m_ByteValue;
			}
			set
			{
				this.m_ByteValue = value;
			}
		}
		public void SetValue(byte BitIndex, bool bTrue)
		{
			byte newValue = 0;
			if (bTrue)
			{
				// Bit i uses the mask 2^i; only indices 0 to 7 map to a bit of the byte.
				newValue = (byte)System.Math.Pow(2.0, BitIndex);
				this.m_ByteValue |= newValue;
				return;
			}
			// 255 minus the mask gives its complement. For example, index 3 gives 255 - 8 = 247
			// (11110111), so the AND clears just bit 3.
			newValue = (byte)(byte.MaxValue - System.Math.Pow(2.0, BitIndex));
			this.m_ByteValue &= newValue;
		}
		public bool GetValue(byte BitIndex)
		{
			// For example, byte 5 (00000101) with index 2 gives mask 4, and 5 & 4 = 4, so the
			// result is true.
			return (this.m_ByteValue & (byte)System.Math.Pow(2.0, BitIndex)) != 0;
		}
		public bool this[byte BitIndex]
		{
			get
			{
				return this.GetValue(BitIndex);
			}
			set
			{
				this.SetValue(BitIndex, value);
			}
		}
		public static void SetBitValue(ref byte BitValue, bool bTrue, byte BitIndex)
		{
			byte newValue = 0;
			if (bTrue)
			{
				newValue = (byte)System.Math.Pow(2.0, BitIndex);
				BitValue |= newValue;
				return;
			}
			newValue = (byte)(byte.MaxValue - System.Math.Pow(2.0, BitIndex));
			BitValue &= newValue;
		}
		public static bool GetBitValue(byte bValue, byte BitIndex)
		{
			bool bTrue = false;
			if ((bValue & (byte)System.Math.Pow(2.0, BitIndex)) != 0)
			{
				bTrue = true;
			}
			else
			{
				bTrue = false;
			}
			return bTrue;
		}
		public bool Equals(TBitArray oBitArray)
		{
			return this.m_ByteValue == oBitArray.m_ByteValue;
		}
		public override bool Equals(object obj)
		{
			return this.m_ByteValue == ((TBitArray)obj).m_ByteValue;
		}
		public static bool operator ==(TBitArray Left, TBitArray Right)
		{
			// Left must be non-null, since the comparison calls a method on it.
			return Left.Equals(Right);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public static bool operator !=(TBitArray Left, TBitArray Right)
		{
			return !Left.Equals(Right);
		}
		public void CopyFrom(TBitArray oSour)
		{
			this.m_ByteValue = oSour.m_ByteValue;
		}
	}
}
