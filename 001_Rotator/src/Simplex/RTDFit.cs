using System.Linq;

namespace Simplex
{
    /// <summary>
    /// Fits counts to reference temperatures with a Callendar-Van Dusen curve. findBestFit returns
    /// the six values in index order.
    /// </summary>
    class RTDFit : SimplexMinimum
    {
        // COUNTS to CELSIUS parameters
        // comparison resistor standard value
        private const double parallelResistorStd = 0;
        private const double comparisonResistorStd = 1620e-3f;
        // NTC standard value
        private const double ntcAstd = 3.9083E-3;
        private const double ntcBstd = -5.775E-7;
        private const double ntcCstd = -4.183E-12;
        private const double ntcDstd = 0;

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

        // counts to celsius parameters
        public double[] counts = null;
        public double[] temperature = null;
        public double unitCount = 32768;

        public RTDFit(bool FLOAT_COUNT)
        {
            if (FLOAT_COUNT)
            {
                unitCount = 1;
            }
        }

        // discretization in order to obtain the counts from celsius
        private double celsiusToCountsHelperRTD(double celsius)
        {
            double ret;
            // Gives R/R0 = 1 + A·t + B·t² + C·(t - 100)·t³, with the C term only below 0 °C; at 0
            // °C it returns 1.
            if (celsius >= 0) ret = 0; else ret = ntcC * celsius * (celsius - 100);

            ret += ntcB;
            ret *= celsius;
            ret += ntcA;
            ret *= celsius;
            ret += 1;

            return ret;
        }

        // COUNTS to CELSIUS
        float countsToCelsius(float counts)
        {
            // counts = max_counts * comparison_resistor / (comparison_resistor + ntc)
            double ntc = counts / unitCount * comparisonResistor;

            // ntc celsius search (first decade)
            double max;
            // Brackets first: min steps down from 0 and max up from 140 in 100 °C steps, then
            // bisection narrows to 1e-3 °C. Ratios beyond the scan clamp to -273.15 or 1000. The
            // search assumes the ratio rises with temperature.
            double min = 0;
            while (celsiusToCountsHelperRTD(min) > ntc)
            {
                if (min < -273.15) return -273.15f;
                min -= 100f;
            }

            // ntc celsius search (second decade)
            max = 140;
            while (celsiusToCountsHelperRTD(max) < ntc)
            {
                if (max > 1000) return 1000;
                max += 100f;
            }

            // binary search
            while (max - min > 1e-3)
            {
                double m = (max + min) / 2;
                if (celsiusToCountsHelperRTD(m) > ntc) max = m;
                else min = m;
            }

            return (float)((max + min) / 2);
        }

        // callback for the simplex algorithm
        public override double theFunction(double[] point)
        {
            parallelResistor = point[parallelResistorIdx];
            comparisonResistor = point[comparisonResistorIdx];
            ntcA = point[ntcAidx];
            ntcB = point[ntcBidx];
            ntcC = point[ntcCidx];
            ntcD = point[ntcDidx];
            double err = 0;
            for (int i = 0; i < counts.Length; i++)
            {
                // The float cast keeps about seven significant digits of each count.
                double temp = countsToCelsius((float)counts[i]);
                temp -= temperature[i];
                err += temp * temp;
            }
            return err;
        }

        // find best fit
        public double[] findBestFit()
        {
            // boosted coefficients
            simplex = new double[NUMPARAMS + 1][];
            for (int i = 0; i < (NUMPARAMS + 1); i++)
            {
                simplex[i] = new double[NUMPARAMS];
                simplex[i][parallelResistorIdx] = parallelResistorStd;
                simplex[i][comparisonResistorIdx] = comparisonResistorStd;
                simplex[i][ntcAidx] = ntcAstd;
                simplex[i][ntcBidx] = ntcBstd;
                simplex[i][ntcCidx] = ntcCstd;
                simplex[i][ntcDidx] = ntcDstd;
            }
            simplex[1][comparisonResistorIdx] *= 1.1;
            simplex[1][ntcAidx] *= 1.1;
            // Vertex i scales parameter i-1 by 10%.
            for (int i = 2; i <= NUMPARAMS; i++) simplex[i][i - 1] *= 1.1;

            // invoke the simplex minimizer
            return findMinimum();
        }

    }
}
