// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) under Mono, whose own assembly
// is a non-working shell; drawing, zoom and pan are handed to ZedGraph. The Chart hosts a
// ZedGraphControl docked Fill and, before every paint, copies its areas, series, legends and
// titles onto the ZedGraph pane; SaveImage draws a fresh GraphPane into a bitmap the same way.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using ZG = ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] BrightColors =
        {
            Color.Green, Color.Blue, Color.Purple, Color.Lime, Color.Fuchsia, Color.Teal, Color.Yellow, Color.Gray,
            Color.Aqua, Color.Navy, Color.Maroon, Color.Red, Color.Olive, Color.Silver, Color.Tomato, Color.Moccasin,
        };

        static readonly Color[] BrightPastelColors =
        {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10),
            Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105),
            Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221), Color.FromArgb(202, 107, 75),
            Color.FromArgb(0, 92, 219), Color.FromArgb(243, 210, 136), Color.FromArgb(80, 99, 129),
            Color.FromArgb(241, 185, 168), Color.FromArgb(224, 131, 10), Color.FromArgb(120, 147, 190),
        };

        /// <summary>Gives axis settings while the chart has no area.</summary>
        static readonly ChartArea DefaultArea = new ChartArea();

        readonly Host zed;
        volatile bool dirty = true;
        ChartColorPalette palette = ChartColorPalette.BrightPastel;

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            Legends = new LegendCollection(this);
            Titles = new TitleCollection(this);
            BackColor = Color.White;
            zed = new Host(this) { Dock = DockStyle.Fill, IsShowContextMenu = false, IsAntiAlias = true };
            zed.Click += (sender, e) => OnClick(e);
            ApplyInteraction();
            Controls.Add(zed);
        }

        public ChartAreaCollection ChartAreas { get; }
        public SeriesCollection Series { get; }
        public LegendCollection Legends { get; }
        public TitleCollection Titles { get; }

        public ChartColorPalette Palette
        {
            get => palette;
            set { palette = value; MarkDirty(); }
        }

        /// <summary>Series colours when Palette is None.</summary>
        public Color[] PaletteCustomColors { get; set; } = new Color[0];

        public void BeginInit() { }

        public void EndInit() { MarkDirty(); }

        /// <summary>Renders the chart at its Size, shown or not.</summary>
        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (var stream = File.Create(imageFileName)) SaveImage(stream, format);
        }

        /// <summary>Renders the chart at its Size, shown or not, keeping a user zoom of the shown chart.</summary>
        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            int width = Math.Max(1, Width), height = Math.Max(1, Height);
            using (var bitmap = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    var pane = new ZG.GraphPane(new RectangleF(0, 0, width, height), "", "", "");
                    Sync(pane);
                    var shown = zed.GraphPane;
                    if (!shown.ZoomStack.IsEmpty)
                    {
                        CopyView(shown.XAxis.Scale, pane.XAxis.Scale);
                        CopyView(shown.YAxis.Scale, pane.YAxis.Scale);
                    }
                    pane.AxisChange(g);
                    pane.Draw(g);
                }
                bitmap.Save(imageStream, ImageFormat.Png);
            }
        }

        /// <summary>Forwards Invalidate() to the hosted ZedGraph control, which does the drawing.</summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            zed.Invalidate();
        }

        internal void MarkDirty() { dirty = true; }

        /// <summary>Copies the settings, recomputes the axis ranges and redraws.</summary>
        internal void RecalculateAxes()
        {
            Sync(zed.GraphPane);
            dirty = false;
            zed.GraphPane.AxisChange();
            zed.Invalidate();
        }

        /// <summary>Pops that many ZedGraph zoom/pan states; 0 (or more than there are) restores the full scale.</summary>
        internal void ZoomReset(int numberOfViews)
        {
            var pane = zed.GraphPane;
            if (numberOfViews > 0 && numberOfViews < pane.ZoomStack.Count)
            {
                for (int i = 0; i < numberOfViews; i++) pane.ZoomStack.Pop(pane);
            }
            else
            {
                pane.ZoomStack.Clear();
                foreach (var scale in new[] { pane.XAxis.Scale, pane.YAxis.Scale })
                    scale.MinAuto = scale.MaxAuto = scale.MajorStepAuto = scale.MinorStepAuto = true;
            }
            RecalculateAxes();
        }

        /// <summary>ZedGraph mouse zoom (left drag) and pan (middle drag, or Ctrl + left drag) follow
        /// CursorX/CursorY.IsUserSelectionEnabled and AxisX/AxisY.ScaleView.Zoomable of the first area.</summary>
        void ApplyInteraction()
        {
            var area = ChartAreas.Count > 0 ? ChartAreas[0] : DefaultArea;
            bool x = area.CursorX.IsUserSelectionEnabled && area.AxisX.ScaleView.Zoomable;
            bool y = area.CursorY.IsUserSelectionEnabled && area.AxisY.ScaleView.Zoomable;
            zed.IsEnableHZoom = zed.IsEnableHPan = x;
            zed.IsEnableVZoom = zed.IsEnableVPan = y;
            zed.IsEnableWheelZoom = x || y;
        }

        /// <summary>Copies this chart's settings and series onto a ZedGraph pane.</summary>
        void Sync(ZG.GraphPane pane)
        {
            pane.IsFontsScaled = false;
            pane.IsPenWidthScaled = false;
            pane.Border.IsVisible = false;
            pane.Fill = new ZG.Fill(BackColor);
            pane.Chart.Fill = new ZG.Fill(BackColor);

            pane.Title.IsVisible = Titles.Count > 0;
            if (Titles.Count > 0)
            {
                var texts = new string[Titles.Count];
                for (int i = 0; i < texts.Length; i++) texts[i] = Titles[i].Text;
                pane.Title.Text = string.Join("\n", texts);
                SetFont(pane.Title.FontSpec, Titles[0].Font, Titles[0].ForeColor);
            }

            var area = ChartAreas.Count > 0 ? ChartAreas[0] : DefaultArea;
            SyncAxis(pane.XAxis, area.AxisX);
            SyncAxis(pane.YAxis, area.AxisY);

            Legend shownLegend = null;
            foreach (var legend in Legends) if (legend.Enabled) { shownLegend = legend; break; }
            pane.Legend.IsVisible = shownLegend != null;
            if (shownLegend != null)
            {
                pane.Legend.Position = LegendPosition(shownLegend);
                pane.Legend.Border.IsVisible = false;
                pane.Legend.Fill = new ZG.Fill(BackColor);
                pane.Legend.FontSpec.Size = 8;
                Pad(pane.Legend.FontSpec);
            }

            pane.CurveList.Clear();
            for (int i = 0; i < Series.Count; i++)
            {
                var series = Series[i];
                string label = string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;
                var curve = pane.AddCurve(label, new PointListAdapter(series.Points), SeriesColor(series, i), ZG.SymbolType.None);
                curve.Line.Width = series.BorderWidth;
                curve.Line.IsOptimizedDraw = series.ChartType == SeriesChartType.FastLine;
                var seriesLegend = Legends.Find(series.Legend) ?? (Legends.Count > 0 ? Legends[0] : null);
                curve.Label.IsVisible = seriesLegend != null && seriesLegend.Enabled;
            }
        }

        static void SyncAxis(ZG.Axis target, Axis axis)
        {
            target.Title.Text = axis.Title ?? "";
            target.Title.IsVisible = !string.IsNullOrEmpty(axis.Title);
            SetFont(target.Title.FontSpec, axis.TitleFont, Color.Black);
            target.Scale.FontSpec.Size = 8;
            Pad(target.Scale.FontSpec);
            SyncGrid(target.MajorGrid, axis.MajorGrid);
            SyncGrid(target.MinorGrid, axis.MinorGrid);
            target.MajorTic.IsOpposite = target.MajorTic.IsInside = false;
            target.MinorTic.IsOpposite = target.MinorTic.IsInside = false;
            target.MinorTic.IsOutside = axis.MinorTickMark.Enabled;
            target.MinorTic.Color = axis.MinorTickMark.LineColor;
        }

        static void SyncGrid(ZG.MinorGrid target, Grid grid)
        {
            target.IsVisible = grid.Enabled;
            target.Color = grid.LineColor;
            target.DashOn = 5;
            target.DashOff = grid.LineDashStyle == ChartDashStyle.Dash ? 3 : 0;
        }

        static void SetFont(ZG.FontSpec target, Font font, Color color)
        {
            target.Family = font.FontFamily.Name;
            target.Size = font.SizeInPoints;
            target.IsBold = font.Bold;
            target.IsItalic = font.Italic;
            target.FontColor = color;
            target.Border.IsVisible = false;
            target.Fill.IsVisible = false;
            Pad(target);
        }

        /// <summary>libgdiplus measures text slightly narrower than it draws it, so ZedGraph's
        /// layout box cuts the last glyph (mostly when drawing into a bitmap). A transparent drop
        /// shadow offset sideways widens ZedGraph's measured box without changing what is drawn.</summary>
        static void Pad(ZG.FontSpec font)
        {
            font.IsDropShadow = true;
            font.DropShadowColor = Color.Transparent;
            font.DropShadowAngle = 0;
            font.DropShadowOffset = 0.3f;
        }

        static ZG.LegendPos LegendPosition(Legend legend)
        {
            bool inside = legend.IsDockedInsideChartArea && !string.IsNullOrEmpty(legend.DockedToChartArea) && legend.DockedToChartArea != "NotSet";
            switch (legend.Docking)
            {
                case Docking.Top: return inside ? ZG.LegendPos.InsideTopLeft : ZG.LegendPos.Top;
                case Docking.Bottom: return inside ? ZG.LegendPos.InsideBotLeft : ZG.LegendPos.Bottom;
                case Docking.Left: return inside ? ZG.LegendPos.InsideTopLeft : ZG.LegendPos.Left;
                default: return inside ? ZG.LegendPos.InsideTopRight : ZG.LegendPos.Right;
            }
        }

        /// <summary>The series' own colour, else the palette's colour for its index (PaletteCustomColors
        /// with Palette None; the default BrightPastel when None has no custom colours).</summary>
        Color SeriesColor(Series series, int index)
        {
            if (!series.Color.IsEmpty) return series.Color;
            var colors = palette == ChartColorPalette.Bright ? BrightColors
                : palette == ChartColorPalette.None && PaletteCustomColors != null && PaletteCustomColors.Length > 0 ? PaletteCustomColors
                : BrightPastelColors;
            return colors[index % colors.Length];
        }

        static void CopyView(ZG.Scale from, ZG.Scale to)
        {
            to.Min = from.Min;
            to.Max = from.Max;
            to.MinAuto = to.MaxAuto = false;
        }

        /// <summary>The ZedGraph control that draws the chart; it syncs the chart's settings before
        /// each paint and reads the zoom/pan switches before each mouse action.</summary>
        sealed class Host : ZG.ZedGraphControl
        {
            readonly Chart owner;
            Point dragStart;
            Point? selectionEnd;

            public Host(Chart owner) { this.owner = owner; }

            protected override void OnPaint(PaintEventArgs e)
            {
                owner.Sync(GraphPane);
                if (owner.dirty)
                {
                    owner.dirty = false;
                    GraphPane.AxisChange(e.Graphics);
                }
                base.OnPaint(e);
                if (selectionEnd.HasValue) DrawSelection(e.Graphics, selectionEnd.Value);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                owner.ApplyInteraction();
                dragStart = e.Location;
                base.OnMouseDown(e);
            }

            /// <summary>ZedGraph draws its zoom rectangle through gdi32, which Mono lacks; when that
            /// call fails, the rectangle is drawn on the next paint instead. The zoom itself is
            /// done by ZedGraph on mouse up.</summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                try
                {
                    base.OnMouseMove(e);
                }
                catch (TypeLoadException)
                {
                    selectionEnd = e.Location;
                    Invalidate();
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                selectionEnd = null;
                base.OnMouseUp(e);
                Invalidate();
            }

            void DrawSelection(Graphics g, Point end)
            {
                var area = GraphPane.Chart.Rect;
                float left = Math.Max(area.Left, Math.Min(dragStart.X, end.X));
                float right = Math.Min(area.Right, Math.Max(dragStart.X, end.X));
                float top = Math.Max(area.Top, Math.Min(dragStart.Y, end.Y));
                float bottom = Math.Min(area.Bottom, Math.Max(dragStart.Y, end.Y));
                if (!IsEnableHZoom) { left = area.Left; right = area.Right; }
                if (!IsEnableVZoom) { top = area.Top; bottom = area.Bottom; }
                using (var pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
                    g.DrawRectangle(pen, left, top, right - left, bottom - top);
            }

            protected override void OnMouseWheel(MouseEventArgs e)
            {
                owner.ApplyInteraction();
                base.OnMouseWheel(e);
            }
        }
    }
}
