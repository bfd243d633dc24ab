/*
 * A user control for editing one OptionInfo record for a test file. InitData copies the record's
 * texts, grade maximum, duration and six print flags into editors on three tabs. The OK handler
 * writes the edited values back into ParaInfo, raises OnProgressChanged and closes the hosting
 * form with OK. Cancel only closes the form with Cancel. InitData must run before OK is pressed,
 * because OK writes into ParaInfo. On OK, the user may also agree to send contact details typed
 * into this control.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using App.Resources;

using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.TestFile;

using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace Renralio.Core.Extra
{
    /// <summary>
    /// The control is meant to sit on a form: both buttons act through ParentForm, so outside a
    /// form they do nothing.
    /// </summary>
    public sealed class TestFileOption : Renralio.Core.Components.UserControlBase
    {
        /// <summary>
        /// Disposed in Dispose only when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private TextEdit tbTestName;
        private LayoutControlItem layoutItemTestName;
        private MemoEdit tbDescription;
        private LayoutControlItem layoutItemDescription;
        private TextEdit tbTeacherName;
        private TextEdit tbFooterText;
        private TextEdit tbSchoolName;
        private TextEdit tbHeaderText;
        private LayoutControlItem layoutItemHeaderText;
        private LayoutControlItem layoutItemSchoolName;
        private LayoutControlItem layoutItemFooterText;
        private LayoutControlItem layoutItemTeacherName;
        private TabbedControlGroup tabbedControlGroup1;
        private LayoutControlGroup groupGeneral;
        private EmptySpaceItem emptySpaceGeneralBottom;
        private LayoutControlGroup groupPrint;
        private EmptySpaceItem emptySpacePrintBottom;
        private CheckEdit cbTeacherPrint;
        private CheckEdit cbHeaderPrint;
        private CheckEdit cbSchoolNamePrint;
        private CheckEdit cbGradePrint;
        private LayoutControlItem layoutItemGradePrint;
        private LayoutControlItem layoutItemSchoolNamePrint;
        private LayoutControlItem layoutItemHeaderPrint;
        private LayoutControlItem layoutItemTeacherPrint;
        private CheckEdit cbSystemPrint;
        private CheckEdit cbFooterPrint;
        private LayoutControlItem layoutItemFooterPrint;
        private LayoutControlItem layoutItemSystemPrint;
        private EmptySpaceItem emptySpaceGeneralTop;
        private EmptySpaceItem emptySpacePrintTop;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private EmptySpaceItem emptySpaceButtons;
        private LayoutControlItem layoutItemCancel;
        private LayoutControlItem layoutItemOk;
        private TextEdit txtGradeMax;
        private LayoutControlGroup groupGrading;
        private EmptySpaceItem emptySpaceGradingTop;
        private EmptySpaceItem emptySpaceGradingBottom;
        private LayoutControlItem layoutItemGradeMax;
        private TextEdit txtDuration;
        private LayoutControlItem layoutItemDuration;
        private EmptySpaceItem emptySpaceGradingMiddle;
        private EmptySpaceItem emptySpaceGradingRight;
        private EmptySpaceItem emptySpaceGradingLeft;
        private SimpleLabelItem labelDurationSuffix;
        private SimpleLabelItem labelGradeSuffix;
        private TextEdit tbEmail;
        private LayoutControlItem layoutItemEmail;

        /// <summary>
        /// Raised once per successful OK with code 0 and the edited options; never raised on Cancel
        /// or on a conversion error.
        /// </summary>
        public delegate void ProgressChange(Object sender, EditorChangedEventArgs e);
        public event ProgressChange OnProgressChanged;
        /// <summary>
        /// Set by InitData; the OK handler writes into it and passes it in the event.
        /// </summary>
        private OptionInfo ParaInfo;

        public TestFileOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The container is disposed only when disposing is true, so a finalizer-path call releases
        /// nothing managed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component designer generated code

        /// <summary>
        /// Builds a root group holding a tabbed group (general texts, grading numbers, print flags)
        /// and an OK/Cancel row. Every BeginInit is matched by an EndInit at the end so layout
        /// settles once. Teacher, header and school-name print boxes start checked.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new LayoutControl();
            txtDuration = new TextEdit();
            txtGradeMax = new TextEdit();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            cbSystemPrint = new CheckEdit();
            cbFooterPrint = new CheckEdit();
            cbTeacherPrint = new CheckEdit();
            cbHeaderPrint = new CheckEdit();
            cbSchoolNamePrint = new CheckEdit();
            cbGradePrint = new CheckEdit();
            tbTeacherName = new TextEdit();
            tbFooterText = new TextEdit();
            tbSchoolName = new TextEdit();
            tbHeaderText = new TextEdit();
            tbDescription = new MemoEdit();
            tbTestName = new TextEdit();
            layoutControlGroup1 = new LayoutControlGroup();
            tabbedControlGroup1 = new TabbedControlGroup();
            groupGeneral = new LayoutControlGroup();
            emptySpaceGeneralBottom = new EmptySpaceItem();
            layoutItemTestName = new LayoutControlItem();
            layoutItemDescription = new LayoutControlItem();
            layoutItemHeaderText = new LayoutControlItem();
            layoutItemSchoolName = new LayoutControlItem();
            layoutItemFooterText = new LayoutControlItem();
            layoutItemTeacherName = new LayoutControlItem();
            emptySpaceGeneralTop = new EmptySpaceItem();
            groupGrading = new LayoutControlGroup();
            emptySpaceGradingTop = new EmptySpaceItem();
            emptySpaceGradingBottom = new EmptySpaceItem();
            layoutItemGradeMax = new LayoutControlItem();
            layoutItemDuration = new LayoutControlItem();
            emptySpaceGradingMiddle = new EmptySpaceItem();
            emptySpaceGradingRight = new EmptySpaceItem();
            emptySpaceGradingLeft = new EmptySpaceItem();
            labelDurationSuffix = new SimpleLabelItem();
            labelGradeSuffix = new SimpleLabelItem();
            groupPrint = new LayoutControlGroup();
            emptySpacePrintBottom = new EmptySpaceItem();
            layoutItemGradePrint = new LayoutControlItem();
            layoutItemSchoolNamePrint = new LayoutControlItem();
            layoutItemHeaderPrint = new LayoutControlItem();
            layoutItemTeacherPrint = new LayoutControlItem();
            layoutItemFooterPrint = new LayoutControlItem();
            layoutItemSystemPrint = new LayoutControlItem();
            emptySpacePrintTop = new EmptySpaceItem();
            emptySpaceButtons = new EmptySpaceItem();
            layoutItemCancel = new LayoutControlItem();
            layoutItemOk = new LayoutControlItem();
            tbEmail = new TextEdit();
            layoutItemEmail = new LayoutControlItem();
            ((ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)(txtDuration.Properties)).BeginInit();
            ((ISupportInitialize)(txtGradeMax.Properties)).BeginInit();
            ((ISupportInitialize)(cbSystemPrint.Properties)).BeginInit();
            ((ISupportInitialize)(cbFooterPrint.Properties)).BeginInit();
            ((ISupportInitialize)(cbTeacherPrint.Properties)).BeginInit();
            ((ISupportInitialize)(cbHeaderPrint.Properties)).BeginInit();
            ((ISupportInitialize)(cbSchoolNamePrint.Properties)).BeginInit();
            ((ISupportInitialize)(cbGradePrint.Properties)).BeginInit();
            ((ISupportInitialize)(tbTeacherName.Properties)).BeginInit();
            ((ISupportInitialize)(tbFooterText.Properties)).BeginInit();
            ((ISupportInitialize)(tbSchoolName.Properties)).BeginInit();
            ((ISupportInitialize)(tbHeaderText.Properties)).BeginInit();
            ((ISupportInitialize)(tbDescription.Properties)).BeginInit();
            ((ISupportInitialize)(tbTestName.Properties)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(tabbedControlGroup1)).BeginInit();
            ((ISupportInitialize)(groupGeneral)).BeginInit();
            ((ISupportInitialize)(emptySpaceGeneralBottom)).BeginInit();
            ((ISupportInitialize)(layoutItemTestName)).BeginInit();
            ((ISupportInitialize)(layoutItemDescription)).BeginInit();
            ((ISupportInitialize)(layoutItemHeaderText)).BeginInit();
            ((ISupportInitialize)(layoutItemSchoolName)).BeginInit();
            ((ISupportInitialize)(layoutItemFooterText)).BeginInit();
            ((ISupportInitialize)(layoutItemTeacherName)).BeginInit();
            ((ISupportInitialize)(emptySpaceGeneralTop)).BeginInit();
            ((ISupportInitialize)(groupGrading)).BeginInit();
            ((ISupportInitialize)(emptySpaceGradingTop)).BeginInit();
            ((ISupportInitialize)(emptySpaceGradingBottom)).BeginInit();
            ((ISupportInitialize)(layoutItemGradeMax)).BeginInit();
            ((ISupportInitialize)(layoutItemDuration)).BeginInit();
            ((ISupportInitialize)(emptySpaceGradingMiddle)).BeginInit();
            ((ISupportInitialize)(emptySpaceGradingRight)).BeginInit();
            ((ISupportInitialize)(emptySpaceGradingLeft)).BeginInit();
            ((ISupportInitialize)(labelDurationSuffix)).BeginInit();
            ((ISupportInitialize)(labelGradeSuffix)).BeginInit();
            ((ISupportInitialize)(groupPrint)).BeginInit();
            ((ISupportInitialize)(emptySpacePrintBottom)).BeginInit();
            ((ISupportInitialize)(layoutItemGradePrint)).BeginInit();
            ((ISupportInitialize)(layoutItemSchoolNamePrint)).BeginInit();
            ((ISupportInitialize)(layoutItemHeaderPrint)).BeginInit();
            ((ISupportInitialize)(layoutItemTeacherPrint)).BeginInit();
            ((ISupportInitialize)(layoutItemFooterPrint)).BeginInit();
            ((ISupportInitialize)(layoutItemSystemPrint)).BeginInit();
            ((ISupportInitialize)(emptySpacePrintTop)).BeginInit();
            ((ISupportInitialize)(emptySpaceButtons)).BeginInit();
            ((ISupportInitialize)(layoutItemCancel)).BeginInit();
            ((ISupportInitialize)(layoutItemOk)).BeginInit();
            ((ISupportInitialize)(tbEmail.Properties)).BeginInit();
            ((ISupportInitialize)(layoutItemEmail)).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(tbEmail);
            layoutControl1.Controls.Add(txtDuration);
            layoutControl1.Controls.Add(txtGradeMax);
            layoutControl1.Controls.Add(okButton);
            layoutControl1.Controls.Add(cancelButton);
            layoutControl1.Controls.Add(cbSystemPrint);
            layoutControl1.Controls.Add(cbFooterPrint);
            layoutControl1.Controls.Add(cbTeacherPrint);
            layoutControl1.Controls.Add(cbHeaderPrint);
            layoutControl1.Controls.Add(cbSchoolNamePrint);
            layoutControl1.Controls.Add(cbGradePrint);
            layoutControl1.Controls.Add(tbTeacherName);
            layoutControl1.Controls.Add(tbFooterText);
            layoutControl1.Controls.Add(tbSchoolName);
            layoutControl1.Controls.Add(tbHeaderText);
            layoutControl1.Controls.Add(tbDescription);
            layoutControl1.Controls.Add(tbTestName);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = EmbeddedData.bz(449);
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(783, 114, 250, 350);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(583, 303);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = EmbeddedData.bz(449);
            // 
            // txtDuration
            // 
            txtDuration.EditValue = EmbeddedData.bz(12805);
            txtDuration.Location = new Point(408, 106);
            txtDuration.Name = EmbeddedData.bz(12810);
            txtDuration.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDuration.Size = new Size(50, 20);
            txtDuration.StyleController = layoutControl1;
            txtDuration.TabIndex = 1;
            // 
            // txtGradeMax
            // 
            txtGradeMax.EditValue = EmbeddedData.bz(12831);
            txtGradeMax.Location = new Point(141, 106);
            txtGradeMax.Name = EmbeddedData.bz(12836);
            txtGradeMax.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtGradeMax.Size = new Size(65, 20);
            txtGradeMax.StyleController = layoutControl1;
            txtGradeMax.TabIndex = 0;
            // 
            // okButton
            // 
            okButton.Image = ImageResources.Success16;
            okButton.Location = new Point(411, 269);
            okButton.MaximumSize = new Size(78, 22);
            okButton.MinimumSize = new Size(78, 22);
            okButton.Name = EmbeddedData.bz(4067);
            okButton.Size = new Size(78, 22);
            okButton.StyleController = layoutControl1;
            okButton.TabIndex = 6;
            okButton.Text = EmbeddedData.bz(12719);
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Image = ImageResources.Close16;
            cancelButton.Location = new Point(493, 269);
            cancelButton.MaximumSize = new Size(78, 22);
            cancelButton.MinimumSize = new Size(78, 22);
            cancelButton.Name = EmbeddedData.bz(574);
            cancelButton.Size = new Size(78, 22);
            cancelButton.StyleController = layoutControl1;
            cancelButton.TabIndex = 7;
            cancelButton.Text = EmbeddedData.bz(591);
            cancelButton.Click += new EventHandler(cancelButton_Click);
            // 
            // cbSystemPrint
            // 
            cbSystemPrint.Location = new Point(293, 163);
            cbSystemPrint.Name = EmbeddedData.bz(12857);
            cbSystemPrint.Properties.Caption = EmbeddedData.bz(12904);
            cbSystemPrint.Size = new Size(266, 19);
            cbSystemPrint.StyleController = layoutControl1;
            cbSystemPrint.TabIndex = 5;
            // 
            // cbFooterPrint
            // 
            cbFooterPrint.Location = new Point(24, 163);
            cbFooterPrint.Name = EmbeddedData.bz(12961);
            cbFooterPrint.Properties.Caption = EmbeddedData.bz(13000);
            cbFooterPrint.Size = new Size(265, 19);
            cbFooterPrint.StyleController = layoutControl1;
            cbFooterPrint.TabIndex = 2;
            // 
            // cbTeacherPrint
            // 
            cbTeacherPrint.EditValue = true;
            cbTeacherPrint.Location = new Point(293, 140);
            cbTeacherPrint.Name = EmbeddedData.bz(13049);
            cbTeacherPrint.Properties.Caption = EmbeddedData.bz(13098);
            cbTeacherPrint.Size = new Size(266, 19);
            cbTeacherPrint.StyleController = layoutControl1;
            cbTeacherPrint.TabIndex = 4;
            // 
            // cbHeaderPrint
            // 
            cbHeaderPrint.EditValue = true;
            cbHeaderPrint.Location = new Point(24, 140);
            cbHeaderPrint.Name = EmbeddedData.bz(13149);
            cbHeaderPrint.Properties.Caption = EmbeddedData.bz(13188);
            cbHeaderPrint.Size = new Size(265, 19);
            cbHeaderPrint.StyleController = layoutControl1;
            cbHeaderPrint.TabIndex = 1;
            // 
            // cbSchoolNamePrint
            // 
            cbSchoolNamePrint.EditValue = true;
            cbSchoolNamePrint.Location = new Point(293, 117);
            cbSchoolNamePrint.Name = EmbeddedData.bz(13237);
            cbSchoolNamePrint.Properties.Caption = EmbeddedData.bz(13284);
            cbSchoolNamePrint.Size = new Size(266, 19);
            cbSchoolNamePrint.StyleController = layoutControl1;
            cbSchoolNamePrint.TabIndex = 3;
            // 
            // cbGradePrint
            // 
            cbGradePrint.Location = new Point(24, 117);
            cbGradePrint.Name = EmbeddedData.bz(13329);
            cbGradePrint.Properties.Caption = EmbeddedData.bz(13364);
            cbGradePrint.Size = new Size(265, 19);
            cbGradePrint.StyleController = layoutControl1;
            cbGradePrint.TabIndex = 0;
            // 
            // tbTeacherName
            // 
            tbTeacherName.Location = new Point(386, 191);
            tbTeacherName.Name = EmbeddedData.bz(3318);
            tbTeacherName.Size = new Size(173, 20);
            tbTeacherName.StyleController = layoutControl1;
            tbTeacherName.TabIndex = 5;
            // 
            // tbFooterText
            // 
            tbFooterText.Location = new Point(117, 191);
            tbFooterText.Name = EmbeddedData.bz(3412);
            tbFooterText.Size = new Size(172, 20);
            tbFooterText.StyleController = layoutControl1;
            tbFooterText.TabIndex = 3;
            // 
            // tbSchoolName
            // 
            tbSchoolName.Location = new Point(386, 167);
            tbSchoolName.Name = EmbeddedData.bz(3462);
            tbSchoolName.Size = new Size(173, 20);
            tbSchoolName.StyleController = layoutControl1;
            tbSchoolName.TabIndex = 4;
            // 
            // tbHeaderText
            // 
            tbHeaderText.Location = new Point(117, 167);
            tbHeaderText.Name = EmbeddedData.bz(3534);
            tbHeaderText.Size = new Size(172, 20);
            tbHeaderText.StyleController = layoutControl1;
            tbHeaderText.TabIndex = 2;
            // 
            // tbDescription
            // 
            tbDescription.Location = new Point(24, 119);
            tbDescription.Name = EmbeddedData.bz(13413);
            tbDescription.Size = new Size(535, 44);
            tbDescription.StyleController = layoutControl1;
            tbDescription.TabIndex = 1;
            // 
            // tbTestName
            // 
            tbTestName.Location = new Point(117, 79);
            tbTestName.Name = EmbeddedData.bz(3592);
            tbTestName.Size = new Size(442, 20);
            tbTestName.StyleController = layoutControl1;
            tbTestName.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = EmbeddedData.bz(4807);
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
                tabbedControlGroup1,
                emptySpaceButtons,
                layoutItemCancel,
                layoutItemOk});
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = EmbeddedData.bz(875);
            layoutControlGroup1.Size = new Size(583, 303);
            layoutControlGroup1.Text = EmbeddedData.bz(875);
            layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            tabbedControlGroup1.CustomizationFormText = EmbeddedData.bz(1516);
            tabbedControlGroup1.Location = new Point(0, 0);
            tabbedControlGroup1.Name = EmbeddedData.bz(1516);
            tabbedControlGroup1.SelectedTabPage = groupGeneral;
            tabbedControlGroup1.SelectedTabPageIndex = 0;
            tabbedControlGroup1.Size = new Size(563, 257);
            tabbedControlGroup1.TabPages.AddRange(new BaseLayoutItem[] {
                groupGeneral,
                groupGrading,
                groupPrint});
            tabbedControlGroup1.Text = EmbeddedData.bz(1516);
            // 
            // groupGeneral
            // 
            groupGeneral.CustomizationFormText = EmbeddedData.bz(13442);
            groupGeneral.Items.AddRange(new BaseLayoutItem[] {
                emptySpaceGeneralBottom,
                layoutItemTestName,
                layoutItemDescription,
                layoutItemHeaderText,
                layoutItemSchoolName,
                layoutItemFooterText,
                layoutItemTeacherName,
                emptySpaceGeneralTop,
                layoutItemEmail});
            groupGeneral.Location = new Point(0, 0);
            groupGeneral.Name = EmbeddedData.bz(1570);
            groupGeneral.Size = new Size(539, 213);
            groupGeneral.Text = EmbeddedData.bz(13485);
            // 
            // emptySpaceGeneralBottom
            // 
            emptySpaceGeneralBottom.AllowHotTrack = false;
            emptySpaceGeneralBottom.CustomizationFormText = EmbeddedData.bz(5405);
            emptySpaceGeneralBottom.Location = new Point(0, 195);
            emptySpaceGeneralBottom.Name = EmbeddedData.bz(5405);
            emptySpaceGeneralBottom.Size = new Size(539, 18);
            emptySpaceGeneralBottom.Text = EmbeddedData.bz(5405);
            emptySpaceGeneralBottom.TextSize = new Size(0, 0);
            // 
            // layoutItemTestName
            // 
            layoutItemTestName.Control = tbTestName;
            layoutItemTestName.CustomizationFormText = EmbeddedData.bz(6238);
            layoutItemTestName.Location = new Point(0, 35);
            layoutItemTestName.Name = EmbeddedData.bz(1479);
            layoutItemTestName.Size = new Size(539, 24);
            layoutItemTestName.Text = EmbeddedData.bz(6238);
            layoutItemTestName.TextSize = new Size(89, 13);
            // 
            // layoutItemDescription
            // 
            layoutItemDescription.Control = tbDescription;
            layoutItemDescription.CustomizationFormText = EmbeddedData.bz(13516);
            layoutItemDescription.Location = new Point(0, 59);
            layoutItemDescription.Name = EmbeddedData.bz(884);
            layoutItemDescription.Size = new Size(539, 64);
            layoutItemDescription.Text = EmbeddedData.bz(13516);
            layoutItemDescription.TextLocation = DevExpress.Utils.Locations.Top;
            layoutItemDescription.TextSize = new Size(89, 13);
            // 
            // layoutItemHeaderText
            // 
            layoutItemHeaderText.Control = tbHeaderText;
            layoutItemHeaderText.CustomizationFormText = EmbeddedData.bz(6271);
            layoutItemHeaderText.Location = new Point(0, 123);
            layoutItemHeaderText.Name = EmbeddedData.bz(1405);
            layoutItemHeaderText.Size = new Size(269, 24);
            layoutItemHeaderText.Text = EmbeddedData.bz(6271);
            layoutItemHeaderText.TextSize = new Size(89, 13);
            // 
            // layoutItemSchoolName
            // 
            layoutItemSchoolName.Control = tbSchoolName;
            layoutItemSchoolName.CustomizationFormText = EmbeddedData.bz(6337);
            layoutItemSchoolName.Location = new Point(269, 123);
            layoutItemSchoolName.Name = EmbeddedData.bz(1442);
            layoutItemSchoolName.Size = new Size(270, 24);
            layoutItemSchoolName.Text = EmbeddedData.bz(6337);
            layoutItemSchoolName.TextSize = new Size(89, 13);
            // 
            // layoutItemFooterText
            // 
            layoutItemFooterText.Control = tbFooterText;
            layoutItemFooterText.CustomizationFormText = EmbeddedData.bz(6399);
            layoutItemFooterText.Location = new Point(0, 147);
            layoutItemFooterText.Name = EmbeddedData.bz(1609);
            layoutItemFooterText.Size = new Size(269, 24);
            layoutItemFooterText.Text = EmbeddedData.bz(6399);
            layoutItemFooterText.TextSize = new Size(89, 13);
            // 
            // layoutItemTeacherName
            // 
            layoutItemTeacherName.Control = tbTeacherName;
            layoutItemTeacherName.CustomizationFormText = EmbeddedData.bz(6465);
            layoutItemTeacherName.Location = new Point(269, 147);
            layoutItemTeacherName.Name = EmbeddedData.bz(1979);
            layoutItemTeacherName.Size = new Size(270, 24);
            layoutItemTeacherName.Text = EmbeddedData.bz(6465);
            layoutItemTeacherName.TextSize = new Size(89, 13);
            // 
            // emptySpaceGeneralTop
            // 
            emptySpaceGeneralTop.AllowHotTrack = false;
            emptySpaceGeneralTop.CustomizationFormText = EmbeddedData.bz(1879);
            emptySpaceGeneralTop.Location = new Point(0, 0);
            emptySpaceGeneralTop.Name = EmbeddedData.bz(1879);
            emptySpaceGeneralTop.Size = new Size(539, 35);
            emptySpaceGeneralTop.Text = EmbeddedData.bz(1879);
            emptySpaceGeneralTop.TextSize = new Size(0, 0);
            // 
            // groupGrading
            // 
            groupGrading.CustomizationFormText = EmbeddedData.bz(13442);
            groupGrading.Items.AddRange(new BaseLayoutItem[] {
                emptySpaceGradingTop,
                emptySpaceGradingBottom,
                layoutItemGradeMax,
                layoutItemDuration,
                emptySpaceGradingMiddle,
                emptySpaceGradingRight,
                emptySpaceGradingLeft,
                labelDurationSuffix,
                labelGradeSuffix});
            groupGrading.Location = new Point(0, 0);
            groupGrading.Name = EmbeddedData.bz(836);
            groupGrading.Size = new Size(539, 213);
            groupGrading.Text = EmbeddedData.bz(13442);
            // 
            // emptySpaceGradingTop
            // 
            emptySpaceGradingTop.AllowHotTrack = false;
            emptySpaceGradingTop.CustomizationFormText = EmbeddedData.bz(5122);
            emptySpaceGradingTop.Location = new Point(0, 0);
            emptySpaceGradingTop.Name = EmbeddedData.bz(5122);
            emptySpaceGradingTop.Size = new Size(539, 62);
            emptySpaceGradingTop.Text = EmbeddedData.bz(5122);
            emptySpaceGradingTop.TextSize = new Size(0, 0);
            // 
            // emptySpaceGradingBottom
            // 
            emptySpaceGradingBottom.AllowHotTrack = false;
            emptySpaceGradingBottom.CustomizationFormText = EmbeddedData.bz(6207);
            emptySpaceGradingBottom.Location = new Point(0, 86);
            emptySpaceGradingBottom.Name = EmbeddedData.bz(6207);
            emptySpaceGradingBottom.Size = new Size(539, 127);
            emptySpaceGradingBottom.Text = EmbeddedData.bz(6207);
            emptySpaceGradingBottom.TextSize = new Size(0, 0);
            // 
            // layoutItemGradeMax
            // 
            layoutItemGradeMax.Control = txtGradeMax;
            layoutItemGradeMax.CustomizationFormText = EmbeddedData.bz(13539);
            layoutItemGradeMax.Location = new Point(24, 62);
            layoutItemGradeMax.Name = EmbeddedData.bz(6494);
            layoutItemGradeMax.Size = new Size(162, 24);
            layoutItemGradeMax.Text = EmbeddedData.bz(13539);
            layoutItemGradeMax.TextSize = new Size(89, 13);
            // 
            // layoutItemDuration
            // 
            layoutItemDuration.Control = txtDuration;
            layoutItemDuration.CustomizationFormText = EmbeddedData.bz(13576);
            layoutItemDuration.Location = new Point(291, 62);
            layoutItemDuration.Name = EmbeddedData.bz(5436);
            layoutItemDuration.Size = new Size(147, 24);
            layoutItemDuration.Text = EmbeddedData.bz(13576);
            layoutItemDuration.TextSize = new Size(89, 13);
            // 
            // emptySpaceGradingMiddle
            // 
            emptySpaceGradingMiddle.AllowHotTrack = false;
            emptySpaceGradingMiddle.CustomizationFormText = EmbeddedData.bz(5374);
            emptySpaceGradingMiddle.Location = new Point(220, 62);
            emptySpaceGradingMiddle.Name = EmbeddedData.bz(5374);
            emptySpaceGradingMiddle.Size = new Size(71, 24);
            emptySpaceGradingMiddle.Text = EmbeddedData.bz(5374);
            emptySpaceGradingMiddle.TextSize = new Size(0, 0);
            // 
            // emptySpaceGradingRight
            // 
            emptySpaceGradingRight.AllowHotTrack = false;
            emptySpaceGradingRight.CustomizationFormText = EmbeddedData.bz(6145);
            emptySpaceGradingRight.Location = new Point(482, 62);
            emptySpaceGradingRight.Name = EmbeddedData.bz(6145);
            emptySpaceGradingRight.Size = new Size(57, 24);
            emptySpaceGradingRight.Text = EmbeddedData.bz(6145);
            emptySpaceGradingRight.TextSize = new Size(0, 0);
            // 
            // emptySpaceGradingLeft
            // 
            emptySpaceGradingLeft.AllowHotTrack = false;
            emptySpaceGradingLeft.CustomizationFormText = EmbeddedData.bz(12745);
            emptySpaceGradingLeft.Location = new Point(0, 62);
            emptySpaceGradingLeft.Name = EmbeddedData.bz(12745);
            emptySpaceGradingLeft.Size = new Size(24, 24);
            emptySpaceGradingLeft.Text = EmbeddedData.bz(12745);
            emptySpaceGradingLeft.TextSize = new Size(0, 0);
            // 
            // labelDurationSuffix
            // 
            labelDurationSuffix.AllowHotTrack = false;
            labelDurationSuffix.CustomizationFormText = EmbeddedData.bz(13613);
            labelDurationSuffix.Location = new Point(438, 62);
            labelDurationSuffix.Name = EmbeddedData.bz(1034);
            labelDurationSuffix.Size = new Size(44, 24);
            labelDurationSuffix.Text = EmbeddedData.bz(13613);
            labelDurationSuffix.TextAlignMode = TextAlignModeItem.CustomSize;
            labelDurationSuffix.TextSize = new Size(40, 13);
            // 
            // labelGradeSuffix
            // 
            labelGradeSuffix.AllowHotTrack = false;
            labelGradeSuffix.CustomizationFormText = EmbeddedData.bz(13622);
            labelGradeSuffix.Location = new Point(186, 62);
            labelGradeSuffix.Name = EmbeddedData.bz(1090);
            labelGradeSuffix.Size = new Size(34, 24);
            labelGradeSuffix.Text = EmbeddedData.bz(13622);
            labelGradeSuffix.TextAlignMode = TextAlignModeItem.CustomSize;
            labelGradeSuffix.TextSize = new Size(30, 20);
            // 
            // groupPrint
            // 
            groupPrint.CustomizationFormText = EmbeddedData.bz(13631);
            groupPrint.Items.AddRange(new BaseLayoutItem[] {
                emptySpacePrintBottom,
                layoutItemGradePrint,
                layoutItemSchoolNamePrint,
                layoutItemHeaderPrint,
                layoutItemTeacherPrint,
                layoutItemFooterPrint,
                layoutItemSystemPrint,
                emptySpacePrintTop});
            groupPrint.Location = new Point(0, 0);
            groupPrint.Name = EmbeddedData.bz(1665);
            groupPrint.Size = new Size(539, 213);
            groupPrint.Text = EmbeddedData.bz(13631);
            // 
            // emptySpacePrintBottom
            // 
            emptySpacePrintBottom.AllowHotTrack = false;
            emptySpacePrintBottom.CustomizationFormText = EmbeddedData.bz(921);
            emptySpacePrintBottom.Location = new Point(0, 142);
            emptySpacePrintBottom.Name = EmbeddedData.bz(921);
            emptySpacePrintBottom.Size = new Size(539, 71);
            emptySpacePrintBottom.Text = EmbeddedData.bz(921);
            emptySpacePrintBottom.TextSize = new Size(0, 0);
            // 
            // layoutItemGradePrint
            // 
            layoutItemGradePrint.Control = cbGradePrint;
            layoutItemGradePrint.CustomizationFormText = EmbeddedData.bz(2511);
            layoutItemGradePrint.Location = new Point(0, 73);
            layoutItemGradePrint.Name = EmbeddedData.bz(2511);
            layoutItemGradePrint.Size = new Size(269, 23);
            layoutItemGradePrint.Text = EmbeddedData.bz(2511);
            layoutItemGradePrint.TextSize = new Size(0, 0);
            layoutItemGradePrint.TextToControlDistance = 0;
            layoutItemGradePrint.TextVisible = false;
            // 
            // layoutItemSchoolNamePrint
            // 
            layoutItemSchoolNamePrint.Control = cbSchoolNamePrint;
            layoutItemSchoolNamePrint.CustomizationFormText = EmbeddedData.bz(5261);
            layoutItemSchoolNamePrint.Location = new Point(269, 73);
            layoutItemSchoolNamePrint.Name = EmbeddedData.bz(5261);
            layoutItemSchoolNamePrint.Size = new Size(270, 23);
            layoutItemSchoolNamePrint.Text = EmbeddedData.bz(5261);
            layoutItemSchoolNamePrint.TextSize = new Size(0, 0);
            layoutItemSchoolNamePrint.TextToControlDistance = 0;
            layoutItemSchoolNamePrint.TextVisible = false;
            // 
            // layoutItemHeaderPrint
            // 
            layoutItemHeaderPrint.Control = cbHeaderPrint;
            layoutItemHeaderPrint.CustomizationFormText = EmbeddedData.bz(5298);
            layoutItemHeaderPrint.Location = new Point(0, 96);
            layoutItemHeaderPrint.Name = EmbeddedData.bz(5298);
            layoutItemHeaderPrint.Size = new Size(269, 23);
            layoutItemHeaderPrint.Text = EmbeddedData.bz(5298);
            layoutItemHeaderPrint.TextSize = new Size(0, 0);
            layoutItemHeaderPrint.TextToControlDistance = 0;
            layoutItemHeaderPrint.TextVisible = false;
            // 
            // layoutItemTeacherPrint
            // 
            layoutItemTeacherPrint.Control = cbTeacherPrint;
            layoutItemTeacherPrint.CustomizationFormText = EmbeddedData.bz(5153);
            layoutItemTeacherPrint.Location = new Point(269, 96);
            layoutItemTeacherPrint.Name = EmbeddedData.bz(5153);
            layoutItemTeacherPrint.Size = new Size(270, 23);
            layoutItemTeacherPrint.Text = EmbeddedData.bz(5153);
            layoutItemTeacherPrint.TextSize = new Size(0, 0);
            layoutItemTeacherPrint.TextToControlDistance = 0;
            layoutItemTeacherPrint.TextVisible = false;
            // 
            // layoutItemFooterPrint
            // 
            layoutItemFooterPrint.Control = cbFooterPrint;
            layoutItemFooterPrint.CustomizationFormText = EmbeddedData.bz(6298);
            layoutItemFooterPrint.Location = new Point(0, 119);
            layoutItemFooterPrint.Name = EmbeddedData.bz(6298);
            layoutItemFooterPrint.Size = new Size(269, 23);
            layoutItemFooterPrint.Text = EmbeddedData.bz(6298);
            layoutItemFooterPrint.TextSize = new Size(0, 0);
            layoutItemFooterPrint.TextToControlDistance = 0;
            layoutItemFooterPrint.TextVisible = false;
            // 
            // layoutItemSystemPrint
            // 
            layoutItemSystemPrint.Control = cbSystemPrint;
            layoutItemSystemPrint.CustomizationFormText = EmbeddedData.bz(6360);
            layoutItemSystemPrint.Location = new Point(269, 119);
            layoutItemSystemPrint.Name = EmbeddedData.bz(6360);
            layoutItemSystemPrint.Size = new Size(270, 23);
            layoutItemSystemPrint.Text = EmbeddedData.bz(6360);
            layoutItemSystemPrint.TextSize = new Size(0, 0);
            layoutItemSystemPrint.TextToControlDistance = 0;
            layoutItemSystemPrint.TextVisible = false;
            // 
            // emptySpacePrintTop
            // 
            emptySpacePrintTop.AllowHotTrack = false;
            emptySpacePrintTop.CustomizationFormText = EmbeddedData.bz(1780);
            emptySpacePrintTop.Location = new Point(0, 0);
            emptySpacePrintTop.Name = EmbeddedData.bz(1780);
            emptySpacePrintTop.Size = new Size(539, 73);
            emptySpacePrintTop.Text = EmbeddedData.bz(1780);
            emptySpacePrintTop.TextSize = new Size(0, 0);
            // 
            // emptySpaceButtons
            // 
            emptySpaceButtons.AllowHotTrack = false;
            emptySpaceButtons.CustomizationFormText = EmbeddedData.bz(2016);
            emptySpaceButtons.Location = new Point(0, 257);
            emptySpaceButtons.Name = EmbeddedData.bz(2016);
            emptySpaceButtons.Size = new Size(399, 26);
            emptySpaceButtons.Text = EmbeddedData.bz(2016);
            emptySpaceButtons.TextSize = new Size(0, 0);
            // 
            // layoutItemCancel
            // 
            layoutItemCancel.Control = cancelButton;
            layoutItemCancel.CustomizationFormText = EmbeddedData.bz(6426);
            layoutItemCancel.Location = new Point(481, 257);
            layoutItemCancel.Name = EmbeddedData.bz(6426);
            layoutItemCancel.Size = new Size(82, 26);
            layoutItemCancel.Text = EmbeddedData.bz(6426);
            layoutItemCancel.TextSize = new Size(0, 0);
            layoutItemCancel.TextToControlDistance = 0;
            layoutItemCancel.TextVisible = false;
            // 
            // layoutItemOk
            // 
            layoutItemOk.Control = okButton;
            layoutItemOk.CustomizationFormText = EmbeddedData.bz(4899);
            layoutItemOk.Location = new Point(399, 257);
            layoutItemOk.Name = EmbeddedData.bz(4899);
            layoutItemOk.Size = new Size(82, 26);
            layoutItemOk.Text = EmbeddedData.bz(4899);
            layoutItemOk.TextSize = new Size(0, 0);
            layoutItemOk.TextToControlDistance = 0;
            layoutItemOk.TextVisible = false;
            // 
            // tbEmail
            // 
            tbEmail.Location = new Point(117, 215);
            tbEmail.Name = EmbeddedData.bz(10591);
            tbEmail.Size = new Size(442, 20);
            tbEmail.StyleController = layoutControl1;
            tbEmail.TabIndex = 8;
            // 
            // layoutItemEmail
            // 
            layoutItemEmail.Control = tbEmail;
            layoutItemEmail.CustomizationFormText = EmbeddedData.bz(13654);
            layoutItemEmail.Location = new Point(0, 171);
            layoutItemEmail.Name = EmbeddedData.bz(5083);
            layoutItemEmail.Size = new Size(539, 24);
            layoutItemEmail.Text = EmbeddedData.bz(13654);
            layoutItemEmail.TextSize = new Size(89, 13);
            // 
            // TestFileOption
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Name = EmbeddedData.bz(13683);
            Size = new Size(583, 303);
            ((ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(txtDuration.Properties)).EndInit();
            ((ISupportInitialize)(txtGradeMax.Properties)).EndInit();
            ((ISupportInitialize)(cbSystemPrint.Properties)).EndInit();
            ((ISupportInitialize)(cbFooterPrint.Properties)).EndInit();
            ((ISupportInitialize)(cbTeacherPrint.Properties)).EndInit();
            ((ISupportInitialize)(cbHeaderPrint.Properties)).EndInit();
            ((ISupportInitialize)(cbSchoolNamePrint.Properties)).EndInit();
            ((ISupportInitialize)(cbGradePrint.Properties)).EndInit();
            ((ISupportInitialize)(tbTeacherName.Properties)).EndInit();
            ((ISupportInitialize)(tbFooterText.Properties)).EndInit();
            ((ISupportInitialize)(tbSchoolName.Properties)).EndInit();
            ((ISupportInitialize)(tbHeaderText.Properties)).EndInit();
            ((ISupportInitialize)(tbDescription.Properties)).EndInit();
            ((ISupportInitialize)(tbTestName.Properties)).EndInit();
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(tabbedControlGroup1)).EndInit();
            ((ISupportInitialize)(groupGeneral)).EndInit();
            ((ISupportInitialize)(emptySpaceGeneralBottom)).EndInit();
            ((ISupportInitialize)(layoutItemTestName)).EndInit();
            ((ISupportInitialize)(layoutItemDescription)).EndInit();
            ((ISupportInitialize)(layoutItemHeaderText)).EndInit();
            ((ISupportInitialize)(layoutItemSchoolName)).EndInit();
            ((ISupportInitialize)(layoutItemFooterText)).EndInit();
            ((ISupportInitialize)(layoutItemTeacherName)).EndInit();
            ((ISupportInitialize)(emptySpaceGeneralTop)).EndInit();
            ((ISupportInitialize)(groupGrading)).EndInit();
            ((ISupportInitialize)(emptySpaceGradingTop)).EndInit();
            ((ISupportInitialize)(emptySpaceGradingBottom)).EndInit();
            ((ISupportInitialize)(layoutItemGradeMax)).EndInit();
            ((ISupportInitialize)(layoutItemDuration)).EndInit();
            ((ISupportInitialize)(emptySpaceGradingMiddle)).EndInit();
            ((ISupportInitialize)(emptySpaceGradingRight)).EndInit();
            ((ISupportInitialize)(emptySpaceGradingLeft)).EndInit();
            ((ISupportInitialize)(labelDurationSuffix)).EndInit();
            ((ISupportInitialize)(labelGradeSuffix)).EndInit();
            ((ISupportInitialize)(groupPrint)).EndInit();
            ((ISupportInitialize)(emptySpacePrintBottom)).EndInit();
            ((ISupportInitialize)(layoutItemGradePrint)).EndInit();
            ((ISupportInitialize)(layoutItemSchoolNamePrint)).EndInit();
            ((ISupportInitialize)(layoutItemHeaderPrint)).EndInit();
            ((ISupportInitialize)(layoutItemTeacherPrint)).EndInit();
            ((ISupportInitialize)(layoutItemFooterPrint)).EndInit();
            ((ISupportInitialize)(layoutItemSystemPrint)).EndInit();
            ((ISupportInitialize)(emptySpacePrintTop)).EndInit();
            ((ISupportInitialize)(emptySpaceButtons)).EndInit();
            ((ISupportInitialize)(layoutItemCancel)).EndInit();
            ((ISupportInitialize)(layoutItemOk)).EndInit();
            ((ISupportInitialize)(tbEmail.Properties)).EndInit();
            ((ISupportInitialize)(layoutItemEmail)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Option editing

        /// <summary>
        /// The null check keeps OK from throwing when nobody has subscribed.
        /// </summary>
        private void OnEditorChanged(EditorChangedEventArgs e)
        {
            if (OnProgressChanged != null)
            {
                OnProgressChanged(this, e);
            }
        }

        /// <summary>
        /// Fills the editors from the given test file options
        /// </summary>
        /// <param name="optionInfo">Initial test file options</param>
        public void InitData(OptionInfo optionInfo)
        {
            // Later edits by OK go to this same value, which the event hands back.
            ParaInfo = optionInfo;

            tbTestName.Text = ParaInfo.TestName;
            tbDescription.Text = ParaInfo.Description;
            tbHeaderText.Text = ParaInfo.HeaderText;
            tbFooterText.Text = ParaInfo.FooterText;
            tbSchoolName.Text = ParaInfo.SchoolName;
            tbTeacherName.Text = ParaInfo.TeacherName;

            // The invariant culture keeps the shown text independent of the user's regional
            // settings.
            txtGradeMax.Text = ParaInfo.GradeMax.ToString(System.Globalization.CultureInfo.InvariantCulture);
            txtDuration.Text = ParaInfo.Duration.ToString(System.Globalization.CultureInfo.InvariantCulture);


            cbFooterPrint.Checked = ParaInfo.isFooterPrint;
            cbHeaderPrint.Checked = ParaInfo.isHeaderPrint;
            cbGradePrint.Checked = ParaInfo.isGradePrint;
            cbSchoolNamePrint.Checked = ParaInfo.isSchoolNamePrint;
            cbSystemPrint.Checked = ParaInfo.isSystemPrint;
            cbTeacherPrint.Checked = ParaInfo.isTeacherPrint;

        }

        /// <summary>
        /// OK button handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event agrs</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Without a hosting form, the click saves nothing.
            if (ParentForm != null)
            {
                try
                {
                    // Both numbers are converted before any field is assigned. A failure here
                    // leaves ParaInfo untouched: "12" gives 12, but "" or "abc" throws
                    // FormatException and an out-of-range value throws OverflowException. The
                    // outer catch below handles all of these.
                    int gradeMax = Convert.ToInt32(txtGradeMax.EditValue);
                    int duration = Convert.ToInt32(txtDuration.EditValue);
                    ParaInfo.TestName = tbTestName.Text;
                    ParaInfo.Description = tbDescription.Text;
                    ParaInfo.HeaderText = tbHeaderText.Text;
                    ParaInfo.FooterText = tbFooterText.Text;
                    ParaInfo.SchoolName = tbSchoolName.Text;
                    ParaInfo.TeacherName = tbTeacherName.Text;

                    ParaInfo.GradeMax = gradeMax;
                    ParaInfo.Duration = duration;

                    ParaInfo.isFooterPrint = cbFooterPrint.Checked;
                    ParaInfo.isHeaderPrint = cbHeaderPrint.Checked;
                    ParaInfo.isGradePrint = cbGradePrint.Checked;
                    ParaInfo.isSchoolNamePrint = cbSchoolNamePrint.Checked;
                    ParaInfo.isSystemPrint = cbSystemPrint.Checked;
                    ParaInfo.isTeacherPrint = cbTeacherPrint.Checked;

                    // Any exception from the sending step is swallowed. The options are already
                    // saved, so a network failure cannot stop the dialog from closing with OK.
                    try
                    {
                        // A failure while reading the OS name is ignored.
                        try
                        {
                            RENRALIO.Utils.OSInfo.OSInfo.GetOSName();
                        }
                        catch (System.Exception)
                        {
                        }

                        // The teacher's details leave this machine only when the user agrees.
                        if (RENRALIO.Utils.Net.ExternalIp.IsConnectedToInternet()
                            && XtraMessageBox.Show(
                                 "Gửi tên giáo viên, tên trường, e-mail và thông tin đề thi cho nhà phát triển?"
                                , "Thông báo"
                                , System.Windows.Forms.MessageBoxButtons.YesNo
                                , System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            string externalIP = RENRALIO.Utils.Net.ExternalIp.GetWanIp();
                            // Filled from the editors' current text, which matches what was just
                            // stored in ParaInfo, plus the e-mail box, which ParaInfo does not
                            // hold.
                            Contact contact = new Contact();
                            contact.PersonName = tbTeacherName.Text;
                            contact.SchoolName = tbSchoolName.Text;
                            contact.Subject = tbTestName.Text;
                            contact.Content = tbDescription.Text;
                            contact.Email = tbEmail.Text;

                            Renralio.Core.Common.Engine.UpdateData(contact);
                        }
                    }
                    catch
                    {
                    }

                }
                catch (Exception ex)
                {
                    // Returning here skips the event and leaves the form open, so the user can
                    // correct the number.
                    XtraMessageBox.Show(ex.Message);
                    return;
                }

                // The event fires before DialogResult is set, so handlers run while the form is
                // still open. Setting DialogResult on a modally shown form then closes it.
                OnEditorChanged(new EditorChangedEventArgs(0, ParaInfo));
                ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
            }

        }

        /// <summary>
        /// Cance button handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Cancel neither touches ParaInfo nor raises the event.
            if (ParentForm != null)
            {
                ParentForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }
        #endregion

    }
}
