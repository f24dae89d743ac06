/*
 * Checks a pair of input values, each given with its property type and unit, against allowed
 * ranges, and records the outcome as an error code plus display strings. The six-argument
 * constructor runs in two stages. First, each value is tested against a fixed range for its type
 * from Min_max1. Only if both pass is each value tested against a range that depends on the other
 * value, computed by Min_max2. Range bounds shown in messages pass through Global.Out with the
 * caller's unit and are rounded to four decimals.
 */
using System;
using SteamPropertyGALMEVO3.Resources.Strings;


namespace SteamPropertyGALMEVO3
{
    using static Types;

    class Verif
    {
        /// <summary>
        /// Zero when both values pass. Stage one subtracts 1 for value1 and 10 for value2, so -1,
        /// -10 or -11 tells which one failed; for example, value1 too low and value2 too high gives
        /// -11. A failure in the second stage sets it to exactly -100.
        /// </summary>
        public int error;
        /// <summary>
        /// For each value, name1 holds the type name with a Low or High label and name2 holds the
        /// allowed range text; all four stay empty for a value that passed.
        /// </summary>
        public string error1_name1, error1_name2, error2_name1, error2_name2;
        /// <summary>
        /// Leaves the object in the passing state: error is 0 and all messages are empty.
        /// </summary>
        public Verif()
        {
            error = 0;
            error1_name1 = "";
            error1_name2 = "";
            error2_name1 = "";
            error2_name2 = "";
        }
        /// <summary>
        /// Builds the range text from a two-element bounds array, with index 0 as the lower bound
        /// and index 1 as the upper; each bound goes through Global.Out with the unit and then
        /// Math.Round to four decimals.
        /// </summary>
        string between(Enum_Types type1, double[] min_max, string unit)
        {
            return GetName(type1) + " " + AppResources.Between + " " + Math.Round(Global.Out(type1, min_max[0], unit), 4).ToString() + " " + AppResources.And + " " + Math.Round(Global.Out(type1, min_max[1], unit), 4).ToString();
        }
        /// <summary>
        /// Produces the same text as the array overload, for bounds held in separate variables.
        /// </summary>
        string between(Enum_Types type1, double min, double max, string unit)
        {
            return GetName(type1) + " " + AppResources.Between + " " + Math.Round(Global.Out(type1, min, unit), 4).ToString() + " " +
                AppResources.And + " " + Math.Round(Global.Out(type1, max, unit), 4).ToString();
        }
        /// <summary>
        /// value1 and value2 are compared directly against the bounds from Min_max1 and Min_max2,
        /// while unit1 and unit2 only affect how those bounds are written in the messages.
        /// </summary>
        public Verif(double value1, Enum_Types type1, string unit1, double value2, Enum_Types type2, string unit2)
        {
            error = 0;
            error1_name1 = "";
            error1_name2 = "";
            error2_name1 = "";
            error2_name2 = "";
            var min_max1 = Min_max1(type1);
            var min_max2 = Min_max1(type2);
            // Low and high are tested separately; with a range whose lower bound is below its
            // upper bound, at most one of them fires, so error drops by 1 once.
            if (value1 < min_max1[0])
            {
                error--;
                error1_name1 = GetName(type1) + " " + AppResources.Low;
                error1_name2 = between(type1, min_max1, unit1);
            }
            if (value1 > min_max1[1])
            {
                error--;
                error1_name1 = GetName(type1) + " " + AppResources.High;
                error1_name2 = between(type1, min_max1, unit1);
            }
            // Value2 steps by 10 so that failures of the two values stay distinguishable within
            // one integer.
            if (value2 < min_max2[0])
            {
                error = error - 10;
                error2_name1 = GetName(type2) + " " + AppResources.Low;
                error2_name2 = between(type2, min_max2, unit2);
            }
            if (value2 > min_max2[1])
            {
                error = error - 10;
                error2_name1 = GetName(type2) + " " + AppResources.High;
                error2_name2 = between(type2, min_max2, unit2);
            }
            // The dependent ranges below take the other value as input, so they are computed only
            // once both values lie inside their fixed ranges.
            if (error != 0)
            {
                return;
            }
            // Argument order matters: the first type is the one being bounded and the last two
            // describe the other value, so min_max1 becomes value1's range given value2, and
            // min_max2 the reverse. Both variables are reused, so the messages below show these
            // dependent ranges.
            min_max1 = Min_max2(type1, type2, value2);
            min_max2 = Min_max2(type2, type1, value1);
            if (value1 > min_max1[1] || value1 < min_max1[0] || value2 > min_max2[1] || value2 < min_max2[0])
            {
                // This replaces rather than adds to the code, since error is known to be 0 here.
                error = -100;
                if (value1 > min_max1[1])
                {
                    // The upper violation is checked first, so each value gets at most one label.
                    error1_name1 = error2(1, type1);
                }
                else if (value1 < min_max1[0])
                {
                    error1_name1 = error2(0, type1);
                }
                if (value2 > min_max2[1])
                {
                    error2_name1 = error2(1, type2);
                }
                else if (value2 < min_max2[0])
                {
                    error2_name1 = error2(0, type2);
                }
                // Both range texts are written even when only one value is out of range, while the
                // Low/High labels are set only for a failing value.
                error1_name2 = between(type1, min_max1[0], min_max1[1], unit1);
                error2_name2 = between(type2, min_max2[0], min_max2[1], unit2);
            }
        }
        /// <summary>
        /// A plus_moins of 1 yields the High label; any other number, including the 0 passed by the
        /// constructor, yields Low.
        /// </summary>
        string error2(double plus_moins, Enum_Types type)
        {
            if (plus_moins == 1)
            {
                return GetName(type) + " " + AppResources.High;
            }
            return GetName(type) + " " + AppResources.Low;
        }
        /// <summary>
        /// Returns whether value exceeds min_max when plus_moins is 1, and whether it lies below
        /// min_max for any other plus_moins; equality returns false either way.
        /// </summary>
        bool Test_max2(double value, double min_max, double plus_moins)
        {
            if (plus_moins == 1)
            {
                if (value > min_max)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (value < min_max)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns the fixed range for a single type, independent of any other value, as [lower,
        /// upper]; for example, TEMPERATURE gives [273.15, 2273.15]. A type with no case gets the
        /// fresh array's [0, 0], against which every value except 0 fails.
        /// </summary>
        public static double[] Min_max1(Enum_Types type)
        {
            var min_max = new double[2];
            switch (type)
            {
                case Enum_Types.TEMPERATURE:
                    {
                        min_max[0] = 273.15;
                        min_max[1] = 2273.15;
                        return min_max;
                    }
                case Enum_Types.PRESSURE:
                    {
                        min_max[0] = Fct.Pmin();
                        min_max[1] = 100;
                        return min_max;
                    }
                case Enum_Types.ENTHALPY:
                    {
                        min_max[0] = Fct.Hmin();
                        min_max[1] = Fct.Hmax();
                        return min_max;
                    }
                case Enum_Types.ENTROPY:
                    {
                        min_max[0] = 0.0;
                        min_max[1] = Fct.Smax();
                        return min_max;
                    }
                case Enum_Types.VOLUME:
                    {
                        min_max[0] = Fct.Vmin();
                        min_max[1] = Fct.Vmax();
                        return min_max;
                    }
                case Enum_Types.QUALITY:
                    {
                        min_max[0] = 0;
                        min_max[1] = 1;
                        return min_max;
                    }
            }
            return min_max;
        }
        /// <summary>
        /// Returns the range for a value of type, given that the other input has type type1 and
        /// value value1, as [lower, upper]. Each outer case chooses a sub-case on type1; a type1
        /// without its own sub-case falls to that case's default, which for most outer cases
        /// repeats the fixed range from Min_max1.
        /// </summary>
        double[] Min_max2(Enum_Types type, Enum_Types type1, double value1)
        {
            double[] min_max2 = new double[2];
            switch (type)
            {
                case Enum_Types.TEMPERATURE:
                    {
                        min_max2[0] = 273.15;
                        // The lower bound is 273.15 for every type1; only the upper bound varies
                        // below.
                        switch (type1)
                        {
                            case Enum_Types.PRESSURE:
                                {
                                    // Example: a pressure of 60 is above 50, so temperature must
                                    // lie in [273.15, 1073.15]; a pressure of 50 or less allows up
                                    // to 2273.15.
                                    if (value1 > 50)
                                    {
                                        min_max2[1] = 1073.15;
                                    }
                                    else
                                    {
                                        min_max2[1] = 2273.15;
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.VOLUME:
                                {
                                    // Three thresholds from Fct.StmPTV2 at fixed corner points
                                    // split value1 into four bands, tested in order with the first
                                    // match winning. Two bands take the upper bound from
                                    // Fct.StmPVT2 at the corner pressure and two use a constant.
                                    if (value1 < Fct.StmPTV2(100, 1073.15))
                                    {
                                        min_max2[1] = Fct.StmPVT2(100, value1);
                                    }
                                    else if (value1 < Fct.StmPTV2(50, 1073.15))
                                    {
                                        min_max2[1] = 1073.15;
                                    }
                                    else if (value1 < Fct.StmPTV2(50, 2273.15))
                                    {
                                        min_max2[1] = Fct.StmPVT2(50, value1);
                                    }
                                    else
                                    {
                                        min_max2[1] = 2273.15;
                                    }
                                    return min_max2;
                                }
                            // No narrowing for entropy: the upper bound equals the fixed one.
                            case Enum_Types.ENTROPY:
                                {
                                    min_max2[1] = 2273.15;
                                    return min_max2;
                                }
                            case Enum_Types.QUALITY:
                                {
                                    min_max2[1] = 647.096;
                                    return min_max2;
                                }
                            default:
                                {
                                    min_max2[1] = 2273.15;
                                    return min_max2;
                                }
                        }
                    }
                case Enum_Types.PRESSURE:
                    {
                        min_max2[0] = Fct.Pmin();
                        // The lower bound is Fct.Pmin() in every sub-case; only the upper bound is
                        // chosen below.
                        switch (type1)
                        {
                            case Enum_Types.TEMPERATURE:
                                {
                                    // Example: a temperature of 1100 exceeds 1073.15, so pressure
                                    // is capped at 50; at 1073.15 or below, the cap is 100.
                                    if (value1 > 1073.15)
                                    {
                                        min_max2[1] = 50;
                                    }
                                    else
                                    {
                                        min_max2[1] = 100;
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.ENTHALPY:
                                {
                                    // Fct.StmPHT2 is evaluated at 50 with the given enthalpy, and
                                    // its result is compared with 1073.15 to choose between the
                                    // caps 50 and 100.
                                    if (Fct.StmPHT2(50, value1) > 1073.15)
                                    {
                                        min_max2[1] = 50;
                                    }
                                    else
                                    {
                                        min_max2[1] = 100;
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.VOLUME:
                                {
                                    // Uses the same four-band split of value1 as the
                                    // temperature-given-volume case; inside the two computed
                                    // bands, the cap comes from Fct.StmTVP2 at the corner
                                    // temperature.
                                    if (value1 < Fct.StmPTV2(100, 1073.15))
                                    {
                                        min_max2[1] = 100;
                                    }
                                    else if (value1 < Fct.StmPTV2(50, 1073.15))
                                    {
                                        min_max2[1] = Fct.StmTVP2(1073.15, value1);
                                    }
                                    else if (value1 < Fct.StmPTV2(50, 2273.15))
                                    {
                                        min_max2[1] = 50;
                                    }
                                    else
                                    {
                                        min_max2[1] = Fct.StmTVP2(2273.15, value1);
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.ENTROPY:
                                {
                                    // Mirrors the volume case, with Fct.StmPTS2 thresholds and
                                    // Fct.StmTSP2 for the computed caps.
                                    if (value1 < Fct.StmPTS2(100, 1073.15))
                                    {
                                        min_max2[1] = 100;
                                    }
                                    else if (value1 < Fct.StmPTS2(50, 1073.15))
                                    {
                                        min_max2[1] = Fct.StmTSP2(1073.15, value1);
                                    }
                                    else if (value1 < Fct.StmPTS2(50, 2273.15))
                                    {
                                        min_max2[1] = 50;
                                    }
                                    else
                                    {
                                        min_max2[1] = Fct.StmTSP2(2273.15, value1);
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.QUALITY:
                                {
                                    min_max2[1] = 22.064;
                                    return min_max2;
                                }
                            // Any other type1, including PRESSURE itself, gets an upper bound of
                            // 2273.15 here rather than the fixed 100.
                            default:
                                {
                                    min_max2[1] = 2273.15;
                                    return min_max2;
                                }
                        }
                    }
                case Enum_Types.ENTHALPY:
                    {
                        switch (type1)
                        {
                            // Both bounds come from Fct.StmPTH2 at the given pressure: 273.15 for
                            // the lower bound, and 1073.15 or 2273.15 for the upper, split at a
                            // pressure of 50.
                            case Enum_Types.PRESSURE:
                                {
                                    min_max2[0] = Fct.StmPTH2(value1, 273.15);
                                    if (value1 > 50)
                                    {
                                        min_max2[1] = Fct.StmPTH2(value1, 1073.15);
                                    }
                                    else
                                    {
                                        min_max2[1] = Fct.StmPTH2(value1, 2273.15);
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.ENTROPY:
                                {
                                    // The upper bound follows the same four-band split by entropy
                                    // as the pressure case, using Fct.StmPSH2 at a corner pressure
                                    // or Fct.StmTSH2 at a corner temperature.
                                    if (value1 < Fct.StmPTS2(100, 1073.15))
                                    {
                                        min_max2[1] = Fct.StmPSH2(100, value1);
                                    }
                                    else if (value1 < Fct.StmPTS2(50, 1073.15))
                                    {
                                        min_max2[1] = Fct.StmTSH2(1073.15, value1);
                                    }
                                    else if (value1 < Fct.StmPTS2(50, 2273.15))
                                    {
                                        min_max2[1] = Fct.StmPSH2(50, value1);
                                    }
                                    else
                                    {
                                        min_max2[1] = Fct.StmTSH2(2273.15, value1);
                                    }
                                    // The lower bound is taken at Fct.Pmin(); comparing against
                                    // Fct.StmPQS2(Fct.Pmin(), 1) decides whether it goes through
                                    // Fct.StmPSQ2 and Fct.StmPQH2 or straight through Fct.StmPSH2.
                                    if (value1 < Fct.StmPQS2(Fct.Pmin(), 1))
                                    {
                                        min_max2[0] = Fct.StmPQH2(Fct.Pmin(), Fct.StmPSQ2(Fct.Pmin(), value1));
                                    }
                                    else
                                    {
                                        min_max2[0] = Fct.StmPSH2(Fct.Pmin(), value1);
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.QUALITY:
                                {
                                    // Only the upper bound is set, at the highest saturated vapour
                                    // enthalpy (near 3.078 MPa); the lower bound stays 0 from
                                    // array creation.
                                    min_max2[1] = Fct.StmPQH2(3.078, 1);
                                    return min_max2;
                                }
                            default:
                                {
                                    min_max2[0] = Fct.Hmin();
                                    min_max2[1] = Fct.Hmax();
                                    return min_max2;
                                }
                        }
                    }
                case Enum_Types.ENTROPY:
                    {
                        switch (type1)
                        {
                            case Enum_Types.PRESSURE:
                                {
                                    // Follows the same pattern as enthalpy given pressure, with
                                    // Fct.StmPTS2 in place of Fct.StmPTH2.
                                    min_max2[0] = Fct.StmPTS2(value1, 273.15);
                                    if (value1 > 50)
                                    {
                                        min_max2[1] = Fct.StmPTS2(value1, 1073.15);
                                    }
                                    else
                                    {
                                        min_max2[1] = Fct.StmPTS2(value1, 2273.15);
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.TEMPERATURE:
                                {
                                    // Entropy falls as pressure rises, so the upper bound is
                                    // taken at Pmin and the lower one at the pressure limit.
                                    min_max2[1] = Fct.StmPTS2(Fct.Pmin(), value1);
                                    if (value1 > 1073.15)
                                    {
                                        min_max2[0] = Fct.StmPTS2(50, value1);
                                    }
                                    else
                                    {
                                        min_max2[0] = Fct.StmPTS2(100, value1);
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.ENTHALPY:
                                {
                                    // The upper bound is taken at Fct.Pmin(); the lower bound
                                    // follows four bands of enthalpy, tested in order.
                                    min_max2[1] = Fct.StmPHS2(Fct.Pmin(), value1);
                                    if (value1 < Fct.StmPTH2(100, 1073.15))
                                    {
                                        min_max2[0] = Fct.StmPHS2(100, value1);
                                    }
                                    else if (value1 < Fct.StmPTH2(50, 1073.15))
                                    {
                                        // In this band, the lower bound is interpolated linearly
                                        // between the entropies at the corners (100, 1073.15) and
                                        // (50, 1073.15), weighted by where value1 lies between the
                                        // enthalpies at those corners; an enthalpy exactly halfway
                                        // gives the mean of the two entropies.
                                        min_max2[0] = (value1 - Fct.StmPTH2(100, 1073.15)) / (Fct.StmPTH2(50, 1073.15) - Fct.StmPTH2(100, 1073.15)) * (Fct.StmPTS2(50, 1073.15) - Fct.StmPTS2(100, 1073.15)) + Fct.StmPTS2(100, 1073.15);
                                    }
                                    else if (value1 < Fct.StmPTH2(50, 2273.15))
                                    {
                                        min_max2[0] = Fct.StmPHS2(50, value1);
                                    }
                                    else
                                    {
                                        min_max2[0] = Fct.StmTHS2(2273.15, value1);
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.QUALITY:
                                {
                                    // Only the upper bound is set, at the saturated vapour entropy
                                    // at Pmin, the highest; the lower bound stays 0 from array
                                    // creation.
                                    min_max2[1] = Fct.StmPQS2(Fct.Pmin(), 1);
                                    return min_max2;
                                }
                            default:
                                {
                                    min_max2[0] = 0.0;
                                    min_max2[1] = Fct.Smax();
                                    return min_max2;
                                }
                        }
                    }
                case Enum_Types.VOLUME:
                    {
                        switch (type1)
                        {
                            case Enum_Types.PRESSURE:
                                {
                                    // Follows the same pattern as the enthalpy and entropy cases
                                    // given pressure, using Fct.StmPTV2.
                                    min_max2[0] = Fct.StmPTV2(value1, 273.15);
                                    if (value1 > 50)
                                    {
                                        min_max2[1] = Fct.StmPTV2(value1, 1073.15);
                                    }
                                    else
                                    {
                                        min_max2[1] = Fct.StmPTV2(value1, 2273.15);
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.TEMPERATURE:
                                {
                                    // The upper bound is at Fct.Pmin(), and the lower bound is at
                                    // 50 or 100 depending on whether temperature exceeds 1073.15,
                                    // matching the entropy-given-temperature case.
                                    min_max2[1] = Fct.StmPTV2(Fct.Pmin(), value1);
                                    if (value1 > 1073.15)
                                    {
                                        min_max2[0] = Fct.StmPTV2(50, value1);
                                    }
                                    else
                                    {
                                        min_max2[0] = Fct.StmPTV2(100, value1);
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.QUALITY:
                                {
                                    // Both bounds come from Fct.StmTQV2 with the given quality,
                                    // evaluated at 647.096 for the lower bound and at 273.15 for
                                    // the upper.
                                    min_max2[0] = Fct.StmTQV2(647.096, value1);
                                    min_max2[1] = Fct.StmTQV2(273.15, value1);
                                    return min_max2;
                                }
                            default:
                                {
                                    min_max2[0] = Fct.Vmin();
                                    min_max2[1] = Fct.Vmax();
                                    return min_max2;
                                }
                        }
                    }
                case Enum_Types.QUALITY:
                    {
                        switch (type1)
                        {
                            case Enum_Types.TEMPERATURE:
                            case Enum_Types.PRESSURE:
                                {
                                    // Temperature and pressure share this threshold of 647.096.
                                    // Above it the range is [-1, -1]; since stage one already
                                    // required quality within [0, 1], any quality then exceeds the
                                    // upper bound and the constructor reports -100.
                                    if (value1 > 647.096)
                                    {
                                        min_max2[0] = -1;
                                        min_max2[1] = -1;
                                    }
                                    else
                                    {
                                        min_max2[0] = 0;
                                        min_max2[1] = 1;
                                    }
                                    return min_max2;
                                }
                            case Enum_Types.VOLUME:
                                {
                                    // A volume above Fct.StmTQV2(273.15, 1) gives [-1, -1] and
                                    // fails every quality; both remaining branches give [0, 1].
                                    if (value1 > Fct.StmTQV2(273.15, 1))
                                    {
                                        min_max2[0] = -1;
                                        min_max2[1] = -1;
                                    }
                                    else if (value1 > Fct.StmPTV2(22.064, 647.096))
                                    {
                                        min_max2[0] = 0;
                                        min_max2[1] = 1;
                                    }
                                    else
                                    {
                                        min_max2[0] = 0;
                                        min_max2[1] = 1;
                                    }
                                    return min_max2;
                                }
                            default:
                                {
                                    min_max2[0] = 0;
                                    min_max2[1] = 1;
                                    return min_max2;
                                }
                        }
                    }
                // A type with no case gets [0, 0].
                default:
                    {
                        min_max2[0] = 0;
                        min_max2[1] = 0;
                        return min_max2;
                    }
            }
        }
    }
}
