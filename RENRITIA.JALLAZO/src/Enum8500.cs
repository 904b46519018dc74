using System;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    #region Util

    public class DeviceChangedArgs
    {
        /// <summary>
        /// 此事件的类型
        /// </summary>
        public EnumChangedType ChangedType;
        /// <summary>
        /// 修改设备的属性时，此对象是改变后的属性
        /// </summary>
        public CDeviceRec DeviceRec;
        /// <summary>
        /// 在线/离线是，此对象是改变后的状态值
        /// </summary>
        public CDeviceState DeviceState;
    }
    #endregion

    /// <summary>
    /// Estimates a module's processor load and memory use as percentages of the device totals.
    /// </summary>
    public class CCost
    {
        #region 计算模块的FW资源占用
        /// <summary>
        /// Device capacities; each absolute cost is divided by its total.
        /// </summary>
        private const int TotalMips = 310;
        private const int TotalDmMemory = 49152;
        private const int TotalPmMemory = 28672;
        private const int TotalSDARM = 2097151;

        /// <summary>
        /// 模块
        /// </summary>
        private CModule _module;

        private double _mips;
        private double _dmMemory;
        private double _pmMemory;
        private double _sdram;

        public CModule Module
        {
            get { return _module; }
        }
        public double Mips
        {
            get { return _mips; }
        }
        public double DmMemory
        {
            get { return _dmMemory; }
        }
        public double PmMemory
        {
            get { return _pmMemory; }
        }
        public double SDRAM
        {
            get { return _sdram; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="module">模块</param>
        public CCost(CModule module)
        {
            _module = module;
            // The absolute cost must be computed before it is converted; the fields hold
            // percentages only after the second call.
            CalcAbsoluteCost();
            ConvertAbsoluteCostToRatio();
        }

        private void ConvertAbsoluteCostToRatio()
        {
            // For example, 31 MIPS out of 310 gives 10.
            _mips = _mips * 100 / TotalMips;
            _dmMemory = _dmMemory * 100 / TotalDmMemory;
            _pmMemory = _pmMemory * 100 / TotalPmMemory;
            _sdram = _sdram * 100 / TotalSDARM;
        }



        private void CalcAbsoluteCost()
        {
            // Memory added once for each line a module owns.
            int lineBoost = 16;

            int nIn = _module.ModuleProto.nIn;
            int nOut = _module.ModuleProto.nOut;
            int nTop = _module.ModuleProto.nTop;
            int nBottom = _module.ModuleProto.nBottom;
            int nPara = _module.ModuleProto.nPara;
            EnumModuleType type = _module.ModuleProto.ModuleType;
            // Module types not listed here keep zero for all costs.
            switch (type)
            {
                case EnumModuleType.Mixer_Room_Combiner:
                    int v = nOut;
                    // With no outputs every cost stays zero.
                    if (v > 0)
                    {
                        int[] doors = new int[] { 1, 2, 4, 5, 7, 8, 10, 12, 13, 15, 17, 18, 20, 22, 24 };
                        int[] walls = new int[] { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, };

                        DataRoomCombiner data = (DataRoomCombiner)_module.CoreData;
                        int nWall = data.WallCount;
                        // The tables start at 2 outputs, so nOut must be between 2 and 16 or the
                        // index goes out of range.
                        int nDoor = doors[v - 2];
                        int nExtraWall = nWall - nDoor;
                        // Walls beyond the door count add 0.6 each; fewer walls are never counted
                        // as negative.
                        if (nExtraWall < 0)
                            nExtraWall = 0;
                        int nWall2 = walls[v - 2];

                        _mips = 11.0128 * v - 9.2852 * nDoor + 0.3046 * v * nDoor + 9.7947 * nWall2 - 15.4343 + 0.6 * nExtraWall;
                        // For example, with 6 outputs: 90 + 1 + 24 + 96 = 211.
                        _dmMemory = 15 * v + Math.Ceiling(v / 6.0) + 24 + lineBoost * v;
                        _pmMemory = 0;
                    }
                    break;
                case EnumModuleType.Generator_Tone:
                    _mips = 2.715;
                    _dmMemory = 9 + lineBoost;
                    break;
                case EnumModuleType.Generator_White:
                    _mips = 0.945;
                    _dmMemory = 12 + lineBoost;
                    break;
                case EnumModuleType.Generator_Pink:
                    _mips = 1.818;
                    _dmMemory = 12 + lineBoost;
                    break;
                case EnumModuleType.Meter_RMS:
                    _mips = 0.771 + nIn * 0.3;
                    _dmMemory = nIn * 2 + 3;
                    break;
                case EnumModuleType.Meter_Peak:
                    _mips = 0.609 + 0.12 * nIn;
                    _dmMemory = nIn + 1;
                    break;
                case EnumModuleType.Meter_Sig_Present:
                    _mips = 0.778 + 0.232 * nIn;
                    _dmMemory = (nIn + 1) * 3;
                    break;
                case EnumModuleType.Meter_Logic:
                    _mips = 0.372 + 0.018 * nTop;
                    _dmMemory = nTop;
                    break;
                case EnumModuleType.Control_Level:
                case EnumModuleType.Control_Level_ganged:
                    _mips = 0.534 + nIn * 0.204;
                    _dmMemory = 2 * nIn + lineBoost * nIn;
                    break;
                case EnumModuleType.Control_Level_Inc_Dec:
                case EnumModuleType.Control_Level_Ramp:
                    _mips = 0.635 + nIn * 0.29;
                    _dmMemory = (nIn + 1) * 8 + lineBoost * nIn;
                    break;
                case EnumModuleType.Control_Level_Inc_Dec_ganged:
                case EnumModuleType.Control_Level_Ramp_ganged:
                    _mips = 0.752 + 0.172 * nIn;
                    _dmMemory = (nIn + 1) * 8 + lineBoost * nIn;
                    break;
                case EnumModuleType.Control_Mute:
                    DataMute dm = (DataMute)_module.CoreData;
                    if (dm.InputEnabled)
                    {
                        _mips = 2.064 + 0.209 * nIn;
                        _dmMemory = 6 + lineBoost * nIn;
                    }
                    else
                    {
                        _mips = 0.561 + 0.202 * nIn;
                        _dmMemory = 2 * nIn + lineBoost * nIn;
                    }
                    // With the input turned on, the memory cost drops the 2-per-input term and
                    // uses a fixed 6 instead.
                    break;
                case EnumModuleType.Control_Mute_ganged:
                    DataMute dmg = (DataMute)_module.CoreData;
                    if (dmg.InputEnabled)
                    {
                        _mips = 2.122 + 0.172 * nIn;
                        _dmMemory = 6 + lineBoost * nIn;
                    }
                    else
                    {
                        _mips = 0.561 + 0.202 * nIn;
                        _dmMemory = 2 * nIn + lineBoost * nIn;
                    }
                    break;
                case EnumModuleType.Control_Invert:
                case EnumModuleType.Control_Invert_ganged:
                    _mips = 0.534 + 0.204 * nIn;
                    _dmMemory = 2 * nIn + lineBoost * nIn;
                    break;
                case EnumModuleType.Control_Logic_NOT:
                    _mips = 0.525 + 0.057 * nTop;
                    _dmMemory = nTop;
                    break;
                case EnumModuleType.Control_Logic_AND:
                    _mips = 0.534 + 0.042 * nTop;
                    _dmMemory = nTop;
                    break;
                case EnumModuleType.Control_Logic_NAND:
                    _mips = 0.536 + 0.042 * nTop;
                    _dmMemory = nTop;
                    break;
                case EnumModuleType.Control_Logic_NOR:
                    _mips = 0.435 + 0.045 * nTop;
                    _dmMemory = nTop;
                    break;
                case EnumModuleType.Control_Logic_OR:
                    _mips = 0.438 + 0.045 * nTop;
                    _dmMemory = nTop;
                    break;
                case EnumModuleType.Control_Logic_XOR:
                    _mips = 0.465 + 0.045 * nTop;
                    _dmMemory = nTop;
                    break;
                case EnumModuleType.Control_Flip_Flop:
                    _mips = 0.394 + 0.083 * nTop;
                    _dmMemory = nTop;
                    break;
                case EnumModuleType.Control_Logic_State:
                    _mips = 0.402 + 0.054 * nBottom;
                    _dmMemory = nBottom;
                    break;
                case EnumModuleType.Control_Logic_Delay:
                    _mips = 0.715 + 0.113 * nTop;
                    _dmMemory = 7 + nTop * 6;
                    break;
                case EnumModuleType.Module_Delay:
                    _mips = 10.71;
                    _dmMemory = 5 + lineBoost;
                    // SDRAM grows with nPara.
                    _sdram = 48 * nPara + lineBoost;
                    break;
                case EnumModuleType.Module_Router:
                    _mips = 2.09 + 0.168 * nOut;
                    _dmMemory = 7 + nIn + lineBoost * nOut;
                    break;
                case EnumModuleType.Router_SourceSelection:
                case EnumModuleType.Router_SourceSelection_Stereo:
                    DataSource ds = (DataSource)_module.CoreData;
                    if (ds.EnableLogic)
                        _mips = 0.68f + 0.13f * nIn;
                    else
                        _mips = 0.66f + nIn * 0.037;
                    _dmMemory = 7 + nIn + lineBoost;
                    break;
                case EnumModuleType.Dynamic_Leveler:
                    _mips = 1.95 * nIn + 0.8;
                    _dmMemory = 9 + nIn + lineBoost * nIn;
                    break;
                case EnumModuleType.Dynamic_CompLimiter:
                    _mips = 1.055 * nIn + 0.8;
                    _dmMemory = 12 + nIn + lineBoost * nIn;
                    break;
                case EnumModuleType.Dynamic_Ducker:
                    _mips = 0.2 * nIn + 2.02;
                    _dmMemory = 9 + nIn + lineBoost * nIn;
                    break;
                case EnumModuleType.Dynamic_Noise_Gate:
                    _mips = 0.48 * nIn + 0.86;
                    _dmMemory = 9 + nIn + lineBoost * nIn;
                    break;
                case EnumModuleType.Dynamic_ANC:
                    _mips = 4.89;
                    _dmMemory = 16 + lineBoost;
                    break;
                case EnumModuleType.Dynamic_AGC:
                    _mips = 4.611;
                    _dmMemory = 44 + lineBoost;
                    break;
                case EnumModuleType.Crossover_2_Way_24:
                case EnumModuleType.Crossover_2_Way_48:
                    DataCrossover data1 = (DataCrossover)_module.CoreData;
                    // Each slope is converted to an order, so the cost grows with the steepness of
                    // the filter.
                    float nOrder11 = ToOrder(data1.Filter_Type_Slope[0]);
                    float nOrder12 = ToOrder(data1.Filter_Type_Slope[1]);
                    _mips = nIn * (0.545 + (nOrder11 + nOrder12) * 0.335) + 0.9;
                    _dmMemory = 8 + (32 + lineBoost * 2) * nIn;
                    _pmMemory = 154;
                    break;
                case EnumModuleType.Crossover_3_Way_24:
                case EnumModuleType.Crossover_3_Way_48:
                    DataCrossover data2 = (DataCrossover)_module.CoreData;
                    float nOrder21 = ToOrder(data2.Filter_Type_Slope[0]);
                    float nOrder22 = ToOrder(data2.Filter_Type_Slope[1]);
                    float nOrder23 = ToOrder(data2.Filter_Type_Slope[2]);
                    // A 3-way crossover reads four slopes, so Filter_Type_Slope must hold at least
                    // four entries.
                    float nOrder24 = ToOrder(data2.Filter_Type_Slope[3]);
                    _mips = nIn * (0.545 + (nOrder21 + nOrder22 + nOrder23 + nOrder24) * 0.335) + 1.7;
                    _dmMemory = 8 + (64 + lineBoost * 3) * nIn;
                    _pmMemory = 154;
                    break;
                case EnumModuleType.Crossover_4_Way_24:
                case EnumModuleType.Crossover_4_Way_48:
                    DataCrossover data3 = (DataCrossover)_module.CoreData;
                    float nOrder31 = ToOrder(data3.Filter_Type_Slope[0]);
                    float nOrder32 = ToOrder(data3.Filter_Type_Slope[1]);
                    float nOrder33 = ToOrder(data3.Filter_Type_Slope[2]);
                    float nOrder34 = ToOrder(data3.Filter_Type_Slope[3]);
                    float nOrder35 = ToOrder(data3.Filter_Type_Slope[4]);
                    float nOrder36 = ToOrder(data3.Filter_Type_Slope[5]);
                    // The 4-way case uses 0.336 as its factor where the 2-way and 3-way cases use
                    // 0.335.
                    _mips = nIn * (0.545 + (nOrder31 + nOrder32 + nOrder33 + nOrder34 + nOrder35 + nOrder36) * 0.336) + 2.9;
                    _dmMemory = 8 + (96 + lineBoost * 4) * nIn;
                    _pmMemory = 154;
                    break;
                case EnumModuleType.Filter_HighShelf:
                case EnumModuleType.Filter_LowShelf:
                    _mips = nIn * (0.17 + 0.53 * nPara) + 0.84;
                    _dmMemory = (10 + lineBoost) * nIn;
                    _pmMemory = 12;
                    break;
                case EnumModuleType.Filter_Band_All_Pass:
                    _mips = nIn * (0.17 + 0.53 * nPara) + 0.84;
                    _dmMemory = 6 + (nPara * 2 + lineBoost) * nIn;
                    _pmMemory = nPara * 6;
                    break;
                case EnumModuleType.Filter_HighPass_24:
                case EnumModuleType.Filter_HighPass_48:
                case EnumModuleType.Filter_LowPass_24:
                case EnumModuleType.Filter_LowPass_48:
                    DataHighLowPass dataPass = (DataHighLowPass)_module.CoreData;
                    float nOrder = ToOrder(dataPass.Filter_Type_Slope);
                    _mips = nIn * (0.17 + 0.53 * nOrder) + 0.84;
                    _dmMemory = 6 + (16 + lineBoost) * nIn;
                    _pmMemory = 18;
                    break;
                case EnumModuleType.Equalizer_Octave_1_3:
                case EnumModuleType.Equalizer_Octave_2_3:
                case EnumModuleType.Equalizer_Octave_1:
                    DataOctave data5 = (DataOctave)_module.CoreData;
                    // The value stored in the module data replaces the prototype's nPara for all
                    // three costs below.
                    nPara = data5.N;
                    _mips = nIn * (0.17 + 0.53 * nPara) + 0.84;
                    _dmMemory = 6 + (nPara * 2 + lineBoost) * nIn;
                    _pmMemory = nPara * 6;
                    break;
                case EnumModuleType.Equalizer_Band_Parametric:
                    _mips = nIn * (0.17 + 0.53 * nPara) + 0.84;
                    _dmMemory = 6 + (nPara * 2 + lineBoost) * nIn;
                    _pmMemory = nPara * 6;
                    break;
                case EnumModuleType.Equalizer_Feedback_Suppressor:
                    _mips = 10.984 + 0.45 * nPara;
                    // The fixed part adds up to 27 + 4864 + 60 + 16 = 4967, plus 5 for each nPara.
                    _dmMemory = 27 + nPara * 5 + 4864 + 60 + lineBoost;
                    _pmMemory = nPara * 6;
                    break;
                case EnumModuleType.Mixer_Standard:
                case EnumModuleType.Mixer_Matrix:
                    _mips = 0.778 + (0.213 * nIn + 0.083) * nOut;
                    _dmMemory = 1 + nOut * lineBoost;
                    _pmMemory = nIn * nOut;
                    break;
                case EnumModuleType.Mixer_Matrix_wDelay:
                    _mips = 0.461 * nIn + (1.299 * nIn + 0.786) * nOut + 0.774;
                    _dmMemory = 7 + nIn * lineBoost;
                    _pmMemory = 2 * nOut * (nIn + 1);
                    // Each input takes 48000 plus 16 of SDRAM, the largest share of TotalSDARM.
                    _sdram = nIn * (48000 + lineBoost);
                    break;
                case EnumModuleType.Mixer_Matrix_Stereo:
                    _mips = 0.778 + (0.213 * nIn + 0.083) * nOut;
                    _dmMemory = 1 + nOut * lineBoost;
                    _pmMemory = nIn * nOut;
                    break;
                case EnumModuleType.Mixer_Matrix_wDelay_Stereo:
                    _mips = 0.461 * nIn + (1.299 * nIn + 0.786) * nOut + 0.774;
                    _dmMemory = 7 + nIn * lineBoost;
                    _pmMemory = 2 * nOut * (nIn + 1);
                    _sdram = nIn * (48000 + lineBoost);
                    break;
                case EnumModuleType.Mixer_Auto_GainSharing:
                    // A single output uses a higher fixed cost but a lower cost per input.
                    _mips = (nOut == 1) ? 2.658 + 1.44 * nIn : 1.38 + 1.626 * nIn;
                    _dmMemory = 9 + nIn * 7 + nOut * lineBoost;
                    break;
                case EnumModuleType.Mixer_Auto:
                    _mips = (nOut == 1) ? 7.119 + 2.356 * nIn : 7.133 + 2.545 * nIn;
                    _dmMemory = 23 + nIn * 14 + nOut * lineBoost + nBottom;
                    break;
            }
        }

        /// <summary>
        /// Turns a slope name into a filter order from 1 to 4; names not listed count as 1.
        /// </summary>
        int ToOrder(string slope)
        {
            switch (slope)
            {
                case "L-R 12":
                case "BW 6":
                case "BW 12":
                    return 1;
                case "L-R 24":
                case "BW 18":
                case "BW 24":
                    return 2;
                case "BW 30":
                case "BW 36":
                    return 3;
                case "L-R 36":
                case "L-R 48":
                case "BW 42":
                case "BW 48":
                    return 4;
                default:
                    return 1;
            }
        }
        #endregion
    }
}
