using System;
using RENRITIA.Utils;
using System.IO;
using RENRITIA.Interfaces;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
  //# DSP 용 Top Level 문자열 배열
  [Serializable]
  public class Strings : ArrayBase, IReadWriteDSP
  {
    private string[] V;
    /// <summary>
    /// Only a changed value sends a device command for attribute AttrType + i and marks the preset
    /// changed. Each step can be muted through the DataBase flags.
    /// </summary>
    public string this[int i]
    {
      get { return V[i]; }
      set
      {
        if (V[i] != value)
        {
          V[i] = value;
          if (!DataBase.__NoFire) DataBase.FireCmd(AttrType + i, DataType, V[i]);
          if (!DataBase.__NoPresetValueChanged) DataBase.PresetValueChanged = true;
        }
      }
    }
    public Strings(int n, CDataBase dataBase) : base(dataBase) { V = new string[n]; }
    public Strings(int n, CDataBase dataBase, int attrType, DT dataType) : base(dataBase, attrType, dataType) { V = new string[n]; }
    public Strings(string[] v, CDataBase dataBase, int attrType, DT dataType) : base(dataBase, attrType, dataType) { V = v; }
    /// <summary>
    /// Returns the live array, so writes through it skip both notifications.
    /// </summary>
    public string[] ToArray()
    {
      return V;
    }
    /// <summary>The byte length each entry takes on the wire: UTF-8, zero-padded or cut.</summary>
    public int FixedLength;

    public byte[] GetBytes(int i)
    {
      byte[] result = new byte[FixedLength];
      byte[] utf8 = System.Text.Encoding.UTF8.GetBytes(V[i] ?? "");
      Array.Copy(utf8, result, Math.Min(FixedLength, utf8.Length));
      return result;
    }

    public Strings Clone(CDataBase dataBase) { return new Strings((string[])V.Clone(), dataBase, AttrType, DataType); }
    public void ResizeTo(int newSize)
    {
      ResizeTo(newSize, "");
    }
    public void ResizeTo(int newSize, string defaultValue)
    {
      RENRITIA.Utils.Util.ResizeTo(ref V, newSize, defaultValue);
    }

    public bool ReadDSP(BinaryReader rd, CReadArgs e)
    {
      string[] data = ReadWriteHelper.ReadStringArray(rd);

      // An array of another length is ignored and still reports success. Matching data goes
      // through the indexer, so only changed elements fire.
      if (data.Length == V.Length)
      {
        for (int i = 0; i < V.Length; i++)
        {
          this[i] = data[i];
        }
      }

      return true;
    }
    public bool WriteDSP(BinaryWriter wt, CWriteArgs e)
    {
      ReadWriteHelper.WriteStringArray(wt, V);

      return true;
    }
  }
}
