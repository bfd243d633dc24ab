// Stand-in for the DevExpress WinForms suite, built on plain System.Windows.Forms. It holds only
// the members that the program calls. This file: the editors (DevExpress.XtraEditors and its
// Controls, Mask and Repository namespaces). Each editor is a Control that hosts one ordinary
// WinForms control (TextBox, CheckBox, RadioButtons, ProgressBar, LinkLabel, PictureBox).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, RegEx, Simple }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Glyph }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Caption = string.Empty;
            Width = -1;
            Enabled = true;
            Visible = true;
        }

        // As the designer writes it: kind, caption, width, enabled, visible, isLeft, image location,
        // image, shortcut, appearance, tool tip, tag, super tip, image transparency. Only what
        // ButtonEdit shows is kept.
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, object superTip, bool enableImageTransparency) : this(kind)
        {
            // The kind, shortcut, appearance and tool tip are dropped. A button without an image
            // shows its caption or "...", whatever its kind, and no tool tip appears; in
            // DevExpress, Kind picks the glyph and the tool tip is shown.
            Caption = caption ?? string.Empty;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
        }

        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem() { Description = string.Empty; }
        public RadioGroupItem(object value, string description) { Value = value; Description = description ?? string.Empty; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem> { }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The editor's Properties object. Any change is passed on to the owning editor.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        private BorderStyles borderStyle;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { OnChanged(); };
        }

        internal BaseEdit OwnerEdit { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; OnChanged(); } }

        protected internal void OnChanged() { if (OwnerEdit != null) OwnerEdit.OnPropertiesChanged(); }
        public void BeginInit() { }
        public void EndInit() { OnChanged(); }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit()
        {
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            Mask = new MaskProperties();
        }

        /// <summary>
        /// DisplayFormat and EditFormat are stored but never applied, so the value is shown as
        /// plain text; DevExpress formats the shown value with them.
        /// </summary>
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public MaskProperties Mask { get; private set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += delegate { OnChanged(); };
        }

        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnChanged(); } }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
        private string caption = string.Empty;
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnChanged(); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = string.Empty;
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnChanged(); } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.Changed += delegate { OnChanged(); };
        }

        public RadioGroupItemCollection Items { get; private set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum, maximum = 100;
        public int Minimum { get { return minimum; } set { minimum = value; OnChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnChanged(); } }
        /// <summary>
        /// ShowTitle is stored but not read, so no text is drawn on the bar; in DevExpress, turning
        /// it on shows the position as text.
        /// </summary>
        public bool ShowTitle { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;
        public PictureSizeMode SizeMode { get { return sizeMode; } set { sizeMode = value; OnChanged(); } }
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    /// <summary>A Form whose Appearance (Font, ForeColor, BackColor with Options.Use*) is applied to the form.</summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public class XtraUserControl : UserControl { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>
    /// A Button that draws its own image and caption (image left of the caption, the two centred):
    /// Mono leaves out a caption that is a little taller than the button, which happens with
    /// Vietnamese text in small buttons.
    /// </summary>
    public class SimpleButton : Button
    {
        private Image image;
        private bool painting;

        public object StyleController { get; set; }
        public new Image Image { get { return image; } set { image = value; Invalidate(); } }

        public override string Text
        {
            get { return painting ? string.Empty : base.Text; }
            set { base.Text = value; }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            painting = true;
            try { base.OnPaint(pevent); }
            finally { painting = false; }
            Graphics g = pevent.Graphics;
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
            {
                sf.LineAlignment = StringAlignment.Center;
                sf.HotkeyPrefix = ShowKeyboardCues ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                int iw = image != null ? image.Width + 4 : 0;
                int tw = (int)Math.Ceiling(g.MeasureString(Text, Font, PointF.Empty, sf).Width);
                int x = Math.Max(4, (Width - iw - tw) / 2);
                if (image != null)
                {
                    Rectangle ir = new Rectangle(x, (Height - image.Height) / 2, image.Width, image.Height);
                    if (Enabled) g.DrawImage(image, ir);
                    else ControlPaint.DrawImageDisabled(g, image, ir.X, ir.Y, BackColor);
                }
                using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                    g.DrawString(Text, Font, b, new RectangleF(x + iw, 0, Math.Max(0, Width - x - iw - 3), Height), sf);
            }
        }
    }

    /// <summary>Base of the editors: a Control that hosts one WinForms control filling it.</summary>
    public abstract class BaseEdit : Control
    {
        private readonly RepositoryItem properties;
        private Control inner;

        protected BaseEdit(RepositoryItem properties)
        {
            this.properties = properties;
            properties.OwnerEdit = this;
            SetStyle(ControlStyles.Selectable, false);
        }

        internal RepositoryItem PropertiesCore { get { return properties; } }
        public object StyleController { get; set; }
        public abstract object EditValue { get; set; }

        protected void Host(Control inner)
        {
            this.inner = inner;
            inner.Click += delegate { OnClick(EventArgs.Empty); };
            Controls.Add(inner);
        }

        // The hosted control fills what the buttons docked at the sides leave. Its bounds are set
        // explicitly rather than by Dock: Mono puts a docked TextBox back to its explicit height
        // when its handle is created.
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (inner == null) return;
            Rectangle r = ClientRectangle;
            foreach (Control c in Controls)
            {
                if (c == inner) continue;
                if (c.Dock == DockStyle.Left) { r.X += c.Width; r.Width -= c.Width; }
                else if (c.Dock == DockStyle.Right) r.Width -= c.Width;
            }
            inner.Bounds = new Rectangle(r.X, r.Y, Math.Max(0, r.Width), r.Height);
        }

        internal virtual void OnPropertiesChanged()
        {
            properties.Appearance.ApplyTo(this);
        }
    }

    public class TextEdit : BaseEdit
    {
        internal readonly TextBox Box = new TextBox();

        public TextEdit() : this(new RepositoryItemTextEdit(), false) { }

        protected TextEdit(RepositoryItemTextEdit properties, bool multiline) : base(properties)
        {
            Box.Multiline = multiline;
            Box.AutoSize = false;
            Box.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
            Box.KeyPress += FilterKey;
            Host(Box);
            Size = new Size(100, 20);
        }

        public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)PropertiesCore; } }

        public override string Text
        {
            get { return Box.Text; }
            set { Box.Text = value ?? string.Empty; }
        }

        // The text, or with a numeric mask the number it reads as (decimal), null when empty.
        public override object EditValue
        {
            get
            {
                if (Properties.Mask.MaskType != MaskType.Numeric) return Text;
                if (Text.Trim().Length == 0) return null;
                decimal d;
                if (decimal.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ||
                    decimal.TryParse(Text, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return d;
                return Text;
            }
            set { Text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        // A numeric mask lets through only digits, sign and separators.
        private void FilterKey(object sender, KeyPressEventArgs e)
        {
            // Only the numeric mask is enforced here, and only on typed keys (pasted text gets
            // through); EditMask is never read. DevExpress enforces the mask it names, for RegEx,
            // Simple and DateTime masks too.
            if (Properties.Mask.MaskType == MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                && "-.,".IndexOf(e.KeyChar) < 0) e.Handled = true;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit(), true)
        {
            Box.AcceptsReturn = true;
            Box.WordWrap = true;
            Box.ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)PropertiesCore; } }
    }

    /// <summary>A text box with buttons beside it (a "..." button when none is given); a click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> buttons = new List<Button>();
        private readonly EditorButton defaultButton = new EditorButton();

        public ButtonEdit() : base(new RepositoryItemButtonEdit(), false)
        {
            Size = new Size(100, 22);
            OnPropertiesChanged();
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)PropertiesCore; } }
        public event ButtonPressedEventHandler ButtonClick;

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            if (ButtonClick != null) ButtonClick(this, e);
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Box.ReadOnly = Properties.TextEditStyle != TextEditStyles.Standard;
            if (Box.ReadOnly) Box.BackColor = SystemColors.Window;
            foreach (Button b in buttons) { Controls.Remove(b); b.Dispose(); }
            buttons.Clear();
            // Buttons starts empty in this stub, and the "..." button is drawn only while it is
            // empty; DevExpress puts one Ellipsis button into the collection itself, so
            // Buttons.Count is 1 on a new ButtonEdit there.
            IList<EditorButton> list = Properties.Buttons.Count > 0 ? (IList<EditorButton>)Properties.Buttons : new[] { defaultButton };
            foreach (EditorButton eb in list)
            {
                if (!eb.Visible) continue;
                EditorButton pressed = eb;
                Button b = new Button();
                b.TabStop = false;
                b.Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right;
                b.Width = eb.Width > 0 ? eb.Width : 22;
                b.Enabled = eb.Enabled;
                if (eb.Image != null) b.Image = eb.Image;
                else b.Text = eb.Caption.Length > 0 ? eb.Caption : "...";
                b.Click += delegate { OnButtonClick(new ButtonPressedEventArgs(pressed)); };
                Controls.Add(b);
                buttons.Add(b);
            }
        }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox box = new CheckBox();

        public CheckEdit() : base(new RepositoryItemCheckEdit())
        {
            Host(box);
            Size = new Size(75, 19);
        }

        public RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)PropertiesCore; } }
        public bool Checked { get { return box.Checked; } set { box.Checked = value; } }

        public override string Text
        {
            get { return PropertiesCore == null ? string.Empty : Properties.Caption; }
            set { if (PropertiesCore != null) Properties.Caption = value; }
        }

        public override object EditValue
        {
            get { return box.Checked; }
            set { box.Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value, CultureInfo.InvariantCulture); }
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            box.Text = Properties.Caption;
        }
    }

    /// <summary>
    /// Radio buttons for Properties.Items, in as many rows as the height holds and columns of equal
    /// width. EditValue is the selected item's Value; setting it selects the item whose Value
    /// equals it (object.Equals), and is kept when set before the items exist.
    /// </summary>
    public class RadioGroup : BaseEdit
    {
        private readonly List<RadioButton> radios = new List<RadioButton>();
        private object editValue;
        private bool syncing;

        public RadioGroup() : base(new RepositoryItemRadioGroup())
        {
            Size = new Size(100, 96);
        }

        public RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)PropertiesCore; } }

        public override object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                int index = -1;
                for (int i = 0; i < Properties.Items.Count; i++)
                    if (object.Equals(Properties.Items[i].Value, value)) { index = i; break; }
                Select(index);
            }
        }

        private void Select(int index)
        {
            syncing = true;
            for (int i = 0; i < radios.Count; i++) radios[i].Checked = i == index;
            syncing = false;
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (radios.Count == Properties.Items.Count)
            {
                for (int i = 0; i < radios.Count; i++) radios[i].Text = Properties.Items[i].Description;
                return;
            }
            foreach (RadioButton r in radios) { Controls.Remove(r); r.Dispose(); }
            radios.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                RadioButton r = new RadioButton();
                r.Text = Properties.Items[i].Description;
                r.CheckedChanged += delegate
                {
                    if (syncing || !radios[index].Checked) return;
                    editValue = Properties.Items[index].Value;
                    Select(index);
                };
                Controls.Add(r);
                radios.Add(r);
            }
            EditValue = editValue;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int n = radios.Count;
            if (n == 0) return;
            int rowHeight = Math.Max(Font.Height + 4, 17);
            int rows = Math.Max(1, Math.Min(n, (ClientSize.Height - 4) / rowHeight));
            int cols = (n + rows - 1) / rows;
            int w = Math.Max(0, (ClientSize.Width - 4) / cols), h = Math.Max(0, (ClientSize.Height - 4) / rows);
            for (int i = 0; i < n; i++) radios[i].SetBounds(2 + (i % cols) * w, 2 + (i / cols) * h, w, h);
        }
    }

    /// <summary>A ProgressBar; EditValue is the position, kept within Properties.Minimum..Maximum.</summary>
    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar bar = new ProgressBar();
        private int position;

        public ProgressBarControl() : base(new RepositoryItemProgressBar())
        {
            Host(bar);
            Size = new Size(100, 18);
            OnPropertiesChanged();
        }

        public RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)PropertiesCore; } }

        public override object EditValue
        {
            get { return position; }
            set
            {
                position = value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
                Sync();
            }
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Sync();
        }

        // The bar runs from 0 to Maximum - Minimum, so negative ranges work too.
        private void Sync()
        {
            int min = Properties.Minimum, max = Math.Max(Properties.Minimum, Properties.Maximum);
            position = Math.Max(min, Math.Min(max, position));
            bar.Minimum = 0;
            bar.Maximum = max - min;
            bar.Value = position - min;
        }
    }

    /// <summary>A LinkLabel showing Properties.Caption, or else EditValue with any HTML tags removed.</summary>
    public class HyperLinkEdit : BaseEdit
    {
        private readonly LinkLabel link = new LinkLabel();
        private object editValue;

        public HyperLinkEdit() : base(new RepositoryItemHyperLinkEdit())
        {
            link.AutoSize = false;
            link.TextAlign = ContentAlignment.MiddleLeft;
            Host(link);
            Size = new Size(100, 18);
        }

        public RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)PropertiesCore; } }

        public override object EditValue
        {
            get { return editValue; }
            set { editValue = value; UpdateLink(); }
        }

        public override string Text
        {
            get { return Convert.ToString(editValue, CultureInfo.CurrentCulture) ?? string.Empty; }
            set { EditValue = value; }
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            UpdateLink();
        }

        private void UpdateLink()
        {
            string caption = PropertiesCore == null ? string.Empty : Properties.Caption;
            // No LinkClicked handler is attached, so clicking opens nothing here; DevExpress
            // HyperLinkEdit starts the link target when it is clicked.
            link.Text = caption.Length > 0 ? caption : Regex.Replace(Text, "<[^>]*>", string.Empty);
        }
    }

    /// <summary>A PictureBox; EditValue is the Image (a byte array is read as an image too).</summary>
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox picture = new PictureBox();

        public PictureEdit() : base(new RepositoryItemPictureEdit())
        {
            Host(picture);
            Size = new Size(100, 96);
            OnPropertiesChanged();
        }

        public RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)PropertiesCore; } }

        public override object EditValue
        {
            get { return picture.Image; }
            set
            {
                byte[] bytes = value as byte[];
                picture.Image = bytes != null ? Image.FromStream(new MemoryStream(bytes)) : value as Image;
            }
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch: picture.SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Clip: picture.SizeMode = PictureBoxSizeMode.Normal; break;
                // Squeeze falls to Zoom here, so small images are enlarged. In DevExpress, Squeeze
                // shows an image that fits at its own size and only shrinks larger ones.
                default: picture.SizeMode = PictureBoxSizeMode.Zoom; break;
            }
        }
    }
}
