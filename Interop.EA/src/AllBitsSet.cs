/*
 * Returns, for each primitive numeric type, a value with every bit set, made by writing through a
 * pointer to a local. Unsigned types give their maximum value and signed types give -1. The
 * floating types reinterpret an integer -1, so they give a NaN.
 */
using System.Runtime.CompilerServices;

internal class AllBitsSet {
   /// <summary>
   /// AggressiveInlining asks the JIT to inline each helper at its call sites.
   /// </summary>
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static byte ForByte()
   {
     unsafe
     {
       byte MAX_BYTE = 0;
       *&MAX_BYTE = 0xff;
       return MAX_BYTE;
     }
   }
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static sbyte ForSByte()
   {
     unsafe
     {
       sbyte ALL_BITS_INT8 = 0;
       *&ALL_BITS_INT8 = -1;
       return ALL_BITS_INT8;
     }
   }
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static ushort ForUInt16()
   {
     unsafe
     {
       ushort MAX_UINT16 = 0;
       *&MAX_UINT16 = 0xffff;
       return MAX_UINT16;
     }
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static short ForInt16()
   {
     unsafe
     {
       short ALL_BITS_INT16 = 0;
       *&ALL_BITS_INT16 = -1;
       return ALL_BITS_INT16;
     }
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static uint ForUInt32()
   {
     unsafe
     {
       uint MAX_UINT32 = 0;
       *&MAX_UINT32 = uint.MaxValue;
       return MAX_UINT32;
     }
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static int ForInt32()
   {
     unsafe
     {
       int ALL_BITS_INT32 = 0;
       *&ALL_BITS_INT32 = -1;
       return ALL_BITS_INT32;
     }
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static ulong ForUInt64()
   {
     unsafe
     {
       ulong MAX_UINT64 = 0;
       *&MAX_UINT64 = ulong.MaxValue;
       return MAX_UINT64;
     }
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static long ForInt64()
   {
     unsafe
     {
       long ALL_BITS_INT64 = 0;
       *&ALL_BITS_INT64 = -1L;
       return ALL_BITS_INT64;
     }
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static float ForSingle()
   {
     unsafe
     {
       float ALL_BITS_FLOAT = 0;
       *(int*)&ALL_BITS_FLOAT = -1;
       return ALL_BITS_FLOAT;
     }
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static double ForDouble()
   {
     unsafe
     {
       double ALL_BITS_DOUBLE = 0;
       *(long*)&ALL_BITS_DOUBLE = -1L;
       return ALL_BITS_DOUBLE;
     }
   }
}
