/*
 * Helpers for raw byte data: comparing arrays, reading and changing single bits of a byte, turning
 * objects into bytes and back with BinaryFormatter through an in-memory stream, and writing
 * primitive values into a byte array at an offset. Every member is a static extension method with
 * no shared state, so calls can be made in any order. The serialization helpers catch their own
 * failures and return an empty array, default or null instead of throwing.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Eden.Share.DataStructs;

namespace Eden.Share.Extensions
{
   public static class ByteExtension
   {
      /// <summary>
      /// Compares the lengths first, then each byte in order, stopping at the first mismatch. A
      /// null on either side throws inside the try and comes back as false, so two null arrays are
      /// also reported as unequal.
      /// </summary>
      public static bool ValueEquals(this byte[] baseValue, byte[] compareValue)
      {
         bool result;
         try
         {
           result = (baseValue.Length == compareValue.Length);
           for (int i = 0; result && i < baseValue.Length; ++i)
              result = (baseValue[i] == compareValue[i]);
         }
         catch (Exception)
         {
            result = false;
         }
         return result;
      }

      /// <summary>
      /// Splits a byte into its bits
      /// </summary>
      /// <param name="target"></param>
      /// <returns></returns>
      public static Bit[] Bits(this byte target)
      {
         // The mask starts at the least significant bit and doubles on each pass (1, 2, 4 ...
         // 128), so bits[0] comes from bit 0 and bits[7] from bit 7.
         int intNum = 1;
         Bit[] bits = new Bit[8];

         for (int i = 0; i < bits.Length; i++)
         {
            bits[i] = (Bit)((byte)(target & intNum));
            intNum = intNum << 1;
         }
         return bits;
      }

      /// <summary>
      /// Converts an object to its bytes
      /// </summary>
      /// <param name="obj"></param>
      /// <returns></returns>
      public static byte[] ObjectToBytes(this object obj)
      {
         // The stream is closed in the finally block whether serialization works or not; a failure
         // leaves the result as the empty array.
         MemoryStream ms = new MemoryStream();
         var formatter = new BinaryFormatter();
         byte[] returnObject = new byte[0];
         try
         {
            formatter.Serialize(ms, obj);
            returnObject = ms.ToArray();
         }
         catch
         {

            return returnObject;
         }
         finally
         {
            ms.Close();
         }
      
         return returnObject;
      }

      public static T BytesToObject<T>(this byte[] data)
      {
         T returnObject;
         MemoryStream ms = new MemoryStream();
         var formatter = new BinaryFormatter();
         try
         {
            //Write the Serialized file
            ms.Write(data, 0, data.Length);
            // Rewinds after writing so Deserialize reads from the first byte; without it the
            // stream would sit at its end.
            ms.Seek(0L, SeekOrigin.Begin);

            //Deserialize it for the Object we are looking for
            returnObject = (T)formatter.Deserialize(ms);
         }
         catch
         {
            // A null or malformed input, or an object that isn't a T, lands here and gives
            // default(T) instead of an exception.
            return default(T);
         }
         finally
         {
            ms.Close();
         }
         return returnObject;
      }

      public static object BytesToObject(this byte[] data)
      {
         object returnObject;
         MemoryStream ms = new MemoryStream();
         var formatter = new BinaryFormatter();
         try
         {
            //Write the Serialized file
            ms.Write(data, 0, data.Length);
            ms.Seek(0L, SeekOrigin.Begin);

            //Deserialize it for the Object we are looking for
            returnObject = formatter.Deserialize(ms);
         }
         catch
         {
            // Same path as the generic version but without the cast, so any failure gives null.
            return null;
         }
         finally
         {
            ms.Close();
         }
         return returnObject;
      }

      /// <summary>
      /// Gets the bit at a certain index
      /// </summary>
      /// <param name="b"></param>
      /// <param name="index"></param>
      /// <returns></returns>
      public static bool GetBit(this Byte b, int index)
      {
         // Meaningful for index 0 to 7; an index from 8 to 31 tests a bit a byte can't hold and
         // gives false.
         return (b & (1 << index)) > 0;
      }

      public static Byte SetBit(this Byte b, int index)
      {
         b |= (Byte)(1 << index);
         return b;
      }

      public static Byte ClearBit(this Byte b, int index)
      {
         // Example: index 3 gives 255 - 8 = 247 (11110111), which clears only bit 3.
         b &= (Byte)(255 - (1 << index));  // same as using ~(1 << index) but limited to a byte
         return b;
      }

      public static Byte SetBit(this Byte b, int index, bool value)
      {
         return value == false ? ClearBit(b, index) : SetBit(b, index);
      }

      public static Byte ReverseBit(this Byte b, int index)
      {
         // XOR flips the chosen bit: 5 (101) with index 0 becomes 4 (100).
         b ^= (Byte)(1 << index);
         return b;
      }

      public static void Set(this Byte[] array, Boolean value, Int32 startIndex)
      {
         // BitConverter uses the machine's byte order, and Array.Copy throws if fewer bytes than
         // the value's size remain after startIndex; a bool takes one byte.
         Byte[] inPutVal = BitConverter.GetBytes(value);
         Array.Copy(inPutVal, 0, array, startIndex, inPutVal.Length);
      }

      public static void Set(this Byte[] array, Char value, Int32 startIndex)
      {
         Byte[] inPutVal = BitConverter.GetBytes(value);
         Array.Copy(inPutVal, 0, array, startIndex, inPutVal.Length);
      }

      public static void Set(this Byte[] array, Double value, Int32 startIndex)
      {
         Byte[] inPutVal = BitConverter.GetBytes(value);
         Array.Copy(inPutVal, 0, array, startIndex, inPutVal.Length);
      }

      public static void Set(this Byte[] array, Single value, Int32 startIndex)
      {
         Byte[] inPutVal = BitConverter.GetBytes(value);
         Array.Copy(inPutVal, 0, array, startIndex, inPutVal.Length);
      }

      public static void Set(this Byte[] array, Int32 value, Int32 startIndex)
      {
         // On a little-endian machine, 1 written at startIndex 2 fills positions 2 to 5 with 01 00
         // 00 00.
         Byte[] inPutVal = BitConverter.GetBytes(value);
         Array.Copy(inPutVal, 0, array, startIndex, inPutVal.Length);
      }

      public static void Set(this Byte[] array, Int64 value, Int32 startIndex)
      {
         Byte[] inPutVal = BitConverter.GetBytes(value);
         Array.Copy(inPutVal, 0, array, startIndex, inPutVal.Length);
      }

      public static void Set(this Byte[] array, Int16 value, Int32 startIndex)
      {
         Byte[] inPutVal = BitConverter.GetBytes(value);
         Array.Copy(inPutVal, 0, array, startIndex, inPutVal.Length);
      }

      public static void Set(this Byte[] array, UInt32 value, Int32 startIndex)
      {
         Byte[] inPutVal = BitConverter.GetBytes(value);
         Array.Copy(inPutVal, 0, array, startIndex, inPutVal.Length);
      }

      public static void Set(this Byte[] array, UInt64 value, Int32 startIndex)
      {
         Byte[] inPutVal = BitConverter.GetBytes(value);
         Array.Copy(inPutVal, 0, array, startIndex, inPutVal.Length);
      }

      public static void Set(this Byte[] array, UInt16 value, Int32 startIndex)
      {
         Byte[] inPutVal = BitConverter.GetBytes(value);
         Array.Copy(inPutVal, 0, array, startIndex, inPutVal.Length);
      }

      public static void Set(this Byte[] array, Byte[] value, Int32 startIndex)
      {
         // Copies the whole value array, so it must fit between startIndex and the end of array.
         Array.Copy(value, 0, array, startIndex, value.Length);
      }

      public static void Set(this Byte[] array, Byte value, Int32 startIndex)
      {
         array[startIndex] = value;
      }

   }
}
