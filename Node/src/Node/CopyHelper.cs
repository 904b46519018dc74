/*
 * Copies one object's state into another by serializing the source into an in-memory stream and
 * then deserializing the destination from the same bytes. CopyDSPTo uses the WriteDSP/ReadDSP pair
 * and passes the view to both argument objects, while CopyTo uses Write/Read with no view on
 * either side.
 */
using System.IO;

namespace Node
{
	public class CopyHelper
	{
        public static void CopyDSPTo(IReadWriteDSP oSour, IReadWriteDSP oDest, lbeRWType eRWType, CView oView)
        {
          MemoryStream   oMS    = new MemoryStream();
          BinaryWriter   oBWR   = new BinaryWriter(oMS);
          CWriteArgs writeArgs = new CWriteArgs(oBWR, eRWType, oView);

          oSour.WriteDSP(oBWR, writeArgs);
          oBWR.Flush();
          // Closing the writer also closes oMS, but GetBuffer still returns its internal array,
          // which can be longer than the bytes actually written.
          oBWR.Close();

          byte[] bytes = oMS.GetBuffer();

          MemoryStream     oMSCopy    = new MemoryStream(bytes);
          BinaryReader         oBRCopy    = new BinaryReader (oMSCopy);
          CReadArgs readArgs = new CReadArgs(oBRCopy, eRWType, oView);

          oDest.ReadDSP(oBRCopy, readArgs);
          oMS.Dispose();
          oMSCopy.Dispose();
        }

        public static void CopyTo(IReadWrite oSour, IReadWrite oDest, lbeRWType eRWType)
        {
          MemoryStream oMS = new MemoryStream();
          BinaryWriter oBWR = new BinaryWriter(oMS);
          CWriteArgs writeArgs = new CWriteArgs(oBWR, eRWType);

          oSour.Write(oBWR, writeArgs);
          oBWR.Flush();
          oBWR.Close();

          byte[] bytes = oMS.GetBuffer();

          MemoryStream oMSCopy = new MemoryStream(bytes);
          BinaryReader oBRCopy = new BinaryReader(oMSCopy);
          CReadArgs readArgs = new CReadArgs(oBRCopy, eRWType, null);

          oDest.Read(oBRCopy, readArgs);
          oMS.Dispose();
          oMSCopy.Dispose();
        }
	}
}
