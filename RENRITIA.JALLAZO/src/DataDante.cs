/*
 * Keeps one channel number and one identifier string per input and output of a Dante module. The
 * in and out subclasses differ only in which module type they pass to DanteUtil. They exclude
 * their own module, so their current numbers come back as available.
 */
using System;
using System.Collections.Generic;

namespace RENRITIA.JALLAZO
{
	/// <summary>
	///  dante 는 각 module 에서 in out 을 구분하지만 1번부터 순차적으로 채번한다.
	/// </summary>
	[Serializable]
	public abstract class DataDante : CDataBase
	{
		public int[] ChannelNumbers;
		public string[] Channel_Identifier;
		
		/// <summary>
		/// dependent 항목들을 제외한 예약 가능한 channel 번호들. 모듈의 nIn, nOut 만큼 차지한다.
		/// </summary>
		public abstract List<int> AvailableChannelNumbers();

		private int _N
		{
			get { return ChannelNumbers == null ? 0 : ChannelNumbers.Length; }
		}

		public DataDante( CModule module )
			: base( module )
		{
			// There is one slot per input plus output, and each starts at 0 until a number is
			// assigned.
			ChannelNumbers = new int[module.ModuleProto.nIn + module.ModuleProto.nOut];
			Channel_Identifier = new string[this._N];

			Copyable = false;
			CopyDSPable = false;
		}

		public override void ResizeCoreData()
		{
			// The rebuild is skipped when the identifier count already matches the channel count,
			// for example 4 for two inputs and two outputs.
			if ( this._N == Channel_Identifier.Length ) return;

			RENRITIA.Utils.Util.ResizeTo( ref Channel_Identifier, this._N, "X" );

			for ( int i = 0; i < ChannelNumbers.Length; ++i )
			{
				// Every identifier is rewritten from its number, so channel 5 becomes "Channel 5"
				// and the "X" padding is overwritten.
				Channel_Identifier[i] = "Channel " + ChannelNumbers[i].ToString();
			}
		}

		public override string GetInputIdentifier( int nIndex )
		{
			return Channel_Identifier[nIndex];
		}

		public override string GetOutputIdentifier( int nIndex )
		{
			// Inputs and outputs index the same array because their numbering is shared.
			return Channel_Identifier[nIndex];
		}
	}

	[Serializable]
	public class DataDanteIn : DataDante
	{
		public DataDanteIn( CModule module )
			: base( module )
		{
		}

		public override List<int> AvailableChannelNumbers()
		{
			return DanteUtil.AvailableChannelNumbers( this.Module.View, EnumModuleType.Dante_In, Module );
		}
	}

	[Serializable]
	public class DataDanteOut : DataDante
	{
		public DataDanteOut( CModule module )
			: base( module )
		{
		}

		public override List<int> AvailableChannelNumbers()
		{
			return DanteUtil.AvailableChannelNumbers( this.Module.View, EnumModuleType.Dante_Out, Module );
		}
	}
}
