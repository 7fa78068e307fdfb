using System;
using System.Linq;

using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;

namespace ZalnoTec
{
    // funzioni di fit PT100
    class PT100Fit
    {
        // least error polynom fit
        static public double[] calcBestFitPolynomial(double[] X, double[] Y, int degree)
        {
            #region linearGenerator
            // trova il polinomio ottimale di grado n
            /*
             * sia f(x) un polinomio di grado k
             * chiamato Fk
             * un punto x generico verifica
             * y=Fk(x)
             * supponiamo di avere N punti x,y
             * definiamo l'errore quadratico
             * ERR(Fk) = sum(i=0..N-1) ( y(i) - Fk(x(i)) )
             * 
             * il problema è minimizzabile, in quanto
             * si tratta di sistemare i coefficienti di f(x)
             * 
             * trova il Fk(x) che minimizza ERR(Fk)
             * il sistema è lineare nei coefficienti
             * per cui basta risolvere un sistema lineare 
             * in k+1 equazioni ed incognite
             * nei k+1 coefficienti di f(x) (uno è per grado zero)
             * lo ottengo come la matrice c tale che A*c=B
             * dove A è una matrice con k+1 righe per k+1 colonne
             * c è una matrice con k+1 righe per 1 colonna, è il vettore incognito
             * B è un vettore k+1 righe per 1 colonna, di quantità note
             * quindi arbitrariamente fisso un grado di fit euristico k riduco l'errore
             * k < N obbligatorio; nel caso k+1 = N allora si ha fit esatto
             * bisogna calcolare a,b
             * a[i,j] = sum(k = 0..N-1 ; x(k)^i * x(k)^j)
             * b[i] = sum(k=0..N-1 ; x(k)^i * y(k))
             */
            #endregion

            DenseMatrix A = new DenseMatrix(degree + 1, degree + 1);
            // A is a Hankel matrix, A[i,j] = Σ x^(i+j). Row 0 is built directly, and each later
            // row reuses the previous one shifted left plus one new power. For degree 2 the rows
            // are [S0 S1 S2], [S1 S2 S3] and [S2 S3 S4], where Sn = Σ x^n.
            DenseVector B = new DenseVector(degree + 1);

            double[] xCalc = new double[X.Length];
            for (int i = 0; i < xCalc.Length; i++) xCalc[i] = 1;
            for(int i=0; i<= degree; i++)
            {
                // se i e' zero somma sono gli N punti iniziali X[n]^0
                if (i == 0)
                {
                    // somma le colonne calcolando la creazione di linear[j](x)
                    for (int j = 0; j <= degree; j++)
                    {
                        // calcolo a
                        double a = 0;
                        // calcolo b
                        double b = 0;
                        // For j > 0 xCalc advances one power first, so at step j it holds x^j and
                        // B[j] = Σ x^j·y.
                        for (int k = 0; k < xCalc.Length; k++)
                        {
                            // calcolo dinamico di x^i
                            if (j != 0) xCalc[k] *= X[k];
                            a += xCalc[k];
                            b += xCalc[k] * Y[k];
                        }
                        A[i, j] = a;
                        B[j] = b;
                    }
                }
                else
                {
                    // se siamo arrivati fino a degree, e' necessario appendere
                    // il termine X[k]^degree come colonna
                    for (int j = 0; j < degree; j++)
                    {
                        A[i, j] = A[i - 1, j + 1];
                    }

                    double a=0;
                    for(int k=0; k<xCalc.Length; k++)
                    {
                        // After row 0 xCalc holds x^degree, so row i adds Σ x^(degree+i).
                        a+=(xCalc[k] *= X[k]);
                    }
                    A[i,degree] = a;
                }
            }

            
            
            // Needs at least degree+1 distinct X values, else A is singular. Coefficients come out
            // lowest power first, as evalPoly reads them.
            Vector<double> c = A.LU().Solve(B);
            return c.ToArray();
        }

        // eval poly
        static public double evalPoly(double[] C, double x)
        {
            double y = 0;

            // Horner from the highest power: C = {1, 2, 3} at x = 2 gives 3·2 + 2 = 8, then 8·2 +
            // 1 = 17. An empty C gives 0.
            for (int i = C.Length - 1; i >= 0; i--)
            {
                y *= x;
                y += C[i];
            }
            return y;
        }

        /// <summary>
        /// Solves evalPoly(C, x) = y with Newton-Raphson between 0 and 2, and any exception from
        /// the search returns NaN. C needs at least one coefficient, because an empty C fails at
        /// the CD allocation outside the try.
        /// </summary>
        static public double evalPolyInverse(double[] C, double y)
        {
            double[] CD = new double[C.Length - 1];
            Func<double, double> eval = new Func<double, double>((double x) =>
            {
                return evalPoly(C, x)-y;
            });
            Func<double, double> Deval = new Func<double, double>((double x) =>
            {
                return evalPoly(CD, x);
            });
            // Derivative coefficients: CD[i] = (i+1)·C[i+1], so {1, 2, 3} gives {2, 6}. The
            // lambdas read CD only when called, so filling it after creating them is fine.
            for (int i = 0; i < CD.Length; i++) CD[i] = C[i + 1] * (i + 1);
            double ret;
            try
            {
                ret = MathNet.Numerics.RootFinding.NewtonRaphson.FindRoot(eval, Deval, 0, 2, 1e-8, 100);
            }
            catch (Exception)
            {
                ret = double.NaN;
            }
            return ret;
        }
    }
}
