using System;
using System.Linq;

namespace Simplex
{
    /// <summary>
    /// Fits counts to reference temperatures with a Steinhart-Hart curve. The simplex moves five
    /// values (the comparison resistor and A to D), while the parallel resistor keeps the value
    /// recalcStartCoefficient derived.
    /// </summary>
    class SteinhartHartFitI : SimplexMinimum
    {
        /// <summary>
        /// MY indices address the five-value simplex point. The public ones address the six-value
        /// result of findBestFit, with the parallel resistor in slot 0.
        /// </summary>
        private const int MYcomparisonResistorIdx = 0;
        private const int MYntcAidx = 1;
        private const int MYntcBidx = 2;
        private const int MYntcCidx = 3;
        private const int MYntcDidx = 4;
        private const int MYNUMPARAMS = 5;

        public const int parallelResistorIdx = 0;
        public const int comparisonResistorIdx = 1;
        public const int ntcAidx = 2;
        public const int ntcBidx = 3;
        public const int ntcCidx = 4;
        public const int ntcDidx = 5;
        public const int NUMPARAMS = 6;

        private double parallelResistor;
        private double comparisonResistor;
        private double ntcA;
        private double ntcB;
        private double ntcC;
        private double ntcD;

        // COUNTS to CELSIUS
        public double countsToCelsius(double counts)
        {
            // counts = max_counts * comparison_resistor / (comparison_resistor + ntc)
            double ntc = counts / unitCount * comparisonResistor;

            // parallel resistor optional
            if (parallelResistor != 0)
            {
                // parallel calc:
                ntc = 1d / ntc - 1d / parallelResistor;
                // 1/ntc = 1/measured - 1/parallel: measured 0.1 with parallel 0.2 gives 1/(10 - 5)
                // = 0.2. A measured value above parallel turns negative and the guard below takes
                // over.
                ntc = 1d / ntc;
            }

            // verifico che il risultato non sia <= 0 richiedendo il logaritmo
            // prendo un valore molto alto portando il risultato a +meno infinito
            if (ntc <= 0) return 1E6 * (1 - ntc);
            
            // ntc steinhart-hart
            ntc = Math.Log(ntc);
            // Horner form of 1/T = A + B·ln R + C·ln²R + D·ln³R, with T in kelvin.
            double celsius = ntcD;
            celsius = celsius * ntc + ntcC;
            celsius = celsius * ntc + ntcB;
            celsius = celsius * ntc + ntcA;
            celsius = 1 / celsius - 273.15;
            return celsius;
        }


        // counts to celsius parameters
        public double[] counts = null;
        public double[] temperature = null;
        public double unitCount = 32768;
        //// comparison resistor standard value
        private double parallelResistorStd = 200e-3f;
        private double comparisonResistorStd = 200e-3f;
        //// NTC standard value
        private double ntcAstd = 3.3539908472448587E-03;
        private double ntcBstd = 2.578877320047468E-04;
        private double ntcCstd = 2.5364809062011773E-06;
        private double ntcDstd = 5.3216393069988044E-08;

        public SteinhartHartFitI(bool FLOAT_COUNT)
        {
            if (FLOAT_COUNT)
            {
                unitCount = 1;
                parallelResistorStd=1.1885f;
                comparisonResistorStd=0.43474f;
                epsilon = 1e-13;
                epsilonSteps = 1000;
                maximumSteps = 100000;
            }
            else
            {
                epsilon = 1e-13;
                epsilonSteps = 0;
            }
        }

        // callback for the simplex algorithm
        public override double theFunction(double[] point)
        {
            // The cost is the sum of squared errors in °C². Temperature must be at least as long
            // as counts.
            comparisonResistor = point[MYcomparisonResistorIdx];
            ntcA = point[MYntcAidx];
            ntcB = point[MYntcBidx];
            ntcC = point[MYntcCidx];
            ntcD = point[MYntcDidx];
            double err = 0;
            for (int i = 0; i < counts.Length; i++)
            {
                double temp = countsToCelsius(counts[i]);
                temp -= temperature[i];
                err += temp * temp;
            }
            return err;
        }

        // CELSIUS to COUNTS
        // resistenza a temperatura
        double resistanceToCelsius(double r)
        {
            // verifico che il risultato non sia <= 0 richiedendo il logaritmo
            // prendo un valore molto alto portando il risultato a +meno infinito
            if (r <= 0) return 1E6 * (1 - r);

            // ntc steinhart-hart
            double ntc = Math.Log(r);
            double celsius = ntcDstd;
            celsius = celsius * ntc + ntcCstd;
            celsius = celsius * ntc + ntcBstd;
            celsius = celsius * ntc + ntcAstd;
            celsius = 1 / celsius - 273.15;
            return celsius;
        }

        /// <summary>
        /// Bisection on 0.01..100 for the resistance at t. With positive coefficients temperature
        /// falls as resistance rises, so a too-cold midpoint lowers the upper bound. About 27
        /// halvings reach the 1e-6 width.
        /// </summary>
        double SteinhartHartInverse(double t)
        {
            // questa funzione è monotona-crescente con t
            double pc = 0.01;
            double pb = 100;
            double pm;
            while (pb - pc > 1e-6)
            {
                pm = (pb + pc) / 2;
                double lm = resistanceToCelsius(pm);
                if (lm<t) pb = pm;
                else pc = pm;
            }
            return (pb + pc) / 2;
        }

        void recalcStartCoefficient()
        {
            double min=double.MaxValue, Xmin=double.MaxValue, max=double.MinValue, Xmax=double.MinValue;
            for (int i = 0; i < counts.Length; i++)
            {
                if (min > counts[i])
                {
                    min = counts[i];
                    Xmin = temperature[i];
                }
                if (max < counts[i])
                {
                    max = counts[i];
                    Xmax = temperature[i];
                }
            }
            double R0 = SteinhartHartInverse(Xmin);
           double R100 = SteinhartHartInverse(Xmax);
            // With p = 1/comparison and q = 1/parallel, each extreme sample satisfies 1/R =
            // (unitCount/counts)·p - q. Subtracting the two gives p, and the next line gives q.
            // The lowest and highest counts must differ.
            double p = (-1 / R0 - -1 / R100) / (-unitCount / min - -unitCount / max);
            double q = unitCount / min * p + -1 / R0 ;
            comparisonResistor = 1/p;
            parallelResistor = 1/q;
        }

        /// <summary>
        /// Returns six values in public index order. The fitted A to D also replace the standard
        /// coefficients, so a later call starts from them and inverts with them.
        /// </summary>
        public double[] findBestFit()
        {
            parallelResistor = parallelResistorStd;
            comparisonResistor = comparisonResistorStd;
            {
                ntcA = ntcAstd;
                ntcB = ntcBstd;
                ntcC = ntcCstd;
                ntcD = ntcDstd;

                // from standard values of the simplex, recalc from R0 and R100 is is not out of range
                recalcStartCoefficient();

                // comparison resistors + standard simplex with 6 vertexes
                simplex = new double[MYNUMPARAMS + 1][];
                for (int i = 0; i < (MYNUMPARAMS + 1); i++)
                {
                    simplex[i] = new double[MYNUMPARAMS];
                    simplex[i][MYcomparisonResistorIdx] = comparisonResistor;
                    simplex[i][MYntcAidx] = ntcAstd;
                    simplex[i][MYntcBidx] = ntcBstd;
                    simplex[i][MYntcCidx] = ntcCstd;
                    simplex[i][MYntcDidx] = ntcDstd;
                }

                // magheggi onde evitare situazioni stazionarie, non so se utili
                simplex[1][MYcomparisonResistorIdx] *= 1.1;
                simplex[1][MYntcAidx] *= 1.1;
                // Vertex i scales parameter i-1 by 10%, and vertex 1 also scales the resistor.
                // With nonzero start values the six vertices then span all five dimensions.
                for (int i = 2; i <= MYNUMPARAMS; i++) simplex[i][i - 1] *= 1.1;
            }

            // invoke the simplex minimizer for the counts to celsius coefficient
            double[] points = findMinimum();

            // from known the error, i invoke SteinhartHart fit for resistance to celsius
            // coefficient
            double[] points2 = new double[NUMPARAMS];

            points2[parallelResistorIdx] = parallelResistor;

            // MYcomparisonResistorIdx index is shifted by 1
            for (int i = MYcomparisonResistorIdx; i < MYNUMPARAMS; i++) points2[i + 1 - MYcomparisonResistorIdx] = points[i - MYcomparisonResistorIdx];

            // keep the fitted values as the new standard values
            comparisonResistor = points2[comparisonResistorIdx];
            ntcAstd = points2[ntcAidx];
            ntcBstd = points2[ntcBidx];
            ntcCstd = points2[ntcCidx];
            ntcDstd = points2[ntcDidx];

            return points2;
        }
    }
}
