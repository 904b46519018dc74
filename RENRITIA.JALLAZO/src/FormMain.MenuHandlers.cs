/*
 * Routes the main form's menu, toolbar, context-menu and button events to the form's own helpers
 * and to the active design view or device view. Most handlers first check that ActiveDesignView is
 * not null and then forward one call, so a command with no open design does nothing. The
 * module-insertion handlers each pass one module type to EnterInsertingMode. The zoom combo and
 * the font and colour editors rely on two flag fields, BypassComboZoomEditValueChanged and
 * BypassFormatValueChanged, so that writing a normalised value back into an editor does not run
 * the same handler again. SetDocScaleFromCombo works with these flags to stop the zoom combo and
 * the view scale from updating each other in a loop.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using log4net;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using RENRITIA.Interfaces;
using Node;

namespace RENRITIA.JALLAZO
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner    
    {
        /// <summary>
        /// Shrinks a view's scale by 10% and rounds the result to two decimal places, so repeated
        /// zoom-outs stay on short values instead of collecting float noise. No lower bound is
        /// applied here; the value goes straight to the DocScale setter.
        /// </summary>
        void ZoomOut(CView view)
        {         
            // Worked example: 1.0 gives 0.9, then 0.81, then 0.81*0.9 = 0.729, which times 100 is
            // 72.9 and rounds to 73, giving 0.73. Math.Round works on the widened double and uses
            // its default midpoint rule.
            view.DocScale = (float)(Math.Round(view.DocScale*0.9f*100)/100);
        }

        // ---------------------------------------

        void iZoomIn_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Every design-view command in this file uses this guard. With no active design tab,
            // the click is ignored rather than throwing.
            if( ActiveDesignView != null )
            {
                ZoomIn( ActiveDesignView );
                
            }
        }

        // ---------------------------------------

        void iZoomOut_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( ActiveDesignView != null )
            {
                ZoomOut(ActiveDesignView);
            }
        }

        void iZoom1_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( ActiveDesignView != null )
            {
                // Sets 100% directly, with no rounding step. The 50%-200% preset handlers further
                // down do the same with their own fixed values.
                ActiveDesignView.DocScale = 1.0f;
            }
        }

        void iZoomFit_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( ActiveDesignView != null )
            {
                // RescaleToFit picks the scale itself, so the result can be any value and not just
                // a preset step.
                ActiveDesignView.RescaleToFit();
            }
        }

        void iRulerBar_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // The ruler, grid and snap handlers call their form-level helpers without checking
            // ActiveDesignView here.
            RulerBar();
        }

        void iGridOn_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            GridOn();
        }

        void iSnapToGrid_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            SnapToGrid();
        }


        // ---------------------------------------

        void iClose_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( ActiveDocument != null )
            {
                // Closing goes through the tabbed MDI manager rather than closing the form
                // directly, so the tab strip stays in step with the open documents.
                m_TabbedMdiManager.Close( ActiveDocument );
            }
        }

        void iCloseWindow_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Behaves the same as iClose_ItemClick. Both close only the active document.
            if( ActiveDocument != null )
            {
                m_TabbedMdiManager.Close( ActiveDocument );
            }
        }

        void iCloseAllWindow_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Passes false, as pCloseAll_ItemClick does. The tab context menu's "all but this"
            // handler is the one that passes true.
            CloseAllDoc( false );
        }



        // ---------------------------------------

        void iAbout_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // A new About form is built on each click; no instance is kept between clicks.
            FormAbout f = new FormAbout();

            // ShowDialog blocks until the user closes the dialog.
            f.ShowDialog();

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once the dialog returns.
            f.Dispose();
        }

        // ---------------------------------------

        void iContent_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Application.StartupPath has no trailing separator, which is why a backslash is
            // appended before the file name.
            string app_doc_path = Application.StartupPath + "\\";
            string app_help_doc = app_doc_path + "DM Designer.chm";

            // If the help file is missing, the click does nothing and shows no message.
            if (File.Exists(app_help_doc))
            {
                // Opening a document path through Process.Start hands it to the shell, which
                // starts whatever program is registered for that file type.
                Process.Start(app_help_doc);
            }
        }

        // ---------------------------------------

        void menuEdit_Popup( object sender, EventArgs e )
        {
            if( ActiveDesignView != null )
            {
                // Refreshes the view's enable state before the Edit menu appears, so the menu
                // reflects the current selection and clipboard.
                ActiveDesignView.SettingsEnable();
            }

            // Runs even with no active design view, so the design menu items are still updated,
            // for example disabled, when nothing is open.
            UpdateDesignMenus();
        }
        
        // ---------------------------------------

        void iEditMode_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( ActiveDesignView != null )
            {
                // Switches the active view back to its edit interaction mode.
                ActiveDesignView.ToEditMode();
            }
        }

        // ---------------------------------------

        void iPastePopup_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( ActiveDesignView != null )
            {
                // Asks the active view to show its paste popup. The view decides what can be
                // pasted.
                ActiveDesignView.PastePopup();
            }
        }
        // ---------------------------------------
        #region popupMenuControl

        void pEditText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                // Only the primary selected item counts. If it is not a CModuleNode, or nothing is
                // selected, the cast gives null and the command does nothing.
                CModuleNode module = ActiveDesignView.Selection.Primary as CModuleNode;
                if (module != null)
                {
                    // Starts in-place editing of the module's label, passing the view the edit
                    // belongs to.
                    module.Label.DoBeginEdit(ActiveDesignView);
                }
            }
        }

        void pShowDesign_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // The device ID comes from the menu item's Tag, which must be set to a string when the
            // popup is built. Any other Tag type gives null and the click is ignored.
            string deviceId = e.Item.Tag as string;

            if( deviceId != null )
            {
                // The client manager lookup by ID returns null when no matching client is found.
                // In that case the handler stops without opening anything.
                CClient client = NetService.ClientManager.GetOnlineOrReadyOrConnectedClientByID( deviceId );

                if( client != null )
                {
                    OpenDesign( client );
                }
            }
        }

        // ---------------------------------------

        void pDeviceInfo_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            string deviceId = e.Item.Tag as string;

            if( deviceId != null )
            {
                CClient client = NetService.ClientManager.GetOnlineOrReadyOrConnectedClientByID( deviceId );

                if( client != null )
                {
                    // GetDeviceInfoCore is passed as a delegate, so ActionManager decides whether
                    // and how to run it for this client instead of the handler calling it
                    // directly.
                    ActionManager.TryAction(client, GetDeviceInfoCore);
                }
            }
        }

        // ---------------------------------------

        void pDeviceDelete_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // The device-view handlers call DevicesView with no null check, unlike the design-view
            // handlers above.
            DevicesView.EditDelete();
        }

        // ---------------------------------------

        void pDeviceSelectAll_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            DevicesView.SelectAll();
        }

        // ---------------------------------------

        void pDeviceZoomIn_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // The device view reuses the same zoom helpers as design views, so zoom out here also
            // uses the 0.9 factor with two-decimal rounding.
            ZoomIn( DevicesView );
        }

        // ---------------------------------------

        void pDeviceZoomOut_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            ZoomOut( DevicesView );
        }

        // ---------------------------------------

        void pDeviceZoom1_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Sets the device view to 100% directly, the same way iZoom1 does for a design view.
            DevicesView.DocScale = 1.0f;
        }

        // ---------------------------------------

        void pDeviceZoomFit_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            DevicesView.RescaleToFit();
        }

        // ---------------------------------------

        void pDeviceBringFront_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // The four z-order handlers only forward to DevicesView, which decides which items are
            // moved.
            DevicesView.OrderBringToFront();
        }

        // ---------------------------------------

        void pDeviceSendBack_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            DevicesView.OrderSendToBack();
        }

        // ---------------------------------------

        void pDeviceBringForward_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            DevicesView.OrderBringForward();
        }

        // ---------------------------------------

        void pDeviceSendBackward_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            DevicesView.OrderSendBackward();
        }

        #endregion


        #region Comobox auto zoom

        void iZoom50_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                // The preset items set a fixed scale directly. They do not pass through the
                // combo's parsing, clamping or text normalisation.
                ActiveDesignView.DocScale = 0.5f;
            }
        }

        // ---------------------------------------

        void iZoom75_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                ActiveDesignView.DocScale = 0.75f;
            }
        }

        // ---------------------------------------

        void iZoom100_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                ActiveDesignView.DocScale = 1.0f;
            }
        }

        // ---------------------------------------

        void iZoom125_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                ActiveDesignView.DocScale = 1.25f;
            }
        }

        // ---------------------------------------

        void iZoom150_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                ActiveDesignView.DocScale = 1.50f;
            }
        }

        // ---------------------------------------

        void iZoom175_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                ActiveDesignView.DocScale = 1.75f;
            }
        }

        // ---------------------------------------

        void iZoom200_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                ActiveDesignView.DocScale = 2.0f;
            }
        }

        // ---------------------------------------

        private void tComboZoom_EditValueChanged(object sender, EventArgs e)
        {
            // Set by SetComboZoom while it writes the combo text, so the programmatic write does
            // not parse and apply the value a second time.
            if (BypassComboZoomEditValueChanged) return;

            // Assumes the editor's value is a string, such as typed text or a list entry like
            // "75%".
            string ratioStr = (string)tComboZoom.EditValue;
            if(ratioStr.EndsWith("%"))
            {
                // Removes one trailing percent sign, so "75%" becomes "75" before parsing.
                ratioStr = ratioStr.Substring(0, ratioStr.Length - 1);
            }

            int ratio = MouseScrollSpeed;
            // When parsing fails, TryParse sets ratio to 0 whatever it held before; the clamp
            // below then raises that to 50.
            int.TryParse(ratioStr, out ratio);
            // Keeps the ratio between 50 and 200. For example "300" becomes 200, and "abc" parses
            // to 0 and becomes 50.
            if (ratio < 50) ratio = 50;
            if( ratio > 200) ratio = 200;

            // Compares against the string with its percent sign already removed. For an entry like
            // "75%", ratioStr is "75" while the left side is "75%", so the two differ and the
            // scale is applied.
            if (ratio + "%" != ratioStr)
            {
                if (ActiveDesignView != null)
                {
                    // While this flag is true, SetComboZoom returns at once. Any call to it during
                    // the DocScale assignment therefore leaves the combo text unchanged.
                    SetDocScaleFromCombo = true;
                    // Converts percent to a scale factor, for example 125 becomes 1.25.
                    ActiveDesignView.DocScale = ratio / 100.0f;
                    SetDocScaleFromCombo = false;
                }
            }

            // Runs after the flag is cleared and rewrites the combo as the clamped "N%" text, for
            // example "300" is shown as "200%".
            SetComboZoom(ratio);
        }

        /// <summary>
        /// Shows a zoom ratio in the combo as "N%" text. Writing EditValue raises EditValueChanged,
        /// so the bypass flag makes that handler return instead of applying the value again.
        /// </summary>
        public void SetComboZoom(int ratio)
        {
            // Skips the update while tComboZoom_EditValueChanged is itself setting the view's
            // scale.
            if (SetDocScaleFromCombo) return;

            BypassComboZoomEditValueChanged = true;
            tComboZoom.EditValue = ratio + "%";
            BypassComboZoomEditValueChanged = false;
        }

        #endregion


        // ---------------------------------------

        void iOverview_CheckedChanged( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
             // Always shows the overview panel; the item's checked state is not read.
             overviewPanel.Show();
        }

        // ---------------------------------------
		#region iAddModule
		
		void iDM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            // This item uses a string argument, while every other insert item in this region
            // passes an EnumModuleType value.
            EnterInsertingMode("JALLAZO");
		}
		
        void iUltraNetIn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Each insert item only puts the designer into inserting mode for one module type. The
            // module is placed later by the design view, not here.
            EnterInsertingMode(EnumModuleType.UltraNet_In);
        }
		// ---------------------------------------

		void iAEC_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.DM_AEC);
		}

		// ---------------------------------------

		void iAutoMixer_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Mixer_Auto);
		}

		// ---------------------------------------

		void iStandardMixer_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Mixer_Standard);
		}

		// ---------------------------------------

		void iMatrixMixer_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Mixer_Matrix_Stereo);
		}
		
		// ---------------------------------------

		void iMatrixMixerDelay_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Mixer_Matrix_wDelay_Stereo);
		}

		// ---------------------------------------

		void iParametricEQ_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Equalizer_Band_Parametric);
		}

		// ---------------------------------------

		void iOctave13_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Equalizer_Octave_1_3);
		}

		// ---------------------------------------

		void iOctave23_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Equalizer_Octave_2_3);
		}

		// ---------------------------------------

		void iOctave1_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Equalizer_Octave_1);
		}

        // ---------------------------------------

        void iFeedback_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Equalizer_Feedback_Suppressor);
        }
        
        // ---------------------------------------

		void iHighPass24_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Filter_HighPass_24);
		}

		// ---------------------------------------

		void iHighPass48_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Filter_HighPass_48);
		}

		// ---------------------------------------

		void iLowPass24_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Filter_LowPass_24);
		}

		// ---------------------------------------

		void iLowPass48_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Filter_LowPass_48);
		}

		// ---------------------------------------

		void iHighShelf_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Filter_HighShelf);
		}

		// ---------------------------------------

		void iLowShelf_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Filter_LowShelf);
		}

		// ---------------------------------------

		void iAllPass_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Filter_Band_All_Pass);
		}

		// ---------------------------------------

		void i2Way24_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Crossover_2_Way_24);
		}

		// ---------------------------------------

		void i2Way48_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Crossover_2_Way_48);
		}

		// ---------------------------------------

		void i3Way24_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Crossover_3_Way_24);
		}

		// ---------------------------------------

		void i3Way48_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Crossover_3_Way_48);
		}

		// ---------------------------------------

		void i4Way24_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Crossover_4_Way_24);
		}

		// ---------------------------------------

		void i4Way48_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Crossover_4_Way_48);
		}

		// ---------------------------------------

		void iLeveler_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Dynamic_Leveler);
		}

		// ---------------------------------------

		void iCompLimiter_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Dynamic_CompLimiter);
		}

		// ---------------------------------------

		void iDucker_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Dynamic_Ducker);
		}

		// ---------------------------------------

		void iNoiseGate_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Dynamic_Noise_Gate);
		}

        // ---------------------------------------

        void iANC_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Dynamic_ANC);
        }

        // ---------------------------------------

        void iRouter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Module_Router);
        }
        // ---------------------------------------

        void iSourceSelection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Router_SourceSelection);
        }


        // ---------------------------------------

        void iDelay5_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			// Passes null as the second argument, while the other delay items pass a number.
			// EnterInsertingMode decides how each is handled.
			EnterInsertingMode(EnumModuleType.Module_Delay, null);
		}

        // ---------------------------------------

        void iDelay10_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			// Same module type as the other delay items; only the second argument differs between
			// them.
			EnterInsertingMode(EnumModuleType.Module_Delay, 10);
		}

		// ---------------------------------------
		
        void iDelay50_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Module_Delay, 50);
		}

        // ---------------------------------------
        
		void iDelay100_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Module_Delay, 100);
		}

        // ---------------------------------------

        void iDelay500_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Module_Delay, 500);
		}

        // ---------------------------------------

		void iDelay1000_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Module_Delay, 1000);
		}

        // ---------------------------------------

        void iDelay2000_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Module_Delay, 2000);
		}


		// ---------------------------------------

		void iLevel_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Control_Level);
		}

        // ---------------------------------------

        void iLevelIncDec_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Control_Level_Inc_Dec);
        }

		// ---------------------------------------

		void iInvert_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Control_Invert);
		}

		// ---------------------------------------

		void Mute_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Control_Mute);
		}

		// ---------------------------------------

		void iLogicGate_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Control_Logic_AND);
		}

        // ---------------------------------------

        void iLogicDelay_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Control_Logic_Delay);
        }
        
        // ---------------------------------------

        void iSignalPresent_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Meter_Sig_Present);
		}

		// ---------------------------------------

		void iPeak_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Meter_Peak);
		}

		// ---------------------------------------

		void iRMS_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Meter_RMS);
		}

		// ---------------------------------------

		void iLogicMeter_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Meter_Logic);
		}

		// ---------------------------------------

		void iTone_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Generator_Tone);
		}

		// ---------------------------------------

		void iPink_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Generator_Pink);
		}

		// ---------------------------------------

		void iWhite_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			EnterInsertingMode(EnumModuleType.Generator_White);
		}

        // ---------------------------------------

        void iDSeriesLake_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Amplifiers_D_Series_Lake);
        }


        // ---------------------------------------

        void iCalendar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Calendar);
        }
        
        #endregion

        // ---------------------------------------

        void iPrintPreview_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( ActiveDesignView != null )
            {
                ActiveDesignView.PrintPreview();
            }
        }

        // ---------------------------------------

        void iPrint_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( ActiveDesignView != null )
            {
                ActiveDesignView.Print();
            }
        }
        
        // ---------------------------------------

        void iRecentFiles_ListItemClick(object sender, DevExpress.XtraBars.ListItemClickEventArgs e)
        {
            // e.Index points into the list item's Strings collection, so the path shown in the
            // menu is the one that gets opened.
            string filePath = iRecentFiles.Strings[e.Index];

            if (!File.Exists(filePath))
            {
                // A missing file gets an error box instead of an open attempt.
                CMsgBox.MsgBoxErr("File don't exist.", "Fail");

                // Removes the stale path from the recent-files list, so the same dead entry is not
                // offered again.
                RecentFiles.Remove(filePath);

                return;
            }

            // Runs only for a path that existed at the moment of the check.
            OpenDesignFile(filePath);
        }


        // ---------------------------------------

        void iOption_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Same pattern as the About dialog: a fresh modal form is created, shown, then
            // disposed.
            FormOptions f = new FormOptions();

            f.ShowDialog();

            f.Dispose();
        }

        // ---------------------------------------

        void iFont_EditValueChanged( object sender, EventArgs e )
        {
            // Returns early while another handler is writing the format editors, so refreshing the
            // toolbar does not reapply fonts to the selection.
            if( BypassFormatValueChanged ) return;

            ChangeFont();
        }

        // ---------------------------------------

        void iFontSize_EditValueChanged( object sender, EventArgs e )
        {
            if( BypassFormatValueChanged ) return;

            // Only text typed into the editor is cleaned and clamped. A value that is not a
            // string, such as the float written back below, goes straight to ChangeFont.
            if( iFontSize.EditValue is string )
            {
                string text = (string)iFontSize.EditValue;
                
                for( int i = 0; i < text.Length; ++i )
                {
                    // Keeps only digits and dots. For example "12pt" becomes "12" and "-3" becomes
                    // "3".
                    if( (text[i] < '0' || text[i] > '9') && text[i] != '.' )
                    {
                        text = text.Remove( i, 1 );
                        // Removing a character shifts the rest left, so the index steps back one
                        // to check the character that moved into slot i.
                        --i;
                    }
                }
    
                float size = 12;
                
                // Text that will not parse, such as an empty string or "1.5.2", falls back to 12.
                if( !float.TryParse( text, out size ) )
                {
                    size = 12;
                }

                // Zero falls back to 12, sizes below 5 are raised to 5 (so "3" or "0.5" give 5),
                // and sizes above 200 are cut to 200.
                if( size <= 0   ) size = 12;
                else if( size < 5   ) size =  5;
                else if( size > 200 ) size = 200;

                // ---

                BypassFormatValueChanged = true;

                // Writes the cleaned size back as a float rather than text. The bypass flag stops
                // the EditValueChanged raised by this write from running the handler again.
                iFontSize.EditValue = size;

                BypassFormatValueChanged = false;
            }

            // Runs for both string and non-string values, so the font is always reapplied once per
            // accepted edit.
            ChangeFont();
        }
            
        // ---------------------------------------

        void iBold_CheckedChanged( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( BypassFormatValueChanged ) return;

            ChangeFont();
        }

        // ---------------------------------------

        void iItalic_CheckedChanged( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( BypassFormatValueChanged ) return;

            ChangeFont();
        }

        // ---------------------------------------

        void iUnderline_CheckedChanged( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( BypassFormatValueChanged ) return;

            ChangeFont();
        }

        // ---------------------------------------

        void iLeft_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Ignores clicks raised while another handler holds the bypass flag, including the
            // Checked changes made just below.
            if( BypassFormatValueChanged ) return;

            // The number is an alignment code passed unchanged to ChangeTextAlignment. Each of the
            // three alignment handlers passes its own code.
            ChangeTextAlignment( 256 );

            // The three alignment buttons act as a radio group. They are set together under the
            // bypass flag so setting one does not start another alignment change.
            BypassFormatValueChanged = true;

            iLeft.Checked   = true;
            iCenter.Checked = false;
            iRight.Checked  = false;

            BypassFormatValueChanged = false;
        }

        // ---------------------------------------

        void iCenter_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( BypassFormatValueChanged ) return;

            // Same sequence as the left-align handler: apply the alignment first, then update the
            // button group under the bypass flag.
            ChangeTextAlignment( 1 );

            BypassFormatValueChanged = true;

            iLeft.Checked   = false;
            iCenter.Checked = true;
            iRight.Checked  = false;

            BypassFormatValueChanged = false;
        }

        // ---------------------------------------

        void iRight_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            if( BypassFormatValueChanged ) return;

            // Same sequence again, with the right-align code and only iRight left checked.
            ChangeTextAlignment( 64 );

            BypassFormatValueChanged = true;

            iLeft.Checked   = false;
            iCenter.Checked = false;
            iRight.Checked  = true;

            BypassFormatValueChanged = false;
        }

        // ---------------------------------------

        void iBackgroundColor_EditValueChanged( object sender, EventArgs e )
        {
            // Each colour editor applies its colour only for user edits. While another handler
            // holds BypassFormatValueChanged, updating the editors to show a selection's colours
            // leaves the selection unchanged.
            if( BypassFormatValueChanged ) return;

            ChangeBackgroundColor();
        }

        // ---------------------------------------

        void iForeColor_EditValueChanged( object sender, EventArgs e )
        {
            if( BypassFormatValueChanged ) return;

            ChangeForeColor();
        }

        // ---------------------------------------

        void iTextColor_EditValueChanged( object sender, EventArgs e )
        {
            if( BypassFormatValueChanged ) return;

            ChangeTextColor();
        }

        // ---------------------------------------

        void iBorderColor_EditValueChanged( object sender, EventArgs e )
        {
            if( BypassFormatValueChanged ) return;

            ChangeBorderColor();
        }

        // ---------------------------------------

        void iPresetManager_ItemClick( object sender, ItemClickEventArgs e )
        {
            if( ActiveDesignView != null )
            {
                // Each design view keeps at most one preset manager form, stored on the view, and
                // reuses it on later clicks.
                if( ActiveDesignView.PresetManagerForm == null )
                {
                    ActiveDesignView.PresetManagerForm = new FormPresetManager( ActiveDesignView );

                    // Shown without blocking and owned by the main form, so it stays above the
                    // main window.
                    ActiveDesignView.PresetManagerForm.Show( this );
                }
                else
                {
                    // Reuses the stored form: a hidden form is made visible again instead of a
                    // second one being created.
                    if( !ActiveDesignView.PresetManagerForm.Visible )
                    {
                        ActiveDesignView.PresetManagerForm.Visible = true;
                    }

                    // Restores a minimised manager to normal size so the click always results in a
                    // visible window.
                    if( ActiveDesignView.PresetManagerForm.WindowState == FormWindowState.Minimized )
                    {
                        ActiveDesignView.PresetManagerForm.WindowState   = FormWindowState.Normal;
                    }
                }
            }
        }

        // ---------------------------------------

        void iUpgradeManager_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Like the device commands below, this handler only forwards to a form-level helper
            // that does the work.
            ShowUpgradeManager();
        }

        // ---------------------------------------

        void btnSetName_Click( object sender, EventArgs e )
        {
            // The Set Name button and the iSetDeviceName menu item both call SetDeviceName, so
            // both paths behave alike.
            SetDeviceName();
        }

        // ---------------------------------------

        void btnSetInternalIP_Click( object sender, EventArgs e )
        {
            // The internal-IP button and menu item share SetInternalIP in the same way.
            SetInternalIP();
        }

        // ---------------------------------------

        void iGetDeviceInfo_ItemClick( object sender, ItemClickEventArgs e )
        {
            // This menu path calls GetDeviceInfo with no client, unlike the device context menu,
            // which resolves a client and goes through ActionManager.
            GetDeviceInfo();
        }

        // ---------------------------------------

        void iSetDeviceName_ItemClick( object sender, ItemClickEventArgs e )
        {
            SetDeviceName();
        }

        // ---------------------------------------

        void iSetInternalIP_ItemClick( object sender, ItemClickEventArgs e )
        {
            SetInternalIP();
        }

        // ---------------------------------------

        void iReboot_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Reboot is forwarded without a confirmation step in this handler.
            Reboot();
        }
        // ---------------------------------------

        void gridDeviceView_PopupMenuShowing( object sender, PopupMenuShowingEventArgs e )
        {
            // The device grid's context menu is built by PopupMenuForDeviceList from the event
            // arguments, which include where the grid was clicked.
            PopupMenuForDeviceList(e);
        }

        /// <summary>
        /// Gives callers outside the form the popupMiniWindow menu instead of the field itself.
        /// </summary>
        public DevExpress.XtraBars.PopupMenu GetPropertyFormPopupMenu()
        {
            return popupMiniWindow;
        }
        
        // ---------------------------------------

        void gridDeviceView_DoubleClick( object sender, EventArgs e )
        {
            // Control.MousePosition is in screen coordinates, so it is converted to the grid
            // control's client space before hit-testing.
            Point pt = gridDeviceView.GridControl.PointToClient( Control.MousePosition );

            GridHitInfo info = gridDeviceView.CalcHitInfo( pt );

            // Only double-clicks on a row or a row cell open a design. Headers, empty space and
            // other areas are ignored.
            if( info.InRow || info.InRowCell )
            {
                // Maps the grid row to its client object. A row without a client gives null and
                // nothing opens.
                CClient client = UtilClient.GetRowClient( gridDeviceView, info.RowHandle );

                if( client != null )
                {
                    OpenDesign( client );
                }
            }
        }

        // ---------------------------------------

        void btnOpenDesign_Click( object sender, EventArgs e )
        {
            // The button and menu item call OpenDesign without a client, unlike the double-click
            // and context-menu paths, which pass the client they resolved.
            OpenDesign();
        }


        // ---------------------------------------

        void iOpenDesign_ItemClick( object sender, ItemClickEventArgs e )
        {
            OpenDesign();
        }

        // ---------------------------------------

        void iConnect_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Connect and Disconnect are forwarded as they are; the choice of target is left to
            // those helpers.
            Connect();
        }

        // ---------------------------------------

        void iDisconect_ItemClick( object sender, ItemClickEventArgs e )
        {
            Disconnect();
        }

        // ---------------------------------------

        void iRestoreDefaultLayout_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Resets the docking layout through RestoreToDefaultLayout.
            RestoreToDefaultLayout();
        }

        // ---------------------------------------

        void iUSBInput_ItemClick( object sender, ItemClickEventArgs e )
        {
            // The USB, text, audio, preset-button, GPIO and CP handlers below use the same
            // insert-mode pattern as the module region above, each with its own module type.
            EnterInsertingMode(EnumModuleType.USB_Input);
        }

        // ---------------------------------------

        void iUSBOutput_ItemClick( object sender, ItemClickEventArgs e )
        {
            EnterInsertingMode(EnumModuleType.USB_Output);
        }

        // ---------------------------------------

        void iText_ItemClick( object sender, ItemClickEventArgs e )
        {
            EnterInsertingMode(EnumModuleType.Module_Text);
        }

        // ---------------------------------------
        
        void iAudioPlayer_ItemClick( object sender, ItemClickEventArgs e )
        {
            EnterInsertingMode(EnumModuleType.AudioPlayer);
        }

        // ---------------------------------------

        void iAudioRecorder_ItemClick( object sender, ItemClickEventArgs e )
        {
            EnterInsertingMode(EnumModuleType.AudioRecorder);
        }

        // ---------------------------------------

        void iPresetBtn_ItemClick( object sender, ItemClickEventArgs e )
        {
            EnterInsertingMode(EnumModuleType.Control_Preset_Button);
        }

        // ---------------------------------------

        void iGpioVolume_ItemClick( object sender, ItemClickEventArgs e )
        {
            EnterInsertingMode(EnumModuleType.GPIO_Volume);
        }

        // ---------------------------------------

        void iGpioSelect_ItemClick( object sender, ItemClickEventArgs e )
        {
            EnterInsertingMode(EnumModuleType.GPIO_Select);
        }

        // ---------------------------------------

        void iGpioLogicOutput_ItemClick( object sender, ItemClickEventArgs e )
        {
            EnterInsertingMode(EnumModuleType.GPIO_Logic_Output);
        }

        // ---------------------------------------

        void iCP8000_ItemClick( object sender, ItemClickEventArgs e )
        {
            EnterInsertingMode(EnumModuleType.CP8000);
        }

        // ---------------------------------------

        void iCPE8000_ItemClick( object sender, ItemClickEventArgs e )
        {
            EnterInsertingMode(EnumModuleType.CPE8000);
        }

        // ---------------------------------------

        void iFactoryTest_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Opens the test wizard through ShowTestWizard.
            ShowTestWizard();
        }
        // ---------------------------------------

        void iCost_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The cost item simply runs the power usage handler, so both show the same panel.
            iPowerUsage_ItemClick(sender, e);
        }

        // ---------------------------------------

        void iCost_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
        }


        // ---------------------------------------

        void iPowerUsage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The panel is tied to the active design, so nothing is shown when no design is open.
            if (ActiveDesignView == null) return;

            // Position, size and content are set only when the panel is not already visible, so a
            // panel the user has moved or resized keeps its place.
            if (powerUsagePanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
            {
                // Uses the bounds of the screen that holds this form.
                Rectangle rc = Screen.GetBounds(this);

                // Centres a 600-pixel-wide panel horizontally and places it 600 pixels above the
                // screen's bottom edge. On a 1920x1080 screen this gives (660, 480).
                powerUsagePanel.FloatLocation = new Point((rc.Width - 600) / 2, rc.Height - 600);
                powerUsagePanel.FloatSize = new Size(600, 200);

                // Fills in the cost details before showing, so the panel never appears with old or
                // empty content.
                ShowCostDetail(ActiveDesignView);
            }

            // Called in both cases, so an already visible panel is simply shown again.
            powerUsagePanel.Show();
        }


        /// <summary>
        /// Refreshes the cost panel after the design changes, but only while the panel is visible.
        /// A hidden panel is refreshed when iPowerUsage_ItemClick next opens it.
        /// </summary>
        public void UpdatePowerUsageForm()
        {
            if (ActiveDesignView == null) return;

            if (powerUsagePanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
            {
                ShowCostDetail(ActiveDesignView);
            }
        }

        #region TabPageContextMenu 右键菜单事件处理

        /// <summary>
        /// The tab context menu closes the active document, the same way iClose_ItemClick does.
        /// </summary>
        void pTabClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveDocument != null)
            {
                m_TabbedMdiManager.Close(ActiveDocument);
            }
        }

        void pCloseAllButThis_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes true to CloseAllDoc; the plain "close all" items pass false.
            CloseAllDoc(true);
        }

        void pCloseAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same call as the window menu's Close All item.
            CloseAllDoc(false);
        }

        #endregion

        // ---------------------------------------

        void iDeviceProtection_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // The menu item and the button share DeviceProtection, so both follow the same path.
            DeviceProtection();
        }

        // ---------------------------------------

        void btnDeviceProtection_Click( object sender, EventArgs e )
        {
            DeviceProtection();
        }
        
        // ---------------------------------------

        void iLogin_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Login, logout and password change only forward to form-level helpers; any account
            // state is handled there.
            Login();
        }

        // ---------------------------------------

        void iLogout_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            Logout();
        }

        // ---------------------------------------

        void iChangePwd_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            ChangePwd();
        }
    }
}
