/*
 * Gives a canvas node its module-specific look and behaviour: port captions, channel prefixes on
 * the title, tooltips, copying, serialization and opening of the module's control dialog. The
 * constructor hands the prototype's node text and its four port counts to the base node, and the
 * Module field that nearly every member reads is set after that. SetAdditionalLabel clears the
 * existing labels and then calls one per-type routine, which writes text, visibility and colour
 * onto the node's port labels. ShowControlDlg reuses the dialog cached on the module, or asks
 * CreateControlDlg to build one and register it. ReadDSP and WriteDSP handle the base node's data
 * first and the module's data second, so both sides depend on that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENRITIA.Interfaces;
using static RENRITIA.Interfaces.Global;
using Node;
using log4net;
namespace RENRITIA.JALLAZO
{
  /// <summary>
  /// Canvas node wrapping a single CModule; the Serializable attribute lets standard .NET
  /// serialization include this class and its fields.
  /// </summary>
  [Serializable]
  public class CModuleNode : BaseNode
  {

    /// <summary>
    /// The base constructor runs before Module is assigned, so nothing that reads Module can work
    /// while the base node is still being built.
    /// </summary>
    public CModuleNode( CModule module )
      : base( module.ModuleProto.NodeText, module.ModuleProto.nIn, module.ModuleProto.nOut, module.ModuleProto.nTop, module.ModuleProto.nBottom )
    {
      Module = module;
    }
    #region Special Label
    /// <summary>
    /// 设置左右上下的特殊标识，当节点的左右上下无连接端口时，用这个进行标识
    /// </summary>
    public void SetAdditionalLabel()
    {

      // Clearing comes first because each routine below only switches on the labels it writes
      // itself. Without this step, labels turned on by an earlier call would stay on after the
      // module's data or type-specific layout changed.
      ClearPortLabels();

      // One branch runs per call, in this order. Paired enum values (the 24 and 48 variants, or
      // the ganged control types) share one routine. The pass-through test is tried after the
      // explicit types, so a type matched earlier wins. A type matched by no branch keeps every
      // label cleared.
      EnumModuleType moduleType = Module.ModuleProto.ModuleType;
      if ( moduleType == EnumModuleType.DM_AEC )
      {
        SetAecLabel();
      }
      else if ( moduleType == EnumModuleType.DM_AEC_Ref_8_Channel )
      {
        SetAecLabel();
      }
      else if ( moduleType == EnumModuleType.Dante_In )
      {
        SetDanteInLabel();
      }
      else if ( moduleType == EnumModuleType.Dante_Out )
      {
        SetDanteOutLabel();
      }
      else if ( UtilView.IsPassThroughModule( moduleType ) )
      {
        SetPassthroughLabel();
      }
      else if ( moduleType == EnumModuleType.Mixer_Auto )
      {
        SetAutoMixerLabel();
      }
      else if ( moduleType == EnumModuleType.Mixer_Auto_GainSharing )
      {
        SetAutoMixerGainSharingLabel();
      }
      else if ( moduleType == EnumModuleType.Crossover_2_Way_24 || moduleType == EnumModuleType.Crossover_2_Way_48 )
      {
        SetCrossover2WayLabel();
      }
      else if ( moduleType == EnumModuleType.Crossover_3_Way_24 || moduleType == EnumModuleType.Crossover_3_Way_48 )
      {
        SetCrossover3WayLabel();
      }
      else if ( moduleType == EnumModuleType.Crossover_4_Way_24 || moduleType == EnumModuleType.Crossover_4_Way_48 )
      {
        SetCrossover4WayLabel();
      }
      else if ( moduleType == EnumModuleType.Dynamic_Ducker )
      {
        SetDuckerLabel();
      }
      else if ( moduleType == EnumModuleType.Dynamic_ANC )
      {
        SetAncLabel();
      }
      else if ( moduleType == EnumModuleType.Dynamic_AGC )
      {
        SetAgcLabel();
      }
      else if ( moduleType == EnumModuleType.Control_Level_ganged || moduleType == EnumModuleType.Control_Invert_ganged || moduleType == EnumModuleType.Control_Mute_ganged )
      {
        SetLevelLabel();
      }
      else if ( moduleType == EnumModuleType.Control_Level_Inc_Dec_ganged || moduleType == EnumModuleType.Control_Level_Ramp_ganged )
      {
        SetLevelIncDecGangLabel();
      }
      else if ( moduleType == EnumModuleType.Control_Level_Inc_Dec || moduleType == EnumModuleType.Control_Level_Ramp )
      {
        SetLevelIncDecLabel();
      }
      else if ( moduleType == EnumModuleType.Mixer_Room_Combiner )
      {
        SetRoomCombinerLabel();
      }
      else if( moduleType == EnumModuleType.Amplifiers_D_Series_Lake)
      {
        SetDSeriesLakeLabel();
      }
    }
    public void UpdateSpecialLabel()
    {
      // Only the listed types get a channel prefix on the main caption. Two branches compare enum
      // ranges by their underlying values, so any member declared between
      // Filter_Compressor_Expander and Filter_Headroom, or between Router_Level and Router_Delay,
      // is included as well.
      bool needSpecialLabel = false;
      EnumModuleType moduleType = Module.ModuleProto.ModuleType;
      if ( moduleType == EnumModuleType.Equalizer_Band_Parametric )
      {
        needSpecialLabel = true;
      }
      else if ( moduleType == EnumModuleType.Equalizer_Octave_1_3 || moduleType == EnumModuleType.Equalizer_Octave_2_3 || moduleType == EnumModuleType.Equalizer_Octave_1 )
      {
        needSpecialLabel = true;
      }
      else if ( moduleType >= EnumModuleType.Filter_Compressor_Expander && moduleType <= EnumModuleType.Filter_Headroom )
      {
        needSpecialLabel = true;
      }

      else if ( moduleType >= EnumModuleType.Router_Level && moduleType <= EnumModuleType.Router_Delay )
      {
        needSpecialLabel = true;
      }
      else if ( moduleType == EnumModuleType.Filter_HighPass_24 || moduleType == EnumModuleType.Filter_HighPass_48 )
      {
        needSpecialLabel = true;
      }
      else if ( moduleType == EnumModuleType.Filter_LowPass_24 || moduleType == EnumModuleType.Filter_LowPass_48 )
      {
        needSpecialLabel = true;
      }
      else if ( moduleType == EnumModuleType.Filter_HighShelf || moduleType == EnumModuleType.Filter_LowShelf )
      {
        needSpecialLabel = true;
      }
      else if ( moduleType == EnumModuleType.Filter_Band_All_Pass )
      {
        needSpecialLabel = true;
      }
      else if ( moduleType == EnumModuleType.Router_SourceSelection_Stereo )
      {
        needSpecialLabel = true;
      }
      if ( needSpecialLabel )
      {
        // The prefix comes from the input count. An nIn of 2 gives "Stereo\n" + NodeText and
        // raises Height to at least 60 for the second line. An nIn of 4 gives "4 Channel\n" +
        // NodeText. An nIn of 0 or 1 leaves chan empty, so the caption is the plain NodeText.
        // Router_SourceSelection_Stereo gets "Stereo" whatever its nIn is, but its height is left
        // alone.
        string chan = "";
        string text;
        if ( moduleType == EnumModuleType.Router_SourceSelection_Stereo )
        {
          chan = "Stereo";
        }
        else
        {
          int dataChannel = Module.ModuleProto.nIn;
          if ( dataChannel == 2 )
          {
            chan = "Stereo";
            if ( Height < 60 )
            {
              Height = 60;
            }
          }
          else if ( dataChannel >= 3 )
            chan = dataChannel + " Channel";
        }
        text = Module.ModuleProto.NodeText;
        if ( !string.IsNullOrEmpty( chan ) )
        {
          text = chan + "\n" + text;
        }
        Label.Text = text;
      }

    }
    /// <summary>
    /// Hides the labels on the left, right and top ports and drops any extra labels through
    /// ClearAddtionalLabels. Bottom port labels are not changed here.
    /// </summary>
    private void ClearPortLabels()
    {
      ClearAddtionalLabels();
      foreach ( Node.UnitNodePort onep in LeftPorts )
        onep.Label.Visible = false;
      foreach ( Node.UnitNodePort onep in RightPorts )
        onep.Label.Visible = false;
      foreach ( Node.UnitNodePort onep in TopPorts )
        onep.Label.Visible = false;
    }
    private void SetAecLabel()
    {
    }
    /// <summary>
    /// Right port i takes both its Name and its visible label text from ChannelNumbers[i]. CoreData
    /// must be a DataDanteIn, or the cast throws. ChannelNumbers must hold at least as many entries
    /// as there are right ports, or the indexing throws.
    /// </summary>
    private void SetDanteInLabel()
    {
      DataDanteIn data = (DataDanteIn)Module.CoreData;
      for ( int i = 0; i < RightPorts.Count; i++ )
      {
        string text = data.ChannelNumbers[i].ToString();
        RightPorts[i].Name = text;
        RightPorts[i].Label.Text = text;
        RightPorts[i].Label.Visible = true;
        RightPorts[i].Label.TextColor = Label.TextColor;
      }
    }
    /// <summary>
    /// Mirrors the input routine on the left side. Left port i is named and labelled from
    /// ChannelNumbers[i] of a DataDanteOut, with the same rules for cast and length.
    /// </summary>
    private void SetDanteOutLabel()
    {
      DataDanteOut data = (DataDanteOut)Module.CoreData;
      for ( int i = 0; i < LeftPorts.Count; i++ )
      {
        string text = data.ChannelNumbers[i].ToString();
        //with dante channel ID
        LeftPorts[i].Name = text;
        LeftPorts[i].Label.Text = text;
        LeftPorts[i].Label.Visible = true;
        LeftPorts[i].Label.TextColor = Label.TextColor;
      }
    }
    /// <summary>
    /// 设置是USB 或是 network node
    /// </summary>
    private void SetPassthroughLabel()
    {
      // The null check covers only a missing CoreData; data of another type makes the direct cast
      // throw. The pass-through ID is shown in a bordered extra label placed below the node.
      DataPassThrough data = (DataPassThrough)Module.CoreData;
      if ( data != null )
      {
        string id = data.PassThroughID.ToString();
        var bottomLabel = AddAddtionalLabel( Node.NodeLabelPositon.BOTTOM, id );//放在底部
        bottomLabel.Bordered = true;
      }
    }
    /// <summary>
    /// Every right port except the last is given the name "1", "2", and so on, without a visible
    /// label. Only the last right port shows a visible "M". For example, five right ports are named
    /// 1 to 4, and port 4 shows M. At least one right port is needed: with none, j is -1 and the
    /// indexing throws.
    /// </summary>
    private void SetAutoMixerLabel()
    {
      for ( int i = 0; i < RightPorts.Count - 1; i++ )
        RightPorts[i].Name = ( i + 1 ).ToString();
      int j = RightPorts.Count - 1;
      RightPorts[j].Label.Text = "M";
      RightPorts[j].Label.Visible = true;
      RightPorts[j].Label.TextColor = Label.TextColor;
    }
    /// <summary>
    /// Same steps as the plain auto mixer: numbered names on all right ports but the last, and a
    /// visible "M" on the last one.
    /// </summary>
    private void SetAutoMixerGainSharingLabel()
    {
      for ( int i = 0; i < RightPorts.Count - 1; i++ )
        RightPorts[i].Name = ( i + 1 ).ToString();
      int j = RightPorts.Count - 1;
      RightPorts[j].Label.Text = "M";
      RightPorts[j].Label.Visible = true;
      RightPorts[j].Label.TextColor = Label.TextColor;
    }
    private void SetCrossover2WayLabel()
    {
      // Outputs are taken to be grouped by band, with nIn ports per band, so only the first port
      // of each band is labelled. Clamping nIn to 1 keeps index moving forward. With nIn 2 and
      // four right ports, port 0 gets "L" and port 2 gets "H". Each bound check skips a band whose
      // first port does not exist.
      int nIn = Module.ModuleProto.nIn;
      if ( nIn < 1 )
        nIn = 1;//至少一个通道
      int index = 0;
      if ( index < RightPorts.Count )
      {
        RightPorts[index].Label.Text = "L";
        RightPorts[index].Label.Visible = true;
        RightPorts[index].Label.TextColor = Label.TextColor;
      }
      index += nIn;
      if ( index < RightPorts.Count )
      {
        RightPorts[index].Label.Text = "H";
        RightPorts[index].Label.Visible = true;
        RightPorts[index].Label.TextColor = Label.TextColor;
      }
    }
    private void SetCrossover3WayLabel()
    {
      // Same stepping as the two-way case, with three bands. With nIn 2, ports 0, 2 and 4 get "L",
      // "M" and "H"; if there are only four right ports, "H" is skipped.
      int nIn = Module.ModuleProto.nIn;
      if ( nIn < 1 )
        nIn = 1;//至少一个通道
      int index = 0;
      if ( index < RightPorts.Count )
      {
        RightPorts[index].Label.Text = "L";
        RightPorts[index].Label.Visible = true;
        RightPorts[index].Label.TextColor = Label.TextColor;
      }
      index += nIn;
      if ( index < RightPorts.Count )
      {
        RightPorts[index].Label.Text = "M";
        RightPorts[index].Label.Visible = true;
        RightPorts[index].Label.TextColor = Label.TextColor;
      }
      index += nIn;
      if ( index < RightPorts.Count )
      {
        RightPorts[index].Label.Text = "H";
        RightPorts[index].Label.Visible = true;
        RightPorts[index].Label.TextColor = Label.TextColor;
      }
    }
    private void SetCrossover4WayLabel()
    {
      // Four bands spaced nIn apart. With nIn 1, ports 0 to 3 get "L", "LM", "MH" and "H". With
      // nIn 3, ports 0, 3, 6 and 9 get them.
      int nIn = Module.ModuleProto.nIn;
      if ( nIn < 1 )
        nIn = 1;//至少一个通道
      int index = 0;
      if ( index < RightPorts.Count )
      {
        RightPorts[index].Label.Text = "L";
        RightPorts[index].Label.Visible = true;
        RightPorts[index].Label.TextColor = Label.TextColor;
      }
      index += nIn;
      if ( index < RightPorts.Count )
      {
        RightPorts[index].Label.Text = "LM";
        RightPorts[index].Label.Visible = true;
        RightPorts[index].Label.TextColor = Label.TextColor;
      }
      index += nIn;
      if ( index < RightPorts.Count )
      {
        RightPorts[index].Label.Text = "MH";
        RightPorts[index].Label.Visible = true;
        RightPorts[index].Label.TextColor = Label.TextColor;
      }
      index += nIn;
      if ( index < RightPorts.Count )
      {
        RightPorts[index].Label.Text = "H";
        RightPorts[index].Label.Visible = true;
        RightPorts[index].Label.TextColor = Label.TextColor;
      }
    }
    private void SetDuckerLabel()
    {
      // The side-chain "S" label goes on the last left port, and only when there are at least two
      // left ports. A node with three left ports marks port 2. A node with one left port gets no
      // label.
      int i = LeftPorts.Count - 1;
      if ( i >= 1 )
      {
        LeftPorts[i].Label.Text = "S";
        LeftPorts[i].Label.Visible = true;
        LeftPorts[i].Label.TextColor = Label.TextColor;
      }
    }
    private void SetAncLabel()
    {
      // Writes to left port 1 without checking the count, so this type needs at least two left
      // ports.
      LeftPorts[1].Label.Text = "A";
      LeftPorts[1].Label.Visible = true;
      LeftPorts[1].Label.TextColor = Label.TextColor;
    }
    private void SetAgcLabel()
    {
      // The "SC" label appears only when there are exactly two left ports. Any other count leaves
      // the left side unlabelled.
      if ( LeftPorts.Count == 2 )
      {
        LeftPorts[1].Label.Text = "SC";
        LeftPorts[1].Label.Visible = true;
        LeftPorts[1].Label.TextColor = Label.TextColor;
      }
    }
    private void SetLevelLabel()
    {
      // The ganged types get a "G" as an extra label on the node's right side, not a port label.
      AddAddtionalLabel( NodeLabelPositon.RIGHT, "G" );
    }
    private void SetLevelIncDecGangLabel()
    {
      // Besides the "G", top ports 0 and 1 become "+" and "-". At least two top ports are needed,
      // or the indexing throws.
      AddAddtionalLabel( NodeLabelPositon.RIGHT, "G" );
      TopPorts[0].Label.Text = "+";
      TopPorts[0].Label.Visible = true;
      TopPorts[0].Label.TextColor = Label.TextColor;
      TopPorts[1].Label.Text = "-";
      TopPorts[1].Label.Visible = true;
      TopPorts[1].Label.TextColor = Label.TextColor;
    }
    private void SetLevelIncDecLabel()
    {
      // Top ports are labelled in pairs. Six ports give +, -, +, -, +, -. With an odd count, the
      // integer division leaves the last port bare: five ports give two pairs, and port 4 stays
      // unlabelled.
      for ( int i = 0; i < TopPorts.Count / 2; i++ )
      {
        TopPorts[2 * i].Label.Text = "+";
        TopPorts[2 * i].Label.Visible = true;
        TopPorts[2 * i].Label.TextColor = Label.TextColor;
        TopPorts[2 * i + 1].Label.Text = "-";
        TopPorts[2 * i + 1].Label.Visible = true;
        TopPorts[2 * i + 1].Label.TextColor = Label.TextColor;
      }
    }
    private void SetRoomCombinerLabel()
    {
      // The wall count comes from the prototype's nPara and drops to 0 when the room-combiner data
      // has WallLogic off. A CoreData of another type leaves nPara in place. The result is stored
      // in TopWallsCount, which the tooltip handler reads to split wall ports from room ports on
      // both the top and the bottom. Until this runs, TopWallsCount is 0 and every top port is
      // treated as a room port.
      int wallCount = Module.ModuleProto.nPara;
      var data = Module.CoreData as DataRoomCombiner;
      if ( data != null && data.WallLogic == false )
        wallCount = 0;
      TopWallsCount = wallCount;

      NodePortLayoutMode = NodePortLayoutMode.Direct;//layout for room combiner

      #region side  sync link

      int[] portGroupLeftCounts = null;
      int[] portGroupTopCounts = null;
      int[] portGroupRightCounts = null;
      int[] portGroupBottomCounts = null;

      // When there are at least four left ports, the left side splits into two groups: the leading
      // ports, then the last four. For example, 6 left ports give groups of 2 and 4.
      if ( LeftPortsCount >= 4 )
      {
        portGroupLeftCounts = new int[2];
        portGroupLeftCounts[0] = LeftPortsCount - 4;
        portGroupLeftCounts[1] = 4;
      }
      if ( TopPortsCount > 0 )
      {
        // Room ports come in groups of five, with one extra leading group for the walls. For nPara
        // 3 and 13 top ports, (13-3)/5 = 2, plus 1 gives [3,5,5]. With 0 walls and 12 top ports,
        // the integer division gives [5,5], so the groups cover 10 of the 12 ports. The bottom
        // array copies the top counts, so the bottom side gets the same grouping.
        int groupCount = ( TopPortsCount - wallCount ) / 5;
        if ( wallCount > 0 )
          groupCount++;
        portGroupTopCounts = new int[groupCount];
        portGroupBottomCounts = new int[groupCount];
        int start = 0;
        if ( wallCount > 0 )
        {
          portGroupTopCounts[0] = wallCount;
          portGroupBottomCounts[0] = portGroupTopCounts[0];
          start = 1;
        }
        for ( int i = start; i < portGroupTopCounts.GetLength( 0 ); i++ )
        {
          portGroupTopCounts[i] = 5;
          portGroupBottomCounts[i] = portGroupTopCounts[i];
        }
      }
      if ( RightPortsCount > 0 )
      {
        portGroupRightCounts = new int[1];
        portGroupRightCounts[0] = RightPortsCount;
      }

      SetPortGroupByArgs( portGroupLeftCounts, portGroupTopCounts, portGroupRightCounts, portGroupBottomCounts );

      #endregion

      #region wall labels

      // Wall ports are numbered from 1 on both top and bottom. This happens only when both sides
      // have at least wallCount ports; otherwise no wall numbers are written.
      if ( TopPorts.Count >= wallCount && BottomPorts.Count >= wallCount )
      {
        for ( int i = 0; i < wallCount; i++ )
        {
          TopPorts[i].Label.Text = ( i + 1 ).ToString();
          TopPorts[i].Label.Visible = true;
          TopPorts[i].Label.TextColor = Label.TextColor;
          TopPorts[i].Label.TextVerticalAlignment = Node.lbeTextVerticalAlignment.TOP;

          BottomPorts[i].Label.Text = ( i + 1 ).ToString();
          BottomPorts[i].Label.Visible = true;
          BottomPorts[i].Label.TextColor = Label.TextColor;
          BottomPorts[i].Label.TextVerticalAlignment = Node.lbeTextVerticalAlignment.BOTTOM;
        }
      }

      #region room source labels

      //room source top labels
      int index = 0;
      // The index restarts at the first port after the walls. Every fifth port (index % 5 == 0) is
      // "NS", and the others are "R<floor> S<n>". Indexes 0 to 9 give NS, R1 S1 to R1 S4, NS, and
      // R2 S1 to R2 S4. For the non-negative index used here, Math.Floor of index/5 gives the same
      // result as integer division.
      int floor = 0;
      for ( int i = wallCount; i < TopPorts.Count; i++ )
      {
        floor = (int)Math.Floor( (float)index / 5 ) + 1;
        if ( ( index % 5 ) == 0 )
        {
          TopPorts[i].Label.Text = "NS";
        }
        else
        {
          var sourceIndex = index % 5;
          TopPorts[i].Label.Text = "R" + floor + " S" + sourceIndex;
        }
        TopPorts[i].Label.Visible = true;
        TopPorts[i].Label.TextColor = Label.TextColor;
        TopPorts[i].Label.TextVerticalAlignment = Node.lbeTextVerticalAlignment.TOP;

        index++;
      }
      //room source bottom labels

      index = 0;
      // The bottom side repeats the top room-source pattern from its own port list, with the text
      // aligned to the bottom.
      for ( int i = wallCount; i < BottomPorts.Count; i++ )
      {
        floor = (int)Math.Floor( (float)index / 5 ) + 1;
        if ( ( index % 5 ) == 0 )
        {
          BottomPorts[i].Label.Text = "NS";
        }
        else
        {
          int sourceIndex = index % 5;
          BottomPorts[i].Label.Text = sourceIndex.ToString();
          BottomPorts[i].Label.Text = "R" + floor + " S" + sourceIndex;
        }
        BottomPorts[i].Label.Visible = true;
        BottomPorts[i].Label.TextColor = Label.TextColor;
        BottomPorts[i].Label.TextVerticalAlignment = Node.lbeTextVerticalAlignment.BOTTOM;

        index++;
      }

      #endregion

      #endregion

      #region wall source labels

      // The last four left ports become S1 to S4. With 6 left ports, these are ports 2 to 5, which
      // matches the second left group built above.
      if ( LeftPortsCount >= 4 )
      {
        index = LeftPortsCount - 4;
        LeftPorts[index].Label.Text = "S1";
        LeftPorts[index].Label.Visible = true;
        LeftPorts[index].Label.TextColor = Label.TextColor;
        index++;
        LeftPorts[index].Label.Text = "S2";
        LeftPorts[index].Label.Visible = true;
        LeftPorts[index].Label.TextColor = Label.TextColor;
        index++;
        LeftPorts[index].Label.Text = "S3";
        LeftPorts[index].Label.Visible = true;
        LeftPorts[index].Label.TextColor = Label.TextColor;
        index++;
        LeftPorts[index].Label.Text = "S4";
        LeftPorts[index].Label.Visible = true;
        LeftPorts[index].Label.TextColor = Label.TextColor;
      }
      #endregion

      // Every port label on all four sides is set to 7-point text. These loops take their bounds
      // from the *PortsCount properties but index the *Ports lists, so the two have to agree or
      // the indexing throws.
      for ( int k = 0; k < LeftPortsCount; k++ )
      {
        LeftPorts[k].Label.FontSize = 7f;
      }
      for ( int k = 0; k < TopPortsCount; k++ )
      {
        TopPorts[k].Label.FontSize = 7f;
      }
      for ( int k = 0; k < RightPortsCount; k++ )
      {
        RightPorts[k].Label.FontSize = 7f;
      }
      for ( int k = 0; k < BottomPortsCount; k++ )
      {
        BottomPorts[k].Label.FontSize = 7f;
      }

    }
    private void SetDSeriesLakeLabel()
    {
      // Both the top and the bottom are grouped as 1, 4 and 4 ports, nine in all.
      int[] portGroupTopCounts = null;
      int[] portGroupBottomCounts = null;

      int index = 0;
      //先设置port布局
      portGroupTopCounts = new int[] { 1, 4, 4 };
      portGroupBottomCounts = new int[] { 1, 4, 4 };
      SetPortGroupByArgs( null, portGroupTopCounts, null, portGroupBottomCounts );
      //添加label
      for ( int i = 0; i < TopPorts.Count; i++ )
      {
        TopPorts[i].Label.Text = ( i + 1 ).ToString();
        TopPorts[i].Label.Visible = true;
        TopPorts[i].Label.TextColor = Label.TextColor;
        TopPorts[i].Label.TextVerticalAlignment = Node.lbeTextVerticalAlignment.TOP;
      }
      for ( int i = 0; i < BottomPorts.Count; i++ )
      {
        BottomPorts[i].Label.Text = ( i + 1 ).ToString();
        BottomPorts[i].Label.Visible = true;
        BottomPorts[i].Label.TextColor = Label.TextColor;
        BottomPorts[i].Label.TextVerticalAlignment = Node.lbeTextVerticalAlignment.BOTTOM;
      }
      //Top Port Labels
      index = 0;
      SetPortLabelByIndex( TopPorts, index, "Power On" );
      index++;
      SetPortLabelByIndex( TopPorts, index, "CH1 Input Mute" );
      index++;
      SetPortLabelByIndex( TopPorts, index, "CH2 Input Mute" );
      index++;
      SetPortLabelByIndex( TopPorts, index, "CH3 Input Mute" );
      index++;
      SetPortLabelByIndex( TopPorts, index, "CH4 Input Mute" );
      index++;
      SetPortLabelByIndex( TopPorts, index, "CH1 Output Mute" );
      index++;
      SetPortLabelByIndex( TopPorts, index, "CH2 Output Mute" );
      index++;
      SetPortLabelByIndex( TopPorts, index, "CH3 Output Mute" );
      index++;
      SetPortLabelByIndex( TopPorts, index, "CH4 Output Mute" );

      //Bottom Port Labels
      index = 0;
      SetPortLabelByIndex( BottomPorts, index, "Power Status" );
      index++;
      SetPortLabelByIndex( BottomPorts, index, "CH1 Input Mute" );
      index++;
      SetPortLabelByIndex( BottomPorts, index, "CH2 Input Mute" );
      index++;
      SetPortLabelByIndex( BottomPorts, index, "CH3 Input Mute" );
      index++;
      SetPortLabelByIndex( BottomPorts, index, "CH4 Input Mute" );
      index++;
      SetPortLabelByIndex( BottomPorts, index, "CH1 Output Mute" );
      index++;
      SetPortLabelByIndex( BottomPorts, index, "CH2 Output Mute" );
      index++;
      SetPortLabelByIndex( BottomPorts, index, "CH3 Output Mute" );
      index++;
      SetPortLabelByIndex( BottomPorts, index, "CH4 Output Mute" );

    }
    /// <summary>
    /// Sets only the label text; visibility and colour must already have been set. An empty list or
    /// an out-of-range index is ignored, so a node with fewer than nine ports simply loses the
    /// later names.
    /// </summary>
    private void SetPortLabelByIndex( List<Node.UnitNodePort> listNode, int index, string text )
    {
      if ( listNode == null || listNode.Count == 0 )
        return;
      if ( index >= 0 && index < listNode.Count )
      {
        listNode[index].Label.Text = text;
      }
    } 
    #endregion

    #region copy

    public override CObject CopyObject( CCopyDictionary env )
    {
      // The base copy must already carry a Module on onew, because its prototype is cloned here.
      // The copy then gets a new module from ModuleCreator built on that cloned prototype and
      // owned by onew. After that, the source module's values are copied across in BackUp mode
      // using the view from the copy environment.
      CModuleNode onew = (CModuleNode)base.CopyObject( env );
      if ( onew != null )
      {   //copy the core data
        CModuleProto moduleProtoNew = onew.Module.ModuleProto.Clone();
        onew.Module = ModuleCreator.Create( moduleProtoNew, onew );
        CopyHelper.CopyDSPTo( Module, onew.Module, lbeRWType.BackUp, env.View );
        // The rows were built before the values came over.
        onew.Module.RebuildProperties();
      }
      return onew;
    }

    #endregion

    #region OnDoubleClick

    public override bool OnDoubleClick( CInputEventArgs evt, CView view )
    {
      // A double-click opens the control dialog in its normal, non-minimized form, and the handler
      // returns false in every case.
      ShowControlDlg();
      return false;
    }

    #endregion

    public override bool ReadDSP( BinaryReader rd, CReadArgs e )
    {

      // Reads the base node first and the module second, the same order WriteDSP uses, so files
      // written by one can be read by the other. If the base read fails, the module data is not
      // read and the result is false. After a successful module read, the module rebuilds its
      // property rows and refreshes its parameter form so that they show the loaded values.
      if ( base.ReadDSP( rd, e ) )
      {
        if ( Module.ReadDSP( rd, e ) )
        {
          Module.RebuildProperties();
          Module.RefreshParameterForm();
          return true;
        }
      }
      return false;
    }

    public override bool WriteDSP( BinaryWriter wt, CWriteArgs e )
    {

      // Writes the base node's data first, then the module's, and returns the module's result. If
      // the base write fails, nothing is written for the module and the result is false.
      if ( base.WriteDSP( wt, e ) )
        return Module.WriteDSP( wt, e );
      else
        return false;

    }

    public override string DSPCheckingKey
    {
      get
      {
        // Joins the base key and the module data's key with an underscore. Two nodes give equal
        // keys only when both parts match.
        return base.DSPCheckingKey + "_" + Module.CoreData.DSPCheckingKey();
      }
    }

    /// <summary>
    /// 当鼠标移动到某个端点上时，输出端点带有通道标识的相应的ToolTip
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public override void OnGetPortToolTip( object sender, CGetToolTipArgs e )
    {
      // Left ports of the eight-channel AEC reference type get a 1-based "AEC<n> Ref": SideIndex 2
      // gives "AEC3 Ref". All other types ask CoreData for an identifier, and a null answer
      // cancels the tooltip instead of showing an empty one.
      if ( e.WhichSideEnum == Node.lbeWhichSide.Left )
      {
        if ( Module.ModuleProto.ModuleType == EnumModuleType.DM_AEC_Ref_8_Channel )
        {
          e.NewToolTip = "AEC" + ( e.UnitNodePort.SideIndex + 1 ).ToString() + " Ref";
        }
        else
        {
          string ret = Module.CoreData.GetInputIdentifier( e.UnitNodePort.SideIndex );
          if ( ret == null )
            e.Cancel = true;
          else
            e.NewToolTip = ret;
        }
      }
      else if ( e.WhichSideEnum == Node.lbeWhichSide.Right )
      {
        // Right-side tooltips come from CoreData's output identifiers, and a null answer cancels
        // the tooltip.
        string ret = Module.CoreData.GetOutputIdentifier( e.UnitNodePort.SideIndex );
        if ( ret == null )
          e.Cancel = true;
        else
          e.NewToolTip = ret;
      }
      else if ( e.WhichSideEnum == Node.lbeWhichSide.Top )
      {
        // The amplifier type has fixed texts for top indices 0 to 8. Any other index returns
        // without setting text and without cancelling.
        if ( Module.ModuleProto.ModuleType == EnumModuleType.Amplifiers_D_Series_Lake )
        {
          if ( e.UnitNodePort.SideIndex == 0 )
          {
            e.NewToolTip = "Power On";
          }
          else if ( e.UnitNodePort.SideIndex == 1 )
          {
            e.NewToolTip = "Channels 1 Input Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 2 )
          {
            e.NewToolTip = "Channels 2 Input Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 3 )
          {
            e.NewToolTip = "Channels 3 Input Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 4 )
          {
            e.NewToolTip = "Channels 4 Input Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 5 )
          {
            e.NewToolTip = "Channels 1 Output Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 6 )
          {
            e.NewToolTip = "Channels 2 Output Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 7 )
          {
            e.NewToolTip = "Channels 3 Output Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 8 )
          {
            e.NewToolTip = "Channels 4 Output Mute";
          }
          return;
        }
        if ( IsRoomCombiner )
        {
          // For the room combiner, indices below TopWallsCount name a wall. Later indices use the
          // same grouping of five as the labels. With TopWallsCount 3, SideIndex 9 gives index 6,
          // floor 2 and source 1, so the text is "Room: 2 Source 1". SideIndex 8 gives index 5, so
          // the text is "Room: 2 No Source".
          if ( e.UnitNodePort.SideIndex < TopWallsCount )
          {
            e.NewToolTip = "Wall: " + ( e.UnitNodePort.SideIndex + 1 );
          }
          else
          {
            //rooms
            int index = e.UnitNodePort.SideIndex - TopWallsCount;
            int floor = (int)Math.Floor( (float)index / 5 ) + 1;
            int roomSourceIndex = index % 5;
            if ( roomSourceIndex == 0 )
              e.NewToolTip = "Room: " + floor + " No Source";
            else
              e.NewToolTip = "Room: " + floor + " Source " + roomSourceIndex;
          }
          return;
        }
        // Other top ports take CoreData's control-input identifier, and a null answer cancels the
        // tooltip.
        string ret = Module.CoreData.GetCtrlInIdentifier( e.UnitNodePort.SideIndex );
        if ( ret == null )
          e.Cancel = true;
        else
          e.NewToolTip = ret;
      }
      else
      {
        // This branch covers every side other than left, right and top. The amplifier type again
        // has fixed texts for indices 0 to 8, and any other index returns without a text.
        if ( Module.ModuleProto.ModuleType == EnumModuleType.Amplifiers_D_Series_Lake )
        {
          if ( e.UnitNodePort.SideIndex == 0 )
          {
            e.NewToolTip = "Power Status";
          }
          else if ( e.UnitNodePort.SideIndex == 1 )
          {
            e.NewToolTip = "Power Channels 1 Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 2 )
          {
            e.NewToolTip = "Power Channels 2 Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 3 )
          {
            e.NewToolTip = "Power Channels 3 Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 4 )
          {
            e.NewToolTip = "Power Channels 4 Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 5 )
          {
            e.NewToolTip = "Input Routers 1 Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 6 )
          {
            e.NewToolTip = "Input Routers 2 Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 7 )
          {
            e.NewToolTip = "Input Routers 3 Mute";
          }
          else if ( e.UnitNodePort.SideIndex == 8 )
          {
            e.NewToolTip = "Input Routers 4 Mute";
          }
          return;
        }
        if ( IsRoomCombiner )
        {
          // The bottom room-combiner ports reuse TopWallsCount, which holds because
          // SetRoomCombinerLabel gives the bottom the same wall and room grouping as the top.
          if ( e.UnitNodePort.SideIndex < TopWallsCount )
          {
            e.NewToolTip = "Wall: " + ( e.UnitNodePort.SideIndex + 1 );
          }
          else
          {
            //rooms
            int index = e.UnitNodePort.SideIndex - TopWallsCount;
            int floor = (int)Math.Floor( (float)index / 5 ) + 1;
            int roomSourceIndex = index % 5;
            if ( roomSourceIndex == 0 )
              e.NewToolTip = "Room: " + floor + " No Source";
            else
              e.NewToolTip = "Room: " + floor + " Source " + roomSourceIndex;
          }
          return;
        }
        // Remaining bottom ports take CoreData's control-output identifier, and a null answer
        // cancels the tooltip.
        string ret = Module.CoreData.GetCtrlOutIdentifier( e.UnitNodePort.SideIndex );
        if ( ret == null )
          e.Cancel = true;
        else
          e.NewToolTip = ret;
      }
    }

    public void ShowControlDlg()
    {
      // The instance form opens the dialog unminimized. The point is unused on that path, so
      // PointF.Empty is passed.
      CModuleNode.ShowControlDlg( Module, false, PointF.Empty );
    }
    public static void ShowControlDlg( CModule module, bool minimized, PointF pointFOnView )
    {
      EnumModuleType type = module.ModuleProto.ModuleType;
      // The two channel-routing types open a shared routing form through Global and get no dialog
      // of their own.
      if ( type == EnumModuleType.Dante_In || type == EnumModuleType.Dante_Out )
      {
        RENRITIA.Interfaces.Global.DanteConfigurator.OpenRouteForm();
      }
      else if ( module.ControlDlg != null )
      {
        // An existing dialog is reused instead of rebuilt. When the module has a view, the dialog
        // is first made visible through the view's embed-form manager, and then it is activated.
        if ( module.View != null )
          module.View.EmbedFormManager.EnVisibleEmbedForm( module.ControlDlg );
        module.ControlDlg.Activate();
      }
      else
      {
        // When no dialog exists yet, one is built. An unminimized dialog is shown with the view's
        // top-level control as its owner, so module.View must not be null here. A minimized
        // request only fires the minimize event at the given view point, and only for embeddable
        // forms. Any other dialog is created and cached but not shown on that call.
        FormBaseCtrlDlg dlg = CreateControlDlg( module );
        if ( dlg != null )
        {
          dlg.ShowIcon = false;

          if ( minimized == false )
            dlg.Show( module.View.TopLevelControl );
          else
          {
            if ( dlg is IEmbedForm )
            {
              dlg.FireMinimumEvent( pointFOnView.X, pointFOnView.Y );
            }

          }

        }

      }
    }
    /// <summary>
    /// 根据module的类型，创建相应的dialog
    /// </summary>
    /// <param name="module"></param>
    /// <returns></returns>
    private static FormBaseCtrlDlg CreateControlDlg( CModule module )
    {
      // Picks a dialog class from the module type. Types that no branch matches return null, as
      // does the eight-channel AEC reference type, whose branch is empty. The flip-flop gets a
      // logic-state dialog only when the view is not in run mode.
      FormBaseCtrlDlg dlg = null;
      string groupName = module.ModuleProto.ShortName;
      if ( module.ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel )
        dlg = new FormDmInput( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.DM_AEC_Ref_8_Channel )
      {
      }
      else if ( module.ModuleProto.ModuleType == EnumModuleType.DM_AEC )
        dlg = new FormDmAec( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel )
        dlg = new FormDmOutput( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.USB_Input )
        dlg = new FormUSBInput( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.USB_Output )
        dlg = new FormUSBOutput( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto )
        dlg = new FormAutoMixer( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing )
        dlg = new FormAutoMixerGainSharing( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Mixer_Standard )
        dlg = new FormStandard( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix )
        dlg = new FormMatrix( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay )
        dlg = new FormMatrixDelay( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_Stereo )
        dlg = new FormMatrixStereo( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo )
        dlg = new FormMatrixDelayStereo( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner )
        dlg = new FormRoomCombiner( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric )
        dlg = new FormEq( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3
             || module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3
             || module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1
            )
        dlg = new FormOctave( module , module.ModuleProto.ModuleType );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor )
        dlg = new FormFeedback( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24
             || module.ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48
             || module.ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24
             || module.ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48 )
        dlg = new FormHighLowPass( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf
             || module.ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf
            )
        dlg = new FormShelf( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass )
        dlg = new FormAllPass( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24
          || module.ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48
          || module.ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24
          || module.ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48
          || module.ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24
          || module.ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48
         )
        dlg = new FormCrossover( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler )
        dlg = new FormLeveler( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter )
        dlg = new FormCompLimiter( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker )
        dlg = new FormDucker( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate )
        dlg = new FormNoiseGate( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC )
        dlg = new FormAnc( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC )
        dlg = new FormAgc( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Module_Router )
        dlg = new FormRouter( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection )
        dlg = new FormSource( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection_Stereo )
        dlg = new FormSourceStereo( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Module_Delay )
        dlg = new FormDelay( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Control_Level
             || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged
             || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec
             || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged
             || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp
             || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged
            )
        dlg = new FormLevel( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Control_Invert
             || module.ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged
            )
        dlg = new FormInvert( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Control_Mute
             || module.ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged
            )
        dlg = new FormMute( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button )
        dlg = new FormPresetBtn( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop )
      {
        if ( !module.View.RunMode )
          dlg = new FormLogicState( module );
      }
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_State )
        dlg = new FormLogicState( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay )
        dlg = new FormLogicDelay( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.GPIO_Volume )
        dlg = new FormGpioVolume( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.CP8000 )
        dlg = new FormCP8000( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.CPE8000 )
        dlg = new FormCPE8000( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.CommandString )
        dlg = new FormCommand( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.CommandStringExtend )
        dlg = new FormCommandExtend( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Calendar )
        dlg = new FormCalendar( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present )
        dlg = new FormSignal( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Meter_Peak )
        dlg = new FormPeak( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Meter_RMS )
        dlg = new FormRMS( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Meter_Logic )
        dlg = new FormLogicMeter( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Generator_Tone )
        dlg = new FormTone( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Generator_Pink )
        dlg = new FormNoise( module, true );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Generator_White )
        dlg = new FormNoise( module, false );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.AudioPlayer )
        dlg = new FormAudioPlayer( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.AudioRecorder )
        dlg = new FormAudioRecorder( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.Amplifiers_D_Series_Lake )
        dlg = new FormDSeriesLake( module );

      else if ( module.ModuleProto.ModuleType == EnumModuleType.External_IO_KT_4X_WP )
        dlg = new FormKT4XWP( module );
      else if ( module.ModuleProto.ModuleType == EnumModuleType.External_IO_KT_22X_WP )
        dlg = new FormKT22XWP( module );

      // Registration needs module.View to exist whenever the dialog is embeddable.
      if ( dlg != null )
      {
        // Keeping the dialog in ControlDlg lets the next ShowControlDlg call reuse it instead of
        // building another one.
        if ( module.ModuleProto.ModuleType != EnumModuleType.DM_AEC_Ref_8_Channel )
          module.ControlDlg = dlg;
        if ( dlg is IEmbedForm )
        {
          IEmbedForm embedForm = dlg as IEmbedForm;
          module.View.EmbedFormManager.AddEmbedForm( embedForm );
        }
      }
      return dlg;
    }
   
    /// <summary>
    /// Lists the module types whose parameters menu is enabled. It is kept apart from
    /// CreateControlDlg's branches: logic gates and GPIO_Select appear here with no dialog branch,
    /// while the DM input and ANC types have dialogs but are not listed. A new type may need an
    /// entry in both places.
    /// </summary>
    public static EnumModuleType[] ModuleTypesHasParameter =
        new EnumModuleType[]
           {
             EnumModuleType.DM_AEC,
             EnumModuleType.Dante_In,
             EnumModuleType.Dante_Out,
             EnumModuleType.AudioPlayer, EnumModuleType.AudioRecorder,
             EnumModuleType.Mixer_Auto,
             EnumModuleType.Mixer_Auto_GainSharing,
             EnumModuleType.Mixer_Standard,
             EnumModuleType.Mixer_Matrix,
             EnumModuleType.Mixer_Matrix_wDelay,
             EnumModuleType.Mixer_Matrix_Stereo,
             EnumModuleType.Mixer_Matrix_wDelay_Stereo,
             EnumModuleType.Mixer_Room_Combiner,
             EnumModuleType.Crossover_2_Way_24,
             EnumModuleType.Crossover_2_Way_48,
             EnumModuleType.Crossover_3_Way_24,
             EnumModuleType.Crossover_3_Way_48,
             EnumModuleType.Crossover_4_Way_24,
             EnumModuleType.Crossover_4_Way_48,
             EnumModuleType.Equalizer_Band_Parametric,
             EnumModuleType.Equalizer_Octave_1_3,
             EnumModuleType.Equalizer_Octave_2_3,
             EnumModuleType.Equalizer_Octave_1,
             EnumModuleType.Equalizer_Feedback_Suppressor,
						 EnumModuleType.Filter_HighPass_24,
						 EnumModuleType.Filter_HighPass_48,
						 EnumModuleType.Filter_LowPass_24,
						 EnumModuleType.Filter_LowPass_48,
             EnumModuleType.Filter_HighShelf,
             EnumModuleType.Filter_LowShelf,
             EnumModuleType.Filter_Band_All_Pass,
             EnumModuleType.Dynamic_AGC,
             EnumModuleType.Dynamic_CompLimiter,
             EnumModuleType.Dynamic_Ducker,
             EnumModuleType.Dynamic_Leveler,
             EnumModuleType.Dynamic_Noise_Gate,
             EnumModuleType.Module_Router,
             EnumModuleType.Router_SourceSelection,
             EnumModuleType.Router_SourceSelection_Stereo,
             EnumModuleType.Module_Delay,
             EnumModuleType.Control_Level,
             EnumModuleType.Control_Level_ganged,
             EnumModuleType.Control_Level_Inc_Dec,
             EnumModuleType.Control_Level_Inc_Dec_ganged,
             EnumModuleType.Control_Level_Ramp,
             EnumModuleType.Control_Level_Ramp_ganged,
             EnumModuleType.Control_Mute,
             EnumModuleType.Control_Mute_ganged,
             EnumModuleType.Control_Invert,
             EnumModuleType.Control_Invert_ganged,
             EnumModuleType.Control_Logic_NOT,
             EnumModuleType.Control_Logic_AND,
             EnumModuleType.Control_Logic_NAND,
             EnumModuleType.Control_Logic_OR,
             EnumModuleType.Control_Logic_NOR,
             EnumModuleType.Control_Logic_XOR,
             EnumModuleType.Control_Flip_Flop,
             EnumModuleType.Control_Logic_State,
             EnumModuleType.Control_Logic_Delay,
             EnumModuleType.Control_Preset_Button, EnumModuleType.GPIO_Volume, EnumModuleType.GPIO_Select, EnumModuleType.GPIO_Logic_Output,
             EnumModuleType.CP8000, EnumModuleType.CPE8000,
             EnumModuleType.CommandString,
             EnumModuleType.CommandStringExtend,
             EnumModuleType.Calendar,
             EnumModuleType.Meter_Sig_Present, EnumModuleType.Meter_RMS, EnumModuleType.Meter_Peak, EnumModuleType.Meter_Logic,
             EnumModuleType.PassThrough_Audio_In, EnumModuleType.PassThrough_Audio_Out,
             EnumModuleType.PassThrough_Logic_In, EnumModuleType.PassThrough_Logic_Out,
           };

    public bool IsEnabledParametersMenu()
    {
      // Linear search over the list; the result is true exactly when the node's module type
      // appears in it.
      return Array.IndexOf( ModuleTypesHasParameter, Module.ModuleProto.ModuleType ) >= 0;
    }
    public int Level;
    /// <summary>
    /// The module that nearly every member of this node reads. CopyObject replaces it on the copy
    /// with a newly created module.
    /// </summary>
    public CModule Module;

    /// <summary>
    /// 房间组合drouddown模块时，Nport部分的Top ports 的前一部分 映射到wall上，after的映射到room部分
    /// </summary>
    public int TopWallsCount = 0;
  }
}
