using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO {
#else
namespace IXRATOR {
#endif
    public partial class FormCrossover : FormBaseCtrlDlg {
        /// <summary>
        /// Core data of the module; the handlers write it directly before pushing each change to
        /// the module's properties.
        /// </summary>
        DataCrossover crossover;
        /// <summary>
        /// Number of output bands, 2 to 4, taken from the module's output count.
        /// </summary>
        int Ways;
        /// <summary>
        /// Number of cutoff slots, 2 * Ways - 2 (2 ways: 2, 3 ways: 4, 4 ways: 6). Band c uses slot
        /// 2c-1 for its HP edge and slot 2c for its LP edge.
        /// </summary>
        int NFreqs;
        bool Is48;

        /// <summary>
        /// Slot last moved by a graph drag, read by timer_Tick to refresh only that label.
        /// </summary>
        int ChangedFreqIndex;

        /// <summary>
        /// Selected band. M is the middle band of a 3-way; LM and MH are the two middle bands of a
        /// 4-way. The radio index equals the curve index.
        /// </summary>
        private enum EnumState {
            L, M, LM, MH, H
        }
        EnumState State;

        /// <summary>
        /// Ways, NFreqs, crossover and Is48 must be set before Init, which reads all of them.
        /// </summary>
        public FormCrossover(CModule module)
            : base(module) {
            Ways = Module.ModuleProto.nOut;
            NFreqs = 2 * Ways - 2;
            crossover = (DataCrossover)Module.CoreData;

            Is48 = crossover.Is48;

            InitializeComponent();
            Init();
            UpdateUIForPrivilege();
        }

        private void Init() {
            // Controls are loaded in code from here on, so the change handlers must not push
            // values back to the module.
            FireByCode = true;

            State = EnumState.L;

            // Is48 selects which slope list both combos offer; the same flag goes to the graph.
            if (Is48) {
                for (int i = 0; i < EnumDesc.EnumDescPass48FilterType.Length; ++i) {
                    comboFilterSlopeLeft.Properties.Items.Add(EnumDesc.EnumDescPass48FilterType[i]);
                    comboFilterSlopeRight.Properties.Items.Add(EnumDesc.EnumDescPass48FilterType[i]);
                }
            } else {
                for (int i = 0; i < EnumDesc.EnumDescPass24FilterType.Length; ++i) {
                    comboFilterSlopeLeft.Properties.Items.Add(EnumDesc.EnumDescPass24FilterType[i]);
                    comboFilterSlopeRight.Properties.Items.Add(EnumDesc.EnumDescPass24FilterType[i]);
                }
            }
            
            checkInput.Checked = crossover.Input;
            spinInputLevel.EditValue = crossover.Input_Level_dB;

            // Radio items are added in curve order, so SelectedIndex and curve index stay
            // interchangeable.
            if (Ways == 2) {
                radioState.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "L"),
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "H"),
                });
                radioState.Location = new System.Drawing.Point(55, 27);
                radioState.Size = new System.Drawing.Size(79, 25);
            } else if (Ways == 3) {
                radioState.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "L"),
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "M"),
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "H"),
                });
                radioState.Location = new System.Drawing.Point(35, 27);
                radioState.Size = new System.Drawing.Size(119, 25);
            } else if (Ways == 4) {
                radioState.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "L"),
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "LM"),
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "MH"),
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "H"),
                });
                radioState.Location = new System.Drawing.Point(10, 27);
                radioState.Size = new System.Drawing.Size(169, 25);
            }

            // FireByCode is still true, so radioState's handler returns early and SwitchState has
            // to be called explicitly.
            radioState.SelectedIndex = Ways - 1;
            SwitchState(EnumState.H);
            checkSync.Checked = crossover.Synchronize_crossovers;

            graphControl.Ways = Ways;
            graphControl.Is48 = Is48;
            graphControl.Synchronize_crossovers = crossover.Synchronize_crossovers;
            // Both arrays are indexed by cutoff slot, not by band.
            graphControl.SetGraphPara(crossover.Cutoff_Frequency.ToDoubleArray(), crossover.Filter_Type_Slope);
            graphControl.ActiveCurveIndex = Ways - 1;

            FireByCode = false;

            this.Text = Ways.ToString() + " Way Crossover";

            SetLabel();
            SetLabelText();
        }

        /// <summary>
        /// Restores the selected band from crossover.CurveIndex, which SwitchState keeps up to
        /// date.
        /// </summary>
        public override void UpdateUIFromCoreData() {
            FireByCode = true;

            checkInput.Checked = crossover.Input;
            spinInputLevel.EditValue = crossover.Input_Level_dB;

            radioState.SelectedIndex = crossover.CurveIndex;
            SwitchState(crossover.CurveIndex);
            checkSync.Checked = crossover.Synchronize_crossovers;

            graphControl.Ways = Ways;
            graphControl.Is48 = Is48;
            graphControl.Synchronize_crossovers = crossover.Synchronize_crossovers;
            graphControl.SetGraphPara(crossover.Cutoff_Frequency.ToDoubleArray(), crossover.Filter_Type_Slope);
            graphControl.ActiveCurveIndex = crossover.CurveIndex;

            graphControl.Invalidate();

            FireByCode = false;

            SetLabelText();
        }

        /// <summary>
        /// Only 2- and 3-way layouts are changed here; a 4-way keeps the designer layout.
        /// </summary>
        private void SetLabel() {
            if (Ways == 2) {
                lblTitle2.Visible = false;
                lblFreq2H.Visible = false;
                lblFilter2H.Visible = false;
                lblFreq2L.Visible = false;
                lblFilter2L.Visible = false;
                lblOutputLevel2.Visible = false;
                lblPolarity2.Visible = false;

                lblTitle3.Visible = false;
                lblFreq3H.Visible = false;
                lblFilter3H.Visible = false;
                lblFreq3L.Visible = false;
                lblFilter3L.Visible = false;
                lblOutputLevel3.Visible = false;
                lblPolarity3.Visible = false;

                lblTitle.Left = 330;
                lblFreq.Left = lblTitle.Left;
                lblFilter.Left = lblTitle.Left;
                lblOutputLevel.Left = lblTitle.Left;
                lblPolarity.Left = lblTitle.Left;

                lblTitle4.Left = 450;
                lblFreq4.Left = lblTitle4.Left;
                lblFilter4.Left = lblTitle4.Left;
                lblOutputLevel4.Left = lblTitle4.Left;
                lblPolarity4.Left = lblTitle4.Left;
            } else if (Ways == 3) {
                lblTitle2.Text = "Mid";

                lblTitle3.Visible = false;
                lblFreq3H.Visible = false;
                lblFilter3H.Visible = false;
                lblFreq3L.Visible = false;
                lblFilter3L.Visible = false;
                lblOutputLevel3.Visible = false;
                lblPolarity3.Visible = false;

                lblTitle2.Left = 450;
                lblFreq2H.Left = lblTitle2.Left - 20;
                lblFilter2H.Left = lblFreq2H.Left;
                lblFreq2L.Left = lblTitle2.Left + 40;
                lblFilter2L.Left = lblFreq2L.Left;
                lblOutputLevel2.Left = lblTitle2.Left;
                lblPolarity2.Left = lblTitle2.Left;

                lblTitle4.Left = 570;
                lblFreq4.Left = lblTitle4.Left;
                lblFilter4.Left = lblTitle4.Left;
                lblOutputLevel4.Left = lblTitle4.Left;
                lblPolarity4.Left = lblTitle4.Left;
            }
        }

        /// <summary>
        /// Frequency and slope labels are indexed by slot, level and polarity labels by band. For 2
        /// ways, NFreqs - 1 is 1 and Ways - 1 is 1.
        /// </summary>
        private void SetLabelText() {
            lblFreq.Text = crossover.Cutoff_Frequency[0].ToString();
            lblFilter.Text = crossover.Filter_Type_Slope[0];
            lblOutputLevel.Text = crossover.Output_Level_dB[0].ToString() + " dB";
            lblPolarity.Text = (crossover.Output_Polarity[0]) ? "Inverted" : "Normal";

            lblFreq4.Text = crossover.Cutoff_Frequency[NFreqs - 1].ToString();
            lblFilter4.Text = crossover.Filter_Type_Slope[NFreqs - 1];
            lblOutputLevel4.Text = crossover.Output_Level_dB[Ways - 1].ToString() + " dB";
            lblPolarity4.Text = (crossover.Output_Polarity[Ways - 1]) ? "Inverted" : "Normal";

            if (Ways == 3) {
                lblFreq2H.Text = crossover.Cutoff_Frequency[1].ToString();
                lblFilter2H.Text = crossover.Filter_Type_Slope[1];
                lblFreq2L.Text = crossover.Cutoff_Frequency[2].ToString();
                lblFilter2L.Text = crossover.Filter_Type_Slope[2];
                lblOutputLevel2.Text = crossover.Output_Level_dB[1].ToString() + " dB";
                lblPolarity2.Text = (crossover.Output_Polarity[1]) ? "Inverted" : "Normal";
            } else if (Ways == 4) {
                lblFreq2H.Text = crossover.Cutoff_Frequency[1].ToString();
                lblFilter2H.Text = crossover.Filter_Type_Slope[1];
                lblFreq2L.Text = crossover.Cutoff_Frequency[2].ToString();
                lblFilter2L.Text = crossover.Filter_Type_Slope[2];
                lblOutputLevel2.Text = crossover.Output_Level_dB[1].ToString() + " dB";
                lblPolarity2.Text = (crossover.Output_Polarity[1]) ? "Inverted" : "Normal";

                lblFreq3H.Text = crossover.Cutoff_Frequency[3].ToString();
                lblFilter3H.Text = crossover.Filter_Type_Slope[3];
                lblFreq3L.Text = crossover.Cutoff_Frequency[4].ToString();
                lblFilter3L.Text = crossover.Filter_Type_Slope[4];
                lblOutputLevel3.Text = crossover.Output_Level_dB[2].ToString() + " dB";
                lblPolarity3.Text = (crossover.Output_Polarity[2]) ? "Inverted" : "Normal";
            }
        }

        /// <summary>
        /// Refreshes only the label of one slot so a drag does not redraw every label. Example: 3
        /// ways, slot 2 goes to lblFreq2L.
        /// </summary>
        private void SetLabelTextFreq(int indexFreq) {
            String s = crossover.Cutoff_Frequency[indexFreq].ToString();

            if (indexFreq == 0) lblFreq.Text = s;
            if (Ways == 2) {
                if (indexFreq == 1) lblFreq4.Text = s;
            } else if (Ways == 3) {
                if (indexFreq == 1) lblFreq2H.Text = s;
                else if (indexFreq == 2) lblFreq2L.Text = s;
                else if (indexFreq == 3) lblFreq4.Text = s;
            } else if (Ways == 4) {
                if (indexFreq == 1) lblFreq2H.Text = s;
                else if (indexFreq == 2) lblFreq2L.Text = s;
                else if (indexFreq == 3) lblFreq3H.Text = s;
                else if (indexFreq == 4) lblFreq3L.Text = s;
                else if (indexFreq == 5) lblFreq4.Text = s;
            }
        }

        /// <summary>
        /// Reflects a property changed elsewhere. Each branch resets FireByCode so the control
        /// update is not echoed back to the module.
        /// </summary>
        public override void ModulePropertyChangedOutside(Object sender, EventArgs args) {
            ModulePropertyDescriptor md = (ModulePropertyDescriptor)sender;

            if (md.Name == "Input") {
                FireByCode = true;
                checkInput.Checked = crossover.Input;
                FireByCode = false;
                return;
            } else if (md.Name == "Input Level(dB)") {
                FireByCode = true;
                spinInputLevel.Value = crossover.Input_Level_dB;
                FireByCode = false;
                return;
            } else {
                // Any property of a band selects that band in the dialog, so the edited values
                // become visible.
                if (md.Name == "Low Output" || md.Name == "Low Output Level (dB)" || md.Name == "Low Output Polarity" ||
                    md.Name == "Low LP Cutoff Frequency" || md.Name == "Low LP Filter Type/Slope") {
                        radioState.SelectedIndex = 0;
                        SwitchState(EnumState.L);
                        graphControl.ActiveCurveIndex = crossover.CurveIndex;
                } else if (md.Name == "High Output" || md.Name == "High Output Level (dB)" || md.Name == "High Output Polarity" ||
                        md.Name == "High HP Cutoff Frequency" || md.Name == "High HP Filter Type/Slope") {
                            radioState.SelectedIndex = Ways - 1;
                            SwitchState(EnumState.H);
                            graphControl.ActiveCurveIndex = crossover.CurveIndex;
                } else if (md.Name == "Mid Output" || md.Name == "Mid Output Level (dB)" || md.Name == "Mid Output Polarity" ||
                        md.Name == "Mid LP Cutoff Frequency" || md.Name == "Mid LP Filter Type/Slope" ||
                        md.Name == "Mid HP Cutoff Frequency" || md.Name == "Mid HP Filter Type/Slope") {
                            radioState.SelectedIndex = 1;
                            SwitchState(EnumState.M);
                            graphControl.ActiveCurveIndex = crossover.CurveIndex;
                } else if (md.Name == "Low Mid Output" || md.Name == "Low Mid Output Level (dB)" || md.Name == "Low Mid Output Polarity" ||
                        md.Name == "Low Mid LP Cutoff Frequency" || md.Name == "Low Mid LP Filter Type/Slope" ||
                        md.Name == "Low Mid HP Cutoff Frequency" || md.Name == "Low Mid HP Filter Type/Slope") {
                            radioState.SelectedIndex = 1;
                            SwitchState(EnumState.LM);
                            graphControl.ActiveCurveIndex = crossover.CurveIndex;
                } else if (md.Name == "Mid High Output" || md.Name == "Mid High Output Level (dB)" || md.Name == "Mid High Output Polarity" ||
                        md.Name == "Mid High LP Cutoff Frequency" || md.Name == "Mid High LP Filter Type/Slope" ||
                        md.Name == "Mid High HP Cutoff Frequency" || md.Name == "Mid High HP Filter Type/Slope") {
                            radioState.SelectedIndex = 2;
                            SwitchState(EnumState.MH);
                            graphControl.ActiveCurveIndex = crossover.CurveIndex;
                } 
                if (md.Name == "Synchronize crossovers") {
                    checkSync.Checked = crossover.Synchronize_crossovers;
                }

                // The graph is reloaded only for names that contain a cutoff or slope.
                if (md.Name.Contains("Frequency") || md.Name.Contains("Slope")) {
                    graphControl.SetGraphPara(crossover.Cutoff_Frequency.ToDoubleArray(), crossover.Filter_Type_Slope);
                    graphControl.Refresh();
                }
                if (md.Name.Contains("Low") || md.Name.Contains("High") || md.Name.Contains("Mid"))
                    SetLabelText();
            }
        }

        private void SwitchState(int curveIndex) {
            SwitchState(IndexToState(curveIndex), curveIndex);
        }

        private void SwitchState(EnumState state) {
            SwitchState(state, StateToIndexCurve(state));
        }
        /// <summary>
        /// Shows the band's edge frequencies, slopes and output settings in the shared editors.
        /// </summary>
        private void SwitchState(EnumState state, int curveIndex) {
            // The caller's FireByCode is restored at the end, so a call made while code is already
            // loading controls does not re-enable the handlers too early.
            bool fire = FireByCode;

            // Must be written first, because the output block below and GetFreqIndex both read
            // CurveIndex.
            crossover.CurveIndex = curveIndex;
            State = state;
            FireByCode = true;
            if (State == EnumState.L) {
                spinFreqLeft.Enabled = false;
                // The outer edge of the lowest and highest band has no cutoff, so that side is
                // cleared and disabled; SetFreqIncrement skips the null value.
                spinFreqLeft.EditValue = null;
                comboFilterSlopeLeft.Enabled = false;
                SetComboText(comboFilterSlopeLeft, null);

                spinFreqRight.Enabled = true;
                spinFreqRight.EditValue = crossover.Cutoff_Frequency[0];
                comboFilterSlopeRight.Enabled = true;
                SetComboText(comboFilterSlopeRight, crossover.Filter_Type_Slope[0]);
            } else if (State == EnumState.LM || State == EnumState.M) {
                spinFreqLeft.Enabled = true;
                spinFreqLeft.EditValue = crossover.Cutoff_Frequency[1];
                comboFilterSlopeLeft.Enabled = true;
                SetComboText(comboFilterSlopeLeft, crossover.Filter_Type_Slope[1]);

                spinFreqRight.Enabled = true;
                spinFreqRight.EditValue = crossover.Cutoff_Frequency[2];
                comboFilterSlopeRight.Enabled = true;
                SetComboText(comboFilterSlopeRight, crossover.Filter_Type_Slope[2]);
            } else if (State == EnumState.MH) {
                spinFreqLeft.Enabled = true;
                spinFreqLeft.EditValue = crossover.Cutoff_Frequency[3];
                comboFilterSlopeLeft.Enabled = true;
                SetComboText(comboFilterSlopeLeft, crossover.Filter_Type_Slope[3]);
                spinFreqRight.Enabled = true;
                spinFreqRight.EditValue = crossover.Cutoff_Frequency[4];
                comboFilterSlopeRight.Enabled = true;
                SetComboText(comboFilterSlopeRight, crossover.Filter_Type_Slope[4]);
            } else if (State == EnumState.H) {
                spinFreqLeft.Enabled = true;
                spinFreqLeft.EditValue = crossover.Cutoff_Frequency[NFreqs - 1];
                comboFilterSlopeLeft.Enabled = true;
                SetComboText(comboFilterSlopeLeft, crossover.Filter_Type_Slope[NFreqs - 1]);

                spinFreqRight.Enabled = false;
                spinFreqRight.EditValue = null;
                comboFilterSlopeRight.Enabled = false;
                SetComboText(comboFilterSlopeRight, null);
            }

            // Output mute, level and polarity arrays are indexed by band, not by slot.
            int index = crossover.CurveIndex;
            checkOutput.Checked = crossover.Output[index];
            spinOutputLevel.Value = crossover.Output_Level_dB[index];
            checkOutputPolarity.Checked = crossover.Output_Polarity[index];

            SetFreqIncrement(spinFreqLeft);
            SetFreqIncrement(spinFreqRight);
            FireByCode = fire;
        }

        /// <summary>
        /// LM and M both map to 1; H maps to the last band for any Ways.
        /// </summary>
        private int StateToIndexCurve(EnumState state) {
            if (state == EnumState.L) return 0;
            else if (state == EnumState.LM) return 1;
            else if (state == EnumState.M) return 1;
            else if (state == EnumState.MH) return 2;
            else return Ways - 1; /* H */
        }

        private EnumState IndexToState(int i) {
            // For Ways 3, Ways - 3 is 0 and is already taken by L above, so LM is only reachable
            // with 4 ways (index 1).
            if (i == 0) return EnumState.L;
            else if (i == Ways - 1) return EnumState.H;
            else if (i == Ways - 3) return EnumState.LM;
            else {
                if (Ways == 3) return EnumState.M;
                else return EnumState.MH;
            }
        }

        // DevExp不具合対策
        private void SetComboText(ComboBoxEdit combo, String text) {
            // Assigns only when the text differs.
            if (combo.Text != text) combo.Text = text;
        }
        
        private void checkInput_CheckedChanged(Object sender, EventArgs e) {
            if (FireByCode) return;
            // A ticked Mute box stores true, which is sent as "Muted".
            crossover.Input = checkInput.Checked;
            Module.SetPropertyValueImmediately("Input", crossover.Input ? "Muted" : "Unmuted");
        }

        private void spinInputLevel_EditValueChanged(Object sender, EventArgs e) {
            if (FireByCode) return;
            crossover.Input_Level_dB = spinInputLevel.Value;

            Module.SetPropertyValueImmediately("Input Level(dB)", crossover.Input_Level_dB);
        }

        private void radioState_SelectedIndexChanged(Object sender, EventArgs e) {
            if (FireByCode) return;
            SwitchState(radioState.SelectedIndex);
            graphControl.ActiveCurveIndex = crossover.CurveIndex;
        }

        /// <summary>
        /// Handles both frequency spins; the sender decides whether the HP (left) or LP (right)
        /// slot of the selected band is changed.
        /// </summary>
        private void spinFreq_EditValueChanged(Object sender, EventArgs e) {
            if (FireByCode) return;
            // Kept true for the whole handler so the write-back in SetFreqValue does not run this
            // handler again.
            FireByCode = true;
            
            DevExpress.XtraEditors.SpinEdit spin = (DevExpress.XtraEditors.SpinEdit)sender;
            bool isLeft = spin == spinFreqLeft;

            int indexFreq = GetFreqIndex(isLeft);
            // The value is limited to the slot's allowed range and rounded to two decimals before
            // it is stored or shown. Example: 1234.567 becomes 1234.57.
            decimal v = Math.Round(crossover.LimitFreqScope(indexFreq, spin.Value), 2); // 精度保証
            string propertyName;
            // With linking on, the neighbouring band's edge gets the same value. It is stored and
            // sent before the edited slot, which is sent last.
            if (crossover.Synchronize_crossovers) {
                int indexSyncFreq = GetSyncFreqIndex(indexFreq);
                crossover.Cutoff_Frequency[indexSyncFreq] = v;
                string propertyNameSync = GetPropertyName(indexSyncFreq, true);
                Module.SetPropertyValue(propertyNameSync, v);
            }

            // Writes the limited value back to the spin and adjusts its step size for the new
            // value.
            SetFreqValue(spin, v);
            crossover.Cutoff_Frequency[indexFreq] = v;
            propertyName = GetPropertyName(indexFreq, true);
            Module.SetPropertyValueImmediately(propertyName, v);

            graphControl.SetGraphPara(crossover.Cutoff_Frequency.ToDoubleArray(), crossover.Filter_Type_Slope);
            graphControl.Refresh();
            SetLabelText();
            FireByCode = false;
        }

        /// <summary>
        /// Same flow as for frequencies, but the slope text is stored without limiting.
        /// </summary>
        private void comboFilterSlope_SelectedIndexChanged(Object sender, EventArgs e) {
            if (FireByCode) return;
            ComboBoxEdit combo = (ComboBoxEdit)sender;
            string st = combo.Text;
            bool isLeft = combo == comboFilterSlopeLeft;

            int indexFreq = GetFreqIndex(isLeft);
            if (crossover.Synchronize_crossovers) {
                int indexSyncFreq = GetSyncFreqIndex(indexFreq);
                crossover.Filter_Type_Slope[indexSyncFreq] = st;
                string propertyName = GetPropertyName(indexSyncFreq, false);
                Module.SetPropertyValue(propertyName, st);
            }

            crossover.Filter_Type_Slope[indexFreq] = st;
            string propertyName2 = GetPropertyName(indexFreq, false);
            Module.SetPropertyValueImmediately(propertyName2, st);

            graphControl.SetGraphPara(crossover.Cutoff_Frequency.ToDoubleArray(), crossover.Filter_Type_Slope);
            graphControl.Refresh();
            SetLabelText();
        }

        private void GetUpdatingPropertyNames(bool isLeft, ref int indexFreq, ref string propertyNameLeft, ref string propertyNameRight) {
            if (isLeft) {
                if (State == EnumState.H) {
                    indexFreq = NFreqs - 1;
                    propertyNameLeft = "High HP ";
                    if (Ways == 4) propertyNameRight = "Mid High LP ";
                    else if (Ways == 3) propertyNameRight = "Mid LP ";
                    else propertyNameRight = "Low LP ";
                } else if (State == EnumState.LM) {
                    indexFreq = 1;
                    propertyNameLeft = "Low Mid HP ";
                    propertyNameRight = "Low LP ";
                } else if (State == EnumState.MH) {
                    indexFreq = 3;
                    propertyNameLeft = "Mid High HP ";
                    propertyNameRight = "Low Mid LP ";
                } else {
                    indexFreq = 1;
                    propertyNameLeft = "Mid HP ";
                    propertyNameRight = "Low LP ";
                }
            } else /* if (isRight) */ {
                if (State == EnumState.L) {
                    indexFreq = 0;
                    propertyNameRight = "Low LP ";
                    if (Ways == 4) propertyNameLeft = "Low Mid HP ";
                    else if (Ways == 3) propertyNameLeft = "Mid HP ";
                    else propertyNameLeft = "High HP ";
                } else if (State == EnumState.LM) {
                    indexFreq = 2;
                    propertyNameLeft = "Mid High HP ";
                    propertyNameRight = "Low Mid LP ";
                } else if (State == EnumState.MH) {
                    indexFreq = 4;
                    propertyNameLeft = "High HP ";
                    propertyNameRight = "Mid High LP ";
                } else {
                    indexFreq = 2;
                    propertyNameLeft = "High HP ";
                    propertyNameRight = "Mid LP ";
                }
            }
        }

        /// <summary>
        /// Maps a cutoff slot to its property name. Any index past the known ones falls through to
        /// "High HP". Example: 3 ways, slot 2 gives "Mid LP Cutoff Frequency".
        /// </summary>
        private string GetPropertyName(int indexFreq, bool isCutoffFreq) {
            string name;

            if (Ways == 4) {
                if (indexFreq == 0) name = "Low LP ";
                else if (indexFreq == 1) name = "Low Mid HP ";
                else if (indexFreq == 2) name = "Low Mid LP ";
                else if (indexFreq == 3) name = "Mid High HP ";
                else if (indexFreq == 4) name = "Mid High LP ";
                else name = "High HP ";
            } else if (Ways == 3) {
                if (indexFreq == 0) name = "Low LP ";
                else if (indexFreq == 1) name = "Mid HP ";
                else if (indexFreq == 2) name = "Mid LP ";
                else name = "High HP ";
            } else {
                if (indexFreq == 0) name = "Low LP ";
                else name = "High HP ";
            }

            if (isCutoffFreq) name += "Cutoff Frequency";
            else name += "Filter Type/Slope";

            return name;
        }

        private void SetFreqValue(SpinEdit spin, decimal v) {
            spin.EditValue = v;
            SetFreqIncrement(spin);
        }

        /// <summary>
        /// The step grows with frequency so spinning covers the 20 to 20000 Hz range in a usable
        /// number of clicks. Example: 150 Hz steps by 2, 3000 Hz by 50.
        /// </summary>
        private void SetFreqIncrement(SpinEdit spin) {
            if (spin.EditValue == null) return;
            decimal v = (decimal)spin.EditValue;
            
            if (v < 100) spin.Properties.Increment = 1;
            else if (v < 200) spin.Properties.Increment = 2;
            else if (v < 500) spin.Properties.Increment = 5;
            else if (v < 1000) spin.Properties.Increment = 10;
            else if (v < 2000) spin.Properties.Increment = 20;
            else if (v < 5000) spin.Properties.Increment = 50;
            else if (v < 10000) spin.Properties.Increment = 100;
            else spin.Properties.Increment = 200;
        }

        /// <summary>
        /// Left means the HP slot 2c-1 and right means the LP slot 2c of curve c. Clamping covers
        /// the outer edges. Example: 3 ways, c = 0 left gives -1, clamped to 0; c = 2 right gives
        /// 4, clamped to 3.
        /// </summary>
        private int GetFreqIndex(bool isLeft) {
            int indexSet = isLeft ? (2 * crossover.CurveIndex - 1) : (2 * crossover.CurveIndex);
            if (indexSet < 0) indexSet = 0;
            if (indexSet > NFreqs - 1) indexSet = NFreqs - 1;
            return indexSet;
        }

        /// <summary>
        /// Linked slots come in pairs, the LP of one band and the HP of the band above: (0,1),
        /// (2,3), (4,5). Odd slots map down and even slots map up.
        /// </summary>
        private int GetSyncFreqIndex(int indexFreq) {
            if (indexFreq % 2 == 1) return indexFreq - 1;
            return indexFreq + 1;
        }
        
        /// <summary>
        /// A ticked Mute box stores true, which is sent as "Muted". The property name comes from
        /// State, while the array index comes from CurveIndex.
        /// </summary>
        private void checkOutput_CheckedChanged(Object sender, EventArgs e) {
            if (FireByCode) return;
            crossover.Output[crossover.CurveIndex] = checkOutput.Checked;
            string propName;
            if (State == EnumState.H) propName = "High Output";
            else if (State == EnumState.L) propName = "Low Output";
            else if (State == EnumState.LM) propName = "Low Mid Output";
            else if (State == EnumState.MH) propName = "Mid High Output";
            else /* if (State == EnumState.M) */ propName = "Mid Output";

            Module.SetPropertyValueImmediately(propName, crossover.Output[crossover.CurveIndex] ? "Muted" : "Unmuted");
        }
        
        private void spinOutputLevel_EditValueChanged(Object sender, EventArgs e) {
            if (FireByCode) return;
            crossover.Output_Level_dB[crossover.CurveIndex] = spinOutputLevel.Value;
            string propName;
            if (State == EnumState.H) propName = "High Output Level (dB)";
            else if (State == EnumState.L) propName = "Low Output Level (dB)";
            else if (State == EnumState.LM) propName = "Low Mid Output Level (dB)";
            else if (State == EnumState.MH) propName = "Mid High Output Level (dB)";
            else /* if (State == EnumState.M) */ propName = "Mid Output Level (dB)";

            Module.SetPropertyValueImmediately(propName, crossover.Output_Level_dB[crossover.CurveIndex]);
            SetLabelText();
        }

        private void checkOutputPolarity_CheckedChanged(Object sender, EventArgs e) {
            if (FireByCode) return;
            crossover.Output_Polarity[crossover.CurveIndex] = checkOutputPolarity.Checked;
            string propName;
            if (State == EnumState.H) propName = "High Output Polarity";
            else if (State == EnumState.L) propName = "Low Output Polarity";
            else if (State == EnumState.LM) propName = "Low Mid Output Polarity";
            else if (State == EnumState.MH) propName = "Mid High Output Polarity";
            else /* if (State == EnumState.M) */ propName = "Mid Output Polarity";

            Module.SetPropertyValueImmediately(propName, crossover.Output_Polarity[crossover.CurveIndex] ? "Inverted" : "Normal");
            SetLabelText();
        }

        /// <summary>
        /// Runs whenever the box changes, whether it is ticked or cleared.
        /// </summary>
        private void checkSync_CheckedChanged(Object sender, EventArgs e) {
            if (FireByCode) return;
            crossover.Synchronize_crossovers = checkSync.Checked;
            // Copies each band's LP slot into the HP slot of the band above. Example, 4 ways: 0 to
            // 1, 2 to 3, 4 to 5.
            for (int i = 0; i < NFreqs / 2; i++) {
                crossover.Cutoff_Frequency[2 * i + 1] = crossover.Cutoff_Frequency[2 * i];
                crossover.Filter_Type_Slope[2 * i + 1] = crossover.Filter_Type_Slope[2 * i];
            }

            graphControl.Synchronize_crossovers = crossover.Synchronize_crossovers;
            graphControl.SetGraphPara(crossover.Cutoff_Frequency.ToDoubleArray(), crossover.Filter_Type_Slope);
            graphControl.Refresh();
            SetLabelText();
            Module.SetPropertyValueImmediately("Synchronize crossovers", crossover.Synchronize_crossovers ? "YES" : "NO");
        }

        /// <summary>
        /// Graph events: a band was picked, an edge is being dragged, or a drag has ended.
        /// </summary>
        private void graphControl_CrossoverPropertyChanged(Object sender, ControlCrossover.CrossoverEventArgs e) {
            int curveIndex = e.ActiveCurveIndex;
            if (e.Event == ControlCrossover.CrossoverEvent.ActiveCurveChanged) {
                // The radio handler runs here too, unless code is already loading controls.
                // SwitchState below sets the same band again.
                radioState.SelectedIndex = curveIndex;
                SwitchState(curveIndex);
            } else if (e.Event == ControlCrossover.CrossoverEvent.CenterFreqChanged) {
                // During a drag only the data, the spin and the labels are updated; the spin's
                // handler is kept silent so no property is sent until MovingEnded.
                FireByCode = true;
                decimal v = (decimal)e.CenterFreq;
                // Repeated events with an unchanged value do nothing.
                if (v != crossover.Cutoff_Frequency[e.FreqIndex]) {
                    crossover.Cutoff_Frequency[e.FreqIndex] = v;
                    DevExpress.XtraEditors.SpinEdit symmetricalSpin = spinFreqRight;
                    // When linked, the dragged slot and the next one move together. The spin to
                    // update is the one showing a slot of the pair: the right spin shows slot 2c,
                    // the left spin shows slot 2c-1, which is the pair's upper slot when the pair
                    // starts at 2c-2.
                    if (crossover.Synchronize_crossovers) {
                        crossover.Cutoff_Frequency[e.FreqIndex + 1] = v;
                        if (2 * crossover.CurveIndex - 2 == e.FreqIndex) symmetricalSpin = spinFreqLeft;
                    } else {
                        // Unlinked, odd slots are HP edges shown in the left spin and even slots
                        // are LP edges shown in the right spin.
                        if (e.FreqIndex % 2 == 1) symmetricalSpin = spinFreqLeft;
                    }
                    SetFreqValue(symmetricalSpin, v);
                    ChangedFreqIndex = e.FreqIndex;
                    // Label text is refreshed from the timer instead of on every event. Starting
                    // an already running Windows Forms timer does not restart it, so labels update
                    // at most once per tick with the latest slot.
                    timer.Start();
                }
                FireByCode = false;
            } else if (e.Event == ControlCrossover.CrossoverEvent.MovingEnded) {
                // The value is sent only once the drag ends. The linked partner is resolved again
                // through GetSyncFreqIndex.
                UpdateFreqProperty(e.FreqIndex, crossover.Cutoff_Frequency[e.FreqIndex]);
            }
        }

        /// <summary>
        /// Same order as in the spin handler: the linked partner first, then the given slot, which
        /// is sent last.
        /// </summary>
        private void UpdateFreqProperty(int indexFreq, decimal v) {
            if (crossover.Synchronize_crossovers) {
                int indexSyncFreq = GetSyncFreqIndex(indexFreq);
                crossover.Cutoff_Frequency[indexSyncFreq] = v;
                string propertyNameSync = GetPropertyName(indexSyncFreq, true);
                Module.SetPropertyValue(propertyNameSync, v);
            }
            crossover.Cutoff_Frequency[indexFreq] = v;
            string propertyName = GetPropertyName(indexFreq, true);
            Module.SetPropertyValueImmediately(propertyName, v);
        }

        private void timer_Tick(Object sender, EventArgs e) {
            // One-shot: stopped at once so a tick only follows a new drag event.
            timer.Stop();
            SetLabelTextFreq(ChangedFreqIndex);
            // When linked, the partner slot's label is refreshed as well.
            if (crossover.Synchronize_crossovers) SetLabelTextFreq(GetSyncFreqIndex(ChangedFreqIndex));
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly) {
            checkInput.ReadOnly = readOnly;
            spinInputLevel.ReadOnly = readOnly;
            radioState.ReadOnly = readOnly;
            spinFreqLeft.ReadOnly = readOnly;
            spinFreqRight.ReadOnly = readOnly;
            comboFilterSlopeLeft.ReadOnly = readOnly;
            comboFilterSlopeRight.ReadOnly = readOnly;
            checkOutput.ReadOnly = readOnly;
            spinOutputLevel.ReadOnly = readOnly;
            checkOutputPolarity.ReadOnly = readOnly;
            checkSync.ReadOnly = readOnly;
            // The graph has no read-only mode, so dragging is blocked by disabling it.
            graphControl.Enabled = !readOnly;
        }
    }
}
