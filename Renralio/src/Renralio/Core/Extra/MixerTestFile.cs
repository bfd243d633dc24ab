/*
 * Drives question-bank shuffling through a chain of callbacks that all share ReportEngine.
 * Choosing a source file resets ReportEngine and loads the file on OpenFileEngine. When that load
 * ends, a TestFileEngine counts the questions and stores its report as ReportEngine. The export
 * button copies the form into ReportEngine, asks a TestFileEngine for a random set of question
 * positions and loads those questions; that completion starts GenerateTestFileEngine, whose list
 * of variants returns to the UI thread to be printed, saved and optionally written to an answer
 * sheet. Each callback that can arrive off the UI thread re-calls itself through Invoke before
 * touching a control.
 */
using System;
using System.Windows.Forms;
using Renralio.Core.Components;
using System.IO;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using DevExpress.XtraLayout.Utils;
using Renralio.Core.Common;
using System.ComponentModel;
using System.Diagnostics;
using NPOI.HSSF.UserModel;
using RENRALIO.Utils;
using Renralio.Core.Common.Generic;
using Renralio.Core.Common.TestFile;
using Renralio.Core.Common.DbModal;
using System.Threading;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using Renralio.Core.Extra.UserControls;

namespace Renralio.Core.Extra
{
    /// <summary>
    /// Loads a question bank into a text control, counts its questions, and builds the requested
    /// number of shuffled variants on a background worker. Each variant is saved as an RTF file
    /// named from the prefix, with an optional spreadsheet answer key. The three text controls sit
    /// at x = 869, right of the 800-pixel layout.
    /// </summary>
    public sealed class MixerTestFile : UserControlBase
    {
        #region Private Properties
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips its branch;
        /// the workers and dialog controls built in the constructor are not added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ButtonEdit txtFileSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.RadioGroup cbMoTron;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.RadioGroup cbXaoTron;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.RadioGroup cbMenuOut;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.SimpleButton btnSpecialOption;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.SimpleButton btnExpress;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemProgressBar;
        private DevExpress.XtraEditors.CheckEdit checkAutoColorText;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.SimpleLabelItem labelStatus;
        private DevExpress.XtraEditors.ButtonEdit txtDestinationFolder;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.TextEdit txtSubject;
        private DevExpress.XtraEditors.TextEdit txtTestCode;
        private DevExpress.XtraEditors.TextEdit txtTestInMonth;
        private DevExpress.XtraEditors.TextEdit txtSchoolYear;
        private DevExpress.XtraEditors.TextEdit txtTestName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.TextEdit txtFilePrefix;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.SimpleButton btnContactUs;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.SimpleButton btnTestOption;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.SimpleLabelItem labelSystemNotice;
        private DevExpress.XtraEditors.CheckEdit chkDetailedStatistics;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraEditors.TextEdit txtTestFileNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraEditors.TextEdit txtMaxQuestionNum;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private AxTx4oleLib.AxTXTextControl axTXTextControl3;
        private AxTx4oleLib.AxTXTextControl axTXTextControl1;
        private AxTx4oleLib.AxTXTextControl axTXTextControl2;
        private DevExpress.XtraEditors.SimpleButton btnAboutUs;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        /// <summary>
        /// Runs only the source-file load. It has no ProgressChanged handler; the progress shown
        /// after a load comes from the counting engine's TestFileEngineChanging event.
        /// </summary>
        private BackgroundWorker OpenFileEngine;
        /// <summary>
        /// Runs variant generation. RunWorkerAsync is called only from
        /// engine_QuestionCountCompleting, with the loaded question list as its argument.
        /// </summary>
        private BackgroundWorker GenerateTestFileEngine;
        /// <summary>
        /// One dialog control reused each time the heading options open. Its event is subscribed
        /// once in the constructor, so each confirmation runs the handler once.
        /// </summary>
        private TestFileOption TestFileOption;
        /// <summary>
        /// Likewise reused for every opening of the special-option dialog, and seeded each time
        /// from ReportEngine.MixerTestModal.EditorSpecial.
        /// </summary>
        private SpecialOption SpecialOption;
        /// <summary>
        /// A new workbook replaces this at the start of each answer-key export, and
        /// getCellStyle_DestinationFile and writeExcelToFile read it; it is null until the first
        /// such export.
        /// </summary>
        private NPOI.HSSF.UserModel.HSSFWorkbook hssfworkbook;
        /// <summary>
        /// Backing field of ReportEngine. It must be non-null before LoadValue, GetMixerTestModal
        /// or any option handler runs, which closeFolder in the constructor ensures.
        /// </summary>
        private Renralio.Core.Common.TestFile.ReportEngine reportEngine;
        /// <summary>
        /// These delegates exist only to re-send handlers to the UI thread with Invoke.
        /// </summary>
        private delegate void ProgressTextHandler(object sender, RenralioChangedEventArgs e);
        private delegate void ProgressMaximumHandler(object sender, RenralioChangedEventArgs e);
        private delegate void ProgressValueHandler(object sender, RenralioChangedEventArgs e);
        private delegate void LoadFileHandler(object sender, DoWorkEventArgs e);
        /// <summary>
        /// Matches the three-argument overload of OpenFileEngine_StartStopWaitting, so building it
        /// from the method group binds to that overload and Invoke passes all three flags through
        /// unchanged.
        /// </summary>
        private delegate void BusyStateHandler(bool enableProressBar, string caption, bool showProressbar);
        private delegate void ExportHandler(object sender, RenralioFileEventArgs e);
        #endregion

        #region Constructor
        public MixerTestFile()
        {
            InitializeComponent();
            // closeFolder must run after InitializeComponent, since it uses the controls. It must
            // also run before LoadValue, which reads ReportEngine.
            closeFolder();

            // Neither worker starts here; their handlers first run on the first file pick or the
            // first export.
            OpenFileEngine = new BackgroundWorker();
            OpenFileEngine.WorkerSupportsCancellation = true;
            OpenFileEngine.DoWork += new DoWorkEventHandler(OpenFileEngine_DoWork);
            OpenFileEngine.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OpenFileEngine_RunWorkerCompleted);

            GenerateTestFileEngine = new BackgroundWorker();
            GenerateTestFileEngine.WorkerReportsProgress = true;
            GenerateTestFileEngine.WorkerSupportsCancellation = true;
            GenerateTestFileEngine.DoWork += new DoWorkEventHandler(GenerateTestFileEngine_DoWork);
            GenerateTestFileEngine.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GenerateTestFileEngine_RunWorkerCompleted);
            GenerateTestFileEngine.ProgressChanged += new ProgressChangedEventHandler(GenerateTestFileEngine_ProgressChanged);
            
            // ReportEngine has just been reset by closeFolder, so this fills the path, counts and
            // radio groups from its defaults. The heading boxes keep their designer text, which
            // closeFolder already copied into ReportEngine.
            LoadValue();

            // The option controls are built last, because their handlers write into ReportEngine,
            // which exists by now.
            TestFileOption = new TestFileOption();
            TestFileOption.OnProgressChanged += new TestFileOption.ProgressChange(TestFileOption_OnProgressChanged);
            SpecialOption = new SpecialOption();
            SpecialOption.OnProgressChanged += new SpecialOption.ProgressChange(SpecialOption_OnProgressChanged);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Only components is handled here; the child controls, including the three ActiveX text
        /// controls, are disposed through base.Dispose.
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
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout tree, with the three ActiveX text controls placed outside it. Several
        /// controls carry a Name that differs from their field, such as btnExpress named
        /// "btnDelete" and txtMaxQuestionNum named "txtTestAfterSchool", so any lookup by Name must
        /// use the designer strings. The radio items carry the values true and false, which
        /// GetMixerTestModal reads back with Convert.ToBoolean. Both count boxes use a numeric "f2"
        /// mask, so they accept two decimal places.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MixerTestFile));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.btnAboutUs = new DevExpress.XtraEditors.SimpleButton();
            this.txtMaxQuestionNum = new DevExpress.XtraEditors.TextEdit();
            this.txtTestFileNumber = new DevExpress.XtraEditors.TextEdit();
            this.chkDetailedStatistics = new DevExpress.XtraEditors.CheckEdit();
            this.btnTestOption = new DevExpress.XtraEditors.SimpleButton();
            this.btnContactUs = new DevExpress.XtraEditors.SimpleButton();
            this.txtFilePrefix = new DevExpress.XtraEditors.TextEdit();
            this.txtSubject = new DevExpress.XtraEditors.TextEdit();
            this.txtTestCode = new DevExpress.XtraEditors.TextEdit();
            this.txtTestInMonth = new DevExpress.XtraEditors.TextEdit();
            this.txtSchoolYear = new DevExpress.XtraEditors.TextEdit();
            this.txtTestName = new DevExpress.XtraEditors.TextEdit();
            this.txtDestinationFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.checkAutoColorText = new DevExpress.XtraEditors.CheckEdit();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.cbMenuOut = new DevExpress.XtraEditors.RadioGroup();
            this.btnExpress = new DevExpress.XtraEditors.SimpleButton();
            this.btnSpecialOption = new DevExpress.XtraEditors.SimpleButton();
            this.cbMoTron = new DevExpress.XtraEditors.RadioGroup();
            this.txtFileSource = new DevExpress.XtraEditors.ButtonEdit();
            this.cbXaoTron = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutItemProgressBar = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelStatus = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelSystemNotice = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.axTXTextControl3 = new AxTx4oleLib.AxTXTextControl();
            this.axTXTextControl1 = new AxTx4oleLib.AxTXTextControl();
            this.axTXTextControl2 = new AxTx4oleLib.AxTXTextControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQuestionNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestFileNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDetailedStatistics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestInMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSchoolYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDestinationFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAutoColorText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMenuOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMoTron.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbXaoTron.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemNotice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axTXTextControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axTXTextControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axTXTextControl2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.Controls.Add(this.btnAboutUs);
            this.layoutControlMain.Controls.Add(this.txtMaxQuestionNum);
            this.layoutControlMain.Controls.Add(this.txtTestFileNumber);
            this.layoutControlMain.Controls.Add(this.chkDetailedStatistics);
            this.layoutControlMain.Controls.Add(this.btnTestOption);
            this.layoutControlMain.Controls.Add(this.btnContactUs);
            this.layoutControlMain.Controls.Add(this.txtFilePrefix);
            this.layoutControlMain.Controls.Add(this.txtSubject);
            this.layoutControlMain.Controls.Add(this.txtTestCode);
            this.layoutControlMain.Controls.Add(this.txtTestInMonth);
            this.layoutControlMain.Controls.Add(this.txtSchoolYear);
            this.layoutControlMain.Controls.Add(this.txtTestName);
            this.layoutControlMain.Controls.Add(this.txtDestinationFolder);
            this.layoutControlMain.Controls.Add(this.checkAutoColorText);
            this.layoutControlMain.Controls.Add(this.progressBar);
            this.layoutControlMain.Controls.Add(this.btnClose);
            this.layoutControlMain.Controls.Add(this.cbMenuOut);
            this.layoutControlMain.Controls.Add(this.btnExpress);
            this.layoutControlMain.Controls.Add(this.btnSpecialOption);
            this.layoutControlMain.Controls.Add(this.cbMoTron);
            this.layoutControlMain.Controls.Add(this.txtFileSource);
            this.layoutControlMain.Controls.Add(this.cbXaoTron);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(566, 291, 250, 350);
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(800, 468);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControlMain";
            // 
            // btnAboutUs
            // 
            this.btnAboutUs.Image = global::App.Resources.ImageResources.Information16;
            this.btnAboutUs.Location = new System.Drawing.Point(437, 417);
            this.btnAboutUs.MaximumSize = new System.Drawing.Size(86, 22);
            this.btnAboutUs.MinimumSize = new System.Drawing.Size(86, 22);
            this.btnAboutUs.Name = "hyperLinkEdit3";
            this.btnAboutUs.Size = new System.Drawing.Size(86, 22);
            this.btnAboutUs.StyleController = this.layoutControlMain;
            this.btnAboutUs.TabIndex = 16;
            this.btnAboutUs.Text = "Bảng Đặc Tả";
            this.btnAboutUs.Click += new System.EventHandler(this.btnAboutUs_Click);
            // 
            // txtMaxQuestionNum
            // 
            this.txtMaxQuestionNum.Location = new System.Drawing.Point(565, 73);
            this.txtMaxQuestionNum.Name = "txtTestAfterSchool";
            this.txtMaxQuestionNum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMaxQuestionNum.Properties.Mask.EditMask = "f2";
            this.txtMaxQuestionNum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtMaxQuestionNum.Size = new System.Drawing.Size(50, 20);
            this.txtMaxQuestionNum.StyleController = this.layoutControlMain;
            this.txtMaxQuestionNum.TabIndex = 2;
            // 
            // txtTestFileNumber
            // 
            this.txtTestFileNumber.Location = new System.Drawing.Point(283, 73);
            this.txtTestFileNumber.Name = "txtTestTo";
            this.txtTestFileNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTestFileNumber.Properties.Mask.EditMask = "f2";
            this.txtTestFileNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTestFileNumber.Size = new System.Drawing.Size(68, 20);
            this.txtTestFileNumber.StyleController = this.layoutControlMain;
            this.txtTestFileNumber.TabIndex = 1;
            // 
            // chkDetailedStatistics
            // 
            this.chkDetailedStatistics.Location = new System.Drawing.Point(7, 7);
            this.chkDetailedStatistics.MaximumSize = new System.Drawing.Size(160, 26);
            this.chkDetailedStatistics.MinimumSize = new System.Drawing.Size(160, 26);
            this.chkDetailedStatistics.Name = "chkUsedWait";
            this.chkDetailedStatistics.Properties.Caption = "Thống kê chi tiết câu hỏi";
            this.chkDetailedStatistics.Size = new System.Drawing.Size(160, 19);
            this.chkDetailedStatistics.StyleController = this.layoutControlMain;
            this.chkDetailedStatistics.TabIndex = 31;
            // 
            // btnTestOption
            // 
            this.btnTestOption.Image = global::App.Resources.ImageResources.View16;
            this.btnTestOption.Location = new System.Drawing.Point(603, 365);
            this.btnTestOption.MaximumSize = new System.Drawing.Size(190, 22);
            this.btnTestOption.MinimumSize = new System.Drawing.Size(190, 22);
            this.btnTestOption.Name = "btnTestOption";
            this.btnTestOption.Size = new System.Drawing.Size(190, 22);
            this.btnTestOption.StyleController = this.layoutControlMain;
            this.btnTestOption.TabIndex = 30;
            this.btnTestOption.Text = "Thông tin đề thi...";
            this.btnTestOption.Click += new System.EventHandler(this.btnTestOption_Click);
            // 
            // btnContactUs
            // 
            this.btnContactUs.Image = global::App.Resources.ImageResources.SendMail16;
            this.btnContactUs.Location = new System.Drawing.Point(527, 417);
            this.btnContactUs.MaximumSize = new System.Drawing.Size(86, 22);
            this.btnContactUs.MinimumSize = new System.Drawing.Size(86, 22);
            this.btnContactUs.Name = "btnContactUs";
            this.btnContactUs.Size = new System.Drawing.Size(86, 22);
            this.btnContactUs.StyleController = this.layoutControlMain;
            this.btnContactUs.TabIndex = 15;
            this.btnContactUs.Text = "Liên hệ";
            this.btnContactUs.Click += new System.EventHandler(this.btnContactUs_Click);
            // 
            // txtFilePrefix
            // 
            this.txtFilePrefix.EditValue = "De_thi";
            this.txtFilePrefix.Location = new System.Drawing.Point(172, 365);
            this.txtFilePrefix.Name = "textEdit16";
            this.txtFilePrefix.Size = new System.Drawing.Size(154, 20);
            this.txtFilePrefix.StyleController = this.layoutControlMain;
            this.txtFilePrefix.TabIndex = 12;
            // 
            // txtSubject
            // 
            this.txtSubject.EditValue = "Môn học";
            this.txtSubject.Location = new System.Drawing.Point(569, 297);
            this.txtSubject.Name = "txtLearned";
            this.txtSubject.Size = new System.Drawing.Size(212, 20);
            this.txtSubject.StyleController = this.layoutControlMain;
            this.txtSubject.TabIndex = 11;
            // 
            // txtTestCode
            // 
            this.txtTestCode.EditValue = "Mã đề";
            this.txtTestCode.Location = new System.Drawing.Point(186, 297);
            this.txtTestCode.Name = "txtTestCode";
            this.txtTestCode.Size = new System.Drawing.Size(212, 20);
            this.txtTestCode.StyleController = this.layoutControlMain;
            this.txtTestCode.TabIndex = 10;
            // 
            // txtTestInMonth
            // 
            this.txtTestInMonth.EditValue = "Tháng";
            this.txtTestInMonth.Location = new System.Drawing.Point(569, 273);
            this.txtTestInMonth.Name = "txtTestInMonth";
            this.txtTestInMonth.Size = new System.Drawing.Size(212, 20);
            this.txtTestInMonth.StyleController = this.layoutControlMain;
            this.txtTestInMonth.TabIndex = 9;
            // 
            // txtSchoolYear
            // 
            this.txtSchoolYear.EditValue = "Năm học";
            this.txtSchoolYear.Location = new System.Drawing.Point(186, 273);
            this.txtSchoolYear.Name = "txtSchoolYear";
            this.txtSchoolYear.Size = new System.Drawing.Size(212, 20);
            this.txtSchoolYear.StyleController = this.layoutControlMain;
            this.txtSchoolYear.TabIndex = 8;
            // 
            // txtTestName
            // 
            this.txtTestName.EditValue = "ĐỀ KIỂM TRA";
            this.txtTestName.Location = new System.Drawing.Point(186, 249);
            this.txtTestName.Name = "textEdit6";
            this.txtTestName.Size = new System.Drawing.Size(595, 20);
            this.txtTestName.StyleController = this.layoutControlMain;
            this.txtTestName.TabIndex = 7;
            // 
            // txtDestinationFolder
            // 
            this.txtDestinationFolder.Location = new System.Drawing.Point(172, 391);
            this.txtDestinationFolder.Name = "txtDestinationFolder";
            this.txtDestinationFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("txtDestinationFolder.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.txtDestinationFolder.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtDestinationFolder.Size = new System.Drawing.Size(621, 22);
            this.txtDestinationFolder.StyleController = this.layoutControlMain;
            this.txtDestinationFolder.TabIndex = 13;
            this.txtDestinationFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnOpenDes_Click);
            // 
            // checkAutoColorText
            // 
            this.checkAutoColorText.EditValue = true;
            this.checkAutoColorText.Location = new System.Drawing.Point(7, 97);
            this.checkAutoColorText.Name = "checkAutoColorText";
            this.checkAutoColorText.Properties.Caption = "Tự động bỏ qua màu chữ, nền khi nhập";
            this.checkAutoColorText.Size = new System.Drawing.Size(786, 19);
            this.checkAutoColorText.StyleController = this.layoutControlMain;
            this.checkAutoColorText.TabIndex = 3;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(7, 443);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(786, 18);
            this.progressBar.StyleController = this.layoutControlMain;
            this.progressBar.TabIndex = 15;
            // 
            // btnClose
            // 
            this.btnClose.Image = global::App.Resources.ImageResources.Close16;
            this.btnClose.Location = new System.Drawing.Point(707, 417);
            this.btnClose.MaximumSize = new System.Drawing.Size(86, 22);
            this.btnClose.MinimumSize = new System.Drawing.Size(86, 22);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(86, 22);
            this.btnClose.StyleController = this.layoutControlMain;
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "Thoát";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cbMenuOut
            // 
            this.cbMenuOut.EditValue = true;
            this.cbMenuOut.Location = new System.Drawing.Point(7, 178);
            this.cbMenuOut.Name = "cbMenuOut";
            this.cbMenuOut.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Xuất file có đáp án đúng vào một tập tin độc lập (Phục vụ công tác chấm tự động" +
                    ")"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Bỏ qua xuất bảng xáo theo tập tin đề thi")});
            this.cbMenuOut.Size = new System.Drawing.Size(786, 25);
            this.cbMenuOut.StyleController = this.layoutControlMain;
            this.cbMenuOut.TabIndex = 6;
            // 
            // btnExpress
            // 
            this.btnExpress.Image = global::App.Resources.ImageResources.Success16;
            this.btnExpress.Location = new System.Drawing.Point(617, 417);
            this.btnExpress.MaximumSize = new System.Drawing.Size(86, 22);
            this.btnExpress.MinimumSize = new System.Drawing.Size(86, 22);
            this.btnExpress.Name = "btnDelete";
            this.btnExpress.Size = new System.Drawing.Size(86, 22);
            this.btnExpress.StyleController = this.layoutControlMain;
            this.btnExpress.TabIndex = 14;
            this.btnExpress.Text = "&Express";
            this.btnExpress.Click += new System.EventHandler(this.btnExpress_Click);
            // 
            // btnSpecialOption
            // 
            this.btnSpecialOption.Image = global::App.Resources.ImageResources.Special16;
            this.btnSpecialOption.Location = new System.Drawing.Point(409, 365);
            this.btnSpecialOption.MaximumSize = new System.Drawing.Size(190, 22);
            this.btnSpecialOption.MinimumSize = new System.Drawing.Size(190, 22);
            this.btnSpecialOption.Name = "btnCreate";
            this.btnSpecialOption.Size = new System.Drawing.Size(190, 22);
            this.btnSpecialOption.StyleController = this.layoutControlMain;
            this.btnSpecialOption.TabIndex = 12;
            this.btnSpecialOption.Text = "Thiết lập &bộ đề thi...";
            this.btnSpecialOption.Click += new System.EventHandler(this.btnSpecialOption_Click);
            // 
            // cbMoTron
            // 
            this.cbMoTron.EditValue = true;
            this.cbMoTron.Location = new System.Drawing.Point(7, 120);
            this.cbMoTron.Name = "cbMoTron";
            this.cbMoTron.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Chỉ xáo trộn đáp án đúng của mỗi câu hỏi"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Xáo trộn toàn bộ biến thể đáp án (Bỏ qua xáo trộn đáp án đúng)")});
            this.cbMoTron.Size = new System.Drawing.Size(786, 25);
            this.cbMoTron.StyleController = this.layoutControlMain;
            this.cbMoTron.TabIndex = 4;
            // 
            // txtFileSource
            // 
            this.txtFileSource.Location = new System.Drawing.Point(338, 7);
            this.txtFileSource.Name = "txtFileSource";
            this.txtFileSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("txtFileSource.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.txtFileSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtFileSource.Size = new System.Drawing.Size(455, 22);
            this.txtFileSource.StyleController = this.layoutControlMain;
            this.txtFileSource.TabIndex = 0;
            this.txtFileSource.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtFileSource_ButtonClick);
            // 
            // cbXaoTron
            // 
            this.cbXaoTron.EditValue = true;
            this.cbXaoTron.Location = new System.Drawing.Point(7, 149);
            this.cbXaoTron.Name = "cbXaoTron";
            this.cbXaoTron.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Xáo trộn toàn bộ các câu hỏi"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Bỏ qua xáo trộn các câu hỏi")});
            this.cbXaoTron.Size = new System.Drawing.Size(786, 25);
            this.cbXaoTron.StyleController = this.layoutControlMain;
            this.cbXaoTron.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem3,
            this.emptySpaceItem3,
            this.emptySpaceItem2,
            this.layoutControlItem4,
            this.layoutControlItem7,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem17,
            this.emptySpaceItem6,
            this.layoutItemProgressBar,
            this.labelStatus,
            this.layoutControlItem10,
            this.layoutControlItem15,
            this.emptySpaceItem1,
            this.layoutControlItem14,
            this.emptySpaceItem8,
            this.emptySpaceItem5,
            this.layoutControlItem19,
            this.layoutControlItem9,
            this.labelSystemNotice,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.emptySpaceItem9,
            this.layoutControlItem18,
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup1.Size = new System.Drawing.Size(800, 468);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.txtFileSource;
            this.layoutControlItem6.CustomizationFormText = "Chọn ngân hàng đề thi - Nguồn";
            this.layoutControlItem6.Image = global::App.Resources.ImageResources.Database_add32;
            this.layoutControlItem6.Location = new System.Drawing.Point(164, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(626, 36);
            this.layoutControlItem6.Text = "Chọn ngân hàng đề thi - Nguồn";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(163, 32);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.cbMoTron;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 113);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(790, 29);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(612, 66);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(178, 24);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 66);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(145, 24);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.cbXaoTron;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 142);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(790, 29);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.cbMenuOut;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 171);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(790, 29);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.checkAutoColorText;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(790, 23);
            this.layoutControlItem11.Text = "layoutControlItem11";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.txtDestinationFolder;
            this.layoutControlItem12.CustomizationFormText = "Chọn tập tin kết xuất";
            this.layoutControlItem12.Image = global::App.Resources.ImageResources.Edit32;
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 384);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(790, 26);
            this.layoutControlItem12.Text = "Chọn tập tin kết xuất";
            this.layoutControlItem12.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(160, 20);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.txtFilePrefix;
            this.layoutControlItem17.CustomizationFormText = "Tiền tố tên tập tin";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 358);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(323, 26);
            this.layoutControlItem17.Text = "Tiền tố tên tập tin";
            this.layoutControlItem17.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(160, 20);
            this.layoutControlItem17.TextToControlDistance = 5;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(323, 358);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(79, 26);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutItemProgressBar
            // 
            this.layoutItemProgressBar.Control = this.progressBar;
            this.layoutItemProgressBar.CustomizationFormText = "layoutControlItem1";
            this.layoutItemProgressBar.Location = new System.Drawing.Point(0, 436);
            this.layoutItemProgressBar.Name = "layoutControlItem8";
            this.layoutItemProgressBar.Size = new System.Drawing.Size(790, 22);
            this.layoutItemProgressBar.Text = "layoutControlItem8";
            this.layoutItemProgressBar.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutItemProgressBar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemProgressBar.TextToControlDistance = 0;
            this.layoutItemProgressBar.TextVisible = false;
            this.layoutItemProgressBar.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // labelStatus
            // 
            this.labelStatus.AllowHotTrack = false;
            this.labelStatus.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.AppearanceItemCaption.ForeColor = System.Drawing.Color.Red;
            this.labelStatus.AppearanceItemCaption.Options.UseFont = true;
            this.labelStatus.AppearanceItemCaption.Options.UseForeColor = true;
            this.labelStatus.CustomizationFormText = "Thông báo ngữ cảnh Code :";
            this.labelStatus.Location = new System.Drawing.Point(0, 410);
            this.labelStatus.Name = "simpleLabelItem4";
            this.labelStatus.Size = new System.Drawing.Size(317, 26);
            this.labelStatus.Text = "Thông báo ngữ cảnh Code :";
            this.labelStatus.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.labelStatus.TextSize = new System.Drawing.Size(126, 13);
            this.labelStatus.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.btnExpress;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new System.Drawing.Point(610, 410);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(90, 26);
            this.layoutControlItem10.Text = "layoutControlItem10";
            this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.btnClose;
            this.layoutControlItem15.CustomizationFormText = "layoutControlItem15";
            this.layoutControlItem15.Location = new System.Drawing.Point(700, 410);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(90, 26);
            this.layoutControlItem15.Text = "layoutControlItem15";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextToControlDistance = 0;
            this.layoutControlItem15.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(317, 410);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(113, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.btnContactUs;
            this.layoutControlItem14.CustomizationFormText = "layoutControlItem14";
            this.layoutControlItem14.Location = new System.Drawing.Point(520, 410);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(90, 26);
            this.layoutControlItem14.Text = "layoutControlItem14";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextToControlDistance = 0;
            this.layoutControlItem14.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 36);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(11, 30);
            this.emptySpaceItem8.Text = "emptySpaceItem8";
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 336);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(790, 22);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.btnTestOption;
            this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
            this.layoutControlItem19.Location = new System.Drawing.Point(596, 358);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(194, 26);
            this.layoutControlItem19.Text = "layoutControlItem19";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextToControlDistance = 0;
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.btnSpecialOption;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(402, 358);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(194, 26);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // labelSystemNotice
            // 
            this.labelSystemNotice.AllowHotTrack = false;
            this.labelSystemNotice.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSystemNotice.AppearanceItemCaption.ForeColor = System.Drawing.Color.Blue;
            this.labelSystemNotice.AppearanceItemCaption.Options.UseFont = true;
            this.labelSystemNotice.AppearanceItemCaption.Options.UseForeColor = true;
            this.labelSystemNotice.CustomizationFormText = "Thông báo hệ thống :";
            this.labelSystemNotice.Location = new System.Drawing.Point(11, 36);
            this.labelSystemNotice.Name = "simpleLabelItem1";
            this.labelSystemNotice.Size = new System.Drawing.Size(779, 30);
            this.labelSystemNotice.Tag = "Đang mở ngân hàng đề : {0}\r\nPhân loại : Trắc nghiệm = {1} Câu;Trắc nghiệm đúng sa" +
                "i ({4} chọn) = {3} Câu | Tự luận = {2} Câu";
            this.labelSystemNotice.Text = "Thông báo hệ thống :";
            this.labelSystemNotice.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.labelSystemNotice.TextSize = new System.Drawing.Size(469, 26);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.chkDetailedStatistics;
            this.layoutControlItem21.CustomizationFormText = "layoutControlItem21";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(164, 36);
            this.layoutControlItem21.Text = "layoutControlItem21";
            this.layoutControlItem21.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.txtTestFileNumber;
            this.layoutControlItem22.CustomizationFormText = "layoutControlItem22";
            this.layoutControlItem22.Location = new System.Drawing.Point(145, 66);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(203, 24);
            this.layoutControlItem22.Text = "Số lượng đề thi cần xáo:";
            this.layoutControlItem22.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(126, 13);
            this.layoutControlItem22.TextToControlDistance = 5;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.txtMaxQuestionNum;
            this.layoutControlItem23.CustomizationFormText = "Số câu hỏi trong 1 bộ đề :";
            this.layoutControlItem23.Location = new System.Drawing.Point(391, 66);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(221, 24);
            this.layoutControlItem23.Text = "Số câu hỏi trong 1 bộ đề :";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(163, 13);
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            this.emptySpaceItem9.CustomizationFormText = "emptySpaceItem9";
            this.emptySpaceItem9.Location = new System.Drawing.Point(348, 66);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(43, 24);
            this.emptySpaceItem9.Text = "emptySpaceItem9";
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.btnAboutUs;
            this.layoutControlItem18.CustomizationFormText = "layoutControlItem18";
            this.layoutControlItem18.Location = new System.Drawing.Point(430, 410);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(90, 26);
            this.layoutControlItem18.Text = "layoutControlItem18";
            this.layoutControlItem18.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextToControlDistance = 0;
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Khởi tạo hoán vị ẩn";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem4,
            this.emptySpaceItem7,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem5,
            this.layoutControlItem13,
            this.layoutControlItem16});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 200);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(790, 136);
            this.layoutControlGroup2.Text = "Khởi tạo hoán vị ẩn";
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(766, 10);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 82);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(766, 10);
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.txtTestName;
            this.layoutControlItem1.CustomizationFormText = "Tiêu đề :";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 10);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(766, 24);
            this.layoutControlItem1.Text = "Tiêu đề :";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(163, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.txtSchoolYear;
            this.layoutControlItem2.CustomizationFormText = "Năm học   :";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 34);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(383, 24);
            this.layoutControlItem2.Text = "Năm học   :";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(163, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.txtTestInMonth;
            this.layoutControlItem5.CustomizationFormText = "Tháng       :";
            this.layoutControlItem5.Location = new System.Drawing.Point(383, 34);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(383, 24);
            this.layoutControlItem5.Text = "Tháng       :";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(163, 13);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.txtTestCode;
            this.layoutControlItem13.CustomizationFormText = "Mã đề         :";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 58);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(383, 24);
            this.layoutControlItem13.Text = "Mã đề         :";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(163, 13);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.txtSubject;
            this.layoutControlItem16.CustomizationFormText = "Môn học   :";
            this.layoutControlItem16.Location = new System.Drawing.Point(383, 58);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(383, 24);
            this.layoutControlItem16.Text = "Môn học   :";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(163, 13);
            // 
            // axTXTextControl3
            // 
            this.axTXTextControl3.Location = new System.Drawing.Point(869, 56);
            this.axTXTextControl3.Name = "axTXTextControl3";
            this.axTXTextControl3.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axTXTextControl3.OcxState")));
            this.axTXTextControl3.Size = new System.Drawing.Size(729, 85);
            this.axTXTextControl3.TabIndex = 17;
            // 
            // axTXTextControl1
            // 
            this.axTXTextControl1.Location = new System.Drawing.Point(869, 147);
            this.axTXTextControl1.Name = "axTXTextControl1";
            this.axTXTextControl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axTXTextControl1.OcxState")));
            this.axTXTextControl1.Size = new System.Drawing.Size(669, 71);
            this.axTXTextControl1.TabIndex = 18;
            // 
            // axTXTextControl2
            // 
            this.axTXTextControl2.Location = new System.Drawing.Point(869, 224);
            this.axTXTextControl2.Name = "axTXTextControl2";
            this.axTXTextControl2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axTXTextControl2.OcxState")));
            this.axTXTextControl2.Size = new System.Drawing.Size(669, 68);
            this.axTXTextControl2.TabIndex = 19;
            // 
            // MixerTestFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axTXTextControl2);
            this.Controls.Add(this.axTXTextControl1);
            this.Controls.Add(this.axTXTextControl3);
            this.Controls.Add(this.layoutControlMain);
            this.MinimumSize = new System.Drawing.Size(570, 360);
            this.Name = "MixerTestFile";
            this.Size = new System.Drawing.Size(800, 468);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQuestionNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestFileNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDetailedStatistics.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestInMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSchoolYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDestinationFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAutoColorText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMenuOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMoTron.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbXaoTron.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemNotice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axTXTextControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axTXTextControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axTXTextControl2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Public Properties
        /// <summary>
        /// closeFolder and a finished count each replace this whole instance.
        /// </summary>
        public Renralio.Core.Common.TestFile.ReportEngine ReportEngine
        {
            get { return reportEngine; }
            // Assigning a new instance changes nothing on screen; LoadValue or SetOptionInfor must
            // be called to show its values.
            set { reportEngine = value; }
        }
        #endregion

        #region Private Methods
        private void OpenFileEngine_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Once the source file is loaded, counting its questions starts here. A cancelled or
            // failed load skips counting; a failed one shows its error and frees the inputs.
            if (!e.Cancelled)
            {
                // e.Error also carries exceptions thrown by the text control's Load.
                // Control.Invoke in LoadSourceFile rethrows them on the worker thread, which hands
                // them to this event.
                if (e.Error != null)
                {
                    // With both flags false, the status label and the progress bar are hidden and
                    // the inputs are enabled again.
                    OpenFileEngine_StartStopWaitting(false, string.Empty, false);
                    btnExpress.Enabled = false;
                    XtraMessageBox.Show(e.Error.GetBaseException().Message);
                }
                else
                {
                    // Each count gets a fresh engine, so no handlers from earlier counts are
                    // attached to it.
                    TestFileEngine engine = new TestFileEngine();
                    engine.QuestionCountCompleting += new TestFileEngine.QuestionCountCompleted(engine_QuestionCountCompleted);
                    // Counting progress goes to OpenFileEngine_ProgressChanged, which writes into
                    // labelSystemNotice and does not touch the progress bar.
                    engine.TestFileEngineChanging += new TestFileEngineChanged(OpenFileEngine_ProgressChanged);

                    // This call re-enables every input. The three lines after it must therefore
                    // follow it, to keep the file picker, the counting option and the export
                    // button disabled until counting ends.
                    OpenFileEngine_StartStopWaitting(false, "Đang thống kê ngân hàng đề thi...", true);
                    btnExpress.Enabled = false;
                    chkDetailedStatistics.Enabled = false;
                    txtFileSource.Enabled = false;
                    // Counting reports through engine_QuestionCountCompleted, which stores the
                    // result as ReportEngine.
                    engine.QuestionCount(axTXTextControl3, axTXTextControl1, chkDetailedStatistics.Checked);
                }
            }
        }


        /// <summary>
        /// e.Result carries the chosen path so that LoadSourceFile can read it.
        /// </summary>
        private void OpenFileEngine_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = e.Argument;
            // This blocks the worker thread until the UI thread has finished Load.
            // RunWorkerCompleted therefore fires only once axTXTextControl3 holds the whole bank.
            LoadSourceFile(sender, e);
        }


        private void OpenFileEngine_ProgressChanged(object sender, RenralioChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                // Invoke waits for the UI thread, so the counting engine cannot raise its next
                // event before this label is updated.
                ProgressTextHandler ms = new ProgressTextHandler(OpenFileEngine_ProgressChanged);
                this.Invoke(ms, new object[] { sender, e });
                return;
            }
            Renralio.Core.Common.TestFile.ReportEngine tempReportEngine = null;

            if (e.UserState != null)
            {
                // The cast throws InvalidCastException if UserState holds another type, and the
                // exception goes to whichever thread raised the event.
                tempReportEngine = (Renralio.Core.Common.TestFile.ReportEngine)e.UserState;
            }
            // Without a report in UserState an empty ReportEngine is used, so the counts show its
            // defaults.
            if (tempReportEngine == null)
                tempReportEngine = new Renralio.Core.Common.TestFile.ReportEngine();

            // With chkDetailedStatistics checked, the label uses the template in labelSystemNotice.Tag. The
            // progress value and the four counts fill {0} to {4} in that order. A placeholder
            // above {4} in the template makes string.Format throw FormatException.
            if (chkDetailedStatistics.Checked)
            {
                labelSystemNotice.Text = string.Format(
                                         labelSystemNotice.Tag.ToString()
                                        , e.PercenProgress
                                        , tempReportEngine.ItemReport.NumberOfMCQuestion
                                        , tempReportEngine.ItemReport.NumberOfUnMCQuestion
                                        , tempReportEngine.ItemReport.NumberOfShortQuestion
                                        , tempReportEngine.ItemReport.NumberOfLongQuestion);
            }
            else
            {
                // Without detailed statistics only the step value is shown; with a PercenProgress
                // of 40 the label ends in "40%".
                labelSystemNotice.Text = string.Format("Đang tạo tập tin : {0}%", e.PercenProgress);
            }
        }

        private void engine_QuestionCountCompleted(object sender, RenralioCompletedEventArgs e)
        {
            // The count can finish off the UI thread, so the handler re-calls itself there before
            // touching any control.
            if (InvokeRequired)
            {
                this.Invoke(new TestFileEngine.QuestionCountCompleted(engine_QuestionCountCompleted), new object[] { sender, e });
                return;
            }
            try
            {
                // This first call re-enables the inputs, so each failure path below disables
                // btnExpress again afterwards. Only a successful count leaves export available.
                OpenFileEngine_StartStopWaitting(false, "Đang thống kê ngân hàng đề thi...");

                // A cancelled count shows the engine's error if it has one, otherwise a generic
                // message. It keeps the ReportEngine that closeFolder set when the file was
                // picked.
                if (e.Cancelled)
                {
                    if (e.Error != null)
                        XtraMessageBox.Show(e.Error.Message);
                    else
                        XtraMessageBox.Show("Quá trình đọc ngân hàng đề thi bị gián đoạn.");
                    // Clearing the label removes the partial statistics written by
                    // OpenFileEngine_ProgressChanged.
                    labelSystemNotice.Text = string.Empty;
                    btnExpress.Enabled = false;
                    return;
                }

                if (e.Result != null)
                {
                    // The report from the count becomes the shared state that btnExpress_Click
                    // later reads for Positions and the mixing settings. If Result holds another
                    // type, the cast throws, ReportEngine stays as it was and the catch disables
                    // export.
                    ReportEngine = (Renralio.Core.Common.TestFile.ReportEngine)e.Result;
                    XtraMessageBox.Show(string.Format("Đã đọc xong ngân hàng đề thi, tổng số câu hỏi: {0}", ReportEngine.ItemReport.NumberOfQuestion));
                }
                else
                {
                    // The empty ReportEngine replaces the previous one, so later exports start
                    // from its default settings.
                    btnExpress.Enabled = false;
                    ReportEngine = new Renralio.Core.Common.TestFile.ReportEngine();
                    XtraMessageBox.Show("Không thể đọc ngân hàng đề thi, vui lòng thử lại.");
                }
            }
            catch (Exception ex)
            {
                btnExpress.Enabled = false;
                XtraMessageBox.Show("Lỗi khi đọc ngân hàng đề thi: " + ex.Message);
            }
        }

        /// <summary>
        /// The generation worker never reports through here. Progress reaches the bar through
        /// engine_TestFileEngineChanging and engine_TestFileEngineChanged.
        /// </summary>
        private void GenerateTestFileEngine_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// BackgroundWorker raises this on the UI thread, because it was started from there.
        /// save_DestinationFile below therefore runs without taking its Invoke branch.
        /// </summary>
        private void GenerateTestFileEngine_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception from GenerateTestFileEngine_DoWork, for example one raised inside
            // GenerateTestFile or MixerTestFile, arrives here; the inputs are restored and nothing
            // is saved.
            if (e.Error != null)
            {
                OpenFileEngine_StartStopWaitting(false, string.Empty, false);
                XtraMessageBox.Show(e.Error.Message);
                return;
            }
            // Resets the bar value to 0 before saving starts its own count.
            engine_TestFileEngineChanged(this, new EditorChangedEventArgs(0, "Đang xuất các tập tin đề thi..."));
            // AllowAnswerPrint is the inverse of ExportAnswer. When the answer key is exported,
            // the variants are printed with TypePrintQuestionEnum.No and the spreadsheet is
            // written. Otherwise they are printed with TypePrintQuestionEnum.Question and no
            // spreadsheet is made.
            save_DestinationFile(this, new RenralioFileEventArgs(txtDestinationFolder.Text
                , (List<TestFileInfo>)e.Result
                , !ReportEngine.MixerTestModal.ExportAnswer));
        }

        /// <summary>
        /// This runs on the worker thread. Every UI update inside it goes through handlers that use
        /// Invoke to reach the UI thread.
        /// </summary>
        private void GenerateTestFileEngine_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each Sleep(10) adds 10 ms, so with 20 variants the loop below spends at least 200 ms
            // sleeping, on top of this first pause.
            Thread.Sleep(10);
            // Called from the worker, so this goes through Invoke. The two-argument form shows
            // both the label and the bar and disables the inputs.
            OpenFileEngine_StartStopWaitting(true, "Đang tạo đề thi...");
            engine_TestFileEngineChanged(this, new EditorChangedEventArgs(
                  0
                , "Đang tạo đề thi..."));

            // The question list that engine_QuestionCountCompleting handed to RunWorkerAsync; an
            // unexpected type throws InvalidCastException and reaches RunWorkerCompleted as
            // e.Error.
            List<TempQuestionTable> listQuestionEngine = (List<TempQuestionTable>)e.Argument;
            // One base variant is built once, limited to MaxQuestionNum questions. It takes the
            // heading info from ReportEngine, so every variant below carries the same headings.
            TestFileInfo fixedInfo = Renralio.Core.Common.Engine.GenerateTestFile(listQuestionEngine, ReportEngine.MixerTestModal.MaxQuestionNum);
            // The heading info set by GetOptionInfor or the options dialog is attached before
            // shuffling, so each variant built from fixedInfo receives it.
            fixedInfo.OptionInfo = ReportEngine.TestFileInfo.OptionInfo;
            // With TestFileNumber 0 the loop does not run and this list stays empty, so
            // save_DestinationFile shows its no-variant warning.
            List<TestFileInfo> listData = new List<TestFileInfo>();

            // Xáo trộn đề thi
            engine_TestFileEngineChanging(this, new RenralioChangedEventArgs(
                 0
                , ReportEngine.MixerTestModal.TestFileNumber));

           
            // Each pass shuffles the same base variant again. MixerMainSolution comes from
            // cbMoTron and MixerSubSolution from cbXaoTron.
            for (int i = 0; i < ReportEngine.MixerTestModal.TestFileNumber; i++)
            {
                Thread.Sleep(10);
                // With TestFileNumber 5 the bar's maximum is 5 and these values run from 0 to 4,
                // so the bar stays one step short of full until saving resets it.
                engine_TestFileEngineChanged(this, new EditorChangedEventArgs(
                      i
                    , "Đang tạo đề số " + Convert.ToString(i + 1)));

                // MixerTestFile receives the same fixedInfo on every pass, so the variants differ
                // only in what each shuffle produces from it.
                listData.Add(new TestFileInfo(fixedInfo.FixedInfo
                                                , fixedInfo.OptionInfo
                                                , Renralio.Core.Common.Engine.MixerTestFile(fixedInfo
												, ReportEngine.MixerTestModal.MixerMainSolution
												, ReportEngine.MixerTestModal.MixerSubSolution),
												true));
            }

            // RunWorkerCompleted casts this List<TestFileInfo> back and passes it to
            // save_DestinationFile.
            e.Result = listData;
        }

        /// <summary>
        /// Counts are written with InvariantCulture, so the text does not depend on the user's
        /// locale.
        /// </summary>
        private void LoadValue()
        {
            // This is called only from the constructor, so later replacements of ReportEngine do
            // not refresh these boxes.
            txtFileSource.Text = ReportEngine.MixerTestModal.SourceFileName;
            txtTestFileNumber.Text = ReportEngine.MixerTestModal.TestFileNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
            txtMaxQuestionNum.Text = ReportEngine.MixerTestModal.MaxQuestionNum.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The radio items hold true and false, so a stored true selects the first item of each
            // group.
            cbMoTron.EditValue = ReportEngine.MixerTestModal.MixerMainSolution;
            cbXaoTron.EditValue = ReportEngine.MixerTestModal.MixerSubSolution;
            cbMenuOut.EditValue = ReportEngine.MixerTestModal.ExportAnswer;
        }

        /// <summary>
        /// Returns an empty string when the settings are usable, otherwise the message to show. The
        /// ReportEngine fields are updated even when no source file was chosen.
        /// </summary>
        private string GetMixerTestModal()
        {
            try
            {
                string messError = string.Empty;

                // The colour-clearing choice goes into the shared batch settings, not into
                // ReportEngine.
                MainContexts.CurrentBatch.Settings
                           .OptionSetting
                           .EditorSetting
                           .AutoClearFisrtLine = checkAutoColorText.Checked;

                if (string.IsNullOrEmpty(txtFileSource.Text))
                {
                    messError = "Bạn chưa chọn ngân hàng đề thi nguồn.";
                }
                else
                {
                    ReportEngine.MixerTestModal.SourceFileName = txtFileSource.Text;
                }

                // A null EditValue makes Convert.ToBoolean return false, which selects the meaning
                // of each group's second item.
                ReportEngine.MixerTestModal.MixerMainSolution = Convert.ToBoolean(cbMoTron.EditValue);
                ReportEngine.MixerTestModal.MixerSubSolution = Convert.ToBoolean(cbXaoTron.EditValue);
                ReportEngine.MixerTestModal.ExportAnswer = Convert.ToBoolean(cbMenuOut.EditValue);
                // Both counts go through Convert.ToInt16. A value outside -32768 to 32767 throws
                // OverflowException, which the catch returns as the error text.
                ReportEngine.MixerTestModal.MaxQuestionNum = Convert.ToInt16(txtMaxQuestionNum.EditValue);
                // If EditValue holds a fractional number from the f2 mask, Convert.ToInt16 rounds
                // half to even, so 2.5 becomes 2 and 3.5 becomes 4. The same holds for
                // MaxQuestionNum above.
                ReportEngine.MixerTestModal.TestFileNumber = Convert.ToInt16(txtTestFileNumber.EditValue);
                // ExportFolder is stored here, but the save step takes its folder directly from
                // txtDestinationFolder.Text.
                ReportEngine.MixerTestModal.ExportFolder = txtDestinationFolder.Text;
                // This is reached only when no conversion above threw, so a bad count leaves the
                // heading info in ReportEngine as it was.
                GetOptionInfor();
                return messError;
            }
            catch (Exception ex)
            {
                // The exception text becomes the message that btnExpress_Click shows. Fields
                // assigned before the throw keep their new values.
                return ex.Message;
            }
        }

        /// <summary>
        /// Each text box must map to the same OptionInfo field here as in SetOptionInfor. Otherwise
        /// values move between boxes after a round trip through the options dialog.
        /// </summary>
        private void GetOptionInfor()
        {
            ReportEngine.TestFileInfo.OptionInfo.HeaderText = txtSchoolYear.Text;
            ReportEngine.TestFileInfo.OptionInfo.FooterText = txtTestCode.Text;
            ReportEngine.TestFileInfo.OptionInfo.SchoolName = txtTestInMonth.Text;
            ReportEngine.TestFileInfo.OptionInfo.TeacherName = txtSubject.Text;
            ReportEngine.TestFileInfo.OptionInfo.TestName = txtTestName.Text;
        }

        /// <summary>
        /// Runs only after the options dialog confirms a change. It writes the new OptionInfo back
        /// into the same boxes that GetOptionInfor reads.
        /// </summary>
        private void SetOptionInfor()
        {
            txtSchoolYear.Text = ReportEngine.TestFileInfo.OptionInfo.HeaderText;
            txtTestCode.Text = ReportEngine.TestFileInfo.OptionInfo.FooterText;
            txtTestInMonth.Text = ReportEngine.TestFileInfo.OptionInfo.SchoolName;
            txtSubject.Text = ReportEngine.TestFileInfo.OptionInfo.TeacherName;
            txtTestName.Text = ReportEngine.TestFileInfo.OptionInfo.TestName;
        }

        /// <summary>
        /// Validates the settings, picks up to MaxQuestionNum random question positions and loads
        /// those questions. Work continues in engine_QuestionCountCompleting, which starts the
        /// generation worker.
        /// </summary>
        private void btnExpress_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click uses a fresh engine, so only this click's handlers receive its
                // events.
                TestFileEngine engine = new TestFileEngine();
                // GetMixerTestModal updates ReportEngine first, so the selection below uses the
                // counts just entered.
                string messError = GetMixerTestModal();
                if (string.IsNullOrEmpty(messError))
                {
                    // The inputs are locked before the engine starts.
                    // engine_QuestionCountCompleting is the next place that changes this state on
                    // the success path.
                    OpenFileEngine_StartStopWaitting(true, "Đang lấy danh sách câu hỏi...");
                    engine.TestFileEngineChanging += new TestFileEngineChanged(engine_TestFileEngineChanged);
                    engine.QuestionCountCompleting += new TestFileEngine.QuestionCountCompleted(engine_QuestionCountCompleting);
                    // ReportEngine.Positions comes from the report stored by
                    // engine_QuestionCountCompleted, so a useful selection depends on a finished
                    // count.
                    List<QuestionPosition> questionPosition = engine.GetRandomQuestionList(ReportEngine.Positions,
                        ReportEngine.MixerTestModal.MaxQuestionNum);
                    // The mapped copy goes to GetQuestions, while the worker later reads headings
                    // and mixing settings from ReportEngine itself.
                    Renralio.Core.Common.TestFile.ReportEngine reportEngineTemp = engine.MappingPosition(ReportEngine, questionPosition);
                    // GetQuestions reads from the loaded bank using the other two controls as
                    // well. Its result arrives through QuestionCountCompleting and not as a return
                    // value.
                    engine.GetQuestions(axTXTextControl3,
                        axTXTextControl1, axTXTextControl2, reportEngineTemp);
                }
                else
                {
                    // On a validation failure nothing was locked, so no busy state needs clearing.
                    XtraMessageBox.Show(messError);
                }
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(err.Message);
            }
        }

        private void engine_QuestionCountCompleting(object sender, RenralioCompletedEventArgs e)
        {
            // Completion may arrive on the engine's thread, so the handler re-enters on the UI
            // thread before starting the worker. RunWorkerCompleted then also fires on the UI
            // thread.
            if (InvokeRequired)
            {
                this.Invoke(new TestFileEngine.QuestionCountCompleted(engine_QuestionCountCompleting), new object[] { sender, e });
                return;
            }
            if (!e.Cancelled)
            {
                // The cast throws InvalidCastException if Result holds another type.
                List<TempQuestionTable> listResult = (List<TempQuestionTable>)e.Result;
                // Shows the label and bar with the mixing caption; the call after the branch hides
                // them again.
                OpenFileEngine_StartStopWaitting(true, "Đang trộn đề thi...", true);
                // RunWorkerAsync throws InvalidOperationException if GenerateTestFileEngine is
                // still running.
                GenerateTestFileEngine.RunWorkerAsync(listResult);
            }
            else
            {
                // A cancelled fetch without an error shows no message and just returns to idle.
                if (e.Error != null)
                    XtraMessageBox.Show(e.Error.Message);
            }

            // This clears the busy state right after the worker starts. The worker marks the
            // control busy again on its first step.
            OpenFileEngine_StartStopWaitting(false, string.Empty, false);
        }

        private void engine_TestFileEngineChanging(object sender, RenralioChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                ProgressMaximumHandler ms = new ProgressMaximumHandler(engine_TestFileEngineChanging);
                this.Invoke(ms, new object[] { sender, e });
                return;
            }

            // A null argument leaves the bar unchanged.
            if (e != null)
            {
                progressBar.Properties.Minimum = 0;
                // Maximum is the step count, not 100. With MaxPercent 10, a PercenProgress of 5
                // shows a half-filled bar.
                progressBar.Properties.Maximum = e.MaxPercent;
                progressBar.Properties.ShowTitle = true;
            }
        }

        private void engine_TestFileEngineChanged(object sender, RenralioChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                ProgressValueHandler ms = new ProgressValueHandler(engine_TestFileEngineChanged);
                // Invoke blocks the calling worker, so generation never runs ahead of the bar
                // updates.
                this.Invoke(ms, new object[] { sender, e });
                return;
            }

            if (e != null)
            {
                // In this file's callers PercenProgress is a step index, not a percentage. It is
                // measured against the Maximum set by engine_TestFileEngineChanging.
                progressBar.EditValue = e.PercenProgress;
                progressBar.Properties.ShowTitle = true;

                // An empty title keeps the current label text, so value-only updates don't blank
                // it.
                if (!string.IsNullOrEmpty(e.Title))
                {
                    labelStatus.Text = e.Title;
                }
            }
        }

        private void LoadSourceFile(object sender, DoWorkEventArgs e)
        {
            // The load is sent to the UI thread with Invoke because the text control is an ActiveX
            // control owned by that thread. The worker thread only waits for it.
            if (InvokeRequired)
            {
                LoadFileHandler me = new LoadFileHandler(LoadSourceFile);
                this.Invoke(me, new object[] { sender, e });
                return;
            }

            // The load format is picked from the extension of the path.
            axTXTextControl3.Load(e.Result.ToString()
                , 0
                , Renralio.Core.Common.Engine.GetFormatFromExtension(e.Result.ToString())
                , false);
        }

        private void txtFileSource_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // Only one load can run at a time, because RunWorkerAsync on a busy worker throws.
                if (OpenFileEngine.IsBusy)
                {
                    XtraMessageBox.Show("Bạn phải chờ quá trình hiện tại hoàn tất.");
                    return;
                }
                OpenFileDialog f = new OpenFileDialog();
                f.Filter = "Tập tin văn bản (*.rtf;*.doc;*.docx)|*.rtf;*.doc;*.docx|Tất cả tập tin (*.*)|*.*";
                f.InitialDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Documents");

                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The path is shown before the load starts; GetMixerTestModal later copies
                    // this text into ReportEngine.
                    txtFileSource.Text = f.FileName;
                    // ReportEngine is reset before loading, so counts from the previous bank don't
                    // survive.
                    closeFolder();
                    // Locks the inputs and shows the label and bar.
                    // OpenFileEngine_RunWorkerCompleted is the next place that changes this state.
                    OpenFileEngine_StartStopWaitting(true, "Đang đọc tập tin nguồn...");
                    // The path travels as the worker argument and, through DoWork, as the e.Result
                    // that LoadSourceFile reads.
                    OpenFileEngine.RunWorkerAsync(f.FileName);
                    // The output folder defaults to the source file's folder only when none has
                    // been picked yet.
                    if (string.IsNullOrEmpty(txtDestinationFolder.Text))
                    {
                        // Picking another bank later keeps the folder that was set the first time,
                        // or the one chosen in the folder picker.
                        txtDestinationFolder.Text = Path.GetDirectoryName(txtFileSource.Text);
                    }
                }
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Starts a fresh ReportEngine seeded from the global EditorSpecial settings and empties
        /// all three text controls. It then writes the current heading text into the new
        /// ReportEngine, so the headings survive opening another bank.
        /// </summary>
        private void closeFolder()
        {
            // The old instance is dropped together with its positions, counts and mixing settings.
            ReportEngine = new Renralio.Core.Common.TestFile.ReportEngine();
            // EditorSpecial is reseeded from the batch settings on every reset. A change made
            // through the special-option dialog therefore lasts only until the next bank is
            // opened.
            ReportEngine.MixerTestModal.EditorSpecial = ObjectCopier.Clone(MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial);
            // Emptying all three controls before a new load means no earlier bank or output text
            // is read by the next count or export.
            axTXTextControl3.ResetContents();
            axTXTextControl1.ResetContents();
            axTXTextControl2.ResetContents();
            GetOptionInfor();
        }

        /// <summary>
        /// Shorthand that keeps the progress bar visible.
        /// </summary>
        private void OpenFileEngine_StartStopWaitting(bool enableProressBar, string caption)
        {
            OpenFileEngine_StartStopWaitting(enableProressBar, caption, true);
        }

        /// <summary>
        /// The state can only change on the UI thread, so calls from a worker are re-sent with
        /// Invoke. The status label shows when either flag is set, and the progress bar only when
        /// both are. Inputs stay disabled exactly while enableProressBar is true.
        /// </summary>
        private void OpenFileEngine_StartStopWaitting(bool enableProressBar, string caption, bool showProressbar)
        {
            if (InvokeRequired)
            {
                BusyStateHandler rs = new BusyStateHandler(OpenFileEngine_StartStopWaitting);
                // Invoke waits for the UI thread, so a worker calling this sees the inputs locked
                // or unlocked before its next step.
                this.Invoke(rs, new object[] { enableProressBar, caption, showProressbar });
                return;
            }
            labelStatus.Text = caption;

            // With (false, caption, true), as after loading, the label stays visible and the bar
            // is hidden while the inputs unlock.
            labelStatus.Visibility = enableProressBar || showProressbar ?
                DevExpress.XtraLayout.Utils.LayoutVisibility.Always :
                DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            layoutItemProgressBar.Visibility = enableProressBar && showProressbar ?
                DevExpress.XtraLayout.Utils.LayoutVisibility.Always :
                DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            // Every state change resets the bar to 0, so callers set progress only after this
            // call.
            progressBar.EditValue = 0;
            // Only the inputs listed here toggle; btnSpecialOption, btnTestOption and the contact
            // and about buttons stay clickable while the form is busy.
            txtFileSource.Enabled = !enableProressBar;
            txtDestinationFolder.Enabled = !enableProressBar;
            checkAutoColorText.Enabled = !enableProressBar;
            cbMoTron.Enabled = !enableProressBar;
            cbXaoTron.Enabled = !enableProressBar;
            cbMenuOut.Enabled = !enableProressBar;
            txtMaxQuestionNum.Enabled = !enableProressBar;
            txtTestFileNumber.Enabled = !enableProressBar;
            txtTestName.Enabled = !enableProressBar;
            txtSchoolYear.Enabled = !enableProressBar;
            txtTestCode.Enabled = !enableProressBar;
            txtTestInMonth.Enabled = !enableProressBar;
            txtSubject.Enabled = !enableProressBar;
            txtFilePrefix.Enabled = !enableProressBar;
            btnExpress.Enabled = !enableProressBar;
            btnClose.Enabled = !enableProressBar;
            chkDetailedStatistics.Enabled = !enableProressBar;

        }

        /// <summary>
        /// This must run on the UI thread, because it drives the ActiveX text controls and shows
        /// message boxes.
        /// </summary>
        private void save_DestinationFile(object sender, Renralio.Core.Common.RenralioFileEventArgs e)
        {
            if (InvokeRequired)
            {
                ExportHandler ms = new ExportHandler(save_DestinationFile);
                // Taken only when called from a worker; the call from RunWorkerCompleted is
                // already on the UI thread.
                this.Invoke(ms, new object[] { sender, e });
                return;
            }

            // A null argument does nothing and leaves the busy state as it was.
            if (null != e)
            {
                // The inputs stay locked for the whole save. The save runs on the UI thread, so
                // the form handles no other messages until it returns.
                OpenFileEngine_StartStopWaitting(true, "Đang xuất các tập tin đề thi...");
                engine_TestFileEngineChanged(this, new EditorChangedEventArgs(
                    0
                    , string.Format("Đang xuất các tập tin đề thi...")));

                // noF is 1-based. It advances only when a variant with at least one question is
                // written.
                int noF = 1;
                // A null or empty list skips straight to the warning.
                if (e.TestFiles != null && e.TestFiles.Count > 0)
                {
                    // The bar's maximum is the requested variant count. The value set inside the
                    // loop is the 0-based index of the file being written.
                    engine_TestFileEngineChanging(this, new RenralioChangedEventArgs(0, ReportEngine.MixerTestModal.TestFileNumber));
                    foreach (TestFileInfo tfI in e.TestFiles)
                    {
                        // With noF 3 the bar shows 2 and the label names file 3.
                        engine_TestFileEngineChanged(this, new EditorChangedEventArgs(
                            noF - 1
                            , string.Format("Đang tạo tập tin đề số " + noF, string.Empty)));

                        // A variant with no question list, or an empty one, gets no file, and noF
                        // does not advance for it.
                        if (tfI.Questions != null)
                        {
                            if (tfI.Questions.Count > 0)
                            {
                                axTXTextControl1.Focus();
                                // Both output controls are emptied before each variant, so nothing
                                // from the previous variant carries over.
                                axTXTextControl1.ResetContents();
                                axTXTextControl2.ResetContents();

                                // TableID is a static on TestFilePrintPreview, so setting it here
                                // also affects every later print in the process.
                                Renralio.Core.Common.TestFile.TestFilePrintPreview.TableID = 9;

                                // e.AllowAnswerPrint is true only when ExportAnswer is false, so
                                // this branch and the spreadsheet block below never both run for
                                // one export.
                                if (e.AllowAnswerPrint)
                                {
                                    Renralio.Core.Common.TestFile.TestFilePrintPreview.PrintTestFile(tfI,
                                        ref axTXTextControl1
                                        , ref axTXTextControl2
                                        , Renralio.Core.Common.TestFile.TestFilePrintPreview.TypePrintQuestionEnum.Question
                                        , Renralio.Core.Common.TestFile.TestFilePrintPreview.TypePrintAnswerEnum.No
                                        , false);
                                }
                                else
                                {
                                    Renralio.Core.Common.TestFile.TestFilePrintPreview.PrintTestFile(tfI,
                                        ref axTXTextControl1
                                        , ref axTXTextControl2
                                        , Renralio.Core.Common.TestFile.TestFilePrintPreview.TypePrintQuestionEnum.No
                                        , Renralio.Core.Common.TestFile.TestFilePrintPreview.TypePrintAnswerEnum.No
                                        , false);
                                }

                                // The name takes the current noF, and the post-increment then
                                // advances it, so the next line reads the same entry with noF - 2.
                                // For the first saved variant noF is 1, the name is "De_thi_1.rtf"
                                // with the default prefix, it is stored in TestFiles[0], and noF
                                // becomes 2.
                                e.TestFiles[noF - 1].NameTestfile = string.Format("{0}_{1}.rtf", txtFilePrefix.Text, noF++);
                                // If txtDestinationFolder is empty, Path.Combine returns the bare
                                // file name and the file goes to the process's current directory.
                                string targetPath = Path.Combine(e.FileName, e.TestFiles[noF - 2].NameTestfile);
                                // An earlier file with the same prefix and number is deleted
                                // first, so each export replaces it.
                                if (File.Exists(targetPath))
                                {
                                    // File.Delete throws IOException when another process holds
                                    // the file open, and that exception leaves this method before
                                    // the remaining variants are saved.
                                    File.Delete(targetPath);
                                }

                                // This second check passes right after a successful delete, so the
                                // variant is saved unless deleting left the file in place.
                                if (!File.Exists(targetPath))
                                {
                                    axTXTextControl1.Save(targetPath, 0, 9, 0);
                                }
                            }
                        }
                    }


                    // This block runs only when ExportAnswer was chosen. Row 0 holds the title and
                    // row 1 the headers. Row 2 holds one file name per variant. From row 3 on
                    // there is one row per question, with variant j in column j + 1.
                    if (!e.AllowAnswerPrint)
                    {
                        // hssfworkbook must be assigned before any call to
                        // getCellStyle_DestinationFile, which adds its styles to this workbook.
                        hssfworkbook = new HSSFWorkbook();
                        // The summary properties set only the workbook's document properties; the
                        // sheet data below does not depend on them.
                        NPOI.HPSF.DocumentSummaryInformation dsi = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
                        dsi.Company = "Phần mềm trộn đề thi trắc nghiệm";
                        hssfworkbook.DocumentSummaryInformation = dsi;
                        NPOI.HPSF.SummaryInformation si = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
                        si.Subject = "Đáp án các đề thi trắc nghiệm";
                        hssfworkbook.SummaryInformation = si;

                        // One sheet holds the whole key.
                        NPOI.SS.UserModel.ISheet sheet1 = hssfworkbook.CreateSheet("Đáp án");
                        NPOI.SS.UserModel.IRow excelRow = sheet1.CreateRow(0);
                        excelRow.HeightInPoints = 30;
                        NPOI.SS.UserModel.ICell cell = excelRow.CreateCell(0);
                        cell.SetCellValue("BẢNG ĐÁP ÁN CÁC ĐỀ THI");
                        // The title style is created directly, so it has no borders, unlike the
                        // styles from getCellStyle_DestinationFile.
                        NPOI.SS.UserModel.ICellStyle cellStyle = hssfworkbook.CreateCellStyle();
                        cellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        NPOI.SS.UserModel.IFont cellFont = hssfworkbook.CreateFont();
                        cellFont.FontName = "Tahoma";
                        // Font height is in twentieths of a point, so 20 * 20 = 400 gives 20 pt.
                        // Likewise 16 * 16 = 256 gives 12.8 pt and 14 * 14 = 196 gives 9.8 pt
                        // below.
                        cellFont.FontHeight = 20 * 20;
                        cellStyle.SetFont(cellFont);
                        cell.CellStyle = cellStyle;

                        // Merges the cells on the first sheet:
                        if (e.TestFiles.Count < 5)
                        {
                            // With fewer than five variants the title still spans columns 0 to 5,
                            // six cells. With 3 variants the data reaches only column 3.
                            sheet1.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 5));
                        }
                        else
                        {
                            // From five variants on, the title spans columns 0 to Count + 1. With
                            // 8 variants that is columns 0 to 9, while the data ends at column 8.
                            sheet1.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(0, 0, 0, e.TestFiles.Count + 1));
                        }

                        NPOI.SS.UserModel.IRow excelRow1 = sheet1.CreateRow(1);
                        excelRow1.HeightInPoints = 30;
                        NPOI.SS.UserModel.ICell cell1 = excelRow1.CreateCell(0);
                        cell1.SetCellValue("Câu hỏi");
                        // A bordered style from the helper, then given centring and its own font.
                        NPOI.SS.UserModel.ICellStyle cellStyle1 = getCellStyle_DestinationFile();
                        cellStyle1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        NPOI.SS.UserModel.IFont cellFont1 = hssfworkbook.CreateFont();
                        cellFont1.FontName = "Tahoma";
                        cellFont1.FontHeight = 16 * 16;
                        cellStyle1.SetFont(cellFont1);
                        cell1.CellStyle = cellStyle1;

                        // The "Câu hỏi" header covers rows 1 and 2 of column 0, beside both the
                        // variant header row and the file-name row.
                        sheet1.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(1, 2, 0, 0));

                        // GetRow(1) returns the row created just above, so the second header sits
                        // in column 1 of the same row as the first.
                        NPOI.SS.UserModel.IRow excelRow2 = sheet1.GetRow(1);
                        excelRow2.HeightInPoints = 30;
                        NPOI.SS.UserModel.ICell cell2 = excelRow2.CreateCell(1);
                        cell2.SetCellValue("Mã đề thi");
                        NPOI.SS.UserModel.ICellStyle cellStyle2 = getCellStyle_DestinationFile();
                        cellStyle2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        NPOI.SS.UserModel.IFont cellFont2 = hssfworkbook.CreateFont();
                        cellFont2.FontName = "Tahoma";
                        cellFont2.FontHeight = 14 * 14;
                        cellStyle2.SetFont(cellFont2);
                        cell2.CellStyle = cellStyle2;

                        // The "Mã đề thi" header spans one column per variant, columns 1 to Count.
                        sheet1.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(1, 1, 1, e.TestFiles.Count));


                        // The key is saved next to the variant files. With the default prefix it
                        // is "De_thi_DapAn.xls" beside "De_thi_1.rtf", "De_thi_2.rtf" and so on.
                        string pathDes = Path.Combine(e.FileName, string.Format("{0}_DapAn.xls", txtFilePrefix.Text));

                        // Question numbers are 1-based, and how many rows get one is taken from
                        // the first variant alone.
                        for (int i = 0; i < e.TestFiles[0].Questions.Count; i++)
                        {
                            // With 3 questions in the first variant, rows 3, 4 and 5 get the
                            // numbers 1, 2 and 3.
                            sheet1.CreateRow(i + 3).CreateCell(0).SetCellValue(i + 1);
                            sheet1.GetRow(i + 3).GetCell(0).CellStyle = getCellStyle_DestinationFile();
                        }

                        for (int j = 0; j < e.TestFiles.Count; j++)
                        {
                            //Tạo header
                            NPOI.SS.UserModel.IRow excelRow3 = sheet1.GetRow(2) ?? sheet1.CreateRow(2);
                            // Row 2 is created on the first pass and reused afterwards. The header
                            // for each column is whatever NameTestfile the save loop left at index
                            // j, because that loop names entries in save order.
                            excelRow3.CreateCell(j + 1).SetCellValue(e.TestFiles[j].NameTestfile);
                            excelRow3.GetCell(j + 1).CellStyle = getCellStyle_DestinationFile();

                            // Set STT Files
                            NPOI.SS.UserModel.IRow excelRow4 = sheet1.GetRow(1) ?? sheet1.CreateRow(1);
                            (excelRow4.GetCell(j + 1) ?? excelRow4.CreateCell(j + 1)).CellStyle = getCellStyle_DestinationFile();

                            // A variant with more questions than the first reaches rows that the
                            // numbering loop did not create, and the check below creates them
                            // without a number.
                            for (int i = 0; i < e.TestFiles[j].Questions.Count; i++)
                            {
                                NPOI.SS.UserModel.IRow excelRow5 = sheet1.GetRow(i + 3);
                                if (excelRow5 == null) excelRow5 = sheet1.CreateRow(i + 3);

                                // str starts empty, so a ContentType 1 question with none of its
                                // first nine answers marked correct writes an empty cell.
                                string str = string.Empty;
                                // ContentType 1 gives the correct letters and 2 gives the plain
                                // text of the stored answer. Any other value gives a fixed label.
                                switch (e.TestFiles[j].Questions[i].ContentType)
                                {
                                    case 1:
                                        // Only the first nine answers have letters, A to I, and
                                        // higher positions add nothing. Correct letters are
                                        // comma-joined, so correct first and third answers give
                                        // "A,C".
                                        for (int y = 0; y < e.TestFiles[j].Questions[i].NAnswer; y++)
                                        {
                                            // y runs to NAnswer - 1, so with NAnswer 4 only A to D
                                            // are checked, even if Acorrect5 is set.
                                            switch (y)
                                            {
                                                // str is still empty when y is 0, so plain
                                                // assignment here equals appending.
                                                case 0:
                                                    if (e.TestFiles[j].Questions[i].Acorrect1)
                                                    {
                                                        str = "A";
                                                    }
                                                    break;
                                                case 1:
                                                    if (e.TestFiles[j].Questions[i].Acorrect2)
                                                    {
                                                        str += string.IsNullOrEmpty(str) ? "B" : ",B";
                                                    }
                                                    break;
                                                case 2:
                                                    if (e.TestFiles[j].Questions[i].Acorrect3)
                                                    {
                                                        str += string.IsNullOrEmpty(str) ? "C" : ",C";
                                                    }
                                                    break;
                                                case 3:
                                                    if (e.TestFiles[j].Questions[i].Acorrect4)
                                                    {
                                                        str += string.IsNullOrEmpty(str) ? "D" : ",D";
                                                    }
                                                    break;
                                                case 4:
                                                    if (e.TestFiles[j].Questions[i].Acorrect5)
                                                    {
                                                        str += string.IsNullOrEmpty(str) ? "E" : ",E";
                                                    }
                                                    break;
                                                case 5:
                                                    if (e.TestFiles[j].Questions[i].Acorrect6)
                                                    {
                                                        str += string.IsNullOrEmpty(str) ? "F" : ",F";
                                                    }
                                                    break;
                                                case 6:
                                                    if (e.TestFiles[j].Questions[i].Acorrect7)
                                                    {
                                                        str += string.IsNullOrEmpty(str) ? "G" : ",G";
                                                    }
                                                    break;
                                                case 7:
                                                    if (e.TestFiles[j].Questions[i].Acorrect8)
                                                    {
                                                        str += string.IsNullOrEmpty(str) ? "H" : ",H";
                                                    }
                                                    break;
                                                case 8:
                                                    if (e.TestFiles[j].Questions[i].Acorrect9)
                                                    {
                                                        str += string.IsNullOrEmpty(str) ? "I" : ",I";
                                                    }
                                                    break;
                                            }
                                        }

                                        break;
                                    case 2:
                                        // An empty stored answer writes a fixed label instead of
                                        // text.
                                        if (string.IsNullOrEmpty(e.TestFiles[j].Questions[i].Answer))
                                        {
                                            str = "Câu hỏi tự luận";
                                        }
                                        else
                                        {
                                            // The stored answer is RTF, and reading Text from a
                                            // RichTextBox strips the formatting. Assigning text
                                            // that is not valid RTF to Rtf throws
                                            // ArgumentException.
                                            using (RichTextBox rBox = new RichTextBox())
                                            {
                                                rBox.Rtf = e.TestFiles[j].Questions[i].Answer;
                                                str = rBox.Text;
                                            }
                                        }
                                        break;
                                    // Types 3 and 4 and any other value write fixed labels, so
                                    // their answers never appear in the key.
                                    case 3:
                                        str = "Câu hỏi dạng hướng dẫn";
                                        break;
                                    case 4:
                                        str = "Câu hỏi dạng tương đồng";
                                        break;
                                    default:
                                        str = "Nhóm câu hỏi";
                                        break;
                                }

                                // Variant j's answer for question i goes in row i + 3, column j +
                                // 1; with 2 variants, the second variant's third answer lands in
                                // row 5, column 2.
                                excelRow5.CreateCell(j + 1).SetCellValue(str);
                                excelRow5.GetCell(j + 1).CellStyle = getCellStyle_DestinationFile();
                            }

                            // Only the data columns are auto-sized; column 0, holding the question
                            // numbers, keeps its default width.
                            sheet1.AutoSizeColumn(j + 1);
                        }

                        // Written only after every column is filled, since the file is produced
                        // from the finished workbook in one pass.
                        writeExcelToFile(pathDes);
                    }

                    // The count is the size of the list, which includes any variant skipped above
                    // for having no questions. Process.Start returns as soon as Explorer launches,
                    // and the method then goes on to the idle reset.
                    if (XtraMessageBox.Show(
                         string.Format("Đã tạo xong {0} đề thi. Bạn có muốn mở thư mục chứa không?", e.TestFiles.Count)
                        , "Thông báo"
                        , MessageBoxButtons.YesNo
                        , MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The folder is quoted so that a path with spaces reaches Explorer as one
                        // argument.
                        Process.Start("explorer.exe", "\"" + e.FileName + "\"");
                    }
                }
                else
                {
                    XtraMessageBox.Show(
                      "Không có đề thi nào được tạo."
                     , "Thông báo"
                     , MessageBoxButtons.OK
                     , MessageBoxIcon.Warning);
                }

                // This runs whether or not any variant was produced, and restores the idle state.
                OpenFileEngine_StartStopWaitting(false, string.Empty, false);
            }
        }

        /// <summary>
        /// Called without an argument, each call adds a new style to hssfworkbook. Passing a style
        /// applies the borders to that style instead.
        /// </summary>
        private NPOI.SS.UserModel.ICellStyle getCellStyle_DestinationFile(NPOI.SS.UserModel.ICellStyle cellStyle = null)
        {
            // Every call without an argument creates a new style. With 40 questions and 100
            // variants the key needs over 4,200 of them, while the .xls format allows about 4,000
            // cell styles per workbook.
            if (cellStyle == null)
                cellStyle = hssfworkbook.CreateCellStyle();

            // All four edges get a thin blue border. A style passed in keeps its other settings
            // but has its borders overwritten.
            cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.BottomBorderColor = HSSFColor.Blue.Index;
            cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.TopBorderColor = HSSFColor.Blue.Index;
            cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.LeftBorderColor = HSSFColor.Blue.Index;
            cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.RightBorderColor = HSSFColor.Blue.Index;
            return cellStyle;
        }

        private void writeExcelToFile(string path)
        {
            // FileMode.Create replaces an earlier answer key of the same name.
            System.IO.FileStream file = new System.IO.FileStream(path, System.IO.FileMode.Create);
            // Write sends the whole workbook, styles and merged regions included, to the stream in
            // one call.
            hssfworkbook.Write(file);
            file.Close();
        }

        /// <summary>
        /// Ends the whole application, not just this control.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose is disabled while the form is busy, so this is reachable only when no load,
            // count or export has locked the form.
            Application.Exit();
        }

        /// <summary>
        /// The dialog result is not used. A confirmed change arrives through
        /// SpecialOption_OnProgressChanged.
        /// </summary>
        private void btnSpecialOption_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current EditorSpecial, which closeFolder reseeds from the
            // batch settings for each opened bank.
            SpecialOption.InitData(ReportEngine.MixerTestModal.EditorSpecial);
            // A new dialog is created on each click but hosts the same SpecialOption control every
            // time.
            new FormDialog(SpecialOption, DialogSize.Standard400x250).ShowDialog();
        }

        private void SpecialOption_OnProgressChanged(object sender, EditorChangedEventArgs e)
        {
            // A UserState of another type is ignored.
            EditorSpecial special = e.UserState as EditorSpecial;
            if (special != null)
            {
                // The value is passed through the EditorSpecial constructor instead of being
                // stored as received.
                ReportEngine.MixerTestModal.EditorSpecial = new EditorSpecial(special);
            }
        }

        private void btnOpenDes_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // The picker starts from the current folder, so repeated picks begin where the
                // last one ended; without a folder it starts at the application's startup folder.
                FolderBrowserDialog folder = new FolderBrowserDialog();
                if (!string.IsNullOrEmpty(txtDestinationFolder.Text))
                {
                    folder.SelectedPath = txtDestinationFolder.Text;
                }
                else
                {
                    folder.SelectedPath = Application.StartupPath;
                }

                if (folder.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled picker leaves the folder as it was.
                    txtDestinationFolder.Text = folder.SelectedPath;
                }
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(err.Message);
            }
        }

        private void btnTestOption_Click(object sender, EventArgs e)
        {
            // The heading boxes are copied into OptionInfo first, so the dialog opens with what is
            // on screen. A confirmed change comes back through TestFileOption_OnProgressChanged,
            // which refreshes the boxes.
            GetOptionInfor();
            TestFileOption.InitData(ReportEngine.TestFileInfo.OptionInfo);
            new FormDialog(TestFileOption, DialogSize.Standard600x400).ShowDialog();
        }

        private void TestFileOption_OnProgressChanged(object sender, Renralio.Core.Common.TestFile.EditorChangedEventArgs e)
        {
            OptionInfo info = e.UserState as OptionInfo;
            if (info != null)
            {
                // The received OptionInfo is passed through its constructor, and SetOptionInfor
                // then shows it in the heading boxes.
                ReportEngine.TestFileInfo.OptionInfo =  new OptionInfo(info);
                SetOptionInfor();
            }
        }

        private void btnContactUs_Click(object sender, EventArgs e)
        {
            // Unlike the option dialogs, this builds a new content control for each opening, and
            // using disposes the dialog once it closes.
            using (FormDialog contactDialog = new FormDialog(new UserControls.ContactUs(), DialogSize.Standard600x400))
            {
                contactDialog.ShowDialog();
            }
        }

        private void btnAboutUs_Click(object sender, EventArgs e)
        {
            // Same pattern as the contact dialog: a fresh control per click, disposed together
            // with the dialog.
            using (FormDialog aboutDialog = new FormDialog(new UserControls.AboutUs(), DialogSize.Standard600x400))
            {
                aboutDialog.ShowDialog();
            }
        }
        #endregion
    }
}
