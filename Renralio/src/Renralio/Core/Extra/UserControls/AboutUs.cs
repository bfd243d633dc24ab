/*
 * Builds a fixed about panel from a DevExpress layout: a logo, centred labels, a tab group with a
 * contact page and a credits page that hosts a Scrolling control, and a row of buttons. The click
 * handlers read a string from EmbeddedData by index and pass it to Process.Start, then release the
 * returned handle. Closing first stops the Scrolling control's sound and then closes the parent
 * form. InitializeComponent must run before any handler, because every field is null until it
 * does.
 */
namespace Renralio.Core.Extra.UserControls
{
    #region USING ...

    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Renralio.Core.Components;
    using Movie_Cast;
    using App.Resources;

    #endregion

    /// <summary>
    /// Fixed 600 by 379 panel. Closing it disposes the form that hosts it.
    /// </summary>
    public sealed class AboutUs : UserControlBase
    {
        #region VARIABLES ...

        #region DESIGNER-VARIABLES ...

        #endregion

        #region PRIVATE VARIABLES
        /// <summary>
        /// Created first in InitializeComponent so that both timers can be registered with it. It
        /// stays null until then, which is why Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.HyperLinkEdit companyHyperLink;
        /// <summary>
        /// Sits in the credits tab through scrollingItem. CloseButton_Click calls its SoundStop
        /// before the parent form closes.
        /// </summary>
        private Scrolling scrolling;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.SimpleButton websiteButton;
        private DevExpress.XtraEditors.HyperLinkEdit websiteHyperLink;
        private DevExpress.XtraEditors.SimpleButton emailButton;
        private DevExpress.XtraEditors.PictureEdit logoPictureEdit;
        private DevExpress.XtraLayout.LayoutControlGroup hiddenGroup;
        private DevExpress.XtraLayout.LayoutControlGroup rootGroup;
        private DevExpress.XtraLayout.LayoutControlItem logoItem;
        private DevExpress.XtraLayout.EmptySpaceItem bottomEmptySpace;
        private DevExpress.XtraLayout.SimpleLabelItem titleLabel;
        private DevExpress.XtraLayout.SimpleLabelItem subtitleLabel;
        private DevExpress.XtraLayout.SimpleLabelItem infoLabel1;
        private DevExpress.XtraLayout.SimpleLabelItem infoLabel2;
        private DevExpress.XtraLayout.LayoutControlItem emailButtonItem;
        private DevExpress.XtraLayout.LayoutControlItem websiteButtonItem;
        private DevExpress.XtraLayout.LayoutControlItem closeButtonItem;
        /// <summary>
        /// Holds two pages, and the order they are added in decides what SelectedTabPageIndex
        /// points to.
        /// </summary>
        private DevExpress.XtraLayout.TabbedControlGroup tabbedGroup;
        private DevExpress.XtraLayout.LayoutControlGroup creditsTabGroup;
        private DevExpress.XtraLayout.LayoutControlItem scrollingItem;
        private DevExpress.XtraLayout.LayoutControlGroup contactTabGroup;
        private DevExpress.XtraLayout.LayoutControlGroup contactGroup;
        private DevExpress.XtraLayout.EmptySpaceItem contactTopSpace;
        private DevExpress.XtraLayout.SimpleLabelItem contactTitleLabel;
        private DevExpress.XtraLayout.EmptySpaceItem contactBottomSpace;
        private DevExpress.XtraLayout.LayoutControlItem companyHyperLinkItem;
        private DevExpress.XtraLayout.EmptySpaceItem contactMiddleSpace;
        private DevExpress.XtraLayout.SimpleLabelItem infoLabel3;
        private DevExpress.XtraLayout.SimpleLabelItem infoLabel4;
        private DevExpress.XtraLayout.SimpleLabelItem infoLabel5;
        private DevExpress.XtraLayout.LayoutControlItem websiteHyperLinkItem;
        /// <summary>
        /// Interval 20 ms gives about 50 ticks per second.
        /// </summary>
        private Timer scrollTimer;
        /// <summary>
        /// Interval 500 ms gives two ticks per second.
        /// </summary>
        private Timer blinkTimer;

        #endregion

        #endregion

        #region CONSTRUCTOR ...

        public AboutUs()
        {
            // Builds every child control, layout item and timer, and wires the Click handlers.
            InitializeComponent();
        }
        #endregion

        #region EVENTS ...

        #region ... FUNCTION EVENTS ...
        #region EVENTS ...

        #region ... FUNCTION EVENTS ...

        /// <summary>
        /// Only the Close button is wired here. Closing by other means, such as the form's own
        /// close box, does not go through SoundStop.
        /// </summary>
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            // Stop the sound first, then close the dialog that hosts this panel.
            scrolling.SoundStop();

            // ParentForm is null when the panel is not hosted on a form. Then the sound stops and
            // nothing closes.
            if (base.ParentForm != null)
            {
                base.ParentForm.Close();
            }
        }

        /// <summary>
        /// Process.Start can return null when no new process is started, for example when the shell
        /// hands the target to an already running program. The null check covers that case.
        /// </summary>
        private void WebsiteButton_Click(object sender, System.EventArgs e)
        {
            // The website hyperlink uses the same index 341, so change both together.
            Process process = Process.Start(EmbeddedData.GetString(341));
            // Disposing releases only this program's handle to the process. The launched program
            // keeps running.
            if (process != null) process.Dispose();
        }

        /// <summary>
        /// Reads index 370, which is a different entry from the one the two website handlers use.
        /// </summary>
        private void CompanyHyperLink_Click(object sender, System.EventArgs e)
        {
            // Process.Start passes the string to the shell, which opens it with the registered
            // handler.
            Process process = Process.Start(EmbeddedData.GetString(370));
            if (process != null) process.Dispose();
        }

        private void WebsiteHyperLink_Click(object sender, System.EventArgs e)
        {
            // What opens is the string stored at index 341, not the markup in websiteHyperLink's
            // EditValue. Changing the displayed link alone does not change where the click goes.
            Process process = Process.Start(EmbeddedData.GetString(341));
            if (process != null) process.Dispose();
        }

        #endregion

        #endregion
        #endregion
        #endregion

        #region METHODS ...

        #region OVERRIDES ...
        /// <summary>
        /// The components container owns both timers, so disposing it releases them. Child controls
        /// are released by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from the finalizer, so managed objects such
            // as the container are left alone.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // Runs in both cases, so the base class always gets to release the child controls and
            // its own handle.
            base.Dispose(disposing);
        }
        #endregion

        #region DEFAULT-DESIGNER-METHODS ...
        /// <summary>
        /// The tab pages are added as contact then credits, so SelectedTabPageIndex 1 must stay
        /// paired with creditsTabGroup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.companyHyperLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.scrolling = new Scrolling();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.websiteButton = new DevExpress.XtraEditors.SimpleButton();
            this.websiteHyperLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.emailButton = new DevExpress.XtraEditors.SimpleButton();
            this.logoPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.hiddenGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.logoItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.bottomEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.titleLabel = new DevExpress.XtraLayout.SimpleLabelItem();
            this.subtitleLabel = new DevExpress.XtraLayout.SimpleLabelItem();
            this.infoLabel1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.infoLabel2 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emailButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.websiteButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.closeButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.creditsTabGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.scrollingItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.contactTabGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.contactGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.contactTopSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.contactTitleLabel = new DevExpress.XtraLayout.SimpleLabelItem();
            this.contactBottomSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.companyHyperLinkItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.contactMiddleSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.infoLabel3 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.infoLabel4 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.infoLabel5 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.websiteHyperLinkItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.scrollTimer = new System.Windows.Forms.Timer(this.components);
            this.blinkTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.companyHyperLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.websiteHyperLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hiddenGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtitleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.websiteButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.creditsTabGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollingItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactTabGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactTopSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactTitleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactBottomSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyHyperLinkItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactMiddleSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.websiteHyperLinkItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.companyHyperLink);
            this.layoutControl.Controls.Add(this.scrolling);
            this.layoutControl.Controls.Add(this.closeButton);
            this.layoutControl.Controls.Add(this.websiteButton);
            this.layoutControl.Controls.Add(this.websiteHyperLink);
            this.layoutControl.Controls.Add(this.emailButton);
            this.layoutControl.Controls.Add(this.logoPictureEdit);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.hiddenGroup});
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "_ALC";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(703, 141, 250, 350);
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(600, 379);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "_ALC";
            // 
            // companyHyperLink
            // 
            this.companyHyperLink.EditValue = "Example Branch Office";
            this.companyHyperLink.Location = new System.Drawing.Point(237, 281);
            this.companyHyperLink.Name = "_ye";
            this.companyHyperLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.companyHyperLink.Properties.Appearance.Font = new System.Drawing.Font("Strategy-Bold", 9.75F);
            this.companyHyperLink.Properties.Appearance.Options.UseBackColor = true;
            this.companyHyperLink.Properties.Appearance.Options.UseFont = true;
            this.companyHyperLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.companyHyperLink.Properties.Caption = "Example Branch Office";
            this.companyHyperLink.Size = new System.Drawing.Size(331, 20);
            this.companyHyperLink.StyleController = this.layoutControl;
            this.companyHyperLink.TabIndex = 11;
            this.companyHyperLink.Click += new System.EventHandler(this.CompanyHyperLink_Click);
            // 
            // scrolling
            // 
            this.scrolling.BackColor = System.Drawing.Color.Black;
            this.scrolling.Location = new System.Drawing.Point(20, 198);
            this.scrolling.Name = "scroll1";
            this.scrolling.Size = new System.Drawing.Size(560, 135);
            this.scrolling.TabIndex = 10;
            // 
            // closeButton
            // 
            this.closeButton.Image = ImageResources.Close16;
            this.closeButton.Location = new System.Drawing.Point(508, 345);
            this.closeButton.MaximumSize = new System.Drawing.Size(80, 22);
            this.closeButton.MinimumSize = new System.Drawing.Size(80, 22);
            this.closeButton.Name = "_bK";
            this.closeButton.Size = new System.Drawing.Size(80, 22);
            this.closeButton.StyleController = this.layoutControl;
            this.closeButton.TabIndex = 9;
            this.closeButton.Text = "&Close";
            this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // websiteButton
            // 
            this.websiteButton.Image = ImageResources.Website16;
            this.websiteButton.Location = new System.Drawing.Point(270, 345);
            this.websiteButton.MaximumSize = new System.Drawing.Size(115, 22);
            this.websiteButton.MinimumSize = new System.Drawing.Size(115, 22);
            this.websiteButton.Name = "_+o";
            this.websiteButton.Size = new System.Drawing.Size(115, 22);
            this.websiteButton.StyleController = this.layoutControl;
            this.websiteButton.TabIndex = 8;
            this.websiteButton.Text = "_v2";
            this.websiteButton.Click += new System.EventHandler(this.WebsiteButton_Click);
            // 
            // websiteHyperLink
            // 
            this.websiteHyperLink.EditValue = "<a href=\"www.vendor.example\" >www.vendor.example</a>";
            this.websiteHyperLink.Location = new System.Drawing.Point(67, 146);
            this.websiteHyperLink.Name = "_Ch";
            this.websiteHyperLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.websiteHyperLink.Properties.Appearance.Options.UseBackColor = true;
            this.websiteHyperLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.websiteHyperLink.Size = new System.Drawing.Size(521, 18);
            this.websiteHyperLink.StyleController = this.layoutControl;
            this.websiteHyperLink.TabIndex = 12;
            this.websiteHyperLink.Click += new System.EventHandler(this.WebsiteHyperLink_Click);
            // 
            // emailButton
            // 
            this.emailButton.Image = ImageResources.Email16;
            this.emailButton.Location = new System.Drawing.Point(389, 345);
            this.emailButton.MaximumSize = new System.Drawing.Size(115, 22);
            this.emailButton.MinimumSize = new System.Drawing.Size(115, 22);
            this.emailButton.Name = "_s-";
            this.emailButton.Size = new System.Drawing.Size(115, 22);
            this.emailButton.StyleController = this.layoutControl;
            this.emailButton.TabIndex = 7;
            this.emailButton.Text = "_d-";
            // 
            // logoPictureEdit
            // 
            this.logoPictureEdit.EditValue = ImageResources.Logo_CHUAN_3;
            this.logoPictureEdit.Location = new System.Drawing.Point(12, 12);
            this.logoPictureEdit.Name = "_Q";
            this.logoPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.logoPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.logoPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.logoPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.logoPictureEdit.Size = new System.Drawing.Size(170, 79);
            this.logoPictureEdit.StyleController = this.layoutControl;
            this.logoPictureEdit.TabIndex = 5;
            // 
            // hiddenGroup
            // 
            this.hiddenGroup.CustomizationFormText = "_Iz";
            this.hiddenGroup.Location = new System.Drawing.Point(0, 0);
            this.hiddenGroup.Name = "layoutControlGroup2";
            this.hiddenGroup.Size = new System.Drawing.Size(556, 159);
            this.hiddenGroup.Text = "_Iz";
            this.hiddenGroup.TextVisible = false;
            // 
            // rootGroup
            // 
            this.rootGroup.CustomizationFormText = "_1f";
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.logoItem,
            this.bottomEmptySpace,
            this.titleLabel,
            this.subtitleLabel,
            this.infoLabel1,
            this.infoLabel2,
            this.emailButtonItem,
            this.websiteButtonItem,
            this.closeButtonItem,
            this.tabbedGroup,
            this.infoLabel3,
            this.infoLabel4,
            this.infoLabel5,
            this.websiteHyperLinkItem});
            this.rootGroup.Location = new System.Drawing.Point(0, 0);
            this.rootGroup.Name = "_1f";
            this.rootGroup.Size = new System.Drawing.Size(600, 379);
            this.rootGroup.Text = "_1f";
            this.rootGroup.TextVisible = false;
            // 
            // logoItem
            // 
            this.logoItem.Control = this.logoPictureEdit;
            this.logoItem.CustomizationFormText = "_IA";
            this.logoItem.Location = new System.Drawing.Point(0, 0);
            this.logoItem.Name = "_IA";
            this.logoItem.Size = new System.Drawing.Size(174, 83);
            this.logoItem.Text = "_IA";
            this.logoItem.TextSize = new System.Drawing.Size(0, 0);
            this.logoItem.TextToControlDistance = 0;
            this.logoItem.TextVisible = false;
            // 
            // bottomEmptySpace
            // 
            this.bottomEmptySpace.AllowHotTrack = false;
            this.bottomEmptySpace.CustomizationFormText = "_ID";
            this.bottomEmptySpace.Location = new System.Drawing.Point(0, 333);
            this.bottomEmptySpace.Name = "_ID";
            this.bottomEmptySpace.Size = new System.Drawing.Size(258, 26);
            this.bottomEmptySpace.Text = "_ID";
            this.bottomEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // titleLabel
            // 
            this.titleLabel.AllowHotTrack = false;
            this.titleLabel.AppearanceItemCaption.Font = new System.Drawing.Font("Strategy-Bold", 14.25F, System.Drawing.FontStyle.Bold);
            this.titleLabel.AppearanceItemCaption.ForeColor = System.Drawing.Color.Blue;
            this.titleLabel.AppearanceItemCaption.Options.UseFont = true;
            this.titleLabel.AppearanceItemCaption.Options.UseForeColor = true;
            this.titleLabel.AppearanceItemCaption.Options.UseTextOptions = true;
            this.titleLabel.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.titleLabel.CustomizationFormText = "_IJ";
            this.titleLabel.Location = new System.Drawing.Point(174, 0);
            this.titleLabel.Name = "_bP";
            this.titleLabel.Size = new System.Drawing.Size(406, 26);
            this.titleLabel.Text = "_IJ";
            this.titleLabel.TextSize = new System.Drawing.Size(381, 22);
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.AllowHotTrack = false;
            this.subtitleLabel.AppearanceItemCaption.Font = new System.Drawing.Font("Strategy-Bold", 9.75F, System.Drawing.FontStyle.Bold);
            this.subtitleLabel.AppearanceItemCaption.Options.UseFont = true;
            this.subtitleLabel.AppearanceItemCaption.Options.UseTextOptions = true;
            this.subtitleLabel.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.subtitleLabel.CustomizationFormText = "_IN";
            this.subtitleLabel.Location = new System.Drawing.Point(174, 26);
            this.subtitleLabel.Name = "_bN";
            this.subtitleLabel.Size = new System.Drawing.Size(406, 19);
            this.subtitleLabel.Text = "_IN";
            this.subtitleLabel.TextSize = new System.Drawing.Size(381, 15);
            // 
            // infoLabel1
            // 
            this.infoLabel1.AllowHotTrack = false;
            this.infoLabel1.AppearanceItemCaption.Font = new System.Drawing.Font("Strategy-Bold", 9.75F, System.Drawing.FontStyle.Regular);
            this.infoLabel1.AppearanceItemCaption.Options.UseFont = true;
            this.infoLabel1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.infoLabel1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.infoLabel1.CustomizationFormText = "_IO";
            this.infoLabel1.Location = new System.Drawing.Point(174, 45);
            this.infoLabel1.Name = "_bM";
            this.infoLabel1.Size = new System.Drawing.Size(406, 19);
            this.infoLabel1.Text = "_IO";
            this.infoLabel1.TextSize = new System.Drawing.Size(381, 15);
            // 
            // infoLabel2
            // 
            this.infoLabel2.AllowHotTrack = false;
            this.infoLabel2.AppearanceItemCaption.Font = new System.Drawing.Font("Strategy-Bold", 9.75F, System.Drawing.FontStyle.Regular);
            this.infoLabel2.AppearanceItemCaption.Options.UseFont = true;
            this.infoLabel2.AppearanceItemCaption.Options.UseTextOptions = true;
            this.infoLabel2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.infoLabel2.CustomizationFormText = "_IP";
            this.infoLabel2.Location = new System.Drawing.Point(174, 64);
            this.infoLabel2.Name = "_bO";
            this.infoLabel2.Size = new System.Drawing.Size(406, 19);
            this.infoLabel2.Text = "_IP";
            this.infoLabel2.TextSize = new System.Drawing.Size(381, 15);
            // 
            // emailButtonItem
            // 
            this.emailButtonItem.Control = this.emailButton;
            this.emailButtonItem.CustomizationFormText = "_6G";
            this.emailButtonItem.Location = new System.Drawing.Point(377, 333);
            this.emailButtonItem.Name = "_6G";
            this.emailButtonItem.Size = new System.Drawing.Size(119, 26);
            this.emailButtonItem.Text = "_6G";
            this.emailButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.emailButtonItem.TextToControlDistance = 0;
            this.emailButtonItem.TextVisible = false;
            // 
            // websiteButtonItem
            // 
            this.websiteButtonItem.Control = this.websiteButton;
            this.websiteButtonItem.CustomizationFormText = "_IF";
            this.websiteButtonItem.Location = new System.Drawing.Point(258, 333);
            this.websiteButtonItem.Name = "_IF";
            this.websiteButtonItem.Size = new System.Drawing.Size(119, 26);
            this.websiteButtonItem.Text = "_IF";
            this.websiteButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.websiteButtonItem.TextToControlDistance = 0;
            this.websiteButtonItem.TextVisible = false;
            // 
            // closeButtonItem
            // 
            this.closeButtonItem.Control = this.closeButton;
            this.closeButtonItem.CustomizationFormText = "_bc";
            this.closeButtonItem.Location = new System.Drawing.Point(496, 333);
            this.closeButtonItem.Name = "_bc";
            this.closeButtonItem.Size = new System.Drawing.Size(84, 26);
            this.closeButtonItem.Text = "_bc";
            this.closeButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.closeButtonItem.TextToControlDistance = 0;
            this.closeButtonItem.TextVisible = false;
            // 
            // tabbedGroup
            // 
            this.tabbedGroup.CustomizationFormText = "_5E";
            this.tabbedGroup.Location = new System.Drawing.Point(0, 158);
            this.tabbedGroup.Name = "_5E";
            this.tabbedGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.tabbedGroup.SelectedTabPage = this.creditsTabGroup;
            this.tabbedGroup.SelectedTabPageIndex = 1;
            this.tabbedGroup.Size = new System.Drawing.Size(580, 175);
            this.tabbedGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.contactTabGroup,
            this.creditsTabGroup});
            this.tabbedGroup.Text = "_5E";
            // 
            // creditsTabGroup
            // 
            this.creditsTabGroup.CustomizationFormText = "_6F";
            this.creditsTabGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.scrollingItem});
            this.creditsTabGroup.Location = new System.Drawing.Point(0, 0);
            this.creditsTabGroup.Name = "_6F";
            this.creditsTabGroup.Size = new System.Drawing.Size(564, 139);
            this.creditsTabGroup.Text = "_6F";
            // 
            // scrollingItem
            // 
            this.scrollingItem.Control = this.scrolling;
            this.scrollingItem.CustomizationFormText = "_63";
            this.scrollingItem.Location = new System.Drawing.Point(0, 0);
            this.scrollingItem.Name = "_63";
            this.scrollingItem.Size = new System.Drawing.Size(564, 139);
            this.scrollingItem.Text = "_63";
            this.scrollingItem.TextSize = new System.Drawing.Size(0, 0);
            this.scrollingItem.TextToControlDistance = 0;
            this.scrollingItem.TextVisible = false;
            // 
            // contactTabGroup
            // 
            this.contactTabGroup.CustomizationFormText = "_bd";
            this.contactTabGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.contactGroup});
            this.contactTabGroup.Location = new System.Drawing.Point(0, 0);
            this.contactTabGroup.Name = "_be";
            this.contactTabGroup.Size = new System.Drawing.Size(564, 139);
            this.contactTabGroup.Text = "_bd";
            // 
            // contactGroup
            // 
            this.contactGroup.CustomizationFormText = "_bi";
            this.contactGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.contactTopSpace,
            this.contactTitleLabel,
            this.contactBottomSpace,
            this.companyHyperLinkItem,
            this.contactMiddleSpace});
            this.contactGroup.Location = new System.Drawing.Point(0, 0);
            this.contactGroup.Name = "hytyd";
            this.contactGroup.Size = new System.Drawing.Size(564, 139);
            this.contactGroup.Text = "_bi";
            // 
            // contactTopSpace
            // 
            this.contactTopSpace.AllowHotTrack = false;
            this.contactTopSpace.CustomizationFormText = "_bj";
            this.contactTopSpace.Location = new System.Drawing.Point(0, 0);
            this.contactTopSpace.Name = "_bj";
            this.contactTopSpace.Size = new System.Drawing.Size(540, 15);
            this.contactTopSpace.Text = "_bj";
            this.contactTopSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // contactTitleLabel
            // 
            this.contactTitleLabel.AllowHotTrack = false;
            this.contactTitleLabel.AppearanceItemCaption.Font = new System.Drawing.Font("Strategy-Bold", 14.25F, System.Drawing.FontStyle.Bold);
            this.contactTitleLabel.AppearanceItemCaption.ForeColor = System.Drawing.Color.Blue;
            this.contactTitleLabel.AppearanceItemCaption.Options.UseFont = true;
            this.contactTitleLabel.AppearanceItemCaption.Options.UseForeColor = true;
            this.contactTitleLabel.AppearanceItemCaption.Options.UseTextOptions = true;
            this.contactTitleLabel.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.contactTitleLabel.CustomizationFormText = "_bk";
            this.contactTitleLabel.Location = new System.Drawing.Point(0, 15);
            this.contactTitleLabel.Name = "_bk";
            this.contactTitleLabel.Size = new System.Drawing.Size(540, 26);
            this.contactTitleLabel.Text = "_bk";
            this.contactTitleLabel.TextSize = new System.Drawing.Size(381, 22);
            // 
            // contactBottomSpace
            // 
            this.contactBottomSpace.AllowHotTrack = false;
            this.contactBottomSpace.CustomizationFormText = "_bm";
            this.contactBottomSpace.Location = new System.Drawing.Point(0, 75);
            this.contactBottomSpace.Name = "_bm";
            this.contactBottomSpace.Size = new System.Drawing.Size(540, 20);
            this.contactBottomSpace.Text = "_bm";
            this.contactBottomSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // companyHyperLinkItem
            // 
            this.companyHyperLinkItem.Control = this.companyHyperLink;
            this.companyHyperLinkItem.CustomizationFormText = "_bn";
            this.companyHyperLinkItem.Location = new System.Drawing.Point(0, 51);
            this.companyHyperLinkItem.Name = "_ka";
            this.companyHyperLinkItem.Size = new System.Drawing.Size(540, 24);
            this.companyHyperLinkItem.Text = "_bn";
            this.companyHyperLinkItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.companyHyperLinkItem.TextSize = new System.Drawing.Size(200, 20);
            this.companyHyperLinkItem.TextToControlDistance = 5;
            // 
            // contactMiddleSpace
            // 
            this.contactMiddleSpace.AllowHotTrack = false;
            this.contactMiddleSpace.CustomizationFormText = "_bt";
            this.contactMiddleSpace.Location = new System.Drawing.Point(0, 41);
            this.contactMiddleSpace.Name = "_bt";
            this.contactMiddleSpace.Size = new System.Drawing.Size(540, 10);
            this.contactMiddleSpace.Text = "_bt";
            this.contactMiddleSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // infoLabel3
            // 
            this.infoLabel3.AllowHotTrack = false;
            this.infoLabel3.CustomizationFormText = "_uu";
            this.infoLabel3.Location = new System.Drawing.Point(0, 83);
            this.infoLabel3.Name = "sldfkj";
            this.infoLabel3.Size = new System.Drawing.Size(580, 17);
            this.infoLabel3.Text = "_uu";
            this.infoLabel3.TextSize = new System.Drawing.Size(381, 13);
            // 
            // infoLabel4
            // 
            this.infoLabel4.AllowHotTrack = false;
            this.infoLabel4.CustomizationFormText = "_Mj";
            this.infoLabel4.Location = new System.Drawing.Point(0, 100);
            this.infoLabel4.Name = "UHDM";
            this.infoLabel4.Size = new System.Drawing.Size(580, 17);
            this.infoLabel4.Text = "_Mj";
            this.infoLabel4.TextSize = new System.Drawing.Size(381, 13);
            // 
            // infoLabel5
            // 
            this.infoLabel5.AllowHotTrack = false;
            this.infoLabel5.CustomizationFormText = "_OL";
            this.infoLabel5.Location = new System.Drawing.Point(0, 117);
            this.infoLabel5.Name = "fjjwifdf";
            this.infoLabel5.Size = new System.Drawing.Size(580, 17);
            this.infoLabel5.Text = "_OL";
            this.infoLabel5.TextSize = new System.Drawing.Size(381, 13);
            // 
            // websiteHyperLinkItem
            // 
            this.websiteHyperLinkItem.Control = this.websiteHyperLink;
            this.websiteHyperLinkItem.CustomizationFormText = "_4m";
            this.websiteHyperLinkItem.Location = new System.Drawing.Point(0, 134);
            this.websiteHyperLinkItem.Name = "|||jd";
            this.websiteHyperLinkItem.Size = new System.Drawing.Size(580, 24);
            this.websiteHyperLinkItem.Text = "_4m";
            this.websiteHyperLinkItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.websiteHyperLinkItem.TextSize = new System.Drawing.Size(50, 20);
            this.websiteHyperLinkItem.TextToControlDistance = 5;
            // 
            // scrollTimer
            // 
            this.scrollTimer.Interval = 20;
            // 
            // blinkTimer
            // 
            this.blinkTimer.Interval = 500;
            // 
            // AboutUs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "_Jh";
            this.Size = new System.Drawing.Size(600, 379);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.companyHyperLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.websiteHyperLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hiddenGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtitleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.websiteButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.creditsTabGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollingItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactTabGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactTopSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactTitleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactBottomSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyHyperLinkItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactMiddleSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.websiteHyperLinkItem)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
