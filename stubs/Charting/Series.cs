// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy throws NotImplementedException).
// Series and data points, with the members the Rotator designers and forms use.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series : ChartNamedElement
    {
        public Series()
        {
            Enabled = true;
            BorderColor = Color.Empty;
            BorderWidth = 1;
            ChartArea = "";
            Color = Color.Empty;
            CustomProperties = "";
            Legend = "";
            LegendText = "";
            Points = new DataPointCollection(this);
        }

        public bool Enabled { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public string ChartArea { get; set; }
        /// <summary>
        /// Left unset this is FastLine, the first value of this stub's enum, whereas the library's
        /// default chart type is Column.
        /// </summary>
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        // Comma-separated Name=Value pairs; the stand-in reads DoughnutRadius.
        public string CustomProperties { get; set; }
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public string LegendToolTip { get; set; }
        public int MarkerBorderWidth { get; set; }
        /// <summary>
        /// This starts at 0 here, while the library's default marker size is 5.
        /// </summary>
        public int MarkerSize { get; set; }
        public int ShadowOffset { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public DataPointCollection Points { get; private set; }

        internal double GetCustomProperty(string name, double otherwise)
        {
            foreach (string pair in CustomProperties.Split(','))
            {
                string[] parts = pair.Split('=');
                double value;
                if (parts.Length == 2 && parts[0].Trim() == name
                    && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return value;
            }
            return otherwise;
        }
    }

    public class DataPoint
    {
        internal Series Series;

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
            Color = Color.Empty;
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public Color Color { get; set; }

        public void SetValueY(params object[] yValue)
        {
            double[] values = new double[yValue.Length];
            for (int i = 0; i < yValue.Length; i++)
                values[i] = Convert.ToDouble(yValue[i], CultureInfo.InvariantCulture);
            YValues = values;
            if (Series != null) Series.Invalidate();
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            item.Series = series;
            base.InsertItem(index, item);
            series.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Invalidate();
        }
    }
}
