/*
 * A black user control scrolls a read-only credits text box upward on a 20 ms timer and moves it
 * back below its bottom edge once it has fully left the top. Hovering pauses the scroll and starts
 * a 500 ms timer that blinks a label and two small panels. Leaving resumes scrolling, stops the
 * blink and hides those parts. Resize keeps the box horizontally centred and recomputes the
 * restart point that the scroll tick reads. Load starts scrolling and hands Sound.Play a string
 * from EmbeddedData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RENRALIO.Utils;
using App.Resources;

namespace Movie_Cast
{
    public sealed class Scrolling : UserControl
    {
        #region 字段
        /// <summary>
        /// Restart point for the credits box. Only resize_Scrolling writes it, and
        /// tick_tmrScrolling reads it when the box has scrolled past the top.
        /// </summary>
        private Point scrollStart;
        private IContainer components;
        private TextBox txtCredits;
        private Panel pnTop;
        private Timer tmrScrolling;
        private Timer tmrBlink;
        private Panel pnBottom;
        private Label lbHelp;
        private Panel pnDot1;
        private Panel pnDot2;
        private Label lbBlink;
        #endregion

        #region 构造函数
        public Scrolling()
        {
            InitializeComponent();
        }
        #endregion

        #region 方法
        private void tick_tmrScrolling(object sender, EventArgs e)
        {
            Point location = txtCredits.Location;
            // Each 20 ms tick lifts the box one pixel until its top is a full height above the
            // control's top, so the last line has gone. With height 189 starting from Y 151, that
            // takes 340 ticks, about 6.8 seconds.
            if (location.Y > txtCredits.Height * -1)
            {
                txtCredits.Location = new Point(txtCredits.Location.X, txtCredits.Location.Y - 1);
            }
            else
            {
                // Without a parent form the box stays parked above the top, and later ticks change
                // nothing.
                if (this.ParentForm != null)
                {
                    txtCredits.Location = scrollStart;
                }
            }
        }

        /// <summary>
        /// Stopping the timer leaves the box wherever it is. Bringing pnBottom to the front of the
        /// z-order keeps the bottom strip drawn over the credits box.
        /// </summary>
        private void StopScrolling()
        {
            tmrScrolling.Stop();
            pnBottom.BringToFront();
        }

        /// <summary>
        /// All three parts toggle together, keyed on lbBlink's visibility, every 500 ms.
        /// </summary>
        private void tick_tmrBlink(object sender, EventArgs e)
        {
            if (!lbBlink.Visible)
            {
                lbBlink.Visible = true;
                pnDot2.Visible = true;
                pnDot1.Visible = true;
            }
            else
            {
                lbBlink.Visible = false;
                pnDot2.Visible = false;
                pnDot1.Visible = false;
            }
        }

        private void mouseEnter_Scrolling(object sender, EventArgs e)
        {
            // The box keeps its current location, so mouseLeave_Scrolling resumes the scroll from
            // exactly where the hover paused it.
            tmrScrolling.Stop();
            tmrBlink.Start();
            lbHelp.Visible = false;
        }

        private void load_Scrolling(object sender, EventArgs e)
        {
            tmrScrolling.Start();
            // The Async flag lets Load return without waiting for the sound to finish.
            Sound.Play(EmbeddedData.GetString(1), PlaySoundFlags.Async);
        }

        private void mouseLeave_Scrolling(object sender, EventArgs e)
        {
            tmrScrolling.Start();
            tmrBlink.Stop();
            // Every blink part is hidden here, since the blink timer may stop during its visible
            // phase.
            lbBlink.Visible = false;
            pnDot2.Visible = false;
            pnDot1.Visible = false;
            lbHelp.Visible = true;
        }

        /// <summary>
        /// Both this method and the static SoundClose pass the same EmbeddedData entry. The static
        /// one can be called without an instance of the control.
        /// </summary>
        public void SoundStop()
        {
            Sound.Play(EmbeddedData.GetString(20), PlaySoundFlags.Async);
        }

        public static void SoundClose()
        {
            Sound.Play(EmbeddedData.GetString(20), PlaySoundFlags.Async);
        }

        private void resize_Scrolling(object sender, EventArgs e)
        {
            txtCredits.Location = new Point((this.Width - txtCredits.Width) / 2, txtCredits.Location.Y);
            // The box is recentred horizontally, e.g. (548 - 223) / 2 = 162. The credits restart
            // just below this control's bottom edge.
            scrollStart = new Point(txtCredits.Location.X, this.Height);
        }

        private void autoSizeChanged_Scrolling(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// components owns both timers, since they were constructed with it, so disposing it
        /// releases them together with this control.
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

        /// <summary>
        /// The Controls.Add order sets z-order, with earlier additions in front. The blink parts
        /// and the docked top and bottom panels therefore draw over txtCredits as it scrolls
        /// beneath them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Scrolling));
            this.txtCredits = new System.Windows.Forms.TextBox();
            this.pnTop = new System.Windows.Forms.Panel();
            this.tmrScrolling = new System.Windows.Forms.Timer(this.components);
            this.tmrBlink = new System.Windows.Forms.Timer(this.components);
            this.pnBottom = new System.Windows.Forms.Panel();
            this.lbHelp = new System.Windows.Forms.Label();
            this.pnDot1 = new System.Windows.Forms.Panel();
            this.pnDot2 = new System.Windows.Forms.Panel();
            this.lbBlink = new System.Windows.Forms.Label();
            this.pnBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCredits
            // 
            this.txtCredits.BackColor = System.Drawing.Color.Black;
            this.txtCredits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCredits.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtCredits.Enabled = false;
            this.txtCredits.ForeColor = System.Drawing.Color.Gainsboro;
            this.txtCredits.Location = new System.Drawing.Point(175, 151);
            this.txtCredits.Multiline = true;
            this.txtCredits.Name = EmbeddedData.GetString(73);
            this.txtCredits.ReadOnly = true;
            this.txtCredits.Size = new System.Drawing.Size(223, 189);
            this.txtCredits.TabIndex = 17;
            this.txtCredits.Text = resources.GetString(EmbeddedData.GetString(88));
            // 
            // pnTop
            // 
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTop.Location = new System.Drawing.Point(0, 0);
            this.pnTop.Name = EmbeddedData.GetString(113);
            this.pnTop.Size = new System.Drawing.Size(548, 10);
            this.pnTop.TabIndex = 20;
            // 
            // tmrScrolling
            // 
            this.tmrScrolling.Interval = 20;
            this.tmrScrolling.Tick += new System.EventHandler(this.tick_tmrScrolling);
            // 
            // tmrBlink
            // 
            this.tmrBlink.Interval = 500;
            this.tmrBlink.Tick += new System.EventHandler(this.tick_tmrBlink);
            // 
            // pnBottom
            // 
            this.pnBottom.Controls.Add(this.lbHelp);
            this.pnBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnBottom.Location = new System.Drawing.Point(0, 346);
            this.pnBottom.Name = EmbeddedData.GetString(126);
            this.pnBottom.Size = new System.Drawing.Size(548, 28);
            this.pnBottom.TabIndex = 21;
            // 
            // lbHelp
            // 
            this.lbHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lbHelp.AutoSize = true;
            this.lbHelp.BackColor = System.Drawing.Color.Black;
            this.lbHelp.ForeColor = System.Drawing.Color.RosyBrown;
            this.lbHelp.Location = new System.Drawing.Point(288, 7);
            this.lbHelp.Name = EmbeddedData.GetString(139);
            this.lbHelp.Size = new System.Drawing.Size(188, 13);
            this.lbHelp.TabIndex = 22;
            this.lbHelp.Text = EmbeddedData.GetString(158);
            // 
            // pnDot1
            // 
            this.pnDot1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pnDot1.BackColor = System.Drawing.Color.RosyBrown;
            this.pnDot1.Location = new System.Drawing.Point(482, 353);
            this.pnDot1.Name = EmbeddedData.GetString(231);
            this.pnDot1.Size = new System.Drawing.Size(6, 14);
            this.pnDot1.TabIndex = 25;
            this.pnDot1.Visible = false;
            // 
            // pnDot2
            // 
            this.pnDot2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pnDot2.BackColor = System.Drawing.Color.RosyBrown;
            this.pnDot2.Location = new System.Drawing.Point(491, 353);
            this.pnDot2.Name = EmbeddedData.GetString(244);
            this.pnDot2.Size = new System.Drawing.Size(6, 14);
            this.pnDot2.TabIndex = 24;
            this.pnDot2.Visible = false;
            // 
            // lbBlink
            // 
            this.lbBlink.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lbBlink.AutoSize = true;
            this.lbBlink.ForeColor = System.Drawing.Color.RosyBrown;
            this.lbBlink.Location = new System.Drawing.Point(501, 353);
            this.lbBlink.Name = EmbeddedData.GetString(257);
            this.lbBlink.Size = new System.Drawing.Size(43, 13);
            this.lbBlink.TabIndex = 23;
            this.lbBlink.Text = EmbeddedData.GetString(278);
            this.lbBlink.Visible = false;
            // 
            // Scrolling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pnDot1);
            this.Controls.Add(this.pnDot2);
            this.Controls.Add(this.lbBlink);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.pnTop);
            this.Controls.Add(this.txtCredits);
            this.Name = EmbeddedData.GetString(291);
            this.Size = new System.Drawing.Size(548, 374);
            this.AutoSizeChanged += new System.EventHandler(this.autoSizeChanged_Scrolling);
            this.Load += new System.EventHandler(this.load_Scrolling);
            this.MouseEnter += new System.EventHandler(this.mouseEnter_Scrolling);
            this.MouseLeave += new System.EventHandler(this.mouseLeave_Scrolling);
            this.Resize += new System.EventHandler(this.resize_Scrolling);
            this.pnBottom.ResumeLayout(false);
            this.pnBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
