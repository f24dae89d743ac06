using System;

namespace SteamPropertyGALMEVO3
{
    /// <summary>
    /// Water and steam properties from IAPWS-IF97 (regions 1 to 5) and the IAPWS 2008 viscosity.
    /// Units: p MPa, T K, h kJ/kg, s kJ/(kg K), v m3/kg, cp and cv kJ/(kg K), viscosity Pa s.
    /// Full-state results are double[11]: 0 p, 1 T, 2 h, 3 s, 4 v, 5 phase, 6 cp, 7 cv, 8 gamma, 9 viscosity, 10 Z.
    /// Phase: 0 liquid, 1 vapour, -1 supercritical, else the quality (two-phase, slots 6..10 = marker).
    /// </summary>
    static partial class Fct
    {
        /// <summary>Marks a value that is not there: two-phase slots 6..10, and a failed lookup or conversion.</summary>
        public const double Marker = -1.23456789e+08;

        // ---------- Full-state functions ----------

        /// <summary>State from pressure and temperature.</summary>
        public static double[] StmPTall(double p, double T) => If97.StatePT(p, T, -1);

        /// <summary>State from pressure and enthalpy.</summary>
        public static double[] StmPHall(double p, double h) => If97.StateByT(p, h, 2);

        /// <summary>State from pressure and entropy.</summary>
        public static double[] StmPSall(double p, double s) => If97.StateByT(p, s, 3);

        /// <summary>State from pressure and specific volume.</summary>
        public static double[] StmPVall(double p, double v) => If97.StateByT(p, v, 4);

        /// <summary>State from pressure and quality (saturation).</summary>
        public static double[] StmPQall(double p, double x) => p >= If97.Pc ? If97.StateSat(If97.Pc, If97.Tc, x) : If97.StateSat(p, If97.Tsat(p), x);

        /// <summary>State from temperature and specific volume.</summary>
        public static double[] StmTVall(double T, double v) => If97.StateByP(T, v, 4);

        /// <summary>State from temperature and entropy.</summary>
        public static double[] StmTSall(double T, double s) => If97.StateByP(T, s, 3);

        /// <summary>State from temperature and quality (saturation).</summary>
        public static double[] StmTQall(double T, double x) => If97.StateTQ(T, x);

        /// <summary>State from entropy and enthalpy (bisection in ln p along the isentrope, h rises with p).</summary>
        public static double[] StmSHall(double s, double h)
        {
            double lo = Math.Log(Pmin()), hi = Math.Log(100.0);
            for (int i = 0; i < 100 && hi - lo > 1e-14; i++)
            {
                double mid = 0.5 * (lo + hi), p = Math.Exp(mid), f;
                double[] low = If97.StatePT(p, If97.TLow, -1);
                if (s < low[3])
                    f = low[2] + If97.TLow * (s - low[3]) - h;   // isentrope below 273.15 K: extrapolate dh = T ds
                else if (s > If97.StatePT(p, If97.TopT(p), -1)[3])
                    f = 1.0;                                     // isentrope above the top temperature: p too high
                else
                    f = StmPSall(p, s)[2] - h;
                if (f > 0) hi = mid; else lo = mid;
            }
            return StmPSall(Math.Exp(lo), s);
        }

        /// <summary>State from specific volume and quality (search in saturation temperature).</summary>
        public static double[] StmVQall(double v, double x)
        {
            Func<double, double> mixVolume = t =>
            {
                double[] l = If97.StateTQ(t, 0), g = If97.StateTQ(t, 1);
                return l[4] + x * (g[4] - l[4]);
            };
            Func<double, double> f = t => Math.Log(mixVolume(t) / v);
            double tHi = If97.Tc;
            // For small x the mixture volume has a minimum below Tc: keep the colder branch
            if ((f(If97.TLow) > 0) == (f(tHi) > 0)) tHi = If97.GoldenMin(mixVolume, If97.TLow, tHi);
            return If97.StateTQ(If97.Solve(f, If97.TLow, tHi), x);
        }

        // ---------- Scalar functions (StmABC2: inputs A, B, result C) ----------

        public static double StmPTV2(double p, double T) => StmPTall(p, T)[4];
        public static double StmPVT2(double p, double v) => StmPVall(p, v)[1];
        public static double StmTVP2(double T, double v) => StmTVall(T, v)[0];
        public static double StmPHT2(double p, double h) => StmPHall(p, h)[1];
        public static double StmPTS2(double p, double T) => StmPTall(p, T)[3];
        public static double StmTSP2(double T, double s) => StmTSall(T, s)[0];
        public static double StmPSH2(double p, double s) => StmPSall(p, s)[2];
        public static double StmTSH2(double T, double s) => StmTSall(T, s)[2];
        public static double StmPQS2(double p, double x) => StmPQall(p, x)[3];
        public static double StmPQH2(double p, double x) => StmPQall(p, x)[2];
        public static double StmPSQ2(double p, double s) => StmPSall(p, s)[5];
        public static double StmPTH2(double p, double T) => StmPTall(p, T)[2];
        public static double StmPHS2(double p, double h) => StmPHall(p, h)[3];
        public static double StmTHS2(double T, double h) => If97.StateByP(T, h, 2)[3];
        public static double StmTQV2(double T, double x) => StmTQall(T, x)[4];

        /// <summary>Saturation temperature (K) at pressure p (MPa).</summary>
        public static double StmPT2(double p) => If97.Tsat(Math.Min(p, If97.Pc));

        // ---------- Range limits (from a numerical scan of the whole IF97 range) ----------

        /// <summary>Saturation pressure at 273.15 K.</summary>
        public static double Pmin() => If97.Psat(If97.TLow);

        // Extremes found by a (p, T) scan of the whole range (401 pressures x 4001 temperatures),
        // rounded outward in the last digit so that the exact extreme passes a range check.

        /// <summary>Lowest h (-0.04158783 at Pmin, 273.15 K).</summary>
        public static double Hmin() => -0.0415879;
        /// <summary>Highest h (7376.98026 at Pmin, 2273.15 K).</summary>
        public static double Hmax() => 7376.981;
        /// <summary>Highest s (13.9049561 at Pmin, 2273.15 K).</summary>
        public static double Smax() => 13.90496;
        /// <summary>Lowest v (9.5668694e-4 at 100 MPa, 273.15 K).</summary>
        public static double Vmin() => 9.56686e-4;
        /// <summary>Highest v (1716.45345 at Pmin, 2273.15 K).</summary>
        public static double Vmax() => 1716.454;

        /// <summary>IAPWS-IF97 equations, region logic and solvers.</summary>
        private static class If97
        {
            public const double R = 0.461526, Tc = 647.096, Pc = 22.064, RhoC = 322.0;
            public const double TLow = 273.15, T13 = 623.15, T23Max = 863.15, T25 = 1073.15, TMax = 2273.15;

            // Region 1, Gibbs: n, I, J
            static readonly int[] I1 = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 8, 8, 21, 23, 29, 30, 31, 32 };
            static readonly int[] J1 = { -2, -1, 0, 1, 2, 3, 4, 5, -9, -7, -1, 0, 1, 3, -3, 0, 1, 3, 17, -4, 0, 6, -5, -2, 10, -8, -11, -6, -29, -31, -38, -39, -40, -41 };
            static readonly double[] N1 =
            {
                0.14632971213167, -0.84548187169114, -3.7563603672040, 3.3855169168385, -0.95791963387872,
                0.15772038513228, -0.016616417199501, 8.1214629983568e-4, 2.8319080123804e-4, -6.0706301565874e-4,
                -0.018990068218419, -0.032529748770505, -0.021841717175414, -5.2838357969930e-5, -4.7184321073267e-4,
                -3.0001780793026e-4, 4.7661393906987e-5, -4.4141845330846e-6, -7.2694996297594e-16, -3.1679644845054e-5,
                -2.8270797985312e-6, -8.5205128120103e-10, -2.2425281908000e-6, -6.5171222895601e-7, -1.4341729937924e-13,
                -4.0516996860117e-7, -1.2734301741641e-9, -1.7424871230634e-10, -6.8762131295531e-19, 1.4478307828521e-20,
                2.6335781662795e-23, -1.1947622640071e-23, 1.8228094581404e-24, -9.3537087292458e-26
            };

            // Region 2, Gibbs: ideal part (J0, n0) and residual part (n, I, J)
            static readonly int[] J02 = { 0, 1, -5, -4, -3, -2, -1, 2, 3 };
            static readonly double[] N02 =
            {
                -9.6927686500217, 10.086655968018, -0.0056087911283020, 0.071452738081455, -0.40710498223928,
                1.4240819171444, -4.3839511319450, -0.28408632460772, 0.021268463753307
            };
            static readonly int[] I2 = { 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 4, 4, 4, 5, 6, 6, 6, 7, 7, 7, 8, 8, 9, 10, 10, 10, 16, 16, 18, 20, 20, 20, 21, 22, 23, 24, 24, 24 };
            static readonly int[] J2 = { 0, 1, 2, 3, 6, 1, 2, 4, 7, 36, 0, 1, 3, 6, 35, 1, 2, 3, 7, 3, 16, 35, 0, 11, 25, 8, 36, 13, 4, 10, 14, 29, 50, 57, 20, 35, 48, 21, 53, 39, 26, 40, 58 };
            static readonly double[] N2 =
            {
                -1.7731742473213e-3, -0.017834862292358, -0.045996013696365, -0.057581259083432, -0.050325278727930,
                -3.3032641670203e-5, -1.8948987516315e-4, -3.9392777243355e-3, -0.043797295650573, -2.6674547914087e-5,
                2.0481737692309e-8, 4.3870667284435e-7, -3.2277677238570e-5, -1.5033924542148e-3, -0.040668253562649,
                -7.8847309559367e-10, 1.2790717852285e-8, 4.8225372718507e-7, 2.2922076337661e-6, -1.6714766451061e-11,
                -2.1171472321355e-3, -23.895741934104, -5.9059564324270e-18, -1.2621808899101e-6, -0.038946842435739,
                1.1256211360459e-11, -8.2311340897998, 1.9809712802088e-8, 1.0406965210174e-19, -1.0234747095929e-13,
                -1.0018179379511e-9, -8.0882908646985e-11, 0.10693031879409, -0.33662250574171, 8.9185845355421e-25,
                3.0629316876232e-13, -4.2002467698208e-6, -5.9056029685639e-26, 3.7826947613457e-6, -1.2768608934681e-15,
                7.3087610595061e-29, 5.5414715350778e-17, -9.4369707241210e-7
            };

            // Region 3, Helmholtz: n1 ln(delta) + sum n delta^I tau^J
            const double N31 = 1.0658070028513;
            static readonly int[] I3 = { 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 6, 6, 6, 7, 8, 9, 9, 10, 10, 11 };
            static readonly int[] J3 = { 0, 1, 2, 7, 10, 12, 23, 2, 6, 15, 17, 0, 2, 6, 7, 22, 26, 0, 2, 4, 16, 26, 0, 2, 4, 26, 1, 3, 26, 0, 2, 26, 2, 26, 2, 26, 0, 1, 26 };
            static readonly double[] N3 =
            {
                -15.732845290239, 20.944396974307, -7.6867707878716, 2.6185947787954, -2.8080781148620,
                1.2053369696517, -0.0084566812812502, -1.2654315477714, -1.1524407806681, 0.88521043984318,
                -0.64207765181607, 0.38493460186671, -0.85214708824206, 4.8972281541877, -3.0502617256965,
                0.039420536879154, 0.12558408424308, -0.27999329698710, 1.3899799569460, -2.0189915023570,
                -0.0082147637173963, -0.47596035734923, 0.043984074473500, -0.44476435428739, 0.90572070719733,
                0.70522450087967, 0.10770512626332, -0.32913623258954, -0.50871062041158, -0.022175400873096,
                0.094260751665092, 0.16436278447961, -0.013503372241348, -0.014834345352472, 5.7922953628084e-4,
                3.2308904703711e-3, 8.0964802996215e-5, -1.6557679795037e-4, -4.4923899061815e-5
            };

            // Region 4, saturation line
            static readonly double[] N4 =
            {
                0, 1167.0521452767, -724213.16598525, -17.073846940092, 12020.824702470, -3232555.0322333,
                14.915108613530, -4823.2657361591, 405113.40542057, -0.23855557567849, 650.17534844798
            };

            // Region 5, Gibbs: ideal part (J0, n0) and residual part (n, I, J)
            static readonly int[] J05 = { 0, 1, -3, -2, -1, 2 };
            static readonly double[] N05 = { -13.179983674201, 6.8540841634434, -0.024805148933466, 0.36901534980333, -3.1161318213925, -0.32961626538917 };
            static readonly int[] I5 = { 1, 1, 1, 2, 2, 3 };
            static readonly int[] J5 = { 1, 2, 3, 3, 9, 7 };
            static readonly double[] N5 = { 1.5736404855259e-3, 9.0153761673944e-4, -5.0270077677648e-3, 2.2440037409485e-6, -4.1163275453471e-6, 3.7918454823767e-8 };

            // IAPWS 2008 viscosity coefficients
            static readonly double[] H0 = { 1.67752, 2.20462, 0.6366564, -0.241605 };
            static readonly double[,] H1 =
            {
                { 5.20094e-1, 2.22531e-1, -2.81378e-1, 1.61913e-1, -3.25372e-2, 0, 0 },
                { 8.50895e-2, 9.99115e-1, -9.06851e-1, 2.57399e-1, 0, 0, 0 },
                { -1.08374, 1.88797, -7.72479e-1, 0, 0, 0, 0 },
                { -2.89555e-1, 1.26613, -4.89837e-1, 0, 6.98452e-2, 0, -4.35673e-3 },
                { 0, 0, -2.57040e-1, 0, 0, 8.72102e-3, 0 },
                { 0, 1.20573e-1, 0, 0, 0, 0, -5.93264e-4 }
            };

            /// <summary>Sum n x^I y^J and its derivatives: d = {f, fx, fxx, fy, fyy, fxy}.</summary>
            static double[] PolySum(int[] I, int[] J, double[] n, double x, double y)
            {
                var d = new double[6];
                for (int k = 0; k < n.Length; k++)
                {
                    double xi = Math.Pow(x, I[k]), yj = Math.Pow(y, J[k]), t = n[k] * xi * yj;
                    d[0] += t;
                    d[1] += t * I[k] / x;
                    d[2] += t * I[k] * (I[k] - 1) / (x * x);
                    d[3] += t * J[k] / y;
                    d[4] += t * J[k] * (J[k] - 1) / (y * y);
                    d[5] += t * I[k] * J[k] / (x * y);
                }
                return d;
            }

            /// <summary>Regions 1, 2, 5 (Gibbs): returns {h, s, v, cp, cv}.</summary>
            static double[] Gibbs(int region, double p, double T)
            {
                double pi, tau, g, gp, gpp, gt, gtt, gpt;
                if (region == 1)
                {
                    pi = p / 16.53; tau = 1386.0 / T;
                    double[] d = PolySum(I1, J1, N1, 7.1 - pi, tau - 1.222);
                    g = d[0]; gp = -d[1]; gpp = d[2]; gt = d[3]; gtt = d[4]; gpt = -d[5];
                }
                else
                {
                    bool r2 = region == 2;
                    pi = p; tau = (r2 ? 540.0 : 1000.0) / T;
                    int[] j0 = r2 ? J02 : J05;
                    double[] n0 = r2 ? N02 : N05;
                    double[] d = r2 ? PolySum(I2, J2, N2, pi, tau - 0.5) : PolySum(I5, J5, N5, pi, tau);
                    g = Math.Log(pi) + d[0]; gp = 1 / pi + d[1]; gpp = -1 / (pi * pi) + d[2];
                    gt = d[3]; gtt = d[4]; gpt = d[5];
                    for (int k = 0; k < n0.Length; k++)
                    {
                        double t = n0[k] * Math.Pow(tau, j0[k]);
                        g += t; gt += t * j0[k] / tau; gtt += t * j0[k] * (j0[k] - 1) / (tau * tau);
                    }
                }
                double cp = -R * tau * tau * gtt;
                double a = gp - tau * gpt;
                return new[] { R * T * tau * gt, R * (tau * gt - g), R * T * pi * gp / p / 1000.0, cp, cp + R * a * a / gpp };
            }

            /// <summary>Region 3 (Helmholtz, rho kg/m3): returns {p, h, s, cp, cv, dp/drho}.</summary>
            static double[] Helm3(double rho, double T)
            {
                double delta = rho / RhoC, tau = Tc / T;
                double[] d = PolySum(I3, J3, N3, delta, tau);
                double f = N31 * Math.Log(delta) + d[0], fd = N31 / delta + d[1], fdd = -N31 / (delta * delta) + d[2];
                double ft = d[3], ftt = d[4], fdt = d[5];
                double cv = -R * tau * tau * ftt, a = delta * fd - delta * tau * fdt, b = 2 * delta * fd + delta * delta * fdd;
                return new[]
                {
                    rho * R * T * delta * fd / 1000.0, R * T * (tau * ft + delta * fd), R * (tau * ft - f),
                    cv + R * a * a / b, cv, R * T * b / 1000.0
                };
            }

            /// <summary>Saturation pressure (MPa) at T (K), region 4.</summary>
            public static double Psat(double T)
            {
                double th = T + N4[9] / (T - N4[10]);
                double A = th * th + N4[1] * th + N4[2], B = N4[3] * th * th + N4[4] * th + N4[5], C = N4[6] * th * th + N4[7] * th + N4[8];
                return Math.Pow(2 * C / (-B + Math.Sqrt(B * B - 4 * A * C)), 4);
            }

            /// <summary>Saturation temperature (K) at p (MPa), region 4.</summary>
            public static double Tsat(double p)
            {
                double be = Math.Pow(p, 0.25);
                double E = be * be + N4[3] * be + N4[6], F = N4[1] * be * be + N4[4] * be + N4[7], G = N4[2] * be * be + N4[5] * be + N4[8];
                double D = 2 * G / (-F - Math.Sqrt(F * F - 4 * E * G));
                return (N4[10] + D - Math.Sqrt((N4[10] + D) * (N4[10] + D) - 4 * (N4[9] + N4[10] * D))) / 2;
            }

            /// <summary>Boundary between regions 2 and 3: pressure (MPa) at T (K).</summary>
            public static double PB23(double T) => 348.05185628969 - 1.1671859879975 * T + 1.0192970039326e-3 * T * T;

            /// <summary>Highest allowed temperature at p.</summary>
            public static double TopT(double p) => p > 50.0 ? T25 : TMax;

            /// <summary>Viscosity (Pa s), IAPWS 2008 without critical enhancement.</summary>
            static double Viscosity(double T, double rho)
            {
                double tb = T / Tc, rb = rho / RhoC, sum0 = 0, sum1 = 0;
                for (int i = 0; i < 4; i++) sum0 += H0[i] / Math.Pow(tb, i);
                for (int i = 0; i < 6; i++)
                {
                    double inner = 0;
                    for (int j = 0; j < 7; j++) inner += H1[i, j] * Math.Pow(rb - 1, j);
                    sum1 += Math.Pow(1 / tb - 1, i) * inner;
                }
                return 1e-6 * 100 * Math.Sqrt(tb) / sum0 * Math.Exp(rb * sum1);
            }

            /// <summary>Builds the 11-slot result of a single-phase state.</summary>
            static double[] Pack(double p, double T, double h, double s, double v, double phase, double cp, double cv)
            {
                return new[] { p, T, h, s, v, phase, cp, cv, cp / cv, Viscosity(T, 1 / v), p * 1000 * v / (R * T) };
            }

            /// <summary>Phase label; side 0/1 forces saturated liquid/vapour, -1 decides from p and T.</summary>
            static double PhaseOf(double p, double T, int side)
            {
                if (side >= 0) return side;
                if (p >= Pc) return -1;
                return T < Tc && p >= Psat(T) ? 0 : 1;
            }

            /// <summary>Region 3 density at (p, T); liquid picks the dense root below Tc.</summary>
            static double Rho3(double p, double T, bool liquid)
            {
                if (T < Tc)
                {
                    double ps = Psat(T);
                    if (liquid)
                    {
                        double rl = SatRho3(T, ps, true);
                        return p <= ps ? rl : Solve(r => Helm3(r, T)[0] - p, rl, 800.0);
                    }
                    double rv = SatRho3(T, ps, false);
                    return p >= ps ? rv : Solve(r => Helm3(r, T)[0] - p, 0.5 * p * 1000 / (R * T), rv);
                }
                return Solve(r => Helm3(r, T)[0] - p, 0.5 * p * 1000 / (R * T), 800.0);
            }

            /// <summary>Saturated density in region 3: Newton from the outside of the (convex/concave) branch.</summary>
            static double SatRho3(double T, double ps, bool liquid)
            {
                // Start from auxiliary saturated-density correlations, pushed outward
                double th = 1 - T / Tc, rho;
                if (liquid)
                {
                    rho = RhoC * (1 + 1.99274064 * Math.Cbrt(th) + 1.09965342 * Math.Pow(th, 2.0 / 3) - 0.510839303 * Math.Pow(th, 5.0 / 3)
                        - 1.75493479 * Math.Pow(th, 16.0 / 3) - 45.5170352 * Math.Pow(th, 43.0 / 3) - 6.74694450e5 * Math.Pow(th, 110.0 / 3));
                    rho = rho * 1.02 + 2;
                }
                else
                {
                    rho = RhoC * Math.Exp(-2.03150240 * Math.Pow(th, 2.0 / 6) - 2.68302940 * Math.Pow(th, 4.0 / 6) - 5.38626492 * Math.Pow(th, 8.0 / 6)
                        - 17.2991605 * Math.Pow(th, 18.0 / 6) - 44.7586581 * Math.Pow(th, 37.0 / 6) - 63.9201063 * Math.Pow(th, 71.0 / 6));
                    rho = rho * 0.98 - 2;
                }
                for (int i = 0; i < 200; i++)
                {
                    double[] r = Helm3(rho, T);
                    if (r[5] <= 0) break;
                    double step = (r[0] - ps) / r[5];
                    rho -= step;
                    if (Math.Abs(step) < 1e-12 * rho) break;
                }
                return rho;
            }

            /// <summary>Single-phase state at (p, T); side 0/1 selects saturated liquid/vapour when on the line.</summary>
            public static double[] StatePT(double p, double T, int side)
            {
                double[] r;
                if (T > T25) r = Gibbs(5, p, T);
                else if (T > T23Max || (T > T13 && p <= PB23(T))) r = Gibbs(2, p, T);
                else if (T > T13)
                {
                    bool liquid = side == 0 || (side < 0 && (T >= Tc || p >= Psat(T)));
                    double rho = Rho3(p, T, liquid);
                    double[] f = Helm3(rho, T);
                    return Pack(p, T, f[1], f[2], 1 / rho, PhaseOf(p, T, side), f[3], f[4]);
                }
                else r = Gibbs(side == 0 || (side < 0 && p >= Psat(T)) ? 1 : 2, p, T);
                return Pack(p, T, r[0], r[1], r[2], PhaseOf(p, T, side), r[3], r[4]);
            }

            /// <summary>Saturated state at T with quality x (0 liquid, 1 vapour, else mixture with markers).</summary>
            public static double[] StateTQ(double T, double x) => T >= Tc ? StateSat(Pc, Tc, x) : StateSat(Psat(T), T, x);

            /// <summary>Saturated state at (ps, T) with quality x.</summary>
            public static double[] StateSat(double ps, double T, double x)
            {
                if (x <= 0) return StatePT(ps, T, 0);
                if (x >= 1) return StatePT(ps, T, 1);
                return Mix(StatePT(ps, T, 0), StatePT(ps, T, 1), x);
            }

            /// <summary>Two-phase mixture of saturated liquid l and vapour g.</summary>
            static double[] Mix(double[] l, double[] g, double x)
            {
                var m = new double[11];
                m[0] = l[0]; m[1] = l[1]; m[5] = x;
                for (int i = 2; i <= 4; i++) m[i] = l[i] + x * (g[i] - l[i]);
                for (int i = 6; i <= 10; i++) m[i] = Marker;
                return m;
            }

            /// <summary>State from p and property slot k (2 h, 3 s, 4 v): search in T, two-phase first.</summary>
            public static double[] StateByT(double p, double target, int k)
            {
                double tLo = TLow, tHi = TopT(p);
                int side = -1;
                if (p < Pc)
                {
                    double ts = Tsat(p);
                    double[] l = StatePT(p, ts, 0), g = StatePT(p, ts, 1);
                    if (target >= l[k] && target <= g[k])
                    {
                        double x = (target - l[k]) / (g[k] - l[k]);
                        return x <= 0 ? l : x >= 1 ? g : Mix(l, g, x);
                    }
                    if (target < l[k]) { side = 0; tHi = ts; } else { side = 1; tLo = ts; }
                }
                if (k == 4 && side != 1) tLo = Math.Max(tLo, GoldenMin(t => StatePT(p, t, 0)[4], TLow, Math.Min(tHi, 300.0)));  // liquid density maximum
                int sd = side;
                double T = Solve(t => StatePT(p, t, sd)[k] - target, tLo, tHi);
                return StatePT(p, T, side);
            }

            /// <summary>Minimum of g on [a, b] (golden-section search).</summary>
            public static double GoldenMin(Func<double, double> g, double a, double b)
            {
                double gr = (Math.Sqrt(5) - 1) / 2;
                for (int i = 0; i < 80 && b - a > 1e-9 * b; i++)
                {
                    double c = b - gr * (b - a), d = a + gr * (b - a);
                    if (g(c) < g(d)) b = d; else a = c;
                }
                return 0.5 * (a + b);
            }

            /// <summary>State from T and property slot k (2 h, 3 s, 4 v): search in ln p, two-phase first.</summary>
            public static double[] StateByP(double T, double target, int k)
            {
                double pLo = Psat(TLow), pHi = T > T25 ? 50.0 : 100.0;
                int side = -1;
                if (T < Tc)
                {
                    double[] l = StateTQ(T, 0), g = StateTQ(T, 1);
                    if (target >= l[k] && target <= g[k])
                    {
                        double x = (target - l[k]) / (g[k] - l[k]);
                        return x <= 0 ? l : x >= 1 ? g : Mix(l, g, x);
                    }
                    if (target < l[k]) { side = 0; pLo = l[0]; } else { side = 1; pHi = l[0]; }
                }
                if (k == 4 && T > T13 && T <= T23Max)
                {
                    // Region 3 is explicit in (rho, T)
                    double[] f = Helm3(1 / target, T);
                    if (f[0] > PB23(T) && f[0] <= pHi && f[0] >= pLo)
                        return Pack(f[0], T, f[1], f[2], target, f[0] >= Pc ? -1 : PhaseOf(f[0], T, side), f[3], f[4]);
                }
                int sd = side;
                Func<double, double> fn = k == 4
                    ? lp => Math.Log(StatePT(Math.Exp(lp), T, sd)[4] / target)
                    : lp => StatePT(Math.Exp(lp), T, sd)[k] - target;
                double p = Math.Exp(Solve(fn, Math.Log(pLo), Math.Log(pHi)));
                double[] res = StatePT(p, T, side);
                if (p >= Pc) res[5] = -1;
                return res;
            }

            /// <summary>Root of f in [a, b] (Illinois false position, bounded); best end if not bracketed.</summary>
            public static double Solve(Func<double, double> f, double a, double b)
            {
                double fa = f(a), fb = f(b);
                if (fa == 0) return a;
                if (fb == 0) return b;
                if ((fa > 0) == (fb > 0)) return Math.Abs(fa) < Math.Abs(fb) ? a : b;
                int last = 0;
                double c = a;
                for (int i = 0; i < 200; i++)
                {
                    c = (i % 8 == 7) ? 0.5 * (a + b) : (a * fb - b * fa) / (fb - fa);
                    double fc = f(c);
                    if (fc == 0) return c;
                    if ((fc > 0) == (fb > 0)) { b = c; fb = fc; if (last == -1) fa *= 0.5; last = -1; }
                    else { a = c; fa = fc; if (last == 1) fb *= 0.5; last = 1; }
                    if (Math.Abs(b - a) <= 1e-14 * (Math.Abs(a) + Math.Abs(b))) break;
                }
                return Math.Abs(fa) < Math.Abs(fb) ? a : b;
            }
        }
    }
}
