// Stand-in for the DockPanelSuite theme package (DockPanelSuite.ThemeVS2005 / ThemeVS2015),
// which can't be had here: DockPanelSuite 3.1.1 itself ships no usable theme. This is a small
// plain theme written on the library's public API. It paints document and tool-window tabs and
// tool-window captions from the DockPanelSkin handed in, and leaves the app's ToolStrips alone.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Stubs
{
    /// <summary>Use as <c>dockPanel.Theme = new SkinTheme(skin);</c> before any content is shown.</summary>
    public class SkinTheme : ThemeBase
    {
        public SkinTheme() : this(null) { }

        public SkinTheme(DockPanelSkin skin)
        {
            Skin = skin ?? new DockPanelSkin();
            var f = new Factories(Skin);
            Extender.AutoHideStripFactory = f;
            Extender.AutoHideWindowFactory = f;
            Extender.DockIndicatorFactory = f;
            Extender.DockOutlineFactory = f;
            Extender.DockPaneCaptionFactory = f;
            Extender.DockPaneSplitterControlFactory = f;
            Extender.DockPaneStripFactory = f;
            Extender.DockWindowFactory = f;
            Extender.PaneIndicatorFactory = f;
            Extender.PanelIndicatorFactory = f;
            Extender.WindowSplitterControlFactory = f;
        }

        const ControlStyles OwnPaint = ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                                       ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw;
        const TextFormatFlags TextFlags = TextFormatFlags.VerticalCenter | TextFormatFlags.Left |
                                          TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;

        internal static void Fill(Graphics g, Rectangle r, DockPanelGradient gradient, Color fallback)
        {
            if (r.Width <= 0 || r.Height <= 0) return;
            if (gradient == null) { using (var b = new SolidBrush(fallback)) g.FillRectangle(b, r); return; }
            using (var b = new LinearGradientBrush(r, gradient.StartColor, gradient.EndColor, gradient.LinearGradientMode))
                g.FillRectangle(b, r);
        }

        // The library learns the active window from a Win32 focus hook that it skips under Mono, so
        // DockPanel.ActiveDocument would stay stale after a tab click; suspending and resuming the
        // panel's layout makes it re-read the active document pane.
        internal static void RefreshActiveDocument(DockPanel panel)
        {
            panel.SuspendLayout(true);
            panel.ResumeLayout(true, true);
        }

        internal static void DrawCross(Graphics g, Rectangle r, Color color)
        {
            using (var pen = new Pen(color, 1.6f))
            {
                g.DrawLine(pen, r.Left + 3, r.Top + 3, r.Right - 4, r.Bottom - 4);
                g.DrawLine(pen, r.Left + 3, r.Bottom - 4, r.Right - 4, r.Top + 3);
            }
        }

        class Factories :
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory,
            DockPanelExtender.IWindowSplitterControlFactory
        {
            readonly DockPanelSkin skin;
            public Factories(DockPanelSkin skin) { this.skin = skin; }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new HiddenAutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
            public DockOutlineBase CreateDockOutline() { return new NoOutline(); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane, skin.DockPaneStripSkin); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane, skin.DockPaneStripSkin); }
            public DockWindow CreateDockWindow(DockPanel panel, DockState state) { return new SkinDockWindow(panel, state); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Indicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Indicator(style); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
        }

        class SkinDockWindow : DockWindow
        {
            public SkinDockWindow(DockPanel panel, DockState state) : base(panel, state) { }
        }

        /// <summary>Edge of a docked tool window: drag it to resize. The library's own drag handler
        /// hooks the form's native window, which does nothing under Mono, so the drag is done here.</summary>
        class WindowSplitter : SplitterBase
        {
            readonly ISplitterDragSource source;
            Point dragStart;
            bool dragging;

            public WindowSplitter(ISplitterHost host) { source = host as ISplitterDragSource; }

            protected override int SplitterSize { get { return 4; } }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                dragStart = e.Location;
                base.OnMouseDown(e);  // calls StartDrag for the left button
            }

            /// <summary>
            /// Unlike the library's splitter, which draws a split line that follows the mouse, this
            /// one draws nothing during the drag; the window is resized once, when the button is
            /// released.
            /// </summary>
            protected override void StartDrag() { dragging = source != null; }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (!dragging) return;
                dragging = false;
                bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
                int offset = vertical ? e.X - dragStart.X : e.Y - dragStart.Y;
                if (offset != 0) source.MoveSplitter(offset);
            }
        }

        /// <summary>
        /// DockPanelSuite's own outline shows where a dragged window will land while it is dragged;
        /// here OnShow and OnClose do nothing, so no outline appears.
        /// </summary>
        class NoOutline : DockOutlineBase
        {
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        // The library docks this strip over the whole DockPanel and counts on an empty Region to
        // see through it; Mono ignores that, so the strip is kept at 0x0 (no auto-hide tabs).
        class HiddenAutoHideStrip : AutoHideStripBase
        {
            public HiddenAutoHideStrip(DockPanel panel) : base(panel) { }
            protected override int MeasureHeight() { return 0; }
            protected override IDockContent HitTest(Point point) { return null; }
            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(x, y, 0, 0, specified);
            }
        }

        /// <summary>Tabs of a pane: along the top for documents, along the bottom for tool windows.</summary>
        class Strip : DockPaneStripBase
        {
            const int Pad = 6, CloseSize = 14;
            readonly DockPaneStripSkin skin;

            public Strip(DockPane pane, DockPaneStripSkin skin) : base(pane)
            {
                this.skin = skin ?? new DockPaneStripSkin();
                SetStyle(OwnPaint, true);
            }

            bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }
            DockPaneStripGradient Gradient { get { return IsDocument ? skin.DocumentGradient : skin.ToolWindowGradient; } }
            Font TabFont { get { return skin.TextFont ?? Font; } }

            bool HasCloseButton(IDockContent content)
            {
                return IsDocument && content == DockPane.ActiveContent && content.DockHandler.CloseButtonVisible;
            }

            protected override int MeasureHeight()
            {
                if (!IsDocument && Tabs.Count <= 1) return 0;
                return TabFont.Height + 8;
            }

            Rectangle[] LayoutTabs()
            {
                var rects = new Rectangle[Tabs.Count];
                int x = 2;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    var content = Tabs[i].Content;
                    int w = TextRenderer.MeasureText(content.DockHandler.TabText ?? "", TabFont).Width + 2 * Pad;
                    if (HasCloseButton(content)) w += CloseSize;
                    rects[i] = IsDocument ? new Rectangle(x, 2, w, Height - 2) : new Rectangle(x, 0, w, Height - 2);
                    Tabs[i].Rectangle = rects[i];
                    x += w + 1;
                }
                return rects;
            }

            Rectangle CloseBounds(Rectangle tab)
            {
                return new Rectangle(tab.Right - CloseSize - 3, tab.Top + (tab.Height - CloseSize) / 2, CloseSize, CloseSize);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                var g = Gradient;
                Fill(e.Graphics, ClientRectangle, g == null ? null : g.DockStripGradient, SystemColors.Control);
                var rects = LayoutTabs();
                for (int i = 0; i < rects.Length; i++)
                {
                    var content = Tabs[i].Content;
                    bool active = content == DockPane.ActiveContent;
                    TabGradient tg = g == null ? null : active ? g.ActiveTabGradient : g.InactiveTabGradient;
                    Fill(e.Graphics, rects[i], tg, active ? SystemColors.Window : SystemColors.Control);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, rects[i].X, rects[i].Y, rects[i].Width - 1, rects[i].Height - 1);
                    Color text = tg != null ? tg.TextColor : SystemColors.ControlText;
                    var textRect = new Rectangle(rects[i].X + Pad, rects[i].Y, rects[i].Width - 2 * Pad, rects[i].Height);
                    if (HasCloseButton(content))
                    {
                        textRect.Width -= CloseSize;
                        DrawCross(e.Graphics, CloseBounds(rects[i]), text);
                    }
                    TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, TabFont, textRect, text, TextFlags);
                }
            }

            protected override int HitTest(Point point) { return Array.FindIndex(LayoutTabs(), r => r.Contains(point)); }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                var before = DockPane.ActiveContent;
                base.OnMouseDown(e);
                if (DockPane.ActiveContent != before) RefreshActiveDocument(DockPane.DockPanel);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (e.Button != MouseButtons.Left) return;
                int index = HitTest(e.Location);
                if (index >= 0 && HasCloseButton(Tabs[index].Content) && CloseBounds(LayoutTabs()[index]).Contains(e.Location))
                    TryCloseTab(index);
            }

            /// <summary>
            /// DockPanelSuite's document strip scrolls a tab into view and offers a list of open
            /// windows when the tabs overflow; this one only repaints, so tabs past the right edge
            /// stay out of sight.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { Invalidate(); }
            IDockContent lastActive;

            protected override void OnRefreshChanges()
            {
                base.OnRefreshChanges();
                Invalidate();
                // A document shown or activated from code changes the tab without a click, so
                // ActiveDocument is refreshed then too, once the pane has settled.
                if (IsDocument && DockPane.ActiveContent != lastActive && IsHandleCreated)
                {
                    lastActive = DockPane.ActiveContent;
                    BeginInvoke((MethodInvoker)delegate { if (!IsDisposed && DockPane.DockPanel != null) RefreshActiveDocument(DockPane.DockPanel); });
                }
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int index = Tabs.IndexOf(tab);
                return index < 0 ? Rectangle.Empty : LayoutTabs()[index];
            }

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                var rects = LayoutTabs();
                if (index >= 0 && index < rects.Length) path.AddRectangle(RectangleToScreen(rects[index]));
                path.AddRectangle(DockPane.RectangleToScreen(DockPane.DisplayingRectangle));
                return path;
            }
        }

        /// <summary>Tool-window caption: the pane's caption text, and a close "x" if the content allows it.</summary>
        class Caption : DockPaneCaptionBase
        {
            const int CloseSize = 14;
            readonly DockPaneStripSkin skin;

            public Caption(DockPane pane, DockPaneStripSkin skin) : base(pane)
            {
                this.skin = skin ?? new DockPaneStripSkin();
                SetStyle(OwnPaint, true);
            }

            Font CaptionFont { get { return skin.TextFont ?? Font; } }

            /// <summary>
            /// Besides close, the library's tool-window captions have an auto-hide pin and an
            /// options button; this caption has only the close "x".
            /// </summary>
            bool HasCloseButton
            {
                get { return DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButtonVisible; }
            }

            Rectangle CloseBounds { get { return new Rectangle(Width - CloseSize - 4, (Height - CloseSize) / 2, CloseSize, CloseSize); } }

            protected override int MeasureHeight() { return CaptionFont.Height + 6; }

            protected override void OnPaint(PaintEventArgs e)
            {
                var g = skin.ToolWindowGradient;
                TabGradient tg = g == null ? null : DockPane.IsActivated ? g.ActiveCaptionGradient : g.InactiveCaptionGradient;
                Fill(e.Graphics, ClientRectangle, tg, DockPane.IsActivated ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
                Color text = tg != null ? tg.TextColor : SystemColors.ActiveCaptionText;
                var textRect = new Rectangle(4, 0, Width - 8 - (HasCloseButton ? CloseSize + 4 : 0), Height);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, CaptionFont, textRect, text, TextFlags);
                if (HasCloseButton) DrawCross(e.Graphics, CloseBounds, text);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (e.Button == MouseButtons.Left && HasCloseButton && CloseBounds.Contains(e.Location))
                    DockPane.CloseActiveContent();
            }

            protected override void OnRefreshChanges() { base.OnRefreshChanges(); Invalidate(); }
        }

        /// <summary>Drop target shown while a window is dragged: one square on a DockPanel edge, or a
        /// cross of left/top/fill/bottom/right squares over a pane. Hit-tested in screen coordinates.</summary>
        class Indicator : Control, DockPanel.IPanelIndicator, DockPanel.IPaneIndicator, DockPanel.IHitTest
        {
            const int Cell = 28;
            readonly Point[] cells;
            readonly DockStyle[] styles;

            public Indicator(DockStyle dock) : this(new[] { Point.Empty }, new[] { dock }) { }

            public Indicator() : this(
                new[] { new Point(0, 1), new Point(1, 0), new Point(1, 1), new Point(1, 2), new Point(2, 1) },
                new[] { DockStyle.Left, DockStyle.Top, DockStyle.Fill, DockStyle.Bottom, DockStyle.Right }) { }

            Indicator(Point[] cells, DockStyle[] styles)
            {
                this.cells = cells;
                this.styles = styles;
                Size = cells.Length == 1 ? new Size(Cell, Cell) : new Size(3 * Cell, 3 * Cell);
                BackColor = SystemColors.Highlight;
            }

            /// <summary>
            /// Status is only stored here, while the library's indicators change their picture to
            /// mark the square under the mouse; these squares are always filled with the highlight
            /// colour.
            /// </summary>
            public DockStyle Status { get; set; }

            Rectangle CellBounds(int i) { return new Rectangle(cells[i].X * Cell, cells[i].Y * Cell, Cell, Cell); }

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    var path = new GraphicsPath();
                    for (int i = 0; i < cells.Length; i++) path.AddRectangle(CellBounds(i));
                    return path;
                }
            }

            public DockStyle HitTest(Point screenPoint)
            {
                var p = PointToClient(screenPoint);
                for (int i = 0; i < cells.Length; i++)
                    if (Visible && CellBounds(i).Contains(p)) return styles[i];
                return DockStyle.None;
            }
        }
    }
}
