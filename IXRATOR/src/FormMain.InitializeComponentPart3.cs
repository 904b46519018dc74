/*
 * Configures menu items and submenus with click handlers, then docks the standard and status bars.
 */
namespace IXRATOR
{
	partial class FormMain
	{
		private void InitializeComponentPart3()
		{
			this.iDelay500.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDelay500_ItemClick);
			this.iDelay1000.Caption = "1000ms Delay";
			this.iDelay1000.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iDelay1000.Id = 267;
			this.iDelay1000.Name = "iDelay1000";
			this.iDelay1000.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDelay1000_ItemClick);
			this.iDelay2000.Caption = "2000ms Delay";
			this.iDelay2000.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iDelay2000.Id = 268;
			this.iDelay2000.Name = "iDelay2000";
			this.iDelay2000.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDelay2000_ItemClick);
			this.mControls.Caption = "Controls";
			this.mControls.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.mControls.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.category_controls));
			this.mControls.Id = 203;
			this.mControls.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iLevel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLevelIncDec),
            new DevExpress.XtraBars.LinkPersistInfo(this.iInvert),
            new DevExpress.XtraBars.LinkPersistInfo(this.iMute),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLogicGate),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLogicDelay),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPresetBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iGpioVolume),
            new DevExpress.XtraBars.LinkPersistInfo(this.iGpioSelect),
            new DevExpress.XtraBars.LinkPersistInfo(this.iGpioLogicOutput),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCP8000),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCPE8000),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCommandString)});
			this.mControls.Name = "mControls";
			this.mControls.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.iLevel.Caption = "Level";
			this.iLevel.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iLevel.Id = 241;
			this.iLevel.Name = "iLevel";
			this.iLevel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLevel_ItemClick);
			this.iLevelIncDec.Caption = "Level Inc/Dec";
			this.iLevelIncDec.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iLevelIncDec.Id = 243;
			this.iLevelIncDec.Name = "iLevelIncDec";
			this.iLevelIncDec.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLevelIncDec_ItemClick);
			this.iInvert.Caption = "Invert";
			this.iInvert.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iInvert.Id = 247;
			this.iInvert.Name = "iInvert";
			this.iInvert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iInvert_ItemClick);
			this.iMute.Caption = "Mute";
			this.iMute.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iMute.Id = 249;
			this.iMute.Name = "iMute";
			this.iMute.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Mute_ItemClick);
			this.iLogicGate.Caption = "Logic Gate";
			this.iLogicGate.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iLogicGate.Id = 251;
			this.iLogicGate.Name = "iLogicGate";
			this.iLogicGate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLogicGate_ItemClick);
			this.iLogicDelay.Caption = "Logic Delay";
			this.iLogicDelay.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iLogicDelay.Id = 254;
			this.iLogicDelay.Name = "iLogicDelay";
			this.iLogicDelay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLogicDelay_ItemClick);
			this.iPresetBtn.Caption = "Preset Button";
			this.iPresetBtn.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iPresetBtn.Id = 311;
			this.iPresetBtn.Name = "iPresetBtn";
			this.iPresetBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPresetBtn_ItemClick);
			this.iGpioVolume.Caption = "GPIO Volume";
			this.iGpioVolume.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iGpioVolume.Id = 308;
			this.iGpioVolume.Name = "iGpioVolume";
			this.iGpioVolume.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iGpioVolume_ItemClick);
			this.iGpioSelect.Caption = "GPIO Select";
			this.iGpioSelect.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iGpioSelect.Id = 309;
			this.iGpioSelect.Name = "iGpioSelect";
			this.iGpioSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iGpioSelect_ItemClick);
			this.iGpioLogicOutput.Caption = "GPIO Logic Output";
			this.iGpioLogicOutput.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iGpioLogicOutput.Id = 310;
			this.iGpioLogicOutput.Name = "iGpioLogicOutput";
			this.iGpioLogicOutput.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iGpioLogicOutput_ItemClick);
			this.iCP8000.Caption = "CP8000";
			this.iCP8000.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iCP8000.Id = 331;
			this.iCP8000.Name = "iCP8000";
			this.iCP8000.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCP8000_ItemClick);
			this.iCPE8000.Caption = "CPE8000";
			this.iCPE8000.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iCPE8000.Id = 363;
			this.iCPE8000.Name = "iCPE8000";
			this.iCPE8000.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCPE8000_ItemClick);
			this.iCommandString.Caption = "Command String";
			this.iCommandString.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iCommandString.Id = 345;
			this.iCommandString.Name = "iCommandString";
			this.iCommandString.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCommandString_ItemClick);
			this.mMeters.Caption = "Meters";
			this.mMeters.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.mMeters.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.category_meters));
			this.mMeters.Id = 204;
			this.mMeters.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iSignalPresent),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPeak),
            new DevExpress.XtraBars.LinkPersistInfo(this.iRMS),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLogicMeter)});
			this.mMeters.Name = "mMeters";
			this.mMeters.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.iSignalPresent.Caption = "Signal Present Meter";
			this.iSignalPresent.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iSignalPresent.Id = 255;
			this.iSignalPresent.Name = "iSignalPresent";
			this.iSignalPresent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSignalPresent_ItemClick);
			this.iPeak.Caption = "Peak Meter";
			this.iPeak.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iPeak.Id = 256;
			this.iPeak.Name = "iPeak";
			this.iPeak.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPeak_ItemClick);
			this.iRMS.Caption = "RMS Meter";
			this.iRMS.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iRMS.Id = 257;
			this.iRMS.Name = "iRMS";
			this.iRMS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRMS_ItemClick);
			this.iLogicMeter.Caption = "Logic Meter";
			this.iLogicMeter.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iLogicMeter.Id = 258;
			this.iLogicMeter.Name = "iLogicMeter";
			this.iLogicMeter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLogicMeter_ItemClick);
			this.mGenerators.Caption = "Generators";
			this.mGenerators.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.mGenerators.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.category_generators));
			this.mGenerators.Id = 205;
			this.mGenerators.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iTone),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPink),
            new DevExpress.XtraBars.LinkPersistInfo(this.iWhite)});
			this.mGenerators.Name = "mGenerators";
			this.mGenerators.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.iTone.Caption = "Tone";
			this.iTone.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iTone.Id = 259;
			this.iTone.Name = "iTone";
			this.iTone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTone_ItemClick);
			this.iPink.Caption = "Pink Noise";
			this.iPink.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iPink.Id = 260;
			this.iPink.Name = "iPink";
			this.iPink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPink_ItemClick);
			this.iWhite.Caption = "White Noise";
			this.iWhite.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iWhite.Id = 261;
			this.iWhite.Name = "iWhite";
			this.iWhite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iWhite_ItemClick);
			this.mSpeciality.Caption = "Speciality";
			this.mSpeciality.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.mSpeciality.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.category_speciality));
			this.mSpeciality.Id = 350;
			this.mSpeciality.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iPassThroughIn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPassThroughOut)});
			this.mSpeciality.Name = "mSpeciality";
			this.mSpeciality.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.iPassThroughIn.Caption = "PassThrough In";
			this.iPassThroughIn.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iPassThroughIn.Id = 347;
			this.iPassThroughIn.Name = "iPassThroughIn";
			this.iPassThroughIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPassThroughIn_ItemClick);
			this.iPassThroughOut.Caption = "PassThrough Out";
			this.iPassThroughOut.CategoryGuid = new System.Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
			this.iPassThroughOut.Id = 348;
			this.iPassThroughOut.Name = "iPassThroughOut";
			this.iPassThroughOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPassThroughOut_ItemClick);
			this.mPreset.Caption = "Preset";
			this.mPreset.CategoryGuid = new System.Guid("e9f09239-0231-4b84-ab04-85e0c1050e26");
			this.mPreset.Id = 291;
			this.mPreset.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iPresetManager)});
			this.mPreset.Name = "mPreset";

			this.iPresetManager.Caption = "Preset Manager";
			this.iPresetManager.CategoryGuid = new System.Guid("e9f09239-0231-4b84-ab04-85e0c1050e26");
			this.iPresetManager.Id = 290;
			this.iPresetManager.Name = "iPresetManager";
			this.iPresetManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPresetManager_ItemClick);
			this.mLayout.Caption = "&Layout";
			this.mLayout.CategoryGuid = new System.Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
			this.mLayout.Id = 19;
			this.mLayout.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iRulerBar),
            new DevExpress.XtraBars.LinkPersistInfo(this.iGridOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSnapToGrid),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mZoom, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), 
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mOrder, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), 
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mPack, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), 
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mAlign, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), 
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mSpace, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), 
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mCenter, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), 
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mSame, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			this.mLayout.Name = "mLayout";

			this.iRulerBar.Caption = "&Ruler Bar";
			this.iRulerBar.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iRulerBar.Enabled = false;
			this.iRulerBar.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.ruler));
			this.iRulerBar.Id = 156;
			this.iRulerBar.Name = "iRulerBar";
			this.iRulerBar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRulerBar_ItemClick);
			this.iGridOn.Caption = "Grid On";
			this.iGridOn.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iGridOn.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.gridon));
			this.iGridOn.Id = 154;
			this.iGridOn.Name = "iGridOn";
			this.iGridOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iGridOn_ItemClick);
			this.iSnapToGrid.Caption = "Snap to Grid";
			this.iSnapToGrid.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iSnapToGrid.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.snaptogrid));
			this.iSnapToGrid.Id = 155;
			this.iSnapToGrid.Name = "iSnapToGrid";
			this.iSnapToGrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSnapToGrid_ItemClick);
			this.mZoom.Caption = "Zoom";
			this.mZoom.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.mZoom.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.zoom));
			this.mZoom.Id = 157;
			this.mZoom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomIn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoom1),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomFit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mZoomTo)});
			this.mZoom.Name = "mZoom";
			this.iZoomIn.Caption = "Zoom &In";
			this.iZoomIn.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoomIn.Enabled = false;
			this.iZoomIn.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.zoomin));
			this.iZoomIn.Id = 48;
			this.iZoomIn.Name = "iZoomIn";
			this.iZoomIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoomIn_ItemClick);
			this.iZoomOut.Caption = "Zoom &Out";
			this.iZoomOut.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoomOut.Enabled = false;
			this.iZoomOut.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.zoomout));
			this.iZoomOut.Id = 49;
			this.iZoomOut.Name = "iZoomOut";
			this.iZoomOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoomOut_ItemClick);
			this.iZoom1.Caption = "Zoom &1:1";
			this.iZoom1.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoom1.Enabled = false;
			this.iZoom1.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.zoom100));
			this.iZoom1.Id = 50;
			this.iZoom1.Name = "iZoom1";
			this.iZoom1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoom1_ItemClick);
			this.iZoomFit.Caption = "Zoom to &Fit";
			this.iZoomFit.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoomFit.Enabled = false;
			this.iZoomFit.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.zoomfit));
			this.iZoomFit.Id = 118;
			this.iZoomFit.Name = "iZoomFit";
			this.iZoomFit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoomFit_ItemClick);
			this.mZoomTo.Caption = "Zoom to";
			this.mZoomTo.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.mZoomTo.Id = 184;
			this.mZoomTo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoom50),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoom75),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoom100),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoom125),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoom150),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoom175),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoom200)});
			this.mZoomTo.Name = "mZoomTo";
			this.iZoom50.Caption = "50%";
			this.iZoom50.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoom50.Id = 185;
			this.iZoom50.Name = "iZoom50";
			this.iZoom50.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoom50_ItemClick);
			this.iZoom75.Caption = "75%";
			this.iZoom75.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoom75.Id = 186;
			this.iZoom75.Name = "iZoom75";
			this.iZoom75.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoom75_ItemClick);
			this.iZoom100.Caption = "100%";
			this.iZoom100.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoom100.Id = 187;
			this.iZoom100.Name = "iZoom100";
			this.iZoom100.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoom100_ItemClick);
			this.iZoom125.Caption = "125%";
			this.iZoom125.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoom125.Id = 188;
			this.iZoom125.Name = "iZoom125";
			this.iZoom125.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoom125_ItemClick);
			this.iZoom150.Caption = "150%";
			this.iZoom150.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoom150.Id = 189;
			this.iZoom150.Name = "iZoom150";
			this.iZoom150.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoom150_ItemClick);
			this.iZoom175.Caption = "175%";
			this.iZoom175.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoom175.Id = 190;
			this.iZoom175.Name = "iZoom175";
			this.iZoom175.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoom175_ItemClick);
			this.iZoom200.Caption = "200%";
			this.iZoom200.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iZoom200.Id = 191;
			this.iZoom200.Name = "iZoom200";
			this.iZoom200.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iZoom200_ItemClick);
			this.mOrder.Caption = "Or&der";
			this.mOrder.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.mOrder.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.order));
			this.mOrder.Id = 110;
			this.mOrder.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iBringFront),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSendBack),
            new DevExpress.XtraBars.LinkPersistInfo(this.iBringForward),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSendBackward)});
			this.mOrder.Name = "mOrder";
			this.mOrder.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.iBringFront.Caption = "Bring to &Front";
			this.iBringFront.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iBringFront.Enabled = false;
			this.iBringFront.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.order_bringtofront));
			this.iBringFront.Id = 111;
			this.iBringFront.ImageIndex = 28;
			this.iBringFront.Name = "iBringFront";
			this.iBringFront.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iBringFront_ItemClick);
			this.iSendBack.Caption = "Send to &Back";
			this.iSendBack.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iSendBack.Enabled = false;
			this.iSendBack.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.order_sendtoback));
			this.iSendBack.Id = 112;
			this.iSendBack.ImageIndex = 29;
			this.iSendBack.Name = "iSendBack";
			this.iSendBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSendBack_ItemClick);
			this.iBringForward.Caption = "B&ring Forward";
			this.iBringForward.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iBringForward.Enabled = false;
			this.iBringForward.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.order_bringforward));
			this.iBringForward.Id = 113;
			this.iBringForward.Name = "iBringForward";
			this.iBringForward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iBringForward_ItemClick);
			this.iSendBackward.Caption = "&Send Backward";
			this.iSendBackward.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iSendBackward.Enabled = false;
			this.iSendBackward.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.order_sendbackward));
			this.iSendBackward.Id = 114;
			this.iSendBackward.Name = "iSendBackward";
			this.iSendBackward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSendBackward_ItemClick);
			this.mPack.Caption = "Pac&k Objects";
			this.mPack.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.mPack.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.pack));
			this.mPack.Id = 77;
			this.mPack.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iPackLeft),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPackRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPackTop),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPackBottom)});
			this.mPack.Name = "mPack";
			this.mPack.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.iPackLeft.Caption = "&Left";
			this.iPackLeft.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iPackLeft.Enabled = false;
			this.iPackLeft.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.pack_left));
			this.iPackLeft.Id = 78;
			this.iPackLeft.Name = "iPackLeft";
			this.iPackLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPackLeft_ItemClick);
			this.iPackRight.Caption = "&Right";
			this.iPackRight.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iPackRight.Enabled = false;
			this.iPackRight.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.pack_right));
			this.iPackRight.Id = 79;
			this.iPackRight.Name = "iPackRight";
			this.iPackRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPackRight_ItemClick);
			this.iPackTop.Caption = "&Top";
			this.iPackTop.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iPackTop.Enabled = false;
			this.iPackTop.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.pack_top));
			this.iPackTop.Id = 80;
			this.iPackTop.Name = "iPackTop";
			this.iPackTop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPackTop_ItemClick);
			this.iPackBottom.Caption = "&Bottom";
			this.iPackBottom.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iPackBottom.Enabled = false;
			this.iPackBottom.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.pack_bottom));
			this.iPackBottom.Id = 81;
			this.iPackBottom.Name = "iPackBottom";
			this.iPackBottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPackBottom_ItemClick);
			this.mAlign.Caption = "&Align Objects";
			this.mAlign.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.mAlign.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.align));
			this.mAlign.Id = 82;
			this.mAlign.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iAlignLeft),
            new DevExpress.XtraBars.LinkPersistInfo(this.iAlignRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.iAlignTop),
            new DevExpress.XtraBars.LinkPersistInfo(this.iAlignBottom),
            new DevExpress.XtraBars.LinkPersistInfo(this.iHorzCenter, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iVertMiddle)});
			this.mAlign.Name = "mAlign";
			this.mAlign.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.iAlignLeft.Caption = "&Left";
			this.iAlignLeft.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iAlignLeft.Enabled = false;
			this.iAlignLeft.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.align_left));
			this.iAlignLeft.Id = 83;
			this.iAlignLeft.Name = "iAlignLeft";
			this.iAlignLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAlignLeft_ItemClick);
			this.iAlignRight.Caption = "&Right";
			this.iAlignRight.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iAlignRight.Enabled = false;
			this.iAlignRight.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.align_right));
			this.iAlignRight.Id = 84;
			this.iAlignRight.Name = "iAlignRight";
			this.iAlignRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAlignRight_ItemClick);
			this.iAlignTop.Caption = "&Top";
			this.iAlignTop.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iAlignTop.Enabled = false;
			this.iAlignTop.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.align_top));
			this.iAlignTop.Id = 85;
			this.iAlignTop.Name = "iAlignTop";
			this.iAlignTop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAlignTop_ItemClick);
			this.iAlignBottom.Caption = "&Bottom";
			this.iAlignBottom.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iAlignBottom.Enabled = false;
			this.iAlignBottom.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.align_bottom));
			this.iAlignBottom.Id = 86;
			this.iAlignBottom.Name = "iAlignBottom";
			this.iAlignBottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAlignBottom_ItemClick);
			this.iHorzCenter.Caption = "&Horizontal Center";
			this.iHorzCenter.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iHorzCenter.Enabled = false;
			this.iHorzCenter.Id = 102;
			this.iHorzCenter.Name = "iHorzCenter";
			this.iHorzCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iHorzCenter_ItemClick);
			this.iVertMiddle.Caption = "&Vertical Middle";
			this.iVertMiddle.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iVertMiddle.Enabled = false;
			this.iVertMiddle.Id = 101;
			this.iVertMiddle.Name = "iVertMiddle";
			this.iVertMiddle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iVertMiddle_ItemClick);
			this.mSpace.Caption = "Space &Evenly";
			this.mSpace.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.mSpace.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.space));
			this.mSpace.Id = 89;
			this.mSpace.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iSpaceAcross),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSpaceDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSpaceHorizontal),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSpaceVertical)});
			this.mSpace.Name = "mSpace";
			this.mSpace.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.iSpaceAcross.Caption = "&Across";
			this.iSpaceAcross.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iSpaceAcross.Enabled = false;
			this.iSpaceAcross.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.space_across));
			this.iSpaceAcross.Id = 98;
			this.iSpaceAcross.Name = "iSpaceAcross";
			this.iSpaceAcross.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSpaceAcross_ItemClick);
			this.iSpaceDown.Caption = "&Down";
			this.iSpaceDown.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iSpaceDown.Enabled = false;
			this.iSpaceDown.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.space_down));
			this.iSpaceDown.Id = 99;
			this.iSpaceDown.Name = "iSpaceDown";
			this.iSpaceDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSpaceDown_ItemClick);
			this.iSpaceHorizontal.Caption = "Horizontal";
			this.iSpaceHorizontal.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iSpaceHorizontal.Enabled = false;
			this.iSpaceHorizontal.Id = 152;
			this.iSpaceHorizontal.Name = "iSpaceHorizontal";
			this.iSpaceHorizontal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSpaceHorizontal_ItemClick);
			this.iSpaceVertical.Caption = "Vertical";
			this.iSpaceVertical.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iSpaceVertical.Enabled = false;
			this.iSpaceVertical.Id = 153;
			this.iSpaceVertical.Name = "iSpaceVertical";
			this.iSpaceVertical.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSpaceVertical_ItemClick);
			this.mCenter.Caption = "&Center in View";
			this.mCenter.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.mCenter.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.center));
			this.mCenter.Id = 100;
			this.mCenter.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iCenterBoth),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCenterHorizontal),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCenterVertical)});
			this.mCenter.Name = "mCenter";
			this.mCenter.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.iCenterBoth.Caption = "&Both";
			this.iCenterBoth.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iCenterBoth.Enabled = false;
			this.iCenterBoth.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.center_both));
			this.iCenterBoth.Id = 103;
			this.iCenterBoth.Name = "iCenterBoth";
			this.iCenterBoth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCenterBoth_ItemClick);
			this.iCenterHorizontal.Caption = "&Horizontal";
			this.iCenterHorizontal.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iCenterHorizontal.Enabled = false;
			this.iCenterHorizontal.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.center_horizontal));
			this.iCenterHorizontal.Id = 105;
			this.iCenterHorizontal.Name = "iCenterHorizontal";
			this.iCenterHorizontal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCenterHorizontal_ItemClick);
			this.iCenterVertical.Caption = "&Vertical";
			this.iCenterVertical.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iCenterVertical.Enabled = false;
			this.iCenterVertical.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.center_vertical));
			this.iCenterVertical.Id = 104;
			this.iCenterVertical.Name = "iCenterVertical";
			this.iCenterVertical.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCenterVertical_ItemClick);
			this.mSame.Caption = "&Make Same Size";
			this.mSame.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.mSame.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.same));
			this.mSame.Id = 106;
			this.mSame.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iSameBoth),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSameWidth),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSameHeight)});
			this.mSame.Name = "mSame";
			this.mSame.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.iSameBoth.Caption = "&Both";
			this.iSameBoth.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iSameBoth.Enabled = false;
			this.iSameBoth.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.same_both));
			this.iSameBoth.Id = 107;
			this.iSameBoth.Name = "iSameBoth";
			this.iSameBoth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSameBoth_ItemClick);
			this.iSameWidth.Caption = "&Width";
			this.iSameWidth.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iSameWidth.Enabled = false;
			this.iSameWidth.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.same_width));
			this.iSameWidth.Id = 108;
			this.iSameWidth.Name = "iSameWidth";
			this.iSameWidth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSameWidth_ItemClick);
			this.iSameHeight.Caption = "&Height";
			this.iSameHeight.CategoryGuid = new System.Guid("ff78a6ab-3bf1-411c-bf49-c6cddee64404");
			this.iSameHeight.Enabled = false;
			this.iSameHeight.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.same_height));
			this.iSameHeight.Id = 109;
			this.iSameHeight.Name = "iSameHeight";
			this.iSameHeight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSameHeight_ItemClick);
			this.mWindow.Caption = "&Window";
			this.mWindow.CategoryGuid = new System.Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
			this.mWindow.Id = 20;
			this.mWindow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iCloseWindow, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCloseAllWindow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMdiChildrenListItem1, true)});
			this.mWindow.Name = "mWindow";
			this.iCloseWindow.Caption = "Cl&ose";
			this.iCloseWindow.CategoryGuid = new System.Guid("15ae6b0c-511f-41dc-bf34-4ae4771dfd3c");
			this.iCloseWindow.Enabled = false;
			this.iCloseWindow.Id = 96;
			this.iCloseWindow.Name = "iCloseWindow";
			this.iCloseWindow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCloseWindow_ItemClick);
			this.barMdiChildrenListItem1.Caption = "barMdiChildrenListItem1";
			this.barMdiChildrenListItem1.CategoryGuid = new System.Guid("15ae6b0c-511f-41dc-bf34-4ae4771dfd3c");
			this.barMdiChildrenListItem1.Id = 315;
			this.barMdiChildrenListItem1.Name = "barMdiChildrenListItem1";
			this.mHelp.Caption = "&Help";
			this.mHelp.CategoryGuid = new System.Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
			this.mHelp.Id = 10;
			this.mHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iContent),
            new DevExpress.XtraBars.LinkPersistInfo(this.iAbout)});
			this.mHelp.Name = "mHelp";
			this.iContent.Caption = "Content";
			this.iContent.CategoryGuid = new System.Guid("1a1f510e-ff2a-420c-a65f-58eb243827bc");
			this.iContent.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.content));
			this.iContent.Id = 158;
			this.iContent.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
			this.iContent.Name = "iContent";
			this.iContent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iContent_ItemClick);
			this.iAbout.Caption = "&About...";
			this.iAbout.CategoryGuid = new System.Guid("1a1f510e-ff2a-420c-a65f-58eb243827bc");
			this.iAbout.Glyph = ((System.Drawing.Image)(IXRATOR.Properties.Resources.about));
			this.iAbout.Id = 11;
			this.iAbout.Name = "iAbout";
			this.iAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAbout_ItemClick);
			this.iFactoryTest.Caption = "FactoryTest";
			this.iFactoryTest.CategoryGuid = new System.Guid("ea4be997-b4b9-48fc-9efa-2ebe05bd7dc1");
			this.iFactoryTest.Id = 316;
			this.iFactoryTest.Name = "iFactoryTest";
			this.iFactoryTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iFactoryTest_ItemClick);

			// standardBar
			this.standardBar.BarName = "Standard";
			this.standardBar.DockCol = 0;
			this.standardBar.DockRow = 1;
			this.standardBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.standardBar.FloatLocation = new System.Drawing.Point(156, 224);
			this.standardBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.submenuDesigner),
            new DevExpress.XtraBars.LinkPersistInfo(this.iNew, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iContent)});
			this.standardBar.OptionsBar.AllowQuickCustomization = false;
			this.standardBar.Text = "Standard";

			// statusBar
			this.statusBar.BarName = "Status Bar";
			this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.statusBar.DockCol = 0;
			this.statusBar.DockRow = 0;
			this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
		}
	}
}
