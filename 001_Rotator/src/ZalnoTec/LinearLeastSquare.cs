using System;
using System.Linq;

using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;

namespace ZalnoTec
{
    /// <summary>
    /// dato un'insieme di funzioni generatrici, e punti sperimentali, trova la
    /// combinazione lineare di funzioni generatrici tale da interpolare
    /// al meglio i punti sperimentali
    /// NOTE: X[0].Length rappresenta (feature)
    /// </summary>
    class LinearLeastSquare
    {
        /// <summary>
        /// dato un insieme di funzioni generatrici f[0]...f[n-1] che ricevono
        /// in ingresso le features X che compongono i nostri punti sperimentali
        /// e le feature sono in numero desiderato
        /// </summary>
        /// <param name="F">funzioni generatrici</param>
        public LinearLeastSquare(Func<double[], double>[] F)
        {
            // One fitted coefficient results per generating function, in the same order.
            this.F = F;
        }

        /// <summary>
        /// setta i punti sperimentali
        /// </summary>
        /// <param name="X">X[n][m] n punti sperimentali, m feature</param>
        /// <param name="Y">Y[n] risultati per i punti sperimentali</param>
        public void setPoints(double[][] X, double[] Y)
        {
            // n punti sperimentali, n risultati attesi
            if (X.Length != Y.Length) throw new IndexOutOfRangeException("X and Y length must match");

            this.X = X;
            this.Y = Y;
            // New points drop earlier coefficients, so fit must run again before
            // calcFittedFunction or calcErrors.
            c = null;
        }

        /// <summary>
        /// setta i punti sperimentali
        /// </summary>
        /// <param name="X">X[n][m] n punti sperimentali, m feature</param>
        /// <param name="Y">Y[n] risultati per i punti sperimentali</param>
        public void setPoints(double[,] X, double[] Y)
        {
            // Copies the rectangular array into the jagged form the fit uses.
            double[][] XX = new double[X.GetLength(0)][];
            for(int i=0; i<X.GetLength(0); i++)
            {
                XX[i] = new double[X.GetLength(1)];
                for (int j = 0; j < X.GetLength(1); j++) XX[i][j] = X[i, j];
            }
            setPoints(XX, Y);
        }
        
        /// <summary>
        /// esegue la fitting sui dati
        /// </summary>
        /// <returns></returns>
        public double[] fit()
        {
            // Normal equations: a[k,j] = Σ F_j(x_i)·F_k(x_i) and b[k] = Σ y_i·F_k(x_i). Each term
            // re-evaluates both functions, so 3 functions on 10 points cost 2·9·10 + 30 = 210
            // calls.
            double[,] a = new double[F.Length, F.Length];
            double[] b = new double[F.Length];

            for (int k = 0; k < F.Length; k++)
            {
                for (int j = 0; j < F.Length; j++)
                {
                    double y = 0;
                    for (int i = 0; i < Y.Length; i++) y += F[j](X[i]) * F[k](X[i]);
                    a[k, j] = y;
                }
                double x = 0;
                for(int i = 0; i< Y.Length; i++) x += Y[i] * F[k](X[i]);
                b[k] = x;
            }
            Matrix<double> A = Matrix<double>.Build.DenseOfArray(a);
            Vector<double> B = Vector<double>.Build.DenseOfArray(b);
            // The system is singular unless the points give at least as many independent samples
            // as there are functions.
            c = A.Solve(B).ToArray();
            return c;
        }

        /// <summary>
        /// resitutisce il valore della funzione interpolata al punto x
        /// </summary>
        /// <param name="x">punto dove calcolare il valore della funzione</param>
        /// <returns>valore della funzione interpolata al punto x</returns>
        public double calcFittedFunction(double[] x)
        {
            double y = 0;
            for (int i = 0; i < F.Length; i++) y += c[i]*F[i](x);
            return y;
        }

        /// <summary>
        /// calcola y - Y (y è il valore restituito dalla funzione interpolata)
        /// </summary>
        /// <returns>array di y - Y</returns>
        public double[] calcErrors()
        {
            // A positive error means the fitted curve lies above the measured value.
            double[] err = new double[Y.Length];
            for (int i = 0; i < X.Length; i++)
            {
                err[i] = calcFittedFunction(X[i]) - Y[i];
            }
            return err;
        }

        // funzioni generatrici
        Func<double[], double>[] F;

        // punti sperimentali: X[n][m] n punti sperimentali, m feature
        double[][] X;

        // risultati per i punti sperimentali: X[n]
        double[] Y;

        // coefficienti per combinazione lineare fittata: c[n]
        double[] c;
    }
}
