/*
 * Lets the operator choose a report period: a start date, an end date and whether results are
 * grouped by month, by week or as one total. The constructor copies an incoming RangeResponse into
 * the two date pickers and the radio buttons. RightMenu reads the controls back into a new
 * RangeResponse, hands it to CastRefresh and then closes the form through LeftMenu. The CastOpen
 * and CastClose handlers given to the form are also passed down to both pickers, so their pop-ups
 * open and close through the same host as the form.
 */
#pragma mark -
#pragma mark Liaries

using System;
using TControl;
using DrameNex;

#pragma mark -

namespace AutoExpense.Report {

    #region Range class description

    /// <summary>
    /// AutoExpense.Report.Range.cs
    /// Class representing AutoExpense.Report.Range form
    /// This form is used to define the period of a report
    /// It handles the dates selection and translation of the form
    /// </summary>

    #endregion

    #region Range class implementation

#pragma warning disable 520
    public class Range : DefaultForm, InterfaceForm {

    #region Designer

        private System.ComponentModel.IContainer components = null;
        private TControl.RadioButton byWeekRadioButton;
        private TControl.RadioButton byMonthRadioButton;
        private TControl.Label endingWithLabel;
        private TControl.Label startingWithLabel;
        private TControl.DateTimePickerControl endingWithPickerControl;
        private TControl.DateTimePickerControl startingWithPickerControl;
        private TControl.RadioButton byTotalRadioButton;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.byWeekRadioButton = new TControl.RadioButton();
            this.byMonthRadioButton = new TControl.RadioButton();
            this.endingWithLabel = new TControl.Label();
            this.startingWithLabel = new TControl.Label();
            this.endingWithPickerControl = new TControl.DateTimePickerControl();
            this.startingWithPickerControl = new TControl.DateTimePickerControl();
            this.byTotalRadioButton = new TControl.RadioButton();
            this.SuspendLayout();
            // 
            // byWeekRadioButton
            // 
            this.byWeekRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.byWeekRadioButton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.byWeekRadioButton.ForeColor = System.Drawing.Color.White;
            this.byWeekRadioButton.Location = new System.Drawing.Point(3, 155);
            this.byWeekRadioButton.Name = "byWeekRadioButton";
            this.byWeekRadioButton.Size = new System.Drawing.Size(234, 23);
            this.byWeekRadioButton.TabIndex = 15;
            this.byWeekRadioButton.TabStop = false;
            this.byWeekRadioButton.Text = "By week";
            // 
            // byMonthRadioButton
            // 
            this.byMonthRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.byMonthRadioButton.Checked = true;
            this.byMonthRadioButton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.byMonthRadioButton.ForeColor = System.Drawing.Color.White;
            this.byMonthRadioButton.Location = new System.Drawing.Point(3, 126);
            this.byMonthRadioButton.Name = "byMonthRadioButton";
            this.byMonthRadioButton.Size = new System.Drawing.Size(234, 23);
            this.byMonthRadioButton.TabIndex = 14;
            this.byMonthRadioButton.Text = "By month";
            // 
            // endingWithLabel
            // 
            this.endingWithLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.endingWithLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.endingWithLabel.ForeColor = System.Drawing.Color.White;
            this.endingWithLabel.Location = new System.Drawing.Point(3, 94);
            this.endingWithLabel.Name = "endingWithLabel";
            this.endingWithLabel.Size = new System.Drawing.Size(99, 26);
            this.endingWithLabel.Text = "EndingWith";
            // 
            // startingWithLabel
            // 
            this.startingWithLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startingWithLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.startingWithLabel.ForeColor = System.Drawing.Color.White;
            this.startingWithLabel.Location = new System.Drawing.Point(3, 62);
            this.startingWithLabel.Name = "startingWithLabel";
            this.startingWithLabel.Size = new System.Drawing.Size(99, 26);
            this.startingWithLabel.Text = "StartingWith";
            // 
            // endingWithPickerControl
            // 
            this.endingWithPickerControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.endingWithPickerControl.CastClose = null;
            this.endingWithPickerControl.DateTime = new System.DateTime(2010, 6, 11, 22, 32, 50, 773);
            this.endingWithPickerControl.Image = null;
            this.endingWithPickerControl.Location = new System.Drawing.Point(105, 94);
            this.endingWithPickerControl.Name = "endingWithPickerControl";
            this.endingWithPickerControl.Size = new System.Drawing.Size(132, 26);
            this.endingWithPickerControl.TabIndex = 13;
            // 
            // startingWithPickerControl
            // 
            this.startingWithPickerControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startingWithPickerControl.CastClose = null;
            this.startingWithPickerControl.DateTime = new System.DateTime(2010, 6, 11, 22, 32, 50, 773);
            this.startingWithPickerControl.Image = null;
            this.startingWithPickerControl.Location = new System.Drawing.Point(105, 62);
            this.startingWithPickerControl.Name = "startingWithPickerControl";
            this.startingWithPickerControl.Size = new System.Drawing.Size(132, 26);
            this.startingWithPickerControl.TabIndex = 12;
            // 
            // byTotalRadioButton
            // 
            this.byTotalRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.byTotalRadioButton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.byTotalRadioButton.ForeColor = System.Drawing.Color.White;
            this.byTotalRadioButton.Location = new System.Drawing.Point(3, 184);
            this.byTotalRadioButton.Name = "byTotalRadioButton";
            this.byTotalRadioButton.Size = new System.Drawing.Size(234, 23);
            this.byTotalRadioButton.TabIndex = 21;
            this.byTotalRadioButton.TabStop = false;
            this.byTotalRadioButton.Text = "By total";
            // 
            // Range
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.byTotalRadioButton);
            this.Controls.Add(this.byWeekRadioButton);
            this.Controls.Add(this.byMonthRadioButton);
            this.Controls.Add(this.endingWithLabel);
            this.Controls.Add(this.startingWithLabel);
            this.Controls.Add(this.endingWithPickerControl);
            this.Controls.Add(this.startingWithPickerControl);
            this.Name = "Range";
            this.Controls.SetChildIndex(this.startingWithPickerControl, 0);
            this.Controls.SetChildIndex(this.endingWithPickerControl, 0);
            this.Controls.SetChildIndex(this.startingWithLabel, 0);
            this.Controls.SetChildIndex(this.endingWithLabel, 0);
            this.Controls.SetChildIndex(this.byMonthRadioButton, 0);
            this.Controls.SetChildIndex(this.byWeekRadioButton, 0);
            this.Controls.SetChildIndex(this.byTotalRadioButton, 0);
            this.ResumeLayout(false);
        }

    #endregion
        
    #region Enum
        /// <summary>
        /// Each value matches one radio button; Month is the designer default, so it is the result
        /// whenever neither Week nor Total is checked.
        /// </summary>
        public enum eRangeType {
             Month,
             Week,
             Total
         }
    #endregion
        
    #region Constructor

        /// <summary>
        /// Design, translation and the copying of the response happen only at runtime. Month is
        /// already checked by the designer, so only Week and Total need setting here; checking one
        /// of them unchecks Month. Any other Type value leaves Month checked.
        /// </summary>
        public Range(RangeResponse response) {
            InitializeComponent();
          
            if (Helper.Shortcut.Data.IsRuntime) {
                PerformDesign();
                PerformTranslation();
    
                startingWithPickerControl.DateTime = response.Start;
                endingWithPickerControl.DateTime = response.End;

                if (response.Type == eRangeType.Week) {
                    byWeekRadioButton.Checked = true;
                }
                else if (response.Type == eRangeType.Total) {
                    byTotalRadioButton.Checked = true;
                }
            }
        }
        
    #endregion
    
    #region Casts
        
        /// <summary>
        /// The setter passes the same handler to both date pickers, so a picker's pop-up opens
        /// through the host that opened this form.
        /// </summary>
        public ElveVio.dvGeneralEvent CastOpen {
            get {
                return base.CastOpen;
            }

            set {
                base.CastOpen = value;
                
                this.startingWithPickerControl.CastOpen = value;
                this.endingWithPickerControl.CastOpen = value;
            }
        }

        /// <summary>
        /// Same pattern as CastOpen: both pickers close their pop-ups through the form's own close
        /// handler.
        /// </summary>
        public ElveVio.dvGeneralEvent CastClose {
            get {
                return base.CastClose;
            }

            set {
                base.CastClose = value;
                
                this.startingWithPickerControl.CastClose = value;
                this.endingWithPickerControl.CastClose = value;
            }
        }

    #endregion
        
    #region PerformDesign
        
        /// <summary>
        /// Both pickers share one image instance, loaded once.
        /// </summary>
        private void PerformDesign() {
            this.startingWithPickerControl.Image = Helper.Shortcut.Media.Image("Down");
            this.endingWithPickerControl.Image = this.startingWithPickerControl.Image;
        }
        
    #endregion
        
    #region LeftMenu
        
        /// <summary>
        /// Closes without reporting a result, so the caller keeps its previous range.
        /// </summary>
        public void LeftMenu() {
            this.CastClose(this);
        }
        
    #endregion
        
    #region RightMenu
        
        /// <summary>
        /// Week is tested before Total, and Month is the fallback. For example, with Total checked
        /// the first test fails and the second gives Total. The response is sent before LeftMenu
        /// closes the form, so the receiver gets it while this form is still open.
        /// </summary>
        public void RightMenu() {
            this.CastRefresh(new RangeResponse(this.startingWithPickerControl.DateTime, this.endingWithPickerControl.DateTime, this.byWeekRadioButton.Checked ? eRangeType.Week : this.byTotalRadioButton.Checked ? eRangeType.Total : eRangeType.Month));
            LeftMenu();
        }
        
    #endregion

    #region Perform Translation

        /// <summary>
        /// Replaces the designer's placeholder texts, including the window title, with translated
        /// strings.
        /// </summary>
        public void PerformTranslation() {
            if (!Helper.Shortcut.Data.IsRuntime) { return; }

            this.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("SelectPeriod");

            startingWithLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("StartingWith");
            endingWithLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("EndingWith");

            byMonthRadioButton.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("ByMonth");
            byTotalRadioButton.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("ByTotal");
            byWeekRadioButton.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("ByWeek");
        }

#endregion
    }

#pragma warning restore 520

    #endregion
}
