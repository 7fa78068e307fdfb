// Stand-in for System.Windows.Forms.DataVisualization.Charting.Chart (Mono's copy throws NotImplementedException).
// A control that draws what Rotator shows, plainly and flat: titles on top, a legend, and in the first
// chart area either a doughnut (pie slices with a hole) or stacked columns and lines on X/Y axes scaled
// to the data of the enabled series. Every series is plotted against the primary Y axis; a secondary Y
// axis, when enabled, repeats its scale on the right.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] BrightColors = {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10),
            Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105) };
        private static readonly Color[] PastelColors = {
            Color.SkyBlue, Color.LimeGreen, Color.MediumOrchid, Color.LightCoral, Color.SteelBlue, Color.Khaki };
        private static readonly Color[] SemiTransparentColors = {
            Color.FromArgb(150, 255, 0, 0), Color.FromArgb(150, 0, 128, 0), Color.FromArgb(150, 0, 0, 255),
            Color.FromArgb(150, 255, 165, 0), Color.FromArgb(150, 128, 0, 128), Color.FromArgb(150, 0, 128, 128) };

        private int suspended;

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            ChartAreas = new ChartAreaCollection(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            Titles = new ChartNamedElementCollection<Title>(this);
            BorderSkin = new BorderSkin();
            BorderlineColor = Color.Black;
        }

        public ChartAreaCollection ChartAreas { get; private set; }
        public ChartNamedElementCollection<Legend> Legends { get; private set; }
        public ChartNamedElementCollection<Series> Series { get; private set; }
        public ChartNamedElementCollection<Title> Titles { get; private set; }
        public BorderSkin BorderSkin { get; private set; }
        public Color BackSecondaryColor { get; set; }
        public Color BorderlineColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }
        public ChartColorPalette Palette { get; set; }
        // When set, a failure while drawing leaves the chart partly drawn instead of throwing.
        public bool SuppressExceptions { get; set; }

        public void BeginInit()
        {
            Suspend();
        }

        public void EndInit()
        {
            Resume();
        }

        internal void Suspend()
        {
            suspended++;
        }

        internal void Resume()
        {
            if (suspended > 0) suspended--;
            RequestPaint();
        }

        internal void RequestPaint()
        {
            if (suspended == 0) Invalidate();
        }

        private Color PaletteColor(int index)
        {
            Color[] colors = Palette == ChartColorPalette.Pastel ? PastelColors
                : Palette == ChartColorPalette.SemiTransparent ? SemiTransparentColors : BrightColors;
            return colors[index % colors.Length];
        }

        private Color SeriesColor(Series s)
        {
            return s.Color.IsEmpty ? PaletteColor(Series.IndexOf(s)) : s.Color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                Draw(e.Graphics);
            }
            catch (Exception)
            {
                if (!SuppressExceptions) throw;
            }
        }

        private void Draw(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            RectangleF rest = new RectangleF(0, 0, Width - 1, Height - 1);
            if (BorderlineDashStyle != ChartDashStyle.NotSet)
            {
                using (Pen pen = new Pen(BorderlineColor))
                    g.DrawRectangle(pen, rest.X, rest.Y, rest.Width, rest.Height);
            }
            rest.Inflate(-3, -3);

            foreach (Title title in Titles)
            {
                if (string.IsNullOrEmpty(title.Text)) continue;
                SizeF size = g.MeasureString(title.Text, Font, (int)rest.Width);
                using (Brush brush = new SolidBrush(title.ForeColor))
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
                    g.DrawString(title.Text, Font, brush, new RectangleF(rest.X, rest.Y, rest.Width, size.Height), format);
                rest.Y += size.Height;
                rest.Height -= size.Height;
            }

            foreach (Legend legend in Legends)
                rest = DrawLegend(g, legend, rest);

            if (ChartAreas.Count == 0 || rest.Width < 4 || rest.Height < 4) return;
            ChartArea area = ChartAreas[0];
            List<Series> shown = new List<Series>();
            foreach (Series s in Series)
                if (s.Enabled && (s.ChartArea == area.Name || s.ChartArea == "")) shown.Add(s);

            Series doughnut = shown.Find(s => s.ChartType == SeriesChartType.Doughnut);
            if (doughnut != null)
                DrawDoughnut(g, area, doughnut, rest);
            else
                DrawAxesArea(g, area, shown, rest);
        }

        private RectangleF DrawLegend(Graphics g, Legend legend, RectangleF rest)
        {
            if (!legend.Enabled) return rest;
            List<Series> items = new List<Series>();
            List<SizeF> sizes = new List<SizeF>();
            foreach (Series s in Series)
            {
                if (!s.Enabled || s.Legend != legend.Name) continue;
                items.Add(s);
                SizeF text = g.MeasureString(LegendText(s), Font);
                sizes.Add(new SizeF(text.Width + 16, Math.Max(text.Height, 10)));
            }
            if (items.Count == 0) return rest;

            bool row = legend.LegendStyle == LegendStyle.Row;
            float width = 0, height = 0;
            foreach (SizeF size in sizes)
            {
                width = row ? width + size.Width + 6 : Math.Max(width, size.Width + 6);
                height = row ? Math.Max(height, size.Height) : height + size.Height;
            }
            width += 4;
            height += 4;

            RectangleF box;
            if (legend.Docking == Docking.Bottom)
            {
                box = new RectangleF(Place(rest.X, rest.Width, width, legend.Alignment), rest.Bottom - height, width, height);
                rest.Height -= height + 4;
            }
            else
            {
                box = new RectangleF(rest.Right - width, Place(rest.Y, rest.Height, height, legend.Alignment), width, height);
                rest.Width -= width + 4;
            }

            using (Brush back = new SolidBrush(legend.BackColor))
                g.FillRectangle(back, box);
            using (Pen border = new Pen(legend.BorderColor))
                g.DrawRectangle(border, box.X, box.Y, box.Width, box.Height);

            float x = box.X + 4, y = box.Y + 2;
            for (int i = 0; i < items.Count; i++)
            {
                using (Brush swatch = new SolidBrush(SeriesColor(items[i])))
                    g.FillRectangle(swatch, x, y + (sizes[i].Height - 8) / 2, 10, 8);
                using (Brush text = new SolidBrush(ForeColor))
                    g.DrawString(LegendText(items[i]), Font, text, x + 14, y);
                if (row) x += sizes[i].Width + 6;
                else y += sizes[i].Height;
            }
            return rest;
        }

        private static string LegendText(Series s)
        {
            return string.IsNullOrEmpty(s.LegendText) ? s.Name : s.LegendText;
        }

        private static float Place(float start, float room, float size, StringAlignment alignment)
        {
            if (alignment == StringAlignment.Center) return start + (room - size) / 2;
            if (alignment == StringAlignment.Far) return start + room - size;
            return start;
        }

        private void DrawDoughnut(Graphics g, ChartArea area, Series series, RectangleF rect)
        {
            using (Brush back = new SolidBrush(area.BackColor))
                g.FillRectangle(back, rect);

            float diameter = Math.Min(rect.Width, rect.Height) - 4;
            RectangleF outer = new RectangleF(rect.X + (rect.Width - diameter) / 2, rect.Y + (rect.Height - diameter) / 2, diameter, diameter);
            // DoughnutRadius is the ring's width as a percentage of the outer radius.
            float ring = (float)(diameter / 2 * series.GetCustomProperty("DoughnutRadius", 60) / 100);
            RectangleF hole = RectangleF.Inflate(outer, -ring, -ring);

            double total = 0;
            foreach (DataPoint p in series.Points)
                if (p.YValues[0] > 0) total += p.YValues[0];
            if (total <= 0) return;

            GraphicsState state = g.Save();
            if (hole.Width > 0)
            {
                using (GraphicsPath holePath = new GraphicsPath())
                {
                    holePath.AddEllipse(hole);
                    g.SetClip(holePath, CombineMode.Exclude);
                }
            }
            float angle = -90;
            using (Pen border = new Pen(series.BorderColor))
            {
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint p = series.Points[i];
                    if (p.YValues[0] <= 0) continue;
                    float sweep = (float)(p.YValues[0] / total * 360);
                    using (Brush brush = new SolidBrush(p.Color.IsEmpty ? PaletteColor(i) : p.Color))
                        g.FillPie(brush, outer.X, outer.Y, outer.Width, outer.Height, angle, sweep);
                    g.DrawPie(border, outer.X, outer.Y, outer.Width, outer.Height, angle, sweep);
                    angle += sweep;
                }
                g.Restore(state);
                if (hole.Width > 0)
                    g.DrawEllipse(border, hole);
            }
        }

        private static bool Shown(Axis axis, bool primary)
        {
            return axis.Enabled == AxisEnabled.True || (axis.Enabled == AxisEnabled.Auto && primary);
        }

        private static double NiceStep(double range, int count)
        {
            double raw = range / Math.Max(1, count);
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / magnitude;
            return (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * magnitude;
        }

        private void DrawAxesArea(Graphics g, ChartArea area, List<Series> shown, RectangleF rect)
        {
            // Data ranges; stacked columns add up per X value.
            double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue;
            bool dates = false, columns = false;
            SortedDictionary<double, double[]> stacks = new SortedDictionary<double, double[]>();
            foreach (Series s in shown)
            {
                dates |= s.XValueType == ChartValueType.DateTime;
                foreach (DataPoint p in s.Points)
                {
                    double y = p.YValues[0];
                    xMin = Math.Min(xMin, p.XValue);
                    xMax = Math.Max(xMax, p.XValue);
                    if (s.ChartType == SeriesChartType.StackedColumn)
                    {
                        columns = true;
                        double[] stack;
                        if (!stacks.TryGetValue(p.XValue, out stack)) stacks[p.XValue] = stack = new double[2];
                        stack[y >= 0 ? 0 : 1] += y;
                        yMin = Math.Min(yMin, Math.Min(0, stack[1]));
                        yMax = Math.Max(yMax, Math.Max(0, stack[0]));
                    }
                    else
                    {
                        yMin = Math.Min(yMin, y);
                        yMax = Math.Max(yMax, y);
                    }
                }
            }
            if (xMin > xMax) { xMin = 0; xMax = 1; }
            if (yMin > yMax) { yMin = 0; yMax = 1; }

            double slot = 1;
            if (columns)
            {
                double last = double.NaN;
                slot = double.MaxValue;
                foreach (double x in stacks.Keys)
                {
                    if (!double.IsNaN(last)) slot = Math.Min(slot, x - last);
                    last = x;
                }
                if (slot == double.MaxValue) slot = 1;
                xMin -= slot / 2;
                xMax += slot / 2;
            }
            else if (xMin == xMax) { xMin -= 0.5; xMax += 0.5; }

            Axis axisX = area.AxisX, axisY = area.AxisY, axisY2 = area.AxisY2;
            bool showX = Shown(axisX, true), showY = Shown(axisY, true), showY2 = Shown(axisY2, false);
            if (axisY.IsStartedFromZero) { yMin = Math.Min(yMin, 0); yMax = Math.Max(yMax, 0); }
            if (!double.IsNaN(axisY.Minimum)) yMin = axisY.Minimum;
            if (!double.IsNaN(axisY.Maximum)) yMax = axisY.Maximum;
            if (yMin >= yMax) { yMin -= 1; yMax += 1; }
            double yStep = NiceStep(yMax - yMin, Math.Max(1, (int)(rect.Height / (Font.Height * 2.5))));
            if (double.IsNaN(axisY.Minimum)) yMin = Math.Floor(yMin / yStep) * yStep;
            if (double.IsNaN(axisY.Maximum)) yMax = Math.Ceiling(yMax / yStep) * yStep;
            List<double> yTicks = new List<double>();
            for (double y = yMin; y <= yMax + yStep / 1000; y += yStep) yTicks.Add(y);

            string xFormat = axisX.LabelStyle.Format;
            Func<double, string> xLabel = x => dates ? DateTime.FromOADate(x).ToString(xFormat == "" ? "g" : xFormat) : x.ToString(xFormat);
            float xLabelWidth = Math.Max(g.MeasureString(xLabel(xMin), Font).Width, g.MeasureString(xLabel(xMax), Font).Width);
            float yLabelWidth = 0;
            foreach (double y in yTicks)
                yLabelWidth = Math.Max(yLabelWidth, g.MeasureString(y.ToString(axisY.LabelStyle.Format), Font).Width);

            // Room around the plot for labels, tick marks and axis titles.
            float fontHeight = Font.Height;
            bool xLabels = showX && axisX.LabelStyle.Enabled;
            float left = xLabels ? xLabelWidth / 2 : 2, right = left, top = fontHeight / 2, bottom = 2;
            if (showY) left = Math.Max(left, SideRoom(axisY, yLabelWidth, fontHeight));
            if (showY2) right = Math.Max(right, SideRoom(axisY2, yLabelWidth, fontHeight));
            if (showX) bottom = (xLabels ? fontHeight + 2 : 0) + (axisX.MajorTickMark.Enabled ? 4 : 0) + (axisX.Title != "" ? fontHeight : 0) + 2;
            RectangleF plot = RectangleF.FromLTRB(rect.Left + left, rect.Top + top, rect.Right - right, rect.Bottom - bottom);
            if (plot.Width < 2 || plot.Height < 2) return;

            Func<double, float> px = x => plot.Left + (float)((x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> py = y => plot.Bottom - (float)((y - yMin) / (yMax - yMin) * plot.Height);
            int xCount = Math.Max(1, (int)(plot.Width / (xLabelWidth + 20)));
            List<double> xTicks = new List<double>();
            for (int i = 0; i <= xCount; i++) xTicks.Add(xMin + (xMax - xMin) * i / xCount);

            using (Brush back = new SolidBrush(area.BackColor))
                g.FillRectangle(back, plot);

            Grid yGrid = showY ? axisY.MajorGrid : showY2 ? axisY2.MajorGrid : null;
            if (yGrid != null && yGrid.Enabled && yGrid.LineDashStyle != ChartDashStyle.NotSet)
                using (Pen pen = new Pen(yGrid.LineColor))
                    foreach (double y in yTicks) g.DrawLine(pen, plot.Left, py(y), plot.Right, py(y));
            if (showX && axisX.MajorGrid.Enabled && axisX.MajorGrid.LineDashStyle != ChartDashStyle.NotSet)
                using (Pen pen = new Pen(axisX.MajorGrid.LineColor))
                    foreach (double x in xTicks) g.DrawLine(pen, px(x), plot.Top, px(x), plot.Bottom);

            GraphicsState state = g.Save();
            g.SetClip(plot);
            double[] positive = new double[stacks.Count], negative = new double[stacks.Count];
            List<double> keys = new List<double>(stacks.Keys);
            float columnWidth = (float)(slot / (xMax - xMin) * plot.Width * 0.8);
            foreach (Series s in shown)
            {
                if (s.ChartType != SeriesChartType.StackedColumn) continue;
                using (Pen border = new Pen(s.BorderColor))
                    foreach (DataPoint p in s.Points)
                    {
                        int k = keys.IndexOf(p.XValue);
                        double y = p.YValues[0];
                        double[] bases = y >= 0 ? positive : negative;
                        float a = py(bases[k]), b = py(bases[k] + y);
                        bases[k] += y;
                        RectangleF bar = new RectangleF(px(p.XValue) - columnWidth / 2, Math.Min(a, b), columnWidth, Math.Abs(a - b));
                        using (Brush brush = new SolidBrush(p.Color.IsEmpty ? SeriesColor(s) : p.Color))
                            g.FillRectangle(brush, bar);
                        g.DrawRectangle(border, bar.X, bar.Y, bar.Width, bar.Height);
                    }
            }
            foreach (Series s in shown)
            {
                if (s.ChartType != SeriesChartType.FastLine || s.Points.Count < 2) continue;
                PointF[] line = new PointF[s.Points.Count];
                for (int i = 0; i < line.Length; i++)
                    line[i] = new PointF(px(s.Points[i].XValue), py(s.Points[i].YValues[0]));
                using (Pen pen = new Pen(SeriesColor(s), s.BorderWidth))
                    g.DrawLines(pen, line);
            }
            g.Restore(state);

            if (area.BorderDashStyle != ChartDashStyle.NotSet && area.BorderWidth > 0)
                using (Pen pen = new Pen(area.BorderColor, area.BorderWidth))
                    g.DrawRectangle(pen, plot.X, plot.Y, plot.Width, plot.Height);

            if (showY) DrawYAxis(g, axisY, yTicks, py, plot, plot.Left, -1);
            if (showY2) DrawYAxis(g, axisY2, yTicks, py, plot, plot.Right, 1);
            if (showX)
            {
                if (axisX.LineDashStyle != ChartDashStyle.NotSet && axisX.LineWidth > 0)
                    using (Pen pen = new Pen(axisX.LineColor, axisX.LineWidth))
                        g.DrawLine(pen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                float tick = axisX.MajorTickMark.Enabled ? 4 : 0;
                using (Pen pen = new Pen(axisX.MajorTickMark.LineColor))
                using (Brush text = new SolidBrush(ForeColor))
                using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
                {
                    for (int i = 0; i < xTicks.Count; i++)
                    {
                        float x = px(xTicks[i]);
                        if (tick > 0) g.DrawLine(pen, x, plot.Bottom, x, plot.Bottom + tick);
                        bool end = i == 0 || i == xTicks.Count - 1;
                        if (xLabels && (!end || axisX.LabelStyle.IsEndLabelVisible))
                            g.DrawString(xLabel(xTicks[i]), Font, text, x, plot.Bottom + tick + 1, center);
                    }
                    if (axisX.Title != "")
                        g.DrawString(axisX.Title, Font, text, (plot.Left + plot.Right) / 2, rect.Bottom - fontHeight, center);
                }
            }
        }

        private static float SideRoom(Axis axis, float labelWidth, float fontHeight)
        {
            return (axis.LabelStyle.Enabled ? labelWidth + 2 : 0) + (axis.MajorTickMark.Enabled ? 4 : 0)
                + (axis.Title != "" ? fontHeight + 2 : 0) + 2;
        }

        // Draws a vertical axis at x; side is -1 for the left and 1 for the right.
        private void DrawYAxis(Graphics g, Axis axis, List<double> ticks, Func<double, float> py, RectangleF plot, float x, int side)
        {
            if (axis.LineDashStyle != ChartDashStyle.NotSet && axis.LineWidth > 0)
                using (Pen pen = new Pen(axis.LineColor, axis.LineWidth))
                    g.DrawLine(pen, x, plot.Top, x, plot.Bottom);
            float tick = axis.MajorTickMark.Enabled ? 4 : 0;
            float labelsWidth = 0;
            using (Pen pen = new Pen(axis.MajorTickMark.LineColor))
            using (Brush text = new SolidBrush(ForeColor))
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center,
                Alignment = side < 0 ? StringAlignment.Far : StringAlignment.Near })
            {
                for (int i = 0; i < ticks.Count; i++)
                {
                    float y = py(ticks[i]);
                    if (tick > 0) g.DrawLine(pen, x, y, x + side * tick, y);
                    bool end = i == 0 || i == ticks.Count - 1;
                    if (!axis.LabelStyle.Enabled || (end && !axis.LabelStyle.IsEndLabelVisible)) continue;
                    string label = ticks[i].ToString(axis.LabelStyle.Format);
                    labelsWidth = Math.Max(labelsWidth, g.MeasureString(label, Font).Width);
                    g.DrawString(label, Font, text, x + side * (tick + 1), y, format);
                }
                if (axis.Title == "") return;
                GraphicsState state = g.Save();
                g.TranslateTransform(x + side * (tick + labelsWidth + 3 + Font.Height / 2), (plot.Top + plot.Bottom) / 2);
                g.RotateTransform(side < 0 ? -90 : 90);
                using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(axis.Title, Font, text, 0, 0, center);
                g.Restore(state);
            }
        }
    }
}
