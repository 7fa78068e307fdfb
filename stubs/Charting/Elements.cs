// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy throws NotImplementedException).
// Chart areas, axes, legends, titles and the named collections that hold them, with the members the
// Rotator designers and forms use. The 3D and skin settings are kept but the stand-in draws flat.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public abstract class ChartNamedElement
    {
        internal Chart Chart;

        public string Name { get; set; }

        internal void Invalidate()
        {
            if (Chart != null) Chart.RequestPaint();
        }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;

        internal ChartNamedElementCollection(Chart chart)
        {
            this.chart = chart;
        }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                    if (item.Name == name) return item;
                throw new ArgumentException("No chart element named '" + name + "'.");
            }
        }

        internal T Find(string name)
        {
            foreach (T item in this)
                if (item.Name == name) return item;
            return null;
        }

        /// <summary>
        /// An item keeps whatever Name it has, so an empty name stays empty and a duplicate is
        /// accepted, and the string indexer then returns the first match. The library instead gives
        /// an unnamed element a generated name such as ChartArea1, and it throws ArgumentException
        /// on a name already in use.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
            chart.RequestPaint();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            chart.RequestPaint();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            chart.RequestPaint();
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        private readonly Chart chart;

        internal ChartAreaCollection(Chart chart) : base(chart)
        {
            this.chart = chart;
        }

        public void SuspendUpdates()
        {
            chart.Suspend();
        }

        public void ResumeUpdates()
        {
            chart.Resume();
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            Area3DStyle = new ChartArea3DStyle();
            AxisX = new Axis();
            AxisX2 = new Axis();
            AxisY = new Axis();
            AxisY2 = new Axis();
            BackColor = Color.Empty;
            BorderColor = Color.Black;
            BorderWidth = 1;
            BorderDashStyle = ChartDashStyle.NotSet;
        }

        public ChartArea3DStyle Area3DStyle { get; private set; }
        public Axis AxisX { get; private set; }
        public Axis AxisX2 { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public Color ShadowColor { get; set; }
        public int ShadowOffset { get; set; }

        // Scales are worked out from the data at each paint, so recalculating is a repaint.
        public void RecalculateAxesScale()
        {
            // This leaves Axis.Minimum and Maximum as they were, whereas the library fills them
            // with the computed scale.
            Invalidate();
        }
    }

    /// <summary>
    /// Every setting starts at zero or false here, with no range check. The library starts
    /// Inclination and Rotation at 30 and IsRightAngleAxes at true, and it rejects an Inclination
    /// outside -90 to 90 and a Rotation outside -180 to 180.
    /// </summary>
    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
        public int Inclination { get; set; }
        public bool IsRightAngleAxes { get; set; }
        public LightStyle LightStyle { get; set; }
        public int Rotation { get; set; }
        public int WallWidth { get; set; }
    }

    public class Axis
    {
        public Axis()
        {
            IsStartedFromZero = true;
            IsMarginVisible = true;
            LabelStyle = new LabelStyle();
            LineColor = Color.Black;
            LineDashStyle = ChartDashStyle.Solid;
            LineWidth = 1;
            MajorGrid = new Grid { Enabled = true };
            MinorGrid = new Grid();
            MajorTickMark = new TickMark();
            Maximum = double.NaN;
            Minimum = double.NaN;
            Title = "";
        }

        public AxisEnabled Enabled { get; set; }
        public bool IsMarginVisible { get; set; }
        public bool IsStartedFromZero { get; set; }
        public LabelStyle LabelStyle { get; private set; }
        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
        public int LineWidth { get; set; }
        public Grid MajorGrid { get; private set; }
        public Grid MinorGrid { get; private set; }
        public TickMark MajorTickMark { get; private set; }
        public double Maximum { get; set; }
        public double Minimum { get; set; }
        public string Title { get; set; }
    }

    public class LabelStyle
    {
        public LabelStyle()
        {
            Enabled = true;
            IsEndLabelVisible = true;
            Format = "";
        }

        public bool Enabled { get; set; }
        public bool IsEndLabelVisible { get; set; }
        public string Format { get; set; }
    }

    public class Grid
    {
        public Grid()
        {
            LineColor = Color.Black;
            LineDashStyle = ChartDashStyle.Solid;
        }

        public bool Enabled { get; set; }
        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class TickMark
    {
        public TickMark()
        {
            Enabled = true;
            LineColor = Color.Black;
        }

        public bool Enabled { get; set; }
        public Color LineColor { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public Legend()
        {
            Enabled = true;
            Alignment = StringAlignment.Near;
            BackColor = Color.Empty;
            BorderColor = Color.Empty;
        }

        public bool Enabled { get; set; }
        public StringAlignment Alignment { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Docking Docking { get; set; }
        public LegendStyle LegendStyle { get; set; }
        public int ShadowOffset { get; set; }
    }

    public class Title : ChartNamedElement
    {
        private string text = "";
        private Color foreColor = Color.Black;

        public int BorderWidth { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Invalidate(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Invalidate(); }
        }
    }

    public class BorderSkin
    {
        public Color BackColor { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Color PageColor { get; set; }
    }
}
