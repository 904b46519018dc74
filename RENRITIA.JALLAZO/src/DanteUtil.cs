/*
 * Works out which channel numbers from 1 to 64 are still free for one module type. It gathers the
 * ChannelNumbers arrays of every other module of that type in the view and strikes those numbers
 * out of the full range.
 */
using System.Collections.Generic;

namespace RENRITIA.JALLAZO
{
	public class DanteUtil
	{
		/// <summary>
		/// excludedModule 의 use enable 과는 상관없이 무조건 available 한 number 들을 return.
		/// </summary>
		public static List<int> AvailableChannelNumbers( ControlDesignView view, EnumModuleType moduleType, CModule excludedModule = null )
		{
			List<int> list = new List<int>();

			for ( int nNumber = 1; nNumber <= 64; ++nNumber )
				list.Add( nNumber );

			// 전체에서 이미 선택된 channel number 들을 빼준다.
			List<int[]> usedNumbersArray = GetAllDanteChannelNumbers( view, moduleType, excludedModule );
			foreach ( int[] usedNumbers in usedNumbersArray )
			{
				foreach ( int usedNumber in usedNumbers )
				{
					// Remove drops only the first match, so a number used by several modules is
					// still removed once. Values outside 1 to 64, such as an unassigned 0, are not
					// found and change nothing.
					list.Remove( usedNumber );
				}
			}

			return list;
		}

		private static List<int[]> GetAllDanteChannelNumbers( ControlDesignView view, EnumModuleType moduleType, CModule excludedModule )
		{
			List<int[]> danteNumbersArray = new List<int[]>();

			List<CModule> modules = view.GetModules();
			foreach ( CModule module in modules )
			{
				if ( excludedModule == module ) continue;
				if ( module.ModuleProto.ModuleType != moduleType ) continue;

				CDataBase core = module.CoreData;
				// The cast assumes every module of the requested type holds DataDante core data;
				// any other core type makes this throw.
				DataDante danteData = ( DataDante )core;
				danteNumbersArray.Add( danteData.ChannelNumbers );
			}

			return danteNumbersArray;
		}
	}
}
