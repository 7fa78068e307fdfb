// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy throws NotImplementedException).
// The enumerations the Rotator designers set, with the values they use and the default of each.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        FastLine,
        StackedColumn,
        Doughnut
    }

    public enum ChartValueType
    {
        Auto,
        Double,
        DateTime
    }

    public enum AxisEnabled
    {
        Auto,
        True,
        False
    }

    public enum ChartDashStyle
    {
        NotSet,
        Solid
    }

    public enum ChartColorPalette
    {
        None,
        Pastel,
        SemiTransparent
    }

    public enum LightStyle
    {
        Simplistic,
        Realistic
    }

    public enum Docking
    {
        Right,
        Bottom
    }

    public enum LegendStyle
    {
        Table,
        Row
    }
}
