using System.Collections.Generic;

namespace SteamPropertyGALMEVO3
{
    /// <summary>
    /// Display labels for the unit choices of each property. Every unit enum ends with
    /// NumberOfTypes, and each GetName overload maps every member to a fixed label. The GetString_
    /// methods turn an enum into an array whose index equals the member value. Adding a unit
    /// therefore needs both the member, placed before NumberOfTypes, and its case in the matching
    /// GetName.
    /// </summary>
    class Types_units
    {
        // リスト 一覧
        // ここに追加をすればリスト追加できること。

        

        public enum Enum_Pressure_unit : int
        { 
            BARA,      /*!< @brief 圧力単位[bar a] absolute.*/
            /// <summary>
            /// One of only two gauge units, with PSIG; their labels end in "(g)", and every other
            /// pressure label ends in "(a)".
            /// </summary>
            BARG,       /*!< @brief 圧力単位[bar g] gauge.*/
            MBARA,      /*!< @brief 圧力単位[mbar a] absolute.*/
            MPAA,       /*!< @brief 圧力単位[MPa a] absolute.*/
            KPAA,       /*!< @brief 圧力単位[kPa a] absolute.*/
            PAA,        /*!< @brief 圧力単位[Pa a] absolute.*/
            ATMA,       /*!< @brief 圧力単位[atm a] absolute.*/
            MH2OA,      /*!< @brief 圧力単位[m H2O a] absolute.*/
            CMH2OA,     /*!< @brief 圧力単位[cm H2O a] absolute.*/
            MMH2OA,     /*!< @brief 圧力単位[mm H2O a] absolute.*/
            CMHGA,      /*!< @brief 圧力単位[cm Hg a] absolute.*/
            MMHGA,      /*!< @brief 圧力単位[mm Hg a] absolute.*/
            KGCM2A,     /*!< @brief 圧力単位[kg/cm2 a] absolute.*/
            KGM2A,      /*!< @brief 圧力単位[kg/m2 a] absolute.*/
            TORRA,      /*!< @brief 圧力単位[torr a] absolute.*/
            PSIA,       /*!< @brief 圧力単位[psi a] absolute.*/
            PSIG,       /*!< @brief 圧力単位[psi g] gauge.*/
            INHGA,      /*!< @brief 圧力単位[inHg a] absolute.*/
            INH2OA,     /*!< @brief 圧力単位[inH2O a] absolute.*/
            FTH2OA,     /*!< @brief 圧力単位[ftH2O a] absolute.*/
            DYNECM2A,   /*!< @brief 圧力単位[dyn/cm2 a] absolute.*/
            LBMFT2A,    /*!< @brief 圧力単位[lbm/ft2 a] absolute.*/
            LBMIN2A,    /*!< @brief 圧力単位[lbm/in2 a] absolute.*/
            /// <summary>
            /// NumberOfTypes must stay last. Its value is the count of the members above it (23
            /// here), and GetString_Pressure uses it to size its array and bound its loop. A new
            /// unit goes just above this line. Putting one in the middle moves every later member
            /// up by one, so an int kept for PSIG (16) would then name another unit.
            /// </summary>
            NumberOfTypes
        };

        public enum Enum_Temperature_unit : int
        {
            C,      /*!< @brief 温度単位[℃] .*/
            K,      /*!< @brief 温度単位[K] .*/
            F,      /*!< @brief 温度単位[°F] .*/
            R,      /*!< @brief 温度単位[R] .*/
            NumberOfTypes
        };

        public enum Enum_Volume_unit : int
        {
            m3kg,     /*!<@brief 比体積単位[m3/kg].*/
            LKG,      /*!<@brief 比体積単位[L/kg].*/
            CM3KG,    /*!<@brief 比体積単位[cm3/kg].*/
            M3t,      /*!<@brief 比体積単位[m3/t].*/
            LT,       /*!<@brief 比体積単位[L/t].*/
            CM3T,     /*!<@brief 比体積単位[cm3/t].*/
            M3G,      /*!<@brief 比体積単位[m3/g].*/
            LG,       /*!<@brief 比体積単位[L/g].*/
            CM3G,     /*!<@brief 比体積単位[cm3/g]. */
            IN3LBM,    /*!<@brief 比体積単位[in3/lbm].*/
            GALUSLBM,  /*!<@brief 比体積単位[gal (US)/lbm].*/
            GALUKLBM,  /*!<@brief 比体積単位[gal (UK)/lbm].*/
            FT3LBM,    /*!<@brief 比体積単位[ft3/lbm].*/
            IN3OZ,     /*!<@brief 比体積単位[in3/oz].*/
            GALUSOZ,   /*!<@brief 比体積単位[gal (US)/oz].*/
            GALUKOZ,   /*!<@brief 比体積単位[gal (UK)/oz].*/
            FT3OZ,     /*!<@brief 比体積単位[ft3/oz].*/
            IN3GR,     /*!<@brief 比体積単位[in3/gr].*/
            GALUSGR,   /*!<@brief 比体積単位[gal (US)/gr].*/
            GALUKGR,   /*!<@brief 比体積単位[gal (UK)/gr].*/
            FT3GR,     /*!<@brief 比体積単位[ft3/gr].*/
            NumberOfTypes
        };

        public enum Enum_Quality_unit : int
        {
            /// <summary>
            /// PC comes first, so index 0 of the quality list is "%" and index 1 is "-". The same
            /// two entries are offered for GAMMA, COMPRES and any type GetString does not list.
            /// </summary>
            PC,   /*!<@brief 乾き度単位 百分率 ]. */
            NO,   /*!<@brief 乾き度単位[-].*/
            NumberOfTypes
        };
        /// <summary>
        /// Member names such as KJKG and BARCM3G repeat across the enthalpy, entropy and specific
        /// heat enums. They are separate types, so each name resolves only through its own enum
        /// and its own GetName overload.
        /// </summary>
        public enum Enum_Enthalpy_unit : int
        {
            KJKG,    /*!<@brief エンタルピ単位[kJ/kg].*/
            JKG,     /*!<@brief エンタルピ単位[J/kg].*/
            BTULBIT,   /*!<@brief エンタルピ単位[BTU/lb (IT)].*/
            BTULBTH,   /*!<@brief エンタルピ単位[BTU/lb (th)].*/
            KCALKGIT,  /*!<@brief エンタルピ単位[kcal/kg (IT)].*/
            KCALKGTH,  /*!<@brief エンタルピ単位[kcal/kg (th)].*/
            KCALGIT,   /*!<@brief エンタルピ単位[kcal/g (IT)].*/
            KCALGTH,   /*!<@brief エンタルピ単位[kcal/g (th)].*/
            CALKGIT,   /*!<@brief エンタルピ単位[cal/kg (IT)].*/
            CALKGTH,   /*!<@brief エンタルピ単位[cal/kg (th)].*/
            CALGIT,    /*!<@brief エンタルピ単位[cal/g (IT)].*/
            CALGTH,    /*!<@brief エンタルピ単位[cal/g (th)].*/
            FTLBM,     /*!<@brief エンタルピ単位[ft-lbf/lbm].*/
            PSIFT3,    /*!<@brief エンタルピ単位[psi/lbm/ft3].*/
            KPG,       /*!<@brief エンタルピ単位[kp-m/g].*/
            HPLBM,     /*!<@brief エンタルピ単位[hp-hr/lbm].*/
            BARCM3G,   /*!<@brief エンタルピ単位[bar-cm3/g].*/
            NumberOfTypes
        };
        /// <summary>
        /// Entropy and specific heat have the same 17 members in the same order, and their GetName
        /// overloads return identical labels, so GetString_Entropy and GetString_Cp produce equal
        /// arrays. The enthalpy enum has the same members with labels lacking /K or /R.
        /// </summary>
        public enum Enum_Entropy_unit : int
        {
            KJKG,      /*!<@brief エントロピ単位[kJ/kg/K].*/
            JKG,    /*!<@brief エントロピ単位[J/kg/K].*/
            BTULBIT,   /*!<@brief エントロピ単位[BTU/lb/R (IT)].*/
            BTULBTH,   /*!<@brief エントロピ単位[BTU/lb/R (th)].*/
            KCALKGIT,  /*!<@brief エントロピ単位[kcal/kg/K (IT)].*/
            KCALKGTH,  /*!<@brief エントロピ単位[kcal/kg/K (th)].*/
            KCALGIT,   /*!<@brief エントロピ単位[kcal/g/K (IT)].*/
            KCALGTH,   /*!<@brief エントロピ単位[kcal/g/K (th)].*/
            CALKGIT,   /*!<@brief エントロピ単位[cal/kg/K (IT)].*/
            CALKGTH,   /*!<@brief エントロピ単位[cal/kg/K (th)].*/
            CALGIT,    /*!<@brief エントロピ単位[cal/g/K (IT)].*/
            CALGTH,    /*!<@brief エントロピ単位[cal/g/K (th)].*/
            FTLBM,     /*!<@brief エントロピ単位[ft-lbf/lbm/R].*/
            PSIFT3,    /*!<@brief エントロピ単位[psi/lbm/ft3/R].*/
            KPG,       /*!<@brief エントロピ単位[kp-m/g/K].*/
            HPLBM,     /*!<@brief エントロピ単位[hp-hr/lbm/R].*/
            BARCM3G,   /*!<@brief エントロピ単位[bar-cm3/g/K].*/
            NumberOfTypes
        };

        /// <summary>
        /// Also serves CV through GetString, so a unit added here appears for both CP and CV.
        /// </summary>
        public enum Enum_Cp_unit : int
        {
            KJKG,      /*!<@brief 比熱単位[kJ/kg/K].*/
            JKG,    /*!<@brief 比熱単位[J/kg/K].*/
            BTULBIT,   /*!<@brief 比熱単位[BTU/lb/R (IT)].*/
            BTULBTH,   /*!<@brief 比熱単位[BTU/lb/R (th)].*/
            KCALKGIT,  /*!<@brief 比熱単位[kcal/kg/K (IT)].*/
            KCALKGTH,  /*!<@brief 比熱単位[kcal/kg/K (th)].*/
            KCALGIT,   /*!<@brief 比熱単位[kcal/g/K (IT)].*/
            KCALGTH,   /*!<@brief 比熱単位[kcal/g/K (th)].*/
            CALKGIT,   /*!<@brief 比熱単位[cal/kg/K (IT)].*/
            CALKGTH,   /*!<@brief 比熱単位[cal/kg/K (th)].*/
            CALGIT,    /*!<@brief 比熱単位[cal/g/K (IT)].*/
            CALGTH,    /*!<@brief 比熱単位[cal/g/K (th)].*/
            FTLBM,     /*!<@brief 比熱単位[ft-lbf/lbm/R].*/
            PSIFT3,    /*!<@brief 比熱単位[psi/lbm/ft3/R].*/
            KPG,       /*!<@brief 比熱単位[kp-m/g/K].*/
            HPLBM,     /*!<@brief 比熱単位[hp-hr/lbm/R].*/
            BARCM3G,   /*!<@brief 比熱単位[bar-cm3/g/K].*/
            NumberOfTypes
        };
        public enum Enum_Visco_unit : int
        {
            PAS,     /*!<@brief 粘度単位[Pa.s].*/
            MPAS,    /*!<@brief 粘度単位[mPa.s].*/
            P,       /*!<@brief 粘度単位[P].*/
            CP,      /*!<@brief 粘度単位[cP].*/
            DYNSCM2, /*!<@brief 粘度単位[dyn.s/cm2].*/
            GCMS,    /*!<@brief 粘度単位[g/cm/s].*/
            KGMS,    /*!<@brief 粘度単位[kg/m/s].*/
            KGMH,    /*!<@brief 粘度単位[kg/m/h].*/
            NSM2,    /*!<@brief 粘度単位[N.s/m2].*/
            LBMFTS,  /*!<@brief 粘度単位[lbm/ft/s].*/
            LBMINS,   /*!<@brief 粘度単位[lbm/in/s].*/
            NumberOfTypes
        };

        public enum Enum_Flow_unit : int
        {
            KGS,     /*!<@brief 流量単位[kg/s].*/
            TH,    /*!<@brief 流量単位[t/h].*/
            KGH,    /*!<@brief 流量単位[kg/h].*/
            LBH,   /*!<@brief 流量単位[lbm/h].*/
            LBM,   /*!<@brief 流量単位[lbm/min].*/
            LBS,   /*!<@brief 流量単位[lbm/s]*/
            SHTH,   /*!<@brief 流量単位[sh ton/h]*/
            TLH,   /*!<@brief 流量単位[ton (lg)/h]*/
            NumberOfTypes
        };

        /// <summary>
        /// In the member names BTUM_, KCALM_, CALM_ and LBFFM, the M is shown as "min" in the
        /// labels returned by GetName.
        /// </summary>
        public enum Enum_Heat_unit : int
        {
            KW,      /*!<@brief 熱量単位[kW]*/
            W,        /*!<@brief 熱量単位[W]*/
            MW ,      /*!<@brief 熱量単位[MW]*/
            BTUH_IT,    /*!<@brief 熱量単位[BTU/h(IT)]*/
            BTUH_TH,    /*!<@brief 熱量単位[BTU/h(th)]*/
            BTUM_IT,    /*!<@brief 熱量単位[BTU/m(IT)]*/
            BTUM_TH,    /*!<@brief 熱量単位[BTU/m(th)]*/
            BTUS_IT,    /*!<@brief 熱量単位[BTU/s(IT)]*/
            BTUS_TH,    /*!<@brief 熱量単位[BTU/s(th)]*/
            KCALM_IT,    /*!<@brief 熱量単位[kcal/m(IT)]*/
            KCALM_TH,    /*!<@brief 熱量単位[kcal/m(th)]*/
            CALM_IT,    /*!<@brief 熱量単位[cal/m(IT)]*/
            CALM_TH,    /*!<@brief 熱量単位[cal/m(th)]*/
            CALS_IT,    /*!<@brief 熱量単位[cal/s(IT)]*/
            CALS_TH,     /*!<@brief 熱量単位[cal/s(th)]*/
            HP_MET,     /*!<@brief 熱量単位[HP(Met.)]*/
            HP_UK,      /*!<@brief 熱量単位[HP(UK)]*/
            HP_W,       /*!<@brief 熱量単位[HP(water)]*/
            HP_E,       /*!<@brief 熱量単位[HP(electric)]*/
            LBFFM,      /*!<@brief 熱量単位[lbf-feet/m]*/
            LBFFH,      /*!<@brief 熱量単位[lbf-feet/h]*/
            LBFFS,      /*!<@brief 熱量単位[lbf-feet/s]*/
            RT,         /*!<@brief 熱量単位[RT]*/
            NumberOfTypes
        };

        // リストを取得する。
        public static string GetName(Enum_Pressure_unit types)
        {
            switch (types)
            {
                case Enum_Pressure_unit.BARA:
                    return "bar (a)";
                case Enum_Pressure_unit.BARG:
                    return "bar (g)";
                case Enum_Pressure_unit.MBARA:  /*!< @brief 圧力単位[mbar a] absolute.*/
                    return "mbar (a)";
                case Enum_Pressure_unit.MPAA: /*!< @brief 圧力単位[MPa a] absolute.*/
                    return "MPa (a)";
                case Enum_Pressure_unit.KPAA: /*!< @brief 圧力単位[kPa a] absolute.*/
                    return "kPa (a)";
                case Enum_Pressure_unit.PAA:  /*!< @brief 圧力単位[Pa a] absolute.*/
                    return "Pa (a)";
                case Enum_Pressure_unit.ATMA: /*!< @brief 圧力単位[atm a] absolute.*/
                    return "atm (a)";
                case Enum_Pressure_unit.MH2OA: /*!< @brief 圧力単位[m H2O a] absolute.*/
                    return "m H2O (a)";
                case Enum_Pressure_unit.CMH2OA: /*!< @brief 圧力単位[cm H2O a] absolute.*/
                    return "cm H2O (a)";
                case Enum_Pressure_unit.MMH2OA: /*!< @brief 圧力単位[mm H2O a] absolute.*/
                    return "mm H2O (a)";
                case Enum_Pressure_unit.CMHGA: /*!< @brief 圧力単位[cm Hg a] absolute.*/
                    return "cm Hg (a)";
                case Enum_Pressure_unit.MMHGA: /*!< @brief 圧力単位[mm Hg a] absolute.*/
                    return "mm Hg (a)";
                case Enum_Pressure_unit.KGCM2A: /*!< @brief 圧力単位[kg/cm2 a] absolute.*/
                    return "kg/cm2 (a)";
                case Enum_Pressure_unit.KGM2A: /*!< @brief 圧力単位[kg/m2 a] absolute.*/
                    return "kg/m2 (a)";
                case Enum_Pressure_unit.TORRA: /*!< @brief 圧力単位[torr a] absolute.*/
                    return "torr (a)";
                case Enum_Pressure_unit.PSIA: /*!< @brief 圧力単位[psi a] absolute.*/
                    return "psi (a)";
                case Enum_Pressure_unit.PSIG: /*!< @brief 圧力単位[psi g] gauge.*/
                    return "psi (g)";
                case Enum_Pressure_unit.INHGA: /*!< @brief 圧力単位[in Hg a] absolute.*/
                    return "in Hg (a)";
                case Enum_Pressure_unit.INH2OA:/*!< @brief 圧力単位[in H2O a] absolute.*/
                    return "in H2O (a)";
                case Enum_Pressure_unit.FTH2OA:/*!< @brief 圧力単位[ft H2O a] absolute.*/
                    return "ft H2O (a)";
                case Enum_Pressure_unit.DYNECM2A: /*!< @brief 圧力単位[dyn/cm2 a] absolute.*/
                    return "dyne/cm2 (a)";
                case Enum_Pressure_unit.LBMFT2A:/*!< @brief 圧力単位[lbm/ft2 a] absolute.*/
                    return "lbm/ft2 (a)";
                case Enum_Pressure_unit.LBMIN2A: /*!< @brief 圧力単位[lbm/in2 a] absolute.*/
                    return "lbm/in2 (a)";
                // Reached for NumberOfTypes itself or for any int cast outside the defined
                // members. The empty string keeps the array filled without throwing, so a new
                // member added without its case shows up as a blank picker entry.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only C and F labels carry a degree sign; K and R are shown bare.
        /// </summary>
        public static string GetName(Enum_Temperature_unit types)
        {
            switch (types)
            {
                case Enum_Temperature_unit.C: 
                    return "°C";
                case Enum_Temperature_unit.K: 
                    return "K";
                case Enum_Temperature_unit.F: 
                    return "°F";
                case Enum_Temperature_unit.R: 
                    return "R";
                default:
                    return "";
            }
        }


        public static string GetName(Enum_Volume_unit types)
        {
            switch (types)
            {
                case Enum_Volume_unit.m3kg: /*!<@brief 比体積単位[m3/kg].*/
                    return "m3/kg";
                case Enum_Volume_unit.LKG: /*!<@brief 比体積単位[L/kg].*/
                    return "L/kg";
                case Enum_Volume_unit.CM3KG: /*!<@brief 比体積単位[cm3/kg].*/
                    return "cm3/kg";
                case Enum_Volume_unit.M3t: /*!<@brief 比体積単位[m3/t].*/
                    return "m3/t";
                case Enum_Volume_unit.LT: /*!<@brief 比体積単位[L/t].*/
                    return "L/t";
                case Enum_Volume_unit.CM3T: /*!<@brief 比体積単位[cm3/t].*/
                    return "cm3/t";
                case Enum_Volume_unit.M3G: /*!<@brief 比体積単位[m3/g].*/
                    return "m3/g";
                case Enum_Volume_unit.LG: /*!<@brief 比体積単位[L/g].*/
                    return "L/g";
                case Enum_Volume_unit.CM3G: /*!<@brief 比体積単位[cm3/g]. */
                    return "cm3/g";
                case Enum_Volume_unit.IN3LBM: /*!<@brief 比体積単位[in3/lbm].*/
                    return "in3/lbm";
                case Enum_Volume_unit.GALUSLBM: /*!<@brief 比体積単位[gal (US)/lbm].*/
                    return "gal (US)/lbm";
                case Enum_Volume_unit.GALUKLBM: /*!<@brief 比体積単位[gal (UK)/lbm].*/
                    return "gal (UK)/lbm";
                case Enum_Volume_unit.FT3LBM: /*!<@brief 比体積単位[ft3/lbm].*/
                    return "ft3/lbm";
                case Enum_Volume_unit.IN3OZ: /*!<@brief 比体積単位[in3/oz].*/
                    return "in3/oz";
                case Enum_Volume_unit.GALUSOZ: /*!<@brief 比体積単位[gal (US)/oz].*/
                    return "gal (US)/oz";
                case Enum_Volume_unit.GALUKOZ: /*!<@brief 比体積単位[gal (UK)/oz].*/
                    return "gal (UK)/oz";
                case Enum_Volume_unit.FT3OZ: /*!<@brief 比体積単位[ft3/oz].*/
                    return "ft3/oz";
                case Enum_Volume_unit.IN3GR: /*!<@brief 比体積単位[in3/gr].*/
                    return "in3/gr";
                case Enum_Volume_unit.GALUSGR: /*!<@brief 比体積単位[gal (US)/gr].*/
                    return "gal (US)/gr";
                case Enum_Volume_unit.GALUKGR: /*!<@brief 比体積単位[gal (UK)/gr].*/
                    return "gal (UK)/gr";
                case Enum_Volume_unit.FT3GR: /*!<@brief 比体積単位[ft3/gr].*/
                    return "ft3/gr";
                default:
                    return "";
            }
        }

        /// <summary>
        /// GAMMA, COMPRES and the GetString fallback also go through this overload, so both labels
        /// here are shown for those types too.
        /// </summary>
        public static string GetName(Enum_Quality_unit types)
        {
            switch (types)
            {
                case Enum_Quality_unit.PC: /*!<@brief 乾き度単位 百分率 ]. */
                    return "%";
                case Enum_Quality_unit.NO: /*!<@brief 乾き度単位[-].*/
                    return "-";
                default:
                    return "";
            }
        }

        public static string GetName(Enum_Enthalpy_unit types)
        {
            switch (types)
            {
                case Enum_Enthalpy_unit.KJKG: /*!<@brief エンタルピ単位[kJ/kg].*/
                    return "kJ/kg";
                case Enum_Enthalpy_unit.JKG: /*!<@brief エンタルピ単位[J/kg].*/
                    return "J/kg";
                case Enum_Enthalpy_unit.BTULBIT: /*!<@brief エンタルピ単位[BTU/lb (IT)].*/
                    return "BTU/lb (IT)";
                case Enum_Enthalpy_unit.BTULBTH: /*!<@brief エンタルピ単位[BTU/lb (th)].*/
                    return "BTU/lb (th)";
                case Enum_Enthalpy_unit.KCALKGIT: /*!<@brief エンタルピ単位[kcal/kg (IT)].*/
                    return "kcal/kg (IT)";
                case Enum_Enthalpy_unit.KCALKGTH: /*!<@brief エンタルピ単位[kcal/kg (th)].*/
                    return "kcal/kg (th)";
                case Enum_Enthalpy_unit.KCALGIT: /*!<@brief エンタルピ単位[kcal/g (IT)].*/
                    return "kcal/g (IT)";
                case Enum_Enthalpy_unit.KCALGTH: /*!<@brief エンタルピ単位[kcal/g (th)].*/
                    return "kcal/g (th)";
                case Enum_Enthalpy_unit.CALKGIT: /*!<@brief エンタルピ単位[cal/kg (IT)].*/
                    return "cal/kg (IT)";
                case Enum_Enthalpy_unit.CALKGTH: /*!<@brief エンタルピ単位[cal/kg (th)].*/
                    return "cal/kg (th)";
                case Enum_Enthalpy_unit.CALGIT: /*!<@brief エンタルピ単位[cal/g (IT)].*/
                    return "cal/g (IT)";
                case Enum_Enthalpy_unit.CALGTH: /*!<@brief エンタルピ単位[cal/g (th)].*/
                    return "cal/g (th)";
                case Enum_Enthalpy_unit.FTLBM: /*!<@brief エンタルピ単位[ft-lbf/lbm].*/
                    return "ft-lbf/lbm";
                case Enum_Enthalpy_unit.PSIFT3: /*!<@brief エンタルピ単位[psi/lbm/ft3].*/
                    return "psi/lbm/ft3";
                case Enum_Enthalpy_unit.KPG: /*!<@brief エンタルピ単位[kp-m/g].*/
                    return "kp-m/g";
                case Enum_Enthalpy_unit.HPLBM: /*!<@brief エンタルピ単位[hp-hr/lbm].*/
                    return "hp-hr/lbm";
                case Enum_Enthalpy_unit.BARCM3G:/*!<@brief エンタルピ単位[bar-cm3/g].*/
                    return "bar-cm3/g";
                default:
                    return "";
            }
        }

        public static string GetName(Enum_Entropy_unit types)
        {
            switch (types)
            {
                case Enum_Entropy_unit.KJKG: /*!<@brief エントロピ単位[kJ/kg/K].*/
                    return "kJ/kg/K";
                case Enum_Entropy_unit.JKG: /*!<@brief エントロピ単位[J/kg/K].*/
                    return "J/kg/K";
                case Enum_Entropy_unit.BTULBIT: /*!<@brief エントロピ単位[B.TU/lb/R (IT)].*/
                    return "BTU/lb/R (IT)";
                case Enum_Entropy_unit.BTULBTH: /*!<@brief エントロピ単位[BTU/lb/R (th)].*/
                    return "BTU/lb/R (th)";
                case Enum_Entropy_unit.KCALKGIT: /*!<@brief エントロピ単位[kcal/kg/K (IT)].*/
                    return "kcal/kg/K (IT)";
                case Enum_Entropy_unit.KCALKGTH: /*!<@brief エントロピ単位[kcal/kg/K (th)].*/
                    return "kcal/kg/K (th)";
                case Enum_Entropy_unit.KCALGIT:/*!<@brief エントロピ単位[kcal/g/K (IT)].*/
                    return "kcal/g/K (IT)";
                case Enum_Entropy_unit.KCALGTH: /*!<@brief エントロピ単位[kcal/g/K (th)].*/
                    return "kcal/g/K (th)";
                case Enum_Entropy_unit.CALKGIT: /*!<@brief エントロピ単位[cal/kg/K (IT)].*/
                    return "cal/kg/K (IT)";
                case Enum_Entropy_unit.CALKGTH: /*!<@brief エントロピ単位[cal/kg/K (th)].*/
                    return "cal/kg/K (th)";
                case Enum_Entropy_unit.CALGIT:/*!<@brief エントロピ単位[cal/g/K (IT)].*/
                    return "cal/g/K (IT)";
                case Enum_Entropy_unit.CALGTH: /*!<@brief エントロピ単位[cal/g/K (th)].*/
                    return "cal/g/K (th)";
                case Enum_Entropy_unit.FTLBM: /*!<@brief エントロピ単位[ft-lbf/lbm/R].*/
                    return "ft-lbf/lbm/R";
                case Enum_Entropy_unit.PSIFT3: /*!<@brief エントロピ単位[psi/lbm/ft3/R].*/
                    return "psi/lbm/ft3/R";
                case Enum_Entropy_unit.KPG: /*!<@brief エントロピ単位[kp-m/g/K].*/
                    return "kp-m/g/K";
                case Enum_Entropy_unit.HPLBM: /*!<@brief エントロピ単位[hp-hr/lbm/R].*/
                    return "hp-hr/lbm/R";
                case Enum_Entropy_unit.BARCM3G: /*!<@brief エントロピ単位[bar-cm3/g/K].*/
                    return "bar-cm3/g/K";
                default:
                    return "";
            }
        }

        public static string GetName(Enum_Cp_unit types)
        {
            switch (types)
            {
                case Enum_Cp_unit.KJKG:/*!<@brief 比熱単位[kJ/kg/K].*/
                    return "kJ/kg/K";
                case Enum_Cp_unit.JKG:/*!<@brief 比熱単位[J/kg/K].*/
                    return "J/kg/K";
                case Enum_Cp_unit.BTULBIT:/*!<@brief 比熱単位[B.TU/lb/R (IT)].*/
                    return "BTU/lb/R (IT)";
                case Enum_Cp_unit.BTULBTH:/*!<@brief 比熱単位[BTU/lb/R (th)].*/
                    return "BTU/lb/R (th)";
                case Enum_Cp_unit.KCALKGIT:/*!<@brief 比熱単位[kcal/kg/K (IT)].*/
                    return "kcal/kg/K (IT)";
                case Enum_Cp_unit.KCALKGTH:/*!<@brief 比熱単位[kcal/kg/K (th)].*/
                    return "kcal/kg/K (th)";
                case Enum_Cp_unit.KCALGIT:/*!<@brief 比熱単位[kcal/g/K (IT)].*/
                    return "kcal/g/K (IT)";
                case Enum_Cp_unit.KCALGTH:/*!<@brief 比熱単位[kcal/g/K (th)].*/
                    return "kcal/g/K (th)";
                case Enum_Cp_unit.CALKGIT:/*!<@brief 比熱単位[cal/kg/K (IT)].*/
                    return "cal/kg/K (IT)";
                case Enum_Cp_unit.CALKGTH:/*!<@brief 比熱単位[cal/kg/K (th)].*/
                    return "cal/kg/K (th)";
                case Enum_Cp_unit.CALGIT:/*!<@brief 比熱単位[cal/g/K (IT)].*/
                    return "cal/g/K (IT)";
                case Enum_Cp_unit.CALGTH:/*!<@brief 比熱単位[cal/g/K (th)].*/
                    return "cal/g/K (th)";
                case Enum_Cp_unit.FTLBM:/*!<@brief 比熱単位[ft-lbf/lbm/R].*/
                    return "ft-lbf/lbm/R";
                case Enum_Cp_unit.PSIFT3:/*!<@brief 比熱単位[psi/lbm/ft3/R].*/
                    return "psi/lbm/ft3/R";
                case Enum_Cp_unit.KPG:/*!<@brief 比熱単位[kp-m/g/K].*/
                    return "kp-m/g/K";
                case Enum_Cp_unit.HPLBM:/*!<@brief 比熱単位[hp-hr/lbm/R].*/
                    return "hp-hr/lbm/R";
                case Enum_Cp_unit.BARCM3G:/*!<@brief 比熱単位[bar-cm3/g/K].*/
                    return "bar-cm3/g/K";
                default:
                    return "";
            }
        }

        public static string GetName(Enum_Visco_unit types)
        {
            switch (types)
            {
                case Enum_Visco_unit.PAS:/*!<@brief 粘度単位[Pa.s].*/
                    return "Pa.s";
                case Enum_Visco_unit.MPAS:/*!<@brief 粘度単位[mPa.s].*/
                    return "mPa.s";
                case Enum_Visco_unit.P:/*!<@brief 粘度単位[P].*/
                    return "P";
                case Enum_Visco_unit.CP:/*!<@brief 粘度単位[cP].*/
                    return "cP";
                case Enum_Visco_unit.DYNSCM2:/*!<@brief 粘度単位[dyn. s/cm2].*/
                    return "dyn.s/cm2";
                case Enum_Visco_unit.GCMS:/*!<@brief 粘度単位[g/cm/s].*/
                    return "g/cm/s";
                case Enum_Visco_unit.KGMS:/*!<@brief 粘度単位[kg/m/s].*/
                    return "kg/m/s";
                case Enum_Visco_unit.KGMH:/*!<@brief 粘度単位[kg/m/h].*/
                    return "kg/m/h";
                case Enum_Visco_unit.NSM2:/*!<@brief 粘度単位[N.s/m2].*/
                    return "N.s/m2";
                case Enum_Visco_unit.LBMFTS:/*!<@brief 粘度単位[lbm/ft/s].*/
                    return "lbm/ft/s";
                case Enum_Visco_unit.LBMINS:/*!<@brief 粘度単位[lbm/in/s].*/
                    return "lbm/in/s";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Flow labels use lbm for the pound units, while SHTH and TLH spell out the ton kind in
        /// the label.
        /// </summary>
        public static string GetName(Enum_Flow_unit types)
        {
            switch (types)
            {
                case Enum_Flow_unit.KGS:/*!<@brief 流量単位[kg/s].*/
                    return "kg/s";
                case Enum_Flow_unit.TH:/*!<@brief 流量単位[t/h].*/
                    return "t/h";
                case Enum_Flow_unit.KGH:/*!<@brief 流量単位[kg/h].*/
                    return "kg/h";
                case Enum_Flow_unit.LBH:/*!<@brief 流量単位[lbm/h].*/
                    return "lbm/h";
                case Enum_Flow_unit.LBM:/*!<@brief 流量単位[lbm/min].*/
                    return "lbm/min";
                case Enum_Flow_unit.LBS:/*!<@brief 流量単位[lbm/s]*/
                    return "lbm/s";
                case Enum_Flow_unit.SHTH:/*!<@brief 流量単位[sh ton/h]*/
                    return "sh ton/h";
                case Enum_Flow_unit.TLH:/*!<@brief 流量単位[ton (lg)/h]*/
                    return "ton (lg)/h";
                default:
                    return "";
            }
        }

        public static string GetName(Enum_Heat_unit types)
        {
            switch (types)
            {
                case Enum_Heat_unit.KW:/*!<@brief 熱量単位[kW]*/
                    return "kW";
                case Enum_Heat_unit.W:/*!<@brief 熱量単位[W]*/
                    return "W";
                case Enum_Heat_unit.MW:/*!<@brief 熱量単位[MW]*/
                    return "MW";
                case Enum_Heat_unit.BTUH_IT:/*!<@brief 熱量単位[BTU/h(IT)]*/
                    return "BTU/h (IT)";
                case Enum_Heat_unit.BTUH_TH:/*!<@brief 熱量単位[BTU/h(th)]*/
                    return "BTU/h (th)";
                case Enum_Heat_unit.BTUM_IT:/*!<@brief 熱量単位[BTU/min(IT)]*/
                    return "BTU/min (IT)";
                case Enum_Heat_unit.BTUM_TH:/*!<@brief 熱量単位[BTU/min(th)]*/
                    return "BTU/min (th)";
                case Enum_Heat_unit.BTUS_IT:/*!<@brief 熱量単位[BTU/s(IT)]*/
                    return "BTU/s (IT)";
                case Enum_Heat_unit.BTUS_TH:/*!<@brief 熱量単位[BTU/s(th)]*/
                    return "BTU/s (th)";
                case Enum_Heat_unit.KCALM_IT:/*!<@brief 熱量単位[kcal/min(IT)]*/
                    return "kcal/min (IT)";
                case Enum_Heat_unit.KCALM_TH:/*!<@brief 熱量単位[kcal/min(th)]*/
                    return "kcal/min (th)";
                case Enum_Heat_unit.CALM_IT:/*!<@brief 熱量単位[cal/min(IT)]*/
                    return "cal/min (IT)";
                case Enum_Heat_unit.CALM_TH:/*!<@brief 熱量単位[cal/min(th)]*/
                    return "cal/min (th)";
                case Enum_Heat_unit.CALS_IT:/*!<@brief 熱量単位[cal/s(IT)]*/
                    return "cal/s (IT)";
                case Enum_Heat_unit.CALS_TH:/*!<@brief 熱量単位[cal/s(th)]*/
                    return "cal/s (th)";
                case Enum_Heat_unit.HP_MET:/*!<@brief 熱量単位[HP(Met.)]*/
                    return "HP (Met.)";
                case Enum_Heat_unit.HP_UK:/*!<@brief 熱量単位[HP(UK)]*/
                    return "HP (UK)";
                case Enum_Heat_unit.HP_W:/*!<@brief 熱量単位[HP(water)]*/
                    return "HP (water)";
                case Enum_Heat_unit.HP_E:/*!<@brief 熱量単位[HP(electric)]*/
                    return "HP (electric)";
                case Enum_Heat_unit.LBFFM:/*!<@brief 熱量単位[lbf-feet/m]*/
                    return "lbf-feet/min";
                case Enum_Heat_unit.LBFFH:/*!<@brief 熱量単位[lbf-feet/h]*/
                    return "lbf-feet/h";
                case Enum_Heat_unit.LBFFS:/*!<@brief 熱量単位[lbf-feet/s]*/
                    return "lbf-feet/s";
                case Enum_Heat_unit.RT:/*!<@brief 熱量単位[RT]*/
                    return "RT";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Picks the label array for a property type, and several types share one list here. Each
        /// call builds a new array, so callers may change it freely.
        /// </summary>
        public static string[] GetString(Types.Enum_Types type)
        {
            switch (type)
            {
                case Types.Enum_Types.PRESSURE:
                    return GetString_Pressure();
                case Types.Enum_Types.TEMPERATURE:
                    return GetString_Temperature();
                case Types.Enum_Types.VOLUME:
                    return GetString_Volume();
                case Types.Enum_Types.QUALITY:
                    return GetString_Quality();
                case Types.Enum_Types.ENTHALPY:
                    return GetString_Enthalpy();
                case Types.Enum_Types.ENTROPY:
                    return GetString_Entropy();
                case Types.Enum_Types.CP:
                    return GetString_Cp();
                // CV gets the same labels as CP, from Enum_Cp_unit.
                case Types.Enum_Types.CV:
                    return GetString_Cp();
                case Types.Enum_Types.VISCO:
                    return GetString_Visco();
                // GAMMA and COMPRES get the quality list, so their pickers offer only "%" and "-".
                case Types.Enum_Types.GAMMA:
                    return GetString_Quality();
                case Types.Enum_Types.COMPRES:
                    return GetString_Quality();
                // ENTHALPVAP and INTENERGY get the enthalpy labels, which carry no /K or /R.
                case Types.Enum_Types.ENTHALPVAP:
                    return GetString_Enthalpy();
                case Types.Enum_Types.INTENERGY:
                    return GetString_Enthalpy();
                case Types.Enum_Types.FLOW:
                    return GetString_Flow();
                case Types.Enum_Types.HEAT:
                    return GetString_Heat();
                // Any type not listed above, including one added to Types.Enum_Types later, gets
                // the two quality labels rather than an empty array or an exception.
                default:
                    return GetString_Quality();
            }
        }

        /// <summary>
        /// Form for pickers that take a List; the list follows GetString, including its shared and
        /// fallback lists.
        /// </summary>
        public static List<string> GetList(Types.Enum_Types type)
        {
            return GetList(GetString(type));
        }


        /// <summary>
        /// Copies the array element by element into a new list in the same order, so the selected
        /// list index is still the enum value. An empty array gives an empty list, and a null array
        /// throws NullReferenceException at list.Length.
        /// </summary>
        public static List<string> GetList(string[] list)
        {
            List<string> res = new List<string>();
            for (int i = 0; i < list.Length; i++)
            {
                res.Add(list[i]);
            }
            return res;
        }

        public static string[] GetString_Pressure()
        {
            // Index i of the result holds the label of the member whose value is i, so a picker
            // position casts straight back to Enum_Pressure_unit. For example, res.Length is 23
            // and res[16] is "psi (g)".
            string[] res = new string[(int)Enum_Pressure_unit.NumberOfTypes];

            // The loop relies on the members being numbered 0, 1, 2 ... without gaps, which holds
            // while none is given an explicit value. A gap would leave an empty label at that
            // index, and members valued at or above NumberOfTypes would never be listed.
            for (int i = 0; i < (int)Enum_Pressure_unit.NumberOfTypes; i++)
            {
                res[i] = GetName((Enum_Pressure_unit)i);
            }
            return res;
        }


        /// <summary>
        /// This and the GetString_ methods below follow the pressure pattern. Their array lengths
        /// are 4 for temperature, 21 for volume, 2 for quality, 17 each for enthalpy, entropy and
        /// specific heat, 11 for viscosity, 8 for flow and 23 for heat.
        /// </summary>
        public static string[] GetString_Temperature()
        {
            string[] res = new string[(int)Enum_Temperature_unit.NumberOfTypes];

            for (int i = 0; i < (int)Enum_Temperature_unit.NumberOfTypes; i++)
            {
                res[i] = GetName((Enum_Temperature_unit)i);
            }
            return res;
        }


        public static string[] GetString_Volume()
        {
            string[] res = new string[(int)Enum_Volume_unit.NumberOfTypes];

            for (int i = 0; i < (int)Enum_Volume_unit.NumberOfTypes; i++)
            {
                res[i] = GetName((Enum_Volume_unit)i);
            }
            return res;
        }


        public static string[] GetString_Quality()
        {
            string[] res = new string[(int)Enum_Quality_unit.NumberOfTypes];

            for (int i = 0; i < (int)Enum_Quality_unit.NumberOfTypes; i++)
            {
                res[i] = GetName((Enum_Quality_unit)i);
            }
            return res;
        }


        public static string[] GetString_Enthalpy()
        {
            string[] res = new string[(int)Enum_Enthalpy_unit.NumberOfTypes];

            for (int i = 0; i < (int)Enum_Enthalpy_unit.NumberOfTypes; i++)
            {
                res[i] = GetName((Enum_Enthalpy_unit)i);
            }
            return res;
        }


        public static string[] GetString_Entropy()
        {
            string[] res = new string[(int)Enum_Entropy_unit.NumberOfTypes];

            for (int i = 0; i < (int)Enum_Entropy_unit.NumberOfTypes; i++)
            {
                res[i] = GetName((Enum_Entropy_unit)i);
            }
            return res;
        }


        public static string[] GetString_Cp()
        {
            string[] res = new string[(int)Enum_Cp_unit.NumberOfTypes];

            for (int i = 0; i < (int)Enum_Cp_unit.NumberOfTypes; i++)
            {
                res[i] = GetName((Enum_Cp_unit)i);
            }
            return res;
        }

        public static string[] GetString_Visco()
        {
            string[] res = new string[(int)Enum_Visco_unit.NumberOfTypes];

            for (int i = 0; i < (int)Enum_Visco_unit.NumberOfTypes; i++)
            {
                res[i] = GetName((Enum_Visco_unit)i);
            }
            return res;
        }

        public static string[] GetString_Flow()
        {
            string[] res = new string[(int)Enum_Flow_unit.NumberOfTypes];

            for (int i = 0; i < (int)Enum_Flow_unit.NumberOfTypes; i++)
            {
                res[i] = GetName((Enum_Flow_unit)i);
            }
            return res;
        }

        /// <summary>
        /// The 23 entries follow the Enum_Heat_unit order, so the power units KW, W and MW occupy
        /// indexes 0 to 2 and RT the last index, 22.
        /// </summary>
        public static string[] GetString_Heat()
        {
            string[] res = new string[(int)Enum_Heat_unit.NumberOfTypes];

            for (int i = 0; i < (int)Enum_Heat_unit.NumberOfTypes; i++)
            {
                res[i] = GetName((Enum_Heat_unit)i);
            }
            return res;
        }
    }
}
