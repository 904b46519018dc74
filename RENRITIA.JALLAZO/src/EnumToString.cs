using System;
using System.Collections.Generic;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Display names for enum values; any value not listed falls back to its own ToString().
    /// </summary>
    public class EnumToString
    {
         /// <summary>
         /// The keys are boxed enum values, so a lookup only matches a value of the same enum type.
         /// </summary>
         static Dictionary<object, string> DictEnumString = new Dictionary<object, string>
        {
            {EnumSerialPortUsage.None,"None"},
            {EnumSerialPortUsage.ThirdParty,"3rd Party"},
            {EnumSerialPortUsage.CommandString,"Command String"},
            {EnumSerialPortUsage.ThirdPartyAndCommandString,"3rd Party && Command String"},
            {EnumSerialPortUsage.DM801,"None"},
            {EnumSerialPortUsage.DM801_ThirdParty,"3rd Party"},
            {EnumSerialPortUsage.DM801_CommandString,"Command String"},
            {EnumSerialPortUsage.DM801_ThirdPartyAndCommandString,"3rd Party && Command String"},
            {EnumModuleType.Mixer_Auto,"Auto Mixer"},
            {EnumModuleType.Mixer_Room_Combiner, "Room Combiner"},
            {EnumModuleType.Dynamic_Ducker,"Ducker"},
            {EnumModuleType.Dynamic_AGC,"AGC"},
            {EnumModuleType.Router_SourceSelection,"Source Selection"},
            {EnumModuleType.Router_SourceSelection_Stereo,"Source Selection"},
            {EnumModuleType.Control_Logic_State,"Logic State"},
        };

        /// <summary>
        /// Throws on null, because ContainsKey does not accept a null key.
        /// </summary>
        public static string ToString(object enumValue)
        {
            if (DictEnumString.ContainsKey(enumValue))
                return DictEnumString[enumValue];
            else
                return enumValue.ToString();
        }
    }
}
