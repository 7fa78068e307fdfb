using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RotatorMissionControl
{
    /// <summary>
    /// Draws the logger's attitude: a disc whose axis is the device Z axis, turned by roll about
    /// that axis and then tilted by pitch, seen from slightly above and to the side. Red marks on
    /// the top face and the rim show device +X; a blue arrow shows device +Z.
    /// </summary>
    public class _3dView : UserControl
    {
        const int Segments = 36;
        const double Radius = 1.0;
        const double Thickness = 0.25;
        const double Elevation = 20.0;
        const double Azimuth = 30.0;

        double pitch;
        double roll;

        public _3dView()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Angles in degrees, as RotMission computes them: pitch 0 is the disc lying flat.
        /// </summary>
        public void DefineModel(double pitch, double roll)
        {
            this.pitch = pitch;
            this.roll = roll;
            Invalidate();
        }

        // Device point -> view coordinates: x right, y up, z towards the viewer.
        double[] Transform(double x, double y, double z)
        {
            double r = roll * Math.PI / 180;
            // Negative pitch tips the top face towards the viewer, so a disc on its edge
            // (-90) shows its top face and the roll mark turning like a wheel.
            double p = -pitch * Math.PI / 180;
            double az = Azimuth * Math.PI / 180;
            double e = Elevation * Math.PI / 180;
            // Roll about the device axis (Z).
            double x1 = x * Math.Cos(r) - y * Math.Sin(r);
            double y1 = x * Math.Sin(r) + y * Math.Cos(r);
            double z1 = z;
            // Pitch about the horizontal X axis (world: x right, y away from the viewer, z up).
            double y2 = y1 * Math.Cos(p) - z1 * Math.Sin(p);
            double z2 = y1 * Math.Sin(p) + z1 * Math.Cos(p);
            // The viewer stands a little to the side (azimuth) and above (elevation).
            double x3 = x1 * Math.Cos(az) - y2 * Math.Sin(az);
            double y3 = x1 * Math.Sin(az) + y2 * Math.Cos(az);
            double up = z2 * Math.Cos(e) + y3 * Math.Sin(e);
            double toViewer = -y3 * Math.Cos(e) + z2 * Math.Sin(e);
            return new double[] { x3, up, toViewer };
        }

        // Twice the signed area in view x/up: positive when the face's outward side is towards the
        // viewer (points listed counter-clockwise seen from outside). Hiding the other faces is
        // enough for a convex solid, so no depth sorting is needed.
        static bool Facing(double[][] points)
        {
            double area = 0;
            for (int i = 0; i < points.Length; i++)
            {
                double[] a = points[i];
                double[] b = points[(i + 1) % points.Length];
                area += a[0] * b[1] - b[0] * a[1];
            }
            return area > 0;
        }

        // Device Z axis, drawn from the top face outwards.
        void DrawAxis(Graphics g, Converter<double[], PointF> project)
        {
            using (Pen axis = new Pen(Color.Blue, 3))
            {
                axis.EndCap = LineCap.ArrowAnchor;
                g.DrawLine(axis, project(Transform(0, 0, Thickness / 2)), project(Transform(0, 0, Radius * 1.3)));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            double scale = Math.Min(ClientSize.Width, ClientSize.Height) * 0.35;
            PointF centre = new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f);
            Converter<double[], PointF> project = p => new PointF(centre.X + (float)(p[0] * scale), centre.Y - (float)(p[1] * scale));

            List<double[]> top = new List<double[]>();
            List<double[]> bottom = new List<double[]>();
            for (int i = 0; i < Segments; i++)
            {
                double a = 2 * Math.PI * i / Segments;
                top.Add(Transform(Radius * Math.Cos(a), Radius * Math.Sin(a), Thickness / 2));
                bottom.Add(Transform(Radius * Math.Cos(a), Radius * Math.Sin(a), -Thickness / 2));
            }

            List<double[][]> faces = new List<double[][]>();
            List<Color> colors = new List<Color>();
            faces.Add(top.ToArray());
            colors.Add(Color.LightSteelBlue);
            double[][] under = bottom.ToArray();
            Array.Reverse(under);
            faces.Add(under);
            colors.Add(Color.SlateGray);
            for (int i = 0; i < Segments; i++)
            {
                int j = (i + 1) % Segments;
                faces.Add(new double[][] { top[i], bottom[i], bottom[j], top[j] });
                // The two segments either side of device +X are marked red.
                colors.Add((i == 0 || j == 0) ? Color.Red : Color.Silver);
            }

            bool topVisible = Facing(faces[0]);
            if (!topVisible) DrawAxis(g, project);
            for (int i = 0; i < faces.Count; i++)
            {
                if (!Facing(faces[i])) continue;
                PointF[] pts = Array.ConvertAll(faces[i], project);
                using (SolidBrush b = new SolidBrush(colors[i]))
                    g.FillPolygon(b, pts);
                g.DrawPolygon(Pens.DimGray, pts);
            }
            if (topVisible)
            {
                // Device +X on the top face, so the roll can be read from above too.
                using (Pen mark = new Pen(Color.Red, 3))
                    g.DrawLine(mark, project(Transform(0, 0, Thickness / 2)), project(Transform(Radius, 0, Thickness / 2)));
                DrawAxis(g, project);
            }

            g.DrawString("Pitch: " + pitch.ToString("0.0") + "°  Roll: " + roll.ToString("0.0") + "°", Font, Brushes.Black, 4, 4);
        }
    }
}
