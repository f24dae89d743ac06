/*
 * Maps the steam-property and transformation enums to display text and holds the static choice
 * lists that selection screens read. Transfo labels come from localized AppResources strings,
 * while Enum_Types names are fixed English strings from GetName, fed through GetString and both
 * GetList overloads. The choix_entree arrays pair with parallel bool "star" arrays that GetList
 * uses to wrap names in asterisks when Global.full_current is false. Fields set from AppResources
 * read those strings once, when the class is first used.
 */
using SteamPropertyGALMEVO3.Resources.Strings;

namespace SteamPropertyGALMEVO3
{
	class Types
	{

		/// <summary>
		/// Any value outside the three named members falls to the default and yields "-".
		/// </summary>
		public static string GetName(Transfo types)
        {
            switch (types)
            {
                case Transfo.heating_transf:
                    return AppResources.heating_transf;
                case Transfo.PRed_transf:
                    return AppResources.PRed_transf;
                case Transfo.Expansion_transf:
                    return AppResources.Expansion_transf;
                default:
                    return "-";
            }
        }


        /// <summary>
        /// The cases 0, 1 and 2 match the explicit values given in Transfo, so an int cast from
        /// that enum resolves to the same label; any other int returns "-".
        /// </summary>
        public static string GetName_transfo(int types)
        {
            switch (types)
            {
                case 0:
                    return AppResources.heating_transf;
                case 1:
                    return AppResources.PRed_transf;
                case 2:
                    return AppResources.Expansion_transf;
                default:
                    return "-";
            }
        }

        /// <summary>
        /// Counts the Transfo members and labels indexes 0..size-1 through GetName_transfo. With
        /// the current three members the result is heating, pressure-reduction, expansion in that
        /// order. This depends on the values being contiguous from 0, and a new member with no case
        /// in GetName_transfo shows as "-".
        /// </summary>
        public static string[] transfo_allString()
        {
            int size = System.Enum.GetValues(typeof(Transfo)).Length;
            string[] transfos_spe_List = new string[size];

            for (int i = 0; i < size; i++)
            {

                transfos_spe_List[i] = GetName_transfo(i);
            }

            return transfos_spe_List;
        }

        /// <summary>
        /// Members keep their default ordinals (PRESSURE=0 up to HEAT=16), which GetName(int)
        /// relies on, so reordering them changes what that overload returns.
        /// </summary>
        public enum Enum_Types
		{
			PRESSURE,
			TEMPERATURE,
			VOLUME,
			QUALITY,
			ENTHALPY,
			ENTROPY,
			CP,
			CV,
			VISCO,
			GAMMA,
			COMPRES,
			ENTHALPVAP,
			INTENERGY,
			STATE,
			DIFF_TEMP,
			FLOW,
			HEAT
		}

		public enum Transfo
        {
			heating_transf=0,
			PRed_transf=1,
			Expansion_transf=2
		}

		/// <summary>
		/// Only FLOW and HEAT count as flow quantities; every other member returns false.
		/// </summary>
		public static bool isFlow( Enum_Types types)
		{
			
			switch (types)
			{
				case Enum_Types.FLOW:
				case Enum_Types.HEAT: return true;
				default: return false;
			}
		}

		/// <summary>
		/// Same test as isFlow, returned as 1 or 0 so it can be added or used as an offset.
		/// </summary>
		public static int isFlow_int(Enum_Types types)
		{

			switch (types)
			{
				case Enum_Types.FLOW:
				case Enum_Types.HEAT: return 1;
				default: return 0;
			}
		}

		/// <summary>
		/// DIFF_TEMP has no case here, so it, like any unlisted value, falls through to an empty
		/// string.
		/// </summary>
		public static string GetName (Enum_Types types)
		{
			switch (types)
			{
				case Enum_Types.PRESSURE: return "Pressure";
				case Enum_Types.TEMPERATURE: return "Temperature";
				case Enum_Types.VOLUME: return "Volume";
				case Enum_Types.QUALITY: return "Quality";
				case Enum_Types.ENTHALPY: return "Enthalpy";
				case Enum_Types.ENTROPY: return "Entropy";
				case Enum_Types.COMPRES: return "Compressibility";
				case Enum_Types.CP: return "Heat capacity Cp";
				case Enum_Types.CV: return "Heat capacity Cv";
				case Enum_Types.ENTHALPVAP: return "Vaporisation enthalpy";
				case Enum_Types.GAMMA: return "Adiabatic index";
				case Enum_Types.INTENERGY: return "Internal Energy";
				case Enum_Types.VISCO: return "Dynamic viscosity";
				case Enum_Types.STATE: return "State";
				case Enum_Types.FLOW: return "Flow";
				case Enum_Types.HEAT: return "Heat exchange";
			}
			return "";
		}

		/// <summary>
		/// Numbers follow Enum_Types ordinals, e.g. 8 is VISCO and 10 is COMPRES, but only 0 to 12
		/// are covered; 13 to 16 (STATE, DIFF_TEMP, FLOW, HEAT) and any other int return "".
		/// </summary>
		public static string GetName(int types)
		{
			switch (types)
			{
				case 0: return "Pressure";
				case 1: return "Temperature";
				case 2: return "Volume";
				case 3: return "Quality";
				case 4: return "Enthalpy";
				case 5: return "Entropy";
				case 10: return "Compressibility";
				case 6: return "Heat capacity Cp";
				case 7: return "Heat capacity Cv";
				case 11: return "Vaporisation enthalpy";
				case 9: return "Adiabatic index";
				case 12: return "Internal Energy";
				case 8: return "Dynamic viscosity";
			}
			return "";
		}

		/// <summary>
		/// Shown entries for the first input choice; choix_entree1_star holds one flag per
		/// position, here marking Temperature and Entropy.
		/// </summary>
		public static Enum_Types[] choix_entree1 = {  Enum_Types.PRESSURE, Enum_Types.TEMPERATURE, Enum_Types.ENTROPY};

		public static bool[] choix_entree1_star = {  false, true, true };

		/// <summary>
		/// Second-input choices shown after Pressure is picked as the first input; its star array
		/// marks none of them.
		/// </summary>
		public static Enum_Types[] choix_entree2P = {  Enum_Types.TEMPERATURE, Enum_Types.ENTHALPY, Enum_Types.ENTROPY, Enum_Types.VOLUME  };

		public static bool[] choix_entree2P_star = { false, false, false, false };

		public static Enum_Types[] choix_entree2T = { Enum_Types.VOLUME, Enum_Types.ENTROPY };

		public static bool[] choix_entree2T_star = { true, true };

		public static Enum_Types[] choix_entree2S = { Enum_Types.ENTHALPY };

		public static bool[] choix_entree2S_star = { true };

		/// <summary>
		/// Saturation choice lists have no star arrays, so they go through GetString or the
		/// one-argument GetList.
		/// </summary>
		public static Enum_Types[] choix_entree1_Sat = { Enum_Types.QUALITY, Enum_Types.TEMPERATURE, Enum_Types.PRESSURE };

		public static Enum_Types[] choix_entree2_Sat = { Enum_Types.PRESSURE, Enum_Types.TEMPERATURE, Enum_Types.VOLUME };

		public static string[] GetString(Enum_Types[] list)
		{
			string[] list2 = new string[list.Length];

			for (int i = 0; i < list.Length; i++)
			{
				list2[i] = GetName(list[i]);
			}
			return list2;
		}

		/// <summary>
		/// star is indexed by the same position as list, so it must be at least as long or an
		/// IndexOutOfRangeException is thrown. Example: choix_entree1 with full_current false gives
		/// "Pressure", "* Temperature *", "* Entropy *"; with full_current true all three are
		/// plain.
		/// </summary>
		public static System.Collections.Generic.List<string> GetList(Enum_Types[] list, bool[] star)
		{
			System.Collections.Generic.List<string> list2 = new System.Collections.Generic.List<string>();

			for (int i = 0; i < list.Length; i++)
			{
				if (star[i] && !Global.full_current)
					list2.Add("* " + GetName(list[i]) + " *");
				else
					list2.Add(GetName(list[i]));
			}


			return list2;
		}

		/// <summary>
		/// Plain names with no star marking, in the order of list; an empty array gives an empty
		/// list.
		/// </summary>
		public static System.Collections.Generic.List<string> GetList(Enum_Types[] list)
		{
			System.Collections.Generic.List<string> list2 = new System.Collections.Generic.List<string>();

			for (int i = 0; i < list.Length; i++)
			{
				list2.Add(GetName(list[i]));
			}
			return list2;
		}



		public static Enum_Types[] List_Mix_Types = { Enum_Types.TEMPERATURE, Enum_Types.PRESSURE, Enum_Types.ENTHALPY, Enum_Types.ENTROPY, Enum_Types.QUALITY, Enum_Types.CP, Enum_Types.CV, Enum_Types.VISCO, Enum_Types.GAMMA, Enum_Types.COMPRES, Enum_Types.ENTHALPVAP, Enum_Types.VOLUME, Enum_Types.INTENERGY }; // sans CondT

		public static Enum_Types[] List_Liq_Types = { Enum_Types.ENTHALPY, Enum_Types.ENTROPY, Enum_Types.CP, Enum_Types.CV, Enum_Types.VISCO, Enum_Types.GAMMA, Enum_Types.VOLUME, Enum_Types.INTENERGY };// sans CondT
		public static Enum_Types[] List_Vap_Types = { Enum_Types.ENTHALPY, Enum_Types.ENTROPY, Enum_Types.CP, Enum_Types.CV, Enum_Types.VISCO, Enum_Types.GAMMA, Enum_Types.COMPRES, Enum_Types.VOLUME, Enum_Types.INTENERGY };// sans CondT

		/// <summary>
		/// Builds a property list: optionally FLOW first, then all of List_Mix_Types, then liquid
		/// and vapour entries not yet present. Every liquid and vapour entry is already in the mix
		/// list, so the later loops add nothing and the result has 13 entries, or 14 with flow.
		/// </summary>
		public static System.Collections.Generic.List<Enum_Types> GetParam_list(bool flow)
		{
			System.Collections.Generic.List<Enum_Types> param_L = new System.Collections.Generic.List<Enum_Types>();
			if (flow)
				param_L.Add(Enum_Types.FLOW);
			
			for (int i = 0; i < List_Mix_Types.Length; i++)
			{
				param_L.Add(List_Mix_Types[i]);
			}


			for (int i = 0; i < List_Liq_Types.Length; i++)
			{
				if (!param_L.Contains(List_Liq_Types[i]))
					param_L.Add(List_Liq_Types[i]);
			}

			for (int i = 0; i < List_Vap_Types.Length; i++)
			{
				if (!param_L.Contains(List_Vap_Types[i]))
					param_L.Add(List_Vap_Types[i]);
			}


			return param_L;
		}

		/// <summary>
		/// Linear scan returning on the first match; an empty array returns false.
		/// </summary>
		public static bool Find(Enum_Types[] list, Enum_Types value)
        {
			for (int i = 0; i < list.Length; i++)
			{
				if (list[i] == value)
					return true;
            }
			return false;
        }

		/// <summary>
		/// inletA puts this list at index 0 and inletB puts its four sub-lists at the same index,
		/// matching the four entries here position by position.
		/// </summary>
		public static Enum_Types[] transfo_inlet1 = { Enum_Types.TEMPERATURE, Enum_Types.ENTHALPY,  Enum_Types.HEAT, Enum_Types.QUALITY};
		public static Enum_Types[] transfo_inlet1A = { Enum_Types.FLOW, Enum_Types.HEAT};
		public static Enum_Types[] transfo_inlet1B = { Enum_Types.FLOW, Enum_Types.HEAT};
		public static Enum_Types[] transfo_inlet1C = { Enum_Types.FLOW ,Enum_Types.TEMPERATURE, Enum_Types.ENTHALPY  };
		public static Enum_Types[] transfo_inlet1D = { Enum_Types.FLOW, Enum_Types.HEAT};
		/// <summary>
		/// Holds one default element, which is PRESSURE because it is the member with value 0.
		/// </summary>
		public static Enum_Types[] transfo_inlet2 = new Enum_Types[1];
		public static Enum_Types[] transfo_inlet2A = { Enum_Types.FLOW };
		public static Enum_Types[] transfo_inlet3 = {  Enum_Types.PRESSURE, Enum_Types.TEMPERATURE, Enum_Types.ENTHALPY ,  Enum_Types.HEAT};
		public static Enum_Types[] transfo_inlet3A = { Enum_Types.FLOW, Enum_Types.HEAT };
		public static Enum_Types[] transfo_inlet3B = { Enum_Types.FLOW,  Enum_Types.HEAT};
		public static Enum_Types[] transfo_inlet3C = { Enum_Types.FLOW, Enum_Types.HEAT };
		public static Enum_Types[] transfo_inlet3D = {Enum_Types.FLOW, Enum_Types.PRESSURE, Enum_Types.ENTHALPY };

		/// <summary>
		/// Outer index follows the Transfo values 0 to 2.
		/// </summary>
		public static Enum_Types[][] inletA = { transfo_inlet1, transfo_inlet2, transfo_inlet3 };

		/// <summary>
		/// Each inner group has as many sub-lists as the matching inletA list has entries: four,
		/// one and four.
		/// </summary>
		public static Enum_Types[][][] inletB = { new Enum_Types[][] { transfo_inlet1A, transfo_inlet1B, transfo_inlet1C, transfo_inlet1D }, new Enum_Types[][] { transfo_inlet2A }, new Enum_Types[][] { transfo_inlet3A, transfo_inlet3B, transfo_inlet3C, transfo_inlet3D } };

		// Pressure Drop, Set Pressure, Set Heat, Set Condition
		// Pressure drop and Pressure set -> Exit Pressure OUT
		// Enthalpy change and heat set -> Heat Exchanged
		// Condition set -> Efficiency

		public static Enum_Types[][] Non_ideal = { new Enum_Types[2], new Enum_Types[]  {  Enum_Types.ENTHALPY, Enum_Types.HEAT }, new Enum_Types[]  {  Enum_Types.QUALITY } };

		/// <summary>
		/// Inner lengths (2, 2, 1) line up with the inner arrays of Non_ideal.
		/// </summary>
		public static string[][] Non_ideal_string = { new string[] {AppResources.PressureDrop, AppResources.OutPressure }, new string[]  { AppResources.SpecHeatLoss, AppResources.HeatExchange }, new string[]  { AppResources.Efficiency } };

		/// <summary>
		/// Three options: set a value, increase it or decrease it.
		/// </summary>
		public static string[] liste_choix_PM = { AppResources.Set, AppResources.Increase, AppResources.Decrease };

		/// <summary>
		/// Single-option variant holding only the Set label.
		/// </summary>
		public static string[] liste_choix_Set = { AppResources.Set};

	}
}
