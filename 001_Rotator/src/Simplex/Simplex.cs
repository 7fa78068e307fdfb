namespace Simplex {
	using System;
	
	public class exception : System.ApplicationException {
		public exception(System.String message) : base(message) {
		}
	}

	public class exceptionNOCONV : exception {
		public exceptionNOCONV() : base("Simplex fails to converge to minimum") {
		}
	}

	/// <summary>
	/// The behaviour of the Simplex algorithm is controlled by setting the public
	/// members of instances of implementations.  Principally, the minimum is found
	/// by calling the findMinimum() function after all the control members are set
	/// appropriately.
	/// </summary>
	internal abstract class SimplexMinimum   {
		/// <summary>
		/// the "simplex" as it crawls around the N-dimensional space looking for the minimium
		/// in the function.  This is also how the initial starting point should be called.
		/// </summary>
		public double[][] simplex=null;
		
		/// <summary>
		/// when the spread of the function values over the simplex stays below this
		/// for more than epsilonSteps consecutive iterations, the minimum found thus-far is returned
		/// </summary>
		public double epsilon = 0.001;
		
		/// <summary>
		/// the number of steps to converge the bounds of the simplex to the epsilon
		/// </summary>
		public uint epsilonSteps = 100;

		/// <summary>
		/// A limit on the number of iterations to make before returning the minimum
		/// found thus far
		/// </summary>
		public uint maximumSteps = 10000;
		
		/// <summary>
		/// ALPHA must be &lt; 0. ALPHA is a measure of the length of the simplex side and the guess
		/// of the new distance to take
		/// </summary>
		public double ALPHA = -1;
		
		/// <summary>
		/// BETA must be in the range of 0 &lt; BETA &lt; 1
		/// </summary>
		public double BETA = 0.5;
		
		/// <summary>
		/// GAMMA must be &gt; 1
		/// </summary>
		public double GAMMA = 2;
		
		/// <summary>
		/// each derivative must provide an implementation for this function
		/// </summary>
		/// <returns>a value for the F(x...)</returns>
		public abstract double theFunction(double[] point);

		/// <summary>
		/// quintessential Simplex algorithm
		/// <para>
		/// set BETA = 0.5 and GAMMA = 2 and ALPHA = -1
		/// </para>
		/// <para>
		/// start with N+1 vertices in "simplex"
		/// </para>
		/// </summary>
		public double[] findMinimum() {
			// N is the number of parameters, so simplex must hold N+1 vertices of length N, and N
			// must be at least 1 because yi[1] is read below.
			int N = simplex.Length - 1;
			int nfunk=0;
			int noConverge=0;
			
			// yi caches the function value of each vertex so a vertex is only re-evaluated when it
			// moves.
			double[] yi = new double[N+1];
			
			double[] pbar = new double[N];
			double[] pstar = new double[N];
			double[] p2star = new double[N];
			double[] pbartwostar = new double[N];
			double ystar, y2star, ybartwostar;
			int mindex;
			
			for (int i=0;i<=N;i++) {
				yi[i] = theFunction(simplex[i]);
				nfunk++;
			}

			while (true) {
				// find max and min
				mindex = 0; 
				int lhindex,hhindex;
				// Seeding from the first two vertices keeps lhindex, the second-worst, distinct
				// from hhindex, the worst.
				if (yi[0] > yi[1]) {
					hhindex = 0;
					lhindex = 1;
				}
				else {
					hhindex = 1;
					lhindex = 0;
				}

				for (int i=0;i<=N;i++) {
					if (yi[i]<yi[mindex]) mindex = i;
					if (yi[i]>yi[hhindex]) {
						lhindex = hhindex;
						hhindex = i;
					}
					else if ((yi[i]>yi[lhindex]) && (i!=hhindex)) 
						lhindex = i;
				}
				
				if ((yi[hhindex] - yi[mindex]) < epsilon) {
					// keep on iterating until the variance is small enough
					if (noConverge++>epsilonSteps) {
						// Because of the post-increment, the search stops only after
						// epsilonSteps+2 consecutive passes with a spread below epsilon; with
						// epsilonSteps 0 that is two passes.
						break;
					}
				} else {
					// reset the "consecutive tries" count
					noConverge=0;
				}

				// well, we'r still moving away from the minimum so keep going
				if (nfunk++ > maximumSteps) {
					// Both breaks come before any vertex moves in the pass, so mindex still marks
					// the best vertex when the solution is copied out.
					break;
				}
				
				// construct the centroid
				for (int j=0;j<N;j++) pbar[j] = 0; 
				for (int i=0;i<=N;i++) {
					if (i!=hhindex) {
						for (int j=0;j<N;j++) pbar[j] += simplex[i][j];
					}
				}
				// The centroid averages the N vertices other than the worst one.
				for (int j=0;j<N;j++) pbar[j] /= N; 
				
				// calculate a trial point by "reflecting"
				for (int j=0;j<N;j++) pstar[j] = pbar[j]+ALPHA*(simplex[hhindex][j]-pbar[j]);
				// pstar is pbar+ALPHA*(worst-pbar); with ALPHA -1, pbar 1 and worst 3 it is -1,
				// the mirror of the worst vertex through the centroid.
				ystar = theFunction(pstar);
				if (ystar < yi[hhindex]) {
					for (int j=0;j<N;j++) simplex[hhindex][j] = pstar[j];
					yi[hhindex] = ystar;
				}
				
				// if the trial point is better than the best point in the simplex,
				// then "expand" the simplex point in hope of finding a better new point
				if (ystar < yi[mindex]) {
					// Here simplex[hhindex] already holds pstar, since ystar beat the best value;
					// with pbar 1, pstar -1 and GAMMA 2 this gives -3.
					for (int j=0;j<N;j++) p2star[j] = pbar[j]+GAMMA*(simplex[hhindex][j]-pbar[j]);
					y2star = theFunction(p2star);
					nfunk++;
					if (y2star < yi[hhindex]) {
						for (int j=0;j<N;j++) simplex[hhindex][j] = p2star[j];
						yi[hhindex] = y2star;
					}
				}
					// if all else fails, contract the simplex and try the minimum location again
					// if the point is better, then continue from there and the simplex should
					// move towards an improved new point, otherwise the simplex should
					// be expected to shrink around the minimum (the epsilon is getting hit
					// and the search will stop)
				else if (ystar >= yi[lhindex] ) {
					// This contracts from the current worst vertex, which may already be pstar,
					// toward the centroid; with BETA 0.5, worst 3 and pbar 1 it gives 2.
					for (int j=0;j<N;j++) pbartwostar[j] = simplex[hhindex][j]+BETA*(pbar[j]-simplex[hhindex][j]);
					ybartwostar = theFunction(pbartwostar);
					
					if (ybartwostar < yi[hhindex]) {
						for (int j=0;j<N;j++) simplex[hhindex][j] = pbartwostar[j];
						yi[hhindex] = ybartwostar;
					}
						// in the face of all this trouble, just shrink the simplex around the 
						// last good point.
					else {
						// Every vertex except the best moves halfway toward it and gets a fresh
						// function value.
						for (int i=0;i<=N;i++) 
							if (i!=mindex) {
								for (int j=0;j<N;j++) {
									simplex[i][j] = simplex[mindex][j]+BETA*(simplex[i][j]-simplex[mindex][j]);
									yi[i] = theFunction(simplex[i]);
									nfunk++;
								}
							}
					}
				}
			}

			// fill in the "best-fit" parameter array!
			double[] soln = new double[N];
			for (int j=0;j<N;j++)
				soln[j] = simplex[mindex][j];
			return soln;
		}
	}
	
	internal class PolynomialFit : SimplexMinimum {
        public double[] X = null;
        public double[] Y = null;
        public int N = 0;

        /// <summary>
        /// point holds the coefficients lowest power first, evaluated by Horner's rule; {1,2,3} at
        /// x=2 gives (3*2+2)*2+1 = 17.
        /// </summary>
        public override double theFunction(double[] point) {
			double Ya;
			double Sum=0;

			// Y is indexed with X's length, so both arrays must be the same length.
			for(int i=0;i<X.Length;i++) {
				Ya = point[point.Length-1];
				for(int j=point.Length-2;j>=0;j--)
					Ya = Ya*X[i] + point[j];
				Ya -= Y[i];
				Sum += Ya*Ya;
			}
			return(Sum);
		}
		
		public double[] findBestFit() {
			// A degree N polynomial has N+1 coefficients, so the simplex needs N+2 vertices;
			// vertex 0 stays at the origin.
			simplex = new double[N+2][];
			for (int i=0;i<N+2;i++) simplex[i] = new double[N+1];
			
			double absx = 0;
			for(int i=0;i<X.Length;i++) {
				double xa = System.Math.Abs(X[i]);
				if (xa>absx) absx=xa;
			}

			double absy = 0;
			for(int i=0;i<Y.Length;i++) {
				double ya = System.Math.Abs(Y[i]);
				if (ya>absy) absy=ya;
			}

			// This guards the division below when every x is zero.
			if (absx==0) absx=1;
			// Each step is scaled so that its term alone reaches about max|y| at max|x|; with
			// max|y| 10 and max|x| 2 the steps are 10, 5 and 2.5. If every y is zero, all vertices
			// are the origin.
			for(int i=0;i<N+1;i++) {
				simplex[i+1][i] = absy;
				absy /= absx;
			}
			
			return findMinimum();
		}
	}
	
	internal class TestParabola : SimplexMinimum {
		public override double theFunction(double[] point) {
			return(point[0]*point[0]);
		}
		
		public double[] findBestFit() {
			simplex = new double[2][];
			simplex[0] = new double[1];
			simplex[1] = new double[1];
			simplex[0][0] = 1;
			simplex[1][0] = 1.2;
				
			return findMinimum();
		}
	}

	internal class TestParaboloid : SimplexMinimum {
		public override double theFunction(double[] point) {
			return(point[0]*point[0]+
				point[1]*point[1]);
		}
		
		public double[] findBestFit() {
			simplex = new double[3][];
			simplex[0] = new double[2];
			simplex[1] = new double[2];
			simplex[2] = new double[2];
			simplex[0][0] = 1;
			simplex[0][1] = 1;
			simplex[1][0] = 1.1;
			simplex[1][1] = 1;
			simplex[2][0] = 1;
			simplex[2][1] = 1.1;
				
			return findMinimum();
		}
	}

	internal class SteinhartHartFit : SimplexMinimum {
		public const int parallelResistorIdx = 0;
		public const int comparisonResistorIdx = 1;
		public const int ntcAidx = 2;
		public const int ntcBidx = 3;
		public const int ntcCidx = 4;
		public const int ntcDidx = 5;
		public const int NUMPARAMS = 6;

		double parallelResistor;
		double comparisonResistor;
		double ntcA;
		double ntcB;
		double ntcC;
		double ntcD;

		/// <summary>
		/// For the current parameter list, convert the observed counts to a temperature
		/// </summary>
		/// <param name="counts">the observed counts</param>
		public float countsToCelsius(float counts) {
			// With unitCount 32768, a count of 16384 gives half the comparison resistance.
			double resistor = counts / unitCount * comparisonResistor; 
			
			// calibrate the resistor if the parallel resistor is not an open circuit
			if (parallelResistor!=0) {
				// This removes a resistor in parallel; 2 ohms measured with 6 in parallel gives
				// 1/(1/2-1/6) = 3.
				resistor = (1/resistor - 1/parallelResistor);
				resistor = 1 / resistor;
			}

			// A non-positive resistance returns a huge temperature that grows as r falls, instead
			// of taking the log.
			if (resistor<=0) return (float)(1e6*(1-resistor));

			// This evaluates 1/T = A + B ln R + C ln²R + D ln³R in kelvin, then converts to
			// Celsius.
			resistor = System.Math.Log(resistor);
			double temp = ntcD;
			temp = temp*resistor+ntcC;
			temp = temp*resistor+ntcB;
			temp = temp*resistor+ntcA;
			return (float)(1/temp - 273.15);
		}

		public double[] counts=null;
		public double[] temperature=null;
		public double unitCount = 32768;

		private double parallelResistorStd = 200e-3f;
		
		private double comparisonResistorStd = 200e-3f;
		
		// starting values of the A, B, C and D constants
		private double ntcAstd = 0.0033539908472448587;
		private double ntcBstd = 0.0002578877320047468;
		private double ntcCstd = 2.5364809062011773e-06;
		private double ntcDstd = 5.3216393069988044e-08;

		public SteinhartHartFit(bool FLOAT_COUNT) {
			if (FLOAT_COUNT) {
				unitCount = 1;
				parallelResistorStd = 1.1885f;
				comparisonResistorStd = 0.43474f;
				epsilon = 1e-6;
				epsilonSteps = (uint)1e3;
				maximumSteps = (uint)2e4;
			}
		}

		// theFunction:
		//
		// for this implementation, the SimplexMinimum performs the one thing necessary to 
		// find the SteinhartHart constants, ie: what constants lead itself back to a 
		// simulation of the original observations
		public override double theFunction(double[] point) {
			// The fields must be set before the loop, because countsToCelsius reads them. counts
			// and temperature must be the same length.
			parallelResistor = point[parallelResistorIdx];
			comparisonResistor = point[comparisonResistorIdx];
			ntcA = point[ntcAidx];
			ntcB = point[ntcBidx];
			ntcC = point[ntcCidx];
			ntcD = point[ntcDidx];
			
			double residual=0;
			for(int i=0;i<counts.Length;i++) {
				double temp = countsToCelsius((float)counts[i]);
				temp -= temperature[i];
				temp *= temp;
				residual +=	temp;
			}
			return residual;
		}

		/// <summary>
		/// https://en.wikipedia.org/wiki/Steinhart%E2%80%93Hart_equation
		/// and
		/// http://www.usna.edu/EE/ee432/Resources/ThermistorLabHelp.pdf
		/// </summary>
		/// <param name="r"></param>
		private float resistanceToCelsius(float r) {
			// This uses the fixed starting coefficients, not the trial point, so it is stable
			// while the start values are computed.
			if (r <= 0) return (float)(1e6*(1-r));
			
			double temp = System.Math.Log(r);
			double tempT = ntcDstd;
			tempT = tempT*temp+ntcCstd;
			tempT = tempT*temp+ntcBstd;
			tempT = tempT*temp+ntcAstd;
			temp = 1/tempT-273.15;
			return (float)temp;
		}

		/// <summary>
		/// this is an approximation based on bisection - it isn't perfect but it should be 
		/// sufficient - and it should be continuous and converge quickly
		/// </summary>
		/// <param name="t"></param>
		private float SteinhartHartInverse(float t) {
			// Bisection assumes temperature falls as resistance rises over 0.01 to 100; about 27
			// halvings reach a width of 1e-6, and targets outside the range end at a bound.
			double min = 0.01;
			double max = 100.0;
			while ((max-min)>1e-6) {
				double guess = (max+min)/2;
				double gtemp = resistanceToCelsius((float)guess);
				if (gtemp<t) max = guess;
				else min = guess;
			}
			return (float)((max+min)/2);
		}

		/// <summary>
		/// Calculate the parallelResistor and the comparisonresistor from the lowest and highest
		/// counts and their observed temperatures
		/// </summary>
		private void recalcStartCoefficient() {
			double mincounts = Double.MaxValue;
			double mincounts_temp = Double.MaxValue;
			double maxcounts = Double.MinValue;
			double maxcounts_temp = Double.MinValue;

			for(int i=0;i<counts.Length;i++) {
				if (mincounts>counts[i]) { mincounts = counts[i];mincounts_temp = temperature[i]; }
				if (maxcounts<counts[i]) { maxcounts = counts[i];maxcounts_temp = temperature[i]; }
			}

			double rmax = SteinhartHartInverse((float)mincounts_temp);
			double rmin = SteinhartHartInverse((float)maxcounts_temp);
			
			// From 1/Rt = unitCount/counts*C - P at the lowest and highest counts, where C =
			// 1/comparison and P = 1/parallel. This needs two distinct, non-zero counts.
			double C = (1/rmax-1/rmin)/
				(unitCount/mincounts-unitCount/maxcounts);
			
			double P = unitCount/mincounts*C-1/rmax;
			
			comparisonResistor = 1/C;
			parallelResistor = 1/P;
		}
		
		/// <summary>
		/// With 7 starting vertices:
		///        a) using the lowest and highest observed counts, calculate the
		///           comparison and parallel resistors;
		///        b) with the parallel and comparison resistors as determined in 
		///           a), plus the starting A, B, C, and D coefficients, vary
		///           the parameters by 10% in each further vertex
		/// </summary>
		public double[] findBestFit() {
			recalcStartCoefficient();

			simplex = new double[7][];
			for(int i=0;i<7;i++) {
				simplex[i] = new double[NUMPARAMS];
				simplex[i][parallelResistorIdx] = parallelResistor;
				simplex[i][comparisonResistorIdx] = comparisonResistor;
				simplex[i][ntcAidx] = ntcAstd;
				simplex[i][ntcBidx] = ntcBstd;
				simplex[i][ntcCidx] = ntcCstd;
				simplex[i][ntcDidx] = ntcDstd;
			}
			
			simplex[1][parallelResistorIdx] *= 1.1;
			simplex[1][comparisonResistorIdx] *= 1.1;
			// Vertices 2 to 6 each scale one parameter, the comparison resistor through D, by 10%.
			for(int i=2;i<7;i++) simplex[i][i-1] *= 1.1;

			// These values replace the epsilon and epsilonSteps set by the constructor.
			epsilon = 1e-9;
			epsilonSteps = 0;
			
			return findMinimum();
		}
	}
}
