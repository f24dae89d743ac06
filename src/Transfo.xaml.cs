/*
 * Builds and drives a page that computes the end state of a steam transformation from two inlet
 * quantities and one non-ideal parameter, then shows each property with optional liquid and vapour
 * sub-rows. The constructor adds one grid block per type from Types.GetParam_list(true) and keeps
 * its controls in arrays indexed by enum value. The pickers form a cascade from type_transf to
 * choix_entree1, choix_entree2 and choix_NonIdeal_transf, and update_typesChoix turns their
 * indexes into choix_types and choix_unit. calculate converts the inputs to internal units,
 * possibly relative to the reference row Global.Result.results[0], calls Global.calculate, and
 * fills result_mix, result_liq and result_vap, which update_TextBox then formats in each row's
 * chosen unit. After a successful run saveState writes the selections to Preferences, and
 * loadState replays them through the same cascade when the page is built.
 */
using SteamPropertyGALMEVO3.Resources.Strings;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SteamPropertyGALMEVO3
{

    public partial class Transfo : ContentPage
    {
        /// <summary>
        /// Exposes one bindable text, Texte, which starts as AppResources.Require. The page uses an
        /// instance as BindingContext only when Global.full is false, and in that mode it adds a
        /// label bound to Texte.
        /// </summary>
        public class HomePageViewModel : INotifyPropertyChanged
        {
            string texte;
            public string Texte
            {
                get { return texte; }
                // The setter raises PropertyChanged on every assignment, equal values included, so
                // bound labels refresh each time it is set.
                set { texte = value; OnPropertyChanged(nameof(Texte)); }
            }
            public HomePageViewModel()
            {
                Texte = AppResources.Require;
            }
            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void OnPropertyChanged(string propertyName)
            {
                // With no subscriber the event is null, and the null-conditional call then does
                // nothing.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Count of Types.Enum_Types values. Every per-type array below is sized with it so that
        /// (int) of any enum value can index them directly.
        /// </summary>
        private int nbParam;
        /// <summary>
        /// Mixture values in internal units, one slot per enum value. A slot holding Fct.Marker
        /// means no value and is shown as "error" by update_TextBox.
        /// </summary>
        private double[] result_mix;
        /// <summary>
        /// Liquid and vapour parts use the same slot layout as result_mix. calculate fills them
        /// only in its two-phase branch, plus the FLOW split.
        /// </summary>
        private double[] result_liq;
        private double[] result_vap;
        /// <summary>
        /// Copy of result_mix taken at the end of a successful calculate. update_values reads it to
        /// refill the inlet entries when the inlet type or a unit changes, so before the first such
        /// run it holds zeros.
        /// </summary>
        private double[] result_mix_saved;
        /// <summary>
        /// Number of decimals passed to every formatting call on this page.
        /// </summary>
        private int nb_decimal = 2;

        /// <summary>
        /// Selected types for the first inlet, the second inlet and the non-ideal parameter, in
        /// that order. update_typesChoix sets them together with the matching unit strings in
        /// choix_unit.
        /// </summary>
        private Types.Enum_Types[] choix_types = new Types.Enum_Types[3];
        private string[] choix_unit = new string[3];
        /// <summary>
        /// Types that received rows in the constructor. Loops over it touch only controls that were
        /// actually built, while the per-type arrays keep null entries for the rest.
        /// </summary>
        private Types.Enum_Types[] List_Types;
        private RowDefinition[] lignes;
        private Picker[] Picker_unit;
        private Label[] TextBox_value;
        private Label[] TextBox_label;
        private RowDefinition[] lignes_trait;
        private BoxView[] trait;
        /// <summary>
        /// Number of grid rows each type's unit picker spans when the whole block is shown: 1 for
        /// the main row plus one per liquid or vapour sub-row, so 1 to 3.
        /// </summary>
        private int[] border_span;
        private RowDefinition[] lignes_liq;
        private Label[] TextBox_liq;
        private Label[] TextBox_liq_label;
        private RowDefinition[] lignes_vap;
        private Label[] TextBox_vap;
        private Label[] TextBox_vap_label;
        private string[] types_unit1;
        private string[] types_unit2;
        private string[] types_unit3;
        /// <summary>
        /// Static, so the instance created in the constructor's non-full branch is the one
        /// reachable from outside the page.
        /// </summary>
        public static HomePageViewModel callBack;
        /// <summary>
        /// Messages taken from the last Verif for the first and second inlet. An empty message
        /// means a tap on the matching image shows nothing.
        /// </summary>
        private string error1 = "";
        private string error2 = "";
        /// <summary>
        /// True while the constructor fills the pickers, so type_transf_change and modifUnitSortie
        /// skip their work. It is cleared only after loadState has run.
        /// </summary>
        private bool DoNotUpdate = true;

        public Transfo()
        {
            InitializeComponent();
            // Setting index 0 here fires type_transf_change while DoNotUpdate is still true, so
            // the cascade does not run yet. loadState runs it explicitly later.
            type_transf.ItemsSource = Types.transfo_allString();
            type_transf.SelectedIndex = 0;

            // All result arrays have one slot per enum value, indexed by the enum cast to int.
            nbParam = Enum.GetValues(typeof(Types.Enum_Types)).Length;
            result_mix = new double[nbParam];
            result_mix_saved = new double[nbParam];
            result_liq = new double[nbParam];
            result_vap = new double[nbParam];

			// When Global.full is false, the property rows are never built. The button shows
			// AppResources.Buy, the output and sidebar rows collapse, a bound label is appended,
			// and the method returns before any row array is allocated. calculate returns at its
			// first check in this mode, so the null arrays are not reached through loadState.
			if (!Global.full)
			{
				calculate_transf.Text = AppResources.Buy;
                callBack = new HomePageViewModel();
                BindingContext = callBack;
                Label lab = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                lab.SetBinding(Label.TextProperty, "Texte");
                Grid.SetColumnSpan(lab, 3);
                Grid.SetColumn(lab, 0);
                // Using the current row count as the index places the label after every existing
                // row.
                Grid.SetRow(lab, MainLayout.RowDefinitions.Count);
                MainLayout.Children.Add(lab);

                unite_sortie_transf.IsVisible = false;
                ligneSortieT.Height = new GridLength(0);
                ligneSortie.Height = new GridLength(0);
                // Line_state gets a fixed height of 20 in this mode only; the full path leaves its
                // height as the layout defines it.
                Line_state.Height = new GridLength(20);

                loadState();
                DoNotUpdate = false;
				return;
			}
			else
			{
                calculate_transf.Text = AppResources.Calculate;
            }

            // k starts at the last existing row and is advanced before each new row, so it always
            // names the row just appended. Example: with 6 rows, the first type's divider goes to
            // row 6 and its value row to 7; with both sub-rows these take 8 and 9, and the next
            // divider lands on 10.
            int k = MainLayout.RowDefinitions.Count-1;

            List<Types.Enum_Types> ltype = Types.GetParam_list(true);

            List_Types = ltype.ToArray();
            // Every per-parameter array is indexed by the enum value, not by position in
            // ltype, and sized to the whole enum. Types missing from the list leave null
            // entries.
            lignes = new RowDefinition[nbParam];

            TextBox_label = new Label[nbParam];
            Picker_unit = new Picker[nbParam];
            TextBox_value = new Label[nbParam];
            border_span = new int[nbParam];

            lignes_trait = new RowDefinition[nbParam];
            trait = new BoxView[nbParam];

            lignes_liq = new RowDefinition[nbParam];
            TextBox_liq_label = new Label[nbParam];
            TextBox_liq = new Label[nbParam];
            lignes_vap = new RowDefinition[nbParam];
            TextBox_vap_label = new Label[nbParam];
            TextBox_vap = new Label[nbParam];

            // Each type adds, in order, a divider row of height 1, a main row with name, value and
            // unit picker, then optional liquid and vapour sub-rows. RowDefinitions are appended
            // in the same order in which k advances, which keeps the row indexes aligned with the
            // definitions.
            for (int i=0;i< ltype.Count; i++)
            {
                int pos = (int)ltype[i];

                k++;

                lignes_trait[pos] = new RowDefinition
                {
                    Height = 1
                };
                MainLayout.RowDefinitions.Add(lignes_trait[pos]);
                // The divider spans all three columns and draws a thin line above each block.
                trait[pos] = Trait();

                Grid.SetColumn(trait[pos], 0);
                Grid.SetRow(trait[pos], k);
                Grid.SetColumnSpan(trait[pos], 3);
                MainLayout.Children.Add(trait[pos]);
                    
                k++;
                border_span[pos] = 1;
                lignes[pos] = new RowDefinition
                {
                    Height = GridLength.Auto
                };
                MainLayout.RowDefinitions.Add(lignes[pos]);
                TextBox_label[pos] = new Label()
                {
                    Text = Types.GetName(ltype[i])
                };
                TextBox_label[pos].HorizontalOptions = LayoutOptions.Center;
                TextBox_label[pos].VerticalOptions = LayoutOptions.Center;
                Grid.SetColumn(TextBox_label[pos], 0);
                Grid.SetRow(TextBox_label[pos], k);
                MainLayout.Children.Add(TextBox_label[pos]);

                TextBox_value[pos] = new Label();
                TextBox_value[pos].HorizontalOptions = LayoutOptions.Center;
                TextBox_value[pos].VerticalOptions = LayoutOptions.Center;
                Grid.SetColumn(TextBox_value[pos], 1);
                Grid.SetRow(TextBox_value[pos], k);
                MainLayout.Children.Add(TextBox_value[pos]);

                Picker_unit[pos] = new Picker();
                Picker_unit[pos].ItemsSource = Types_units.GetString(ltype[i]);
                // Index 0 is set before unit_changed is attached, so building the pickers does not
                // trigger a recalculation of the labels.
                Picker_unit[pos].SelectedIndex = 0;
                
                Picker_unit[pos].SelectedIndexChanged += unit_changed;
                Picker_unit[pos].HorizontalOptions = LayoutOptions.Fill;
                Picker_unit[pos].VerticalOptions = LayoutOptions.Center;
                Picker_unit[pos].Margin = new Thickness(0, 6);

                // The name and value labels copy the picker's font size so the text of the main
                // row matches.
                TextBox_label[pos].FontSize = Picker_unit[pos].FontSize;
                TextBox_value[pos].FontSize = Picker_unit[pos].FontSize;
                Grid.SetColumn(Picker_unit[pos], 2);
                Grid.SetRow(Picker_unit[pos], k);
                MainLayout.Children.Add(Picker_unit[pos]);
                
                // FLOW gets both sub-rows whatever the lists say, because calculate splits the
                // flow into liquid and vapour parts.
                if (Types.Find(Types.List_Liq_Types, ltype[i]) || ltype[i] == Types.Enum_Types.FLOW)
                {
                    k = k + 1;
                    lignes_liq[pos] = new RowDefinition
                    {
                        Height = GridLength.Auto
                    };
                    MainLayout.RowDefinitions.Add(lignes_liq[pos]);
                    // Sub-row labels are one point smaller than the main label and gray, and they
                    // sit only in columns 0 and 1. The unit picker covers column 2 through its row
                    // span.
                    TextBox_liq_label[pos] = create_Label(AppResources.StateR1, TextBox_label[pos].FontSize - 1, Colors.Gray);
                    MainLayout.Children.Add(TextBox_liq_label[pos]);
                    Grid.SetColumn(TextBox_liq_label[pos], 0);
                    Grid.SetRow(TextBox_liq_label[pos], k);
                    TextBox_liq[pos] = create_Label("", TextBox_label[pos].FontSize - 1, Colors.Gray);
                    MainLayout.Children.Add(TextBox_liq[pos]);
                    Grid.SetColumn(TextBox_liq[pos], 1);
                    Grid.SetRow(TextBox_liq[pos], k);

                    // Each added sub-row widens the picker's span by one, so the same picker sets
                    // the unit for the mix, liquid and vapour values of the type.
                    border_span[pos] = border_span[pos] + 1;
                }
                if (Types.Find(Types.List_Vap_Types, ltype[i]) || ltype[i] == Types.Enum_Types.FLOW)
                {
                    k = k + 1;
                    lignes_vap[pos] = new RowDefinition
                    {
                        Height = GridLength.Auto
                    };
                    MainLayout.RowDefinitions.Add(lignes_vap[pos]);
                    TextBox_vap_label[pos] = create_Label(AppResources.StateR2, TextBox_label[pos].FontSize - 1, Colors.Gray);
                    MainLayout.Children.Add(TextBox_vap_label[pos]);
                    Grid.SetColumn(TextBox_vap_label[pos], 0);
                    Grid.SetRow(TextBox_vap_label[pos], k);
                    TextBox_vap[pos] = create_Label("", TextBox_label[pos].FontSize - 1, Colors.Gray);
                    MainLayout.Children.Add(TextBox_vap[pos]);
                    Grid.SetColumn(TextBox_vap[pos], 1);
                    Grid.SetRow(TextBox_vap[pos], k);

                    border_span[pos] = border_span[pos] + 1;
                }
                Grid.SetRowSpan(Picker_unit[pos], border_span[pos]);
            }
            // The output row always uses HEAT units, and its picker is filled once here.
            unite_sortie_transf.ItemsSource = Types_units.GetString(Types.Enum_Types.HEAT);
            unite_sortie_transf.SelectedIndex = 0;
            // loadState runs after the rows exist, because on a first run it calls calculate,
            // which writes into the row labels.
            loadState();
            DoNotUpdate = false;
        }
        /// <summary>
        /// Gray box that fills a height-1 row and so forms a horizontal line between property
        /// blocks.
        /// </summary>
        private BoxView Trait()
        {
            BoxView trait = new BoxView
            {
                BackgroundColor = Colors.Gray,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            return trait;
        }
        /// <summary>
        /// Builds a centred label with the given text, size and colour for the liquid and vapour
        /// sub-rows.
        /// </summary>
        private Label create_Label(string label, double size, Color color)
        {
            Label label_out = new Label
            {
                Text = label,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = size,
                TextColor= color
            };
            return label_out;
        }
        /// <summary>
        /// Refills the dependent pickers, then recomputes choix_types and rewrites both inlet
        /// entries from the last saved result in the new types and units.
        /// </summary>
        void type_transf_change(Object sender, System.EventArgs e)
        {
            if (!DoNotUpdate)
            {
                setModif_type_transf();
                update_typesChoix();
                update_values();
            }
        }
        /// <summary>
        /// The plus/minus handlers only switch the At or By caption; calculate reads the chosen
        /// mode itself.
        /// </summary>
        void choix_PM1_changed(Object sender, System.EventArgs e)
        {
            setModifPM1();
        }
        void choix_PM2_changed(Object sender, System.EventArgs e)
        {
            setModifPM2();
        }
        /// <summary>
        /// After choix_entree2 is refilled, both entries are overwritten with result_mix_saved
        /// values for the newly chosen types, so any typed value is replaced by the last computed
        /// one.
        /// </summary>
        void choix_entree1_changed(Object sender, System.EventArgs e)
        {
            setModifChoix1();
            update_typesChoix();
            update_values();
        }
        /// <summary>
        /// Only the second inlet's unit and mode pickers change here; the first inlet's lists stay
        /// as they are.
        /// </summary>
        void choix_entree2_changed(Object sender, System.EventArgs e)
        {
            setModifChoix2_transf();
            update_typesChoix();
            update_values();
        }
        /// <summary>
        /// A unit change on any row first reformats every row, then refreshes choix_types and
        /// choix_unit and the inlet entries. Stored values stay in internal units, so only what is
        /// displayed changes.
        /// </summary>
        void unit_changed(Object sender, System.EventArgs e)
        {
            setModifUnitS();
            update_typesChoix();
            update_values();
        }
        

        /// <summary>
        /// Reformatting the rows is enough, because all results are held in internal units and
        /// converted only for display.
        /// </summary>
        void setModifUnitS()
        {
            update_TextBox();
        }

        /// <summary>
        /// Switching the non-ideal option refills its unit list and resets its entry to "0".
        /// </summary>
        void ModifChoixNonIdeal_transf(Object sender, System.EventArgs e)
        {
            setModifChoixNonIdeal_transf();
        }

        /// <summary>
        /// Gate for the calculate button. When Global.full is set but Global.full_current is false,
        /// it shows the restart alert and stops. When both are false, it offers the purchase with
        /// the price and, if accepted, awaits addon.PurchaseItem, then stops either way. calculate
        /// is reached only when Global.full_current is true.
        /// </summary>
        async void Calculate(System.Object sender, System.EventArgs e)
        {
            if (Global.full)
            {
                if (Global.full_current == false)
                {
                    await DisplayAlert(AppResources.Alert, AppResources.Restart, "OK");
                    return;
                }
            }
            else
            {
                if (Global.full_current == false)
                {
                    string cost = AppResources.Cost + " " + Global.price;


                    bool answer = await DisplayAlert(AppResources.Full_needed, AppResources.Buy2 + "\n" + cost, AppResources.Buy, AppResources.Cancel);
                    if (answer)
                    {
                        await addon.PurchaseItem("full2");
                    }
                    return;
                }
            }
            calculate();
        }

        /// <summary>
        /// Handles the first inlet's unit picker. choix_unit[0] must be refreshed first so the
        /// conversion uses the newly chosen unit.
        /// </summary>
        void modifUnit1(Object sender, System.EventArgs e)
        {
            try
            {
                update_typesChoix();
                // The entry follows a unit change by reconverting the stored result. A stored error
                // marker, or any failure such as one before a first result, leaves the text unchanged.
                if (result_mix[(int)choix_types[0]] != Fct.Marker)
                    valeurEnter1.Text = Fct.MiseEnForme_val(Global.Out(choix_types[0], result_mix[(int)choix_types[0]], choix_unit[0]), nb_decimal).ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as modifUnit1, for the second inlet entry and the second slot of choix_types and
        /// choix_unit.
        /// </summary>
        void modifUnit2(Object sender, System.EventArgs e)
        {
            try
            {
                update_typesChoix();
                if (result_mix[(int)choix_types[1]] != Fct.Marker)
                    valeurEnter2.Text = Fct.MiseEnForme_val(Global.Out(choix_types[1], result_mix[(int)choix_types[1]], choix_unit[1]), nb_decimal).ToString();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same again for the non-ideal entry, using the third slot of choix_types and choix_unit.
        /// </summary>
        void modifUnit3(Object sender, System.EventArgs e)
        {
            try
            {
                update_typesChoix();
                if (result_mix[(int)choix_types[2]] != Fct.Marker)
                    valeurNonIdeal_transf.Text = Fct.MiseEnForme_val(Global.Out(choix_types[2], result_mix[(int)choix_types[2]], choix_unit[2]), nb_decimal).ToString();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reconverts the heat magnitude stored by calculate into the newly chosen output unit. The
        /// guard skips the call made while the constructor fills the picker.
        /// </summary>
        void modifUnitSortie(Object sender, System.EventArgs e)
        {
            if (!DoNotUpdate)
                valeurSortie.Text = Global.Convert_out_toString(result_mix[(int)Types.Enum_Types.HEAT], unite_sortie_transf.SelectedItem.ToString(), Types.Enum_Types.HEAT, nb_decimal);
        }
        void abord(string type_error)
        {
        }
        /// <summary>
        /// Runs one full calculation in this order: clear the results to the marker, read the
        /// pickers, convert both inlets, build the non-ideal constraint for the chosen process,
        /// call Global.calculate, map its slots into result_mix, derive the state and the two-phase
        /// parts, then refresh the labels and save. Any early return leaves the cleared value
        /// labels blank and skips saveState.
        /// </summary>
        void calculate()
        {
            // Without Global.full no rows exist, so this must be the first check.
            if (!Global.full)
                return;
            update_typesChoix();
            // The shared error flag is cleared here, so a later check that finds it true refers
            // only to problems raised during this run.
            Global.Result.error=false;
            Global.Result.type_error = "";
            foreach (Types.Enum_Types type in Types.List_Mix_Types)
            {
                TextBox_value[(int)type].Text = "";
                // Fct.Marker marks "no value". update_TextBox shows it as "error", and the
                // internal-energy step below skips any input carrying it.
                result_mix[(int)type] = Fct.Marker;
            }
            foreach (Types.Enum_Types type in Types.List_Liq_Types)
            {
                TextBox_liq[(int)type].Text = "";
                result_liq[(int)type] = Fct.Marker;
            }
            foreach (Types.Enum_Types type in Types.List_Vap_Types)
            {
                TextBox_vap[(int)type].Text = "";
                result_vap[(int)type] = Fct.Marker;
            }

            // Slot 5 of the reference row is the QUALITY slot, as in the mapping further down. A
            // value of -2 there stops the calculation with an alert.
            if (Global.Result.results[0][5] == -2)
            {
                DisplayAlert(AppResources.Error, AppResources.ImpTPonly, "OK");
                return;
            }
            double non_ideal_value=0;
            // The selected indexes are used to index Types.inletA, Types.inletB and
            // Types.Non_ideal in the same way as update_typesChoix does.
            string unit_entree1 = unite_entree1.SelectedItem.ToString();
            string unit_entree2 = unite_entree2.SelectedItem.ToString();
            string Choix_non_ideal_unit = unite_NonIdeal_transf.SelectedItem.ToString();
            int pos_transf = type_transf.SelectedIndex;

            int pos_entree1 = choix_entree1.SelectedIndex;

            int pos_entree2 = choix_entree2.SelectedIndex;

            int pos_non_ideal = choix_NonIdeal_transf.SelectedIndex;

            try
            {
                // An unparsable non-ideal value stops the run. Inlet entries instead fall back to
                // 0 through GetValue1 and GetValue2.
                non_ideal_value = double.Parse(valeurNonIdeal_transf.Text);
            }
            catch
            {
                pos_non_ideal = -1;
                abord("Error reading inlet data");
                return ;
            }
            double val1, val2, non_ideal;
            // Choix_PM1 index 0 takes the entry as an absolute value. Indexes 1 and 2 add it to or
            // subtract it from the reference row's value of the same type, with the conversion
            // called with the extra true argument. Example: a reference of 400 and a converted
            // input of 25 give 425 for index 1 and 375 for index 2.
            switch (Choix_PM1.SelectedIndex)
            {
                case 0:
                    val1 = Global.In(Types.inletA[pos_transf][pos_entree1], GetValue1(true), unit_entree1);
                    break;
                case 1:
                    val1 = Global.Result.getVal(0, Types.inletA[pos_transf][pos_entree1]) + Global.In(Types.inletA[pos_transf][pos_entree1], GetValue1(true), unit_entree1,true);
                    break;
                case 2:
                    val1 = Global.Result.getVal(0, Types.inletA[pos_transf][pos_entree1]) - Global.In(Types.inletA[pos_transf][pos_entree1], GetValue1(true), unit_entree1, true);
                    break;
                default:
                    abord("Error reading inlet data");
                    return ;
            }
            // Because the flag was cleared above, a true value here stops the run before the
            // solver is called.
            if (Global.Result.error)
            {
                abord("Error reading inlet data");
                return ;
            }
            // The same three modes apply to the second inlet, whose type depends on both the
            // process and the first inlet choice.
            switch (Choix_PM2.SelectedIndex)
            {
                case 0:
                    val2 = Global.In(Types.inletB[pos_transf][pos_entree1][pos_entree2], GetValue2(true), unit_entree2);
                    break;
                case 1:
                    val2 = Global.Result.getVal(0, Types.inletB[pos_transf][pos_entree1][pos_entree2]) + Global.In(Types.inletB[pos_transf][pos_entree1][pos_entree2], GetValue2(true), unit_entree2,true);
                    break;
                case 2:
                    val2 = Global.Result.getVal(0, Types.inletB[pos_transf][pos_entree1][pos_entree2]) - Global.In(Types.inletB[pos_transf][pos_entree1][pos_entree2], GetValue2(true), unit_entree2, true);
                    break;
                default:
                    abord("Error reading inlet data");
                    return ;
            }
            if (Global.Result.error)
            {
                abord("Error reading inlet data");
                return ;
            }

            non_ideal = 0;
            Global.Result_flow result_flow;
            Types.Enum_Types non_ideal_type;
            // pos_transf selects the process. Each case builds the non-ideal constraint value and
            // type, calls Global.calculate with the reference row's slot 2 and both inlets, and
            // then sets up the heat output row.
            switch (pos_transf)
            {
                case 0:
                    switch (pos_non_ideal)
                    {
                        case -1:
                            abord("Error reading inlet data");
                            return ;
                        case 0:
                            // Option 0 subtracts a pressure difference from the reference pressure
                            // in slot 0; option 1 takes an absolute pressure. Example: a reference
                            // of 10 and a difference of 2 give 8, in the units that
                            // Fct.In_diffPressure returns.
                            non_ideal = Global.Result.results[0][0] - Fct.In_diffPressure(non_ideal_value, Choix_non_ideal_unit);
                            non_ideal_type = Types.Enum_Types.PRESSURE;
                            break;
                        case 1:
                            non_ideal = Fct.In_pressure(non_ideal_value, Choix_non_ideal_unit);
                            non_ideal_type = Types.Enum_Types.PRESSURE;
                            break;
                        default:
                            abord("Error reading inlet data");
                            return ;
                    }
                    
                    result_flow = Global.calculate(Global.Result.results[0][2],
                        val1, Types.inletA[pos_transf][pos_entree1],
                        val2, Types.inletB[pos_transf][pos_entree1][pos_entree2],
                        non_ideal, non_ideal_type, choix_unit);
                    // The warning images and messages are set before the error check, so they show
                    // even when the run stops.
                    verif_f(result_flow.result.verif);
                    if (Global.Result.error)
                    {
                        abord("Error during calculation");
                        return ;
                    }
                    // A zero flow collapses the output rows. Otherwise the magnitude of the heat
                    // is shown, with the heating text for positive heat and the cooling text for
                    // zero or negative heat.
                    if (result_flow.flow == 0)
                    {
                        ligneSortieT.Height = new GridLength(0);
                        ligneSortie.Height = new GridLength(0);
                        unite_sortie_transf.IsVisible = false;
                    }
                    else
                    {
                        ligneSortieT.Height = GridLength.Auto;
                        ligneSortie.Height = GridLength.Auto;
                        unite_sortie_transf.IsVisible = true;

                        if (result_flow.heat > 0)
                            texteSortie.Text = AppResources.heating;
                        else
                            texteSortie.Text = AppResources.cooling;
                        // Storing the magnitude lets modifUnitSortie reconvert it later when only
                        // the output unit changes.
                        result_mix[(int)Types.Enum_Types.HEAT] = Math.Abs(result_flow.heat);
                        valeurSortie.Text = Global.Convert_out_toString(Math.Abs(result_flow.heat), unite_sortie_transf.SelectedItem.ToString(), Types.Enum_Types.HEAT, nb_decimal);
                    }
                    
                    break;

                case 1:
                    switch (pos_non_ideal)
                    {
                        case -1:
                            abord("Error reading inlet data");
                            return;
                        case 0:
                            // Option 0 subtracts an entered enthalpy from the reference enthalpy
                            // in slot 2. Option 1 passes a HEAT constraint read as power through
                            // Fct.In_puissance.
                            non_ideal = Global.Result.results[0][2] - Fct.In_enthalpy(non_ideal_value, Choix_non_ideal_unit);
                            non_ideal_type = Types.Enum_Types.ENTHALPY;
                            break;
                        case 1:
                            non_ideal = Fct.In_puissance(non_ideal_value, Choix_non_ideal_unit);
                            non_ideal_type = Types.Enum_Types.HEAT;
                            break;
                        default:
                            abord("Error reading inlet data");
                            return;
                    }
                    
                    result_flow = Global.calculate(Global.Result.results[0][2],
                        val1, Types.inletA[pos_transf][pos_entree1],
                        val2, Types.inletB[pos_transf][pos_entree1][pos_entree2],
                        non_ideal, non_ideal_type, choix_unit);
                    verif_f(result_flow.result.verif);
                    
                    if (Global.Result.error)
                    {
                        abord("Error during calculation");
                        return ;
                    }
                    // This process always collapses the heat output rows, whatever the flow.
                    ligneSortieT.Height = new GridLength(0);
                    ligneSortie.Height = new GridLength(0);
                    unite_sortie_transf.IsVisible = false;
                    break;
                
                case 2:
                    switch (pos_non_ideal)
                    {
                        case -1:
                            abord("Error reading inlet data");
                            return ;
                        // This process accepts only option 0: an ideal expansion keeps the
                        // reference entropy.
                        case 0:
                            // The constraint value is taken from the reference row as it is, so
                            // the entered non-ideal value plays no part in this case.
                            non_ideal = Global.Result.results[0][3];
                            non_ideal_type = Types.Enum_Types.ENTROPY;
                            break;
                        default:
                            abord("Error reading inlet data");
                            return ;
                    }
                    result_flow = Global.calculate(Global.Result.results[0][2],
                        val1, Types.inletA[pos_transf][pos_entree1],
                        val2, Types.inletB[pos_transf][pos_entree1][pos_entree2],
                        non_ideal, non_ideal_type, choix_unit);
                    verif_f(result_flow.result.verif);
                    if (Global.Result.error)
                    {
                        abord("Error during calculation");
                        return ;
                    }
                    if (result_flow.flow == 0)
                    {
                        ligneSortieT.Height = new GridLength(0);
                        ligneSortie.Height = new GridLength(0);
                        unite_sortie_transf.IsVisible = false;
                    }
                    else
                    {
                        ligneSortieT.Height = GridLength.Auto;
                        ligneSortie.Height = GridLength.Auto;
                        unite_sortie_transf.IsVisible = true;

                        // The same sign rule as process 0, with the heatcons and heatprod texts.
                        if (result_flow.heat > 0)
                            texteSortie.Text = AppResources.heatcons;
                        else
                            texteSortie.Text = AppResources.heatprod;
                        result_mix[(int)Types.Enum_Types.HEAT] = Math.Abs(result_flow.heat);
                        valeurSortie.Text = Global.Convert_out_toString(Math.Abs(result_flow.heat), unite_sortie_transf.SelectedItem.ToString(), Types.Enum_Types.HEAT, nb_decimal);
                    }
                    break;
                default:
                    abord("Error reading inlet data");
                    return ;
            }
            // A nonzero verification code stops here, after the warnings have been shown.
            // result_mix keeps the markers, the value labels stay blank, and nothing is saved.
            if (result_flow.result.verif.error != 0)
            {
                return ;
            }
            // Solver output slots are not in enum order. Slot 8 goes to GAMMA and slot 9 to
            // VISCO, and the liquid and vapour copies below follow the same mapping.
            result_mix[(int)Types.Enum_Types.PRESSURE] = result_flow.result.result[0];
            result_mix[(int)Types.Enum_Types.TEMPERATURE] = result_flow.result.result[1];
            result_mix[(int)Types.Enum_Types.ENTHALPY] = result_flow.result.result[2];
            result_mix[(int)Types.Enum_Types.ENTROPY] = result_flow.result.result[3];
            result_mix[(int)Types.Enum_Types.VOLUME] = result_flow.result.result[4];
            result_mix[(int)Types.Enum_Types.QUALITY] = result_flow.result.result[5];
            result_mix[(int)Types.Enum_Types.CP] = result_flow.result.result[6];
            result_mix[(int)Types.Enum_Types.CV] = result_flow.result.result[7];
            result_mix[(int)Types.Enum_Types.VISCO] = result_flow.result.result[9];
            result_mix[(int)Types.Enum_Types.GAMMA] = result_flow.result.result[8];
            result_mix[(int)Types.Enum_Types.COMPRES] = result_flow.result.result[10];
            // FLOW comes from the flow result, not from a solver slot.
            result_mix[(int)Types.Enum_Types.FLOW] = result_flow.flow;

            // STATE code from QUALITY: -1 gives 3, 0 gives 1, 1 gives 2, -2 gives -2, and any other
            // value gives 4. The state label switch below handles only these five codes.
            if (result_mix[(int)Types.Enum_Types.QUALITY] == -1)
                result_mix[(int)Types.Enum_Types.STATE] = 3;
            else if (result_mix[(int)Types.Enum_Types.QUALITY] == 0)
                result_mix[(int)Types.Enum_Types.STATE] = 1;
            else if (result_mix[(int)Types.Enum_Types.QUALITY] == 1)
                result_mix[(int)Types.Enum_Types.STATE] = 2;
            else if (result_mix[(int)Types.Enum_Types.QUALITY] == -2)
                result_mix[(int)Types.Enum_Types.STATE] = -2;
            else
                result_mix[(int)Types.Enum_Types.STATE] = 4;


            // Every built row is first made fully visible, and the branches below then hide
            // whatever the QUALITY value rules out.
            foreach (Types.Enum_Types i in List_Types)
            {
                setVisible((int)i, true, true, true);
            }

            // QUALITY 0, 1 or -1 means no liquid/vapour split. Those rows are hidden and ENTHALPVAP is
            // hidden as well. COMPRES is hidden for 0 and -1, and the QUALITY row for -1.
            if (result_mix[(int)Types.Enum_Types.QUALITY] == 0 || result_mix[(int)Types.Enum_Types.QUALITY] == 1||
                result_mix[(int)Types.Enum_Types.QUALITY] == -1)
            {
                // In a single-phase result, each row keeps only its mix value. FLOW is skipped
                // here and handled after both branches.
                foreach (Types.Enum_Types i in List_Types)
                {
                    if(i != Types.Enum_Types.FLOW)
                        setVisible((int)i, true, false, false);
                }
                if (result_mix[(int)Types.Enum_Types.QUALITY] == 0)
                    setVisible((int)Types.Enum_Types.COMPRES, false, false, false);
                setVisible((int)Types.Enum_Types.ENTHALPVAP, false, false, false);
                if (result_mix[(int)Types.Enum_Types.QUALITY] == -1)
                {
                    setVisible((int)Types.Enum_Types.COMPRES, false, false, false);
                    setVisible((int)Types.Enum_Types.QUALITY, false, false, false);
                }
            }
            else
            {
                // Every other QUALITY, including -2, takes this branch and gets liquid and vapour
                // values. Mix-only transport properties are hidden so that only the two parts
                // show.
                double[] result2;
                foreach (Types.Enum_Types i in List_Types)
                {
                    if (i != Types.Enum_Types.FLOW)
                        setVisible((int)i, true, true, true);
                }
                setVisible((int)Types.Enum_Types.CP, false, true, true);
                setVisible((int)Types.Enum_Types.VISCO, false, true, true);
                setVisible((int)Types.Enum_Types.GAMMA, false, true, true);
                setVisible((int)Types.Enum_Types.CV, false, true, true);
                setVisible((int)Types.Enum_Types.COMPRES, false, true, true);
                // For -2, the mix enthalpy, entropy, density and internal energy are also hidden,
                // along with the whole QUALITY row.
                if (result_mix[(int)Types.Enum_Types.QUALITY] == -2)
                {
                    setVisible((int)Types.Enum_Types.ENTHALPY, false, true, true);
                    setVisible((int)Types.Enum_Types.ENTROPY, false, true, true);
                    setVisible((int)Types.Enum_Types.VOLUME, false, true, true);
                    setVisible((int)Types.Enum_Types.INTENERGY, false, true, true);
                    setVisible((int)Types.Enum_Types.QUALITY, false, false, false);
                }

                {
                    // Fct.StmPQall is called at the result pressure, with second argument 0 for
                    // the liquid array and 1 for the vapour array. Its arrays are read with the
                    // same slot layout as the solver output, so slot 2 is enthalpy, 4 is volume
                    // and 8 and 9 go to GAMMA and VISCO.
                    result2 = Fct.StmPQall(result_mix[(int)Types.Enum_Types.PRESSURE], 0);
                    result_liq[(int)Types.Enum_Types.ENTHALPY] = result2[2];
                    result_liq[(int)Types.Enum_Types.ENTROPY] = result2[3];
                    result_liq[(int)Types.Enum_Types.VOLUME] = result2[4];
                    result_liq[(int)Types.Enum_Types.CP] = result2[6];
                    result_liq[(int)Types.Enum_Types.CV] = result2[7];
                    result_liq[(int)Types.Enum_Types.VISCO] = result2[9];
                    result_liq[(int)Types.Enum_Types.GAMMA] = result2[8];

                    result2 = Fct.StmPQall(result_mix[(int)Types.Enum_Types.PRESSURE], 1);
                    result_vap[(int)Types.Enum_Types.ENTHALPY] = result2[2];
                    result_vap[(int)Types.Enum_Types.ENTROPY] = result2[3];
                    result_vap[(int)Types.Enum_Types.VOLUME] = result2[4];
                    result_vap[(int)Types.Enum_Types.CP] = result2[6];
                    result_vap[(int)Types.Enum_Types.CV] = result2[7];
                    result_vap[(int)Types.Enum_Types.VISCO] = result2[9];
                    result_vap[(int)Types.Enum_Types.GAMMA] = result2[8];
                    result_vap[(int)Types.Enum_Types.COMPRES] = result2[10];

                    // Flow is split by the QUALITY fraction. For example, flow 10 with QUALITY 0.3
                    // gives 7 as liquid and 3 as vapour.
                    result_liq[(int)Types.Enum_Types.FLOW] = result_mix[(int)Types.Enum_Types.FLOW] * (1 - result_mix[(int)Types.Enum_Types.QUALITY]);
                    result_vap[(int)Types.Enum_Types.FLOW] = result_mix[(int)Types.Enum_Types.FLOW] * result_mix[(int)Types.Enum_Types.QUALITY];

                    // The ENTHALPVAP slot holds the enthalpy difference between the vapour and liquid
                    // parts at this pressure.
                    result_mix[(int)Types.Enum_Types.ENTHALPVAP] = result_vap[(int)Types.Enum_Types.ENTHALPY] - result_liq[(int)Types.Enum_Types.ENTHALPY];
                }
            }

            // Zero flow hides the whole FLOW block, a single-phase result shows only the mix flow,
            // and a two-phase result shows the mix, liquid and vapour flows.
            if (result_flow.flow == 0)
                setVisible((int)Types.Enum_Types.FLOW, false, false, false);
            else if (result_mix[(int)Types.Enum_Types.QUALITY] == 0 || result_mix[(int)Types.Enum_Types.QUALITY] == 1 || result_mix[(int)Types.Enum_Types.QUALITY] == -1)
                setVisible((int)Types.Enum_Types.FLOW, true, false, false);
            else
                setVisible((int)Types.Enum_Types.FLOW, true, true, true);

            // Internal energy is computed as h − P·VOLUME·1000. For example, h = 2000, P = 1 and
            // VOLUME = 0.5 give 2000 − 500 = 1500. It is left as the sentinel when an input is
            // missing.
            if (result_mix[(int)Types.Enum_Types.ENTHALPY] == Fct.Marker ||
                result_mix[(int)Types.Enum_Types.VOLUME] == Fct.Marker || 
                result_mix[(int)Types.Enum_Types.PRESSURE] == Fct.Marker)
                result_mix[(int)Types.Enum_Types.INTENERGY] = Fct.Marker;
            else 
                result_mix[(int)Types.Enum_Types.INTENERGY] = result_mix[(int)Types.Enum_Types.ENTHALPY] - result_mix[(int)Types.Enum_Types.PRESSURE] * result_mix[(int)Types.Enum_Types.VOLUME] * 1000;

            // The liquid and vapour parts use the mixture pressure with their own enthalpy and
            // volume, in the same formula as the mix value.
            if (result_vap[(int)Types.Enum_Types.ENTHALPY] == Fct.Marker ||
                result_vap[(int)Types.Enum_Types.VOLUME] == Fct.Marker ||
                result_mix[(int)Types.Enum_Types.PRESSURE] == Fct.Marker)
                result_vap[(int)Types.Enum_Types.INTENERGY] = Fct.Marker;
            else
                result_vap[(int)Types.Enum_Types.INTENERGY] = result_vap[(int)Types.Enum_Types.ENTHALPY] - result_mix[(int)Types.Enum_Types.PRESSURE] * result_vap[(int)Types.Enum_Types.VOLUME] * 1000;

            if (result_liq[(int)Types.Enum_Types.ENTHALPY] == Fct.Marker ||
                result_liq[(int)Types.Enum_Types.VOLUME] == Fct.Marker ||
                result_mix[(int)Types.Enum_Types.PRESSURE] == Fct.Marker)
                result_liq[(int)Types.Enum_Types.INTENERGY] = Fct.Marker;
            else
                result_liq[(int)Types.Enum_Types.INTENERGY] = result_liq[(int)Types.Enum_Types.ENTHALPY] - result_mix[(int)Types.Enum_Types.PRESSURE] * result_liq[(int)Types.Enum_Types.VOLUME] * 1000;


            // Labels are refreshed only once all three arrays, including the internal energy
            // slots, are final.
            update_TextBox();

            // Maps the five STATE codes set above to their texts.
            switch(result_mix[(int)Types.Enum_Types.STATE])
            {
                case 1:
                    State.Text = AppResources.StateR1;
                    break;
                case 2:
                    State.Text =  AppResources.StateR2;
                    break;
                case 3:
                    State.Text =  AppResources.StateR3;
                    break;
                case 4:
                    State.Text =  AppResources.StateR4;
                    break;
                case -2:
                    State.Text =  AppResources.StateR_2;
                    break;
            }
            // A subcooling or superheat figure is shown only at QUALITY exactly 0 or 1. Otherwise
            // State2 is cleared.
            if (result_mix[(int)Types.Enum_Types.QUALITY] != 0 && result_mix[(int)Types.Enum_Types.QUALITY] != 1)
                State2.Text = "";
            else
            {
                // The result reads as three spaces, then an opening parenthesis, the label, " = ",
                // the converted value, the temperature row's unit and a closing parenthesis.
                string tempo = "   (";
                if (result_mix[(int)Types.Enum_Types.QUALITY] == 0)
                {
                    tempo += AppResources.StateSub+" = ";
                    // The difference is Fct.StmPT2 of the pressure minus the temperature, and the
                    // superheat branch reverses it. It is converted as DIFF_TEMP in the
                    // temperature row's unit. Example: values of 450 and 430 give 20.
                    tempo += Global.Convert_out_toString(Fct.StmPT2(result_mix[(int)Types.Enum_Types.PRESSURE]) - result_mix[(int)Types.Enum_Types.TEMPERATURE], Picker_unit[(int)Types.Enum_Types.TEMPERATURE].SelectedItem.ToString(), Types.Enum_Types.DIFF_TEMP, nb_decimal);
                }
                else
                {
                    tempo += AppResources.StateSuper +" = ";
                    tempo += Global.Convert_out_toString(result_mix[(int)Types.Enum_Types.TEMPERATURE] - Fct.StmPT2(result_mix[(int)Types.Enum_Types.PRESSURE]), Picker_unit[(int)Types.Enum_Types.TEMPERATURE].SelectedItem.ToString(), Types.Enum_Types.DIFF_TEMP, nb_decimal);
                }
                tempo += Picker_unit[(int)Types.Enum_Types.TEMPERATURE].SelectedItem.ToString() + ")";
                State2.Text = tempo;
            }
            // Clone makes an independent copy, so the reset at the start of the next calculate
            // does not change what update_values restores.
            result_mix_saved = (double[])result_mix.Clone();
            // The solver's array becomes results[1], while results[0] stays the reference row read
            // by relative inputs.
            Global.Result.results[1] = result_flow.result.result;
            
            // Only a run that reaches this point persists the selections and inlet values.
            saveState();
        }
        /// <summary>
        /// Returns 0 on any parse failure. double.Parse uses the current culture, so the decimal
        /// separator follows the device settings.
        /// </summary>
        private double GetValue1(bool alerte)
        {
            try
            {
                return double.Parse(valeurEnter1.Text);
            }
            catch
            {

                return 0;
            }
        }

        /// <summary>
        /// Same as GetValue1, for the second inlet entry.
        /// </summary>
        private double GetValue2(bool alerte)
        {
            try
            {
                return double.Parse(valeurEnter2.Text);
            }
            catch
            {
                
                return 0;
            }
        }
        /// <summary>
        /// Same as GetValue1, for the non-ideal entry.
        /// </summary>
        private double GetValueNonIdeal(bool alerte)
        {
            try
            {
                return double.Parse(valeurNonIdeal_transf.Text);
            }
            catch
            {
                
                return 0;
            }
        }


        /// <summary>
        /// Refills the non-ideal list and the first inlet list for the chosen process.
        /// setModifChoix1 in turn refills the second inlet list, so one call rebuilds the whole
        /// cascade.
        /// </summary>
        private void setModif_type_transf()
        {
            int choix_list = getPos(type_transf);

            // A picker whose index stays 0 raises no change, so the dependent lists are refilled here.
            choix_NonIdeal_transf.ItemsSource = Types.Non_ideal_string[choix_list];
            choix_NonIdeal_transf.SelectedIndex = 0;
            setModifChoixNonIdeal_transf();
            choix_entree1.ItemsSource = Types.GetString(Types.inletA[choix_list]);
            choix_entree1.SelectedIndex = 0;
            setModifChoix1();
        }



        /// <summary>
        /// Rewrites both inlet entries from result_mix_saved in the units held in choix_unit.
        /// update_typesChoix must run first, as it does in every handler that calls this method.
        /// </summary>
        void update_values()
        {
            valeurEnter1.Text = Fct.MiseEnForme_val(Global.Out(choix_types[0], result_mix_saved[(int)choix_types[0]], choix_unit[0]), nb_decimal).ToString();
            valeurEnter2.Text = Fct.MiseEnForme_val(Global.Out(choix_types[1], result_mix_saved[(int)choix_types[1]], choix_unit[1]), nb_decimal).ToString();
        }

        /// <summary>
        /// Index 0 shows the At caption, and the relative modes show By.
        /// </summary>
        void setModifPM1()
        {
            if (Choix_PM1.SelectedIndex == 0)
                by1.Text = AppResources.At;
            else
                by1.Text = AppResources.By;
        }
        void setModifPM2()
        {
            if (Choix_PM2.SelectedIndex == 0)
                by2.Text = AppResources.At;
            else
                by2.Text = AppResources.By;
        }


        /// <summary>
        /// Sets the unit and mode pickers for the first inlet's type, then fills choix_entree2 with
        /// the inletB list for this process and first inlet and selects its first entry.
        /// </summary>
        void setModifChoix1()
        {
            int choix_list1 = getPos(type_transf);
            int choix_list2 = getPos(choix_entree1);
            macro_modifChoix23_transf(Types.inletA[choix_list1][choix_list2], unite_entree1, valeurEnter1, Choix_PM1);
            choix_entree2.ItemsSource = Types.GetString(Types.inletB[choix_list1][choix_list2]);
            choix_entree2.SelectedIndex = 0;
        }

        /// <summary>
        /// Only the second inlet's unit and mode pickers are reset. Its type comes from the
        /// three-level inletB table.
        /// </summary>
        void setModifChoix2_transf()
        {
            int choix_list1 = getPos(type_transf);
            int choix_list2 = getPos(choix_entree1);
            int choix_list3 = getPos(choix_entree2);
            macro_modifChoix23_transf(Types.inletB[choix_list1][choix_list2][choix_list3], unite_entree2, valeurEnter2, Choix_PM2);
        }

        /// <summary>
        /// Fills the unit list for the chosen non-ideal type, selects its first unit and resets the
        /// entry to "0".
        /// </summary>
        public void setModifChoixNonIdeal_transf()
        {
            int choix_list1 = getPos(type_transf);
            int choix_list2 = getPos(choix_NonIdeal_transf);
            unite_NonIdeal_transf.ItemsSource = Types_units.GetString(Types.Non_ideal[choix_list1][choix_list2]);
            unite_NonIdeal_transf.SelectedIndex = 0;
            valeurNonIdeal_transf.Text = "0";
        }
        /// <summary>
        /// Gives a picker its unit list, resets it to the first unit, and chooses the mode list:
        /// liste_choix_Set for flow types, liste_choix_PM otherwise. The mode always restarts at
        /// index 0.
        /// </summary>
        void macro_modifChoix23_transf(Types.Enum_Types type, Picker spinner_unite, Entry editText_valeur, Picker spinner_PM)
        {

            spinner_unite.ItemsSource = Types_units.GetString(type);
            spinner_unite.SelectedIndex = 0;
            if (Types.isFlow(type))
            {
                spinner_PM.ItemsSource = Types.liste_choix_Set;
            }
            else
            {
                spinner_PM.ItemsSource = Types.liste_choix_PM;
            }
            spinner_PM.SelectedIndex = 0;
        }

        /// <summary>
        /// Derives choix_types from the three lookup tables and the picker indexes, with -1 read as
        /// 0 for the cascade pickers. Unit strings are taken from the same Types_units.GetString
        /// lists the unit pickers were filled with, so each picker index selects the matching
        /// string.
        /// </summary>
        void update_typesChoix()
        {
            int choix_list1;
            if (type_transf.SelectedIndex == -1)
                choix_list1 = 0;
            else
                choix_list1 = type_transf.SelectedIndex;

            int choix_list2;
            if (choix_entree1.SelectedIndex == -1)
                choix_list2 = 0;
            else
                choix_list2 = choix_entree1.SelectedIndex;

            int choix_list3;
            if (choix_entree2.SelectedIndex == -1)
                choix_list3 = 0;
            else
                choix_list3 = choix_entree2.SelectedIndex;
            choix_types[0] = Types.inletA[choix_list1][choix_list2];
            choix_types[1] = Types.inletB[choix_list1][choix_list2][choix_list3];
            choix_types[2] = Types.Non_ideal[choix_list1][choix_NonIdeal_transf.SelectedIndex];

            types_unit1 = Types_units.GetString(choix_types[0]);
            choix_unit[0] = types_unit1[unite_entree1.SelectedIndex];

            types_unit2 = Types_units.GetString(choix_types[1]);
            choix_unit[1] = types_unit2[unite_entree2.SelectedIndex];

            types_unit3 = Types_units.GetString(choix_types[2]);
            choix_unit[2] = types_unit3[unite_NonIdeal_transf.SelectedIndex];
        }

        /// <summary>
        /// Formats each slot in the unit chosen on its type's row picker; the liquid and vapour
        /// values share that picker. FLOW's sub-rows are written separately because the constructor
        /// gives FLOW both sub-rows regardless of the liquid and vapour lists.
        /// </summary>
        void update_TextBox()
        {
            foreach (Types.Enum_Types i in List_Types)
            {
                if (result_mix[(int)i] == Fct.Marker)
                    TextBox_value[(int)i].Text = "error";
                else
                    TextBox_value[(int)i].Text = Global.Convert_out_toString(result_mix[(int)i], Picker_unit[(int)i].SelectedItem.ToString(), i, nb_decimal);  
            }
            if (result_liq[(int)Types.Enum_Types.FLOW] == Fct.Marker)
                TextBox_liq[(int)Types.Enum_Types.FLOW].Text = "error";
            else
                TextBox_liq[(int)Types.Enum_Types.FLOW].Text = Global.Convert_out_toString(result_liq[(int)Types.Enum_Types.FLOW], Picker_unit[(int)Types.Enum_Types.FLOW].SelectedItem.ToString(), Types.Enum_Types.FLOW, nb_decimal);
            
            foreach (Types.Enum_Types i in Types.List_Liq_Types)
            {
                if (result_liq[(int)i] == Fct.Marker)
                    TextBox_liq[(int)i].Text = "error";
                else
                    TextBox_liq[(int)i].Text = Global.Convert_out_toString(result_liq[(int)i], Picker_unit[(int)i].SelectedItem.ToString(), i, nb_decimal);
            }
            if (result_vap[(int)Types.Enum_Types.FLOW] == Fct.Marker)
                TextBox_vap[(int)Types.Enum_Types.FLOW].Text = "error";
            else
                TextBox_vap[(int)Types.Enum_Types.FLOW].Text = Global.Convert_out_toString(result_vap[(int)Types.Enum_Types.FLOW], Picker_unit[(int)Types.Enum_Types.FLOW].SelectedItem.ToString(), Types.Enum_Types.FLOW, nb_decimal);
            
            foreach (Types.Enum_Types i in Types.List_Vap_Types)
            {
                if (result_vap[(int)i] == Fct.Marker)
                    TextBox_vap[(int)i].Text = "error";
                else
                    TextBox_vap[(int)i].Text = Global.Convert_out_toString(result_vap[(int)i], Picker_unit[(int)i].SelectedItem.ToString(), i, nb_decimal);
            }
        }
        /// <summary>
        /// Maps a bare code to the images: -11 marks both inlets with triangle_rouge, -1 the first
        /// only, -10 the second only, and -100 both with triangle_jaune. Any other code changes
        /// nothing.
        /// </summary>
        void verif_f(int verif)
        {
            if (verif == -11)
            {
                imageEnter1.Source = "triangle_rouge.png";
                imageEnter2.Source = "triangle_rouge.png";
            }
            else if (verif == -1)
            {
                imageEnter1.Source = "triangle_rouge.png";
            }
            else if (verif == -10)
            {
                imageEnter2.Source = "triangle_rouge.png";
            }
            else if (verif == -100)
            {
                imageEnter1.Source = "triangle_jaune.png";
                imageEnter2.Source = "triangle_jaune.png";
            }
        }
        /// <summary>
        /// Same code mapping as the int overload, but it also records the matching message for each
        /// marked inlet. Both messages are cleared first, so a code of 0 leaves nothing to show on
        /// tap.
        /// </summary>
        void verif_f(Verif verif)
        {
            error1 = "";
            error2 = "";

            if (verif.error == 0)
            {
            }
            else if (verif.error == -11)
            {
                imageEnter1.Source = "triangle_rouge.png";
                error1 = verif.error1_name2;
                imageEnter2.Source = "triangle_rouge.png";
                error2 = verif.error2_name2;
            }
            else if (verif.error == -1)
            {
                imageEnter1.Source = "triangle_rouge.png";
                error1 = verif.error1_name2;
            }
            else if (verif.error == -10)
            {
                imageEnter2.Source = "triangle_rouge.png";
                error2 = verif.error2_name2;
            }
            else if (verif.error == -100)
            {
                imageEnter1.Source = "triangle_jaune.png";
                error1 = verif.error1_name2;
                imageEnter2.Source = "triangle_jaune.png";
                error2 = verif.error2_name2;
            }
        }

        /// <summary>
        /// Reads a selection as 0 when nothing is selected, so the lookup tables are never indexed
        /// with -1.
        /// </summary>
        int getPos(Picker picker)
        {
            if (picker.SelectedIndex == -1)
                return 0;
            return picker.SelectedIndex;
        }

        /// <summary>
        /// Stores the picker indexes and both inlet values, with the values converted to internal
        /// units through Global.In. loadState can then show them in whatever unit is selected when
        /// they are restored.
        /// </summary>
        void saveState()
        {
            Preferences.Set("Transf_type_transf", type_transf.SelectedIndex);
            Preferences.Set("Transf_Choix_PM1", Choix_PM1.SelectedIndex);
            Preferences.Set("Transf_choix_entree1", choix_entree1.SelectedIndex);
            Preferences.Set("Transf_value1", Global.In(choix_types[0], GetValue1(false), choix_unit[0]));

            Preferences.Set("Transf_Choix_PM2", Choix_PM2.SelectedIndex);
            Preferences.Set("Transf_choix_entree2", choix_entree2.SelectedIndex);
            Preferences.Set("Transf_value2", Global.In(choix_types[1], GetValue2(false), choix_unit[1]));
        }

        /// <summary>
        /// Restores the state only when all seven keys exist; if any key is missing, it uses fixed
        /// defaults and calculates at once.
        /// </summary>
        void loadState()
        {
            if (!Preferences.ContainsKey("Transf_type_transf") ||
                !Preferences.ContainsKey("Transf_Choix_PM1") ||
                !Preferences.ContainsKey("Transf_choix_entree1") ||
                !Preferences.ContainsKey("Transf_value1") ||
                !Preferences.ContainsKey("Transf_Choix_PM2") ||
                !Preferences.ContainsKey("Transf_choix_entree2") ||
                !Preferences.ContainsKey("Transf_value2"))
            {
                type_transf.SelectedIndex = 0;
                setModif_type_transf();

                // The fixed defaults are converted from internal units into the currently selected
                // units, and calculate then runs so the page opens with results.
                valeurEnter1.Text = Fct.MiseEnForme_val(Global.Out(choix_types[0], 353.15, choix_unit[0]), nb_decimal).ToString();
                valeurEnter2.Text = Fct.MiseEnForme_val(Global.Out(choix_types[1], 10, choix_unit[1]), nb_decimal).ToString();
               
                calculate();
                return;
            }
            // error turns true when any selection read fails. In that case the saved values are not
            // restored into the entries.
            bool error = false;
            try
            {
                // Preferences.Get falls back to 0 when a key holds nothing. Any exception while
                // applying a restored index resets that picker to 0 and sets error.
                type_transf.SelectedIndex = Preferences.Get("Transf_type_transf", 0);
            }
			catch
			{
                error = true;
                type_transf.SelectedIndex = 0;
            }
            setModif_type_transf();

            try
            {
                choix_entree1.SelectedIndex = Preferences.Get("Transf_choix_entree1", 0);
            }
            catch
            {
                error = true;
                choix_entree1.SelectedIndex = 0;
            }
            // This must run after choix_entree1 is restored and before choix_entree2. It refills
            // choix_entree2 and resets it and Choix_PM1 to 0, which would wipe an earlier restore.
            setModifChoix1();
            try
            {
                Choix_PM1.SelectedIndex = Preferences.Get("Transf_Choix_PM1", 0);
            }
            catch
            {
                error = true;
                Choix_PM1.SelectedIndex = 0;
            }
            try
            {
                choix_entree2.SelectedIndex = Preferences.Get("Transf_choix_entree2", 0);
            }
            catch
            {
                error = true;
                choix_entree2.SelectedIndex = 0;
            }
            // Choosing choix_entree2 resets Choix_PM2, so it is restored after it.
            try
            {
                Choix_PM2.SelectedIndex = Preferences.Get("Transf_Choix_PM2", 0);
            }
            catch
            {
                error = true;
                Choix_PM2.SelectedIndex = 0;
            }
            // choix_unit must match the restored pickers before the saved internal values are
            // converted back for display.
            update_typesChoix();
            if (!error)
            {
                valeurEnter1.Text = Fct.MiseEnForme_val(Global.Out(choix_types[0], Preferences.Get("Transf_value1", 0.0), choix_unit[0]), nb_decimal).ToString();

                valeurEnter2.Text = Fct.MiseEnForme_val(Global.Out(choix_types[1], Preferences.Get("Transf_value2", 0.0), choix_unit[1]), nb_decimal).ToString();
            }
        }
        /// <summary>
        /// Shows the message recorded by verif_f for the tapped image. It returns at once when that
        /// inlet has no message.
        /// </summary>
        async void imageEnter_Tapped(object sender, System.EventArgs e)
        {
            ImageButton image = (ImageButton)sender;
            if ((image == imageEnter1 && error1 == "") ||
                (image == imageEnter2 && error2 == ""))
                return;
            if (image == imageEnter1)
                await DisplayAlert(AppResources.Error, error1, "OK");
            else
                await DisplayAlert(AppResources.Error, error2, "OK");
        }
        /// <summary>
        /// The flags are in the order mix, vapour, liquid. The whole block, including name, picker
        /// and row heights, is toggled only when all three agree; otherwise only the mix value
        /// label changes and the picker span is adjusted.
        /// </summary>
        void setVisible(int pos, bool visibility_mix, bool visibility_vap, bool visibility_liq)
        {
            setVisible_liq(pos, visibility_liq);
            setVisible_vap(pos, visibility_vap);

            if (visibility_mix == visibility_vap && visibility_mix == visibility_liq)
            {
                setVisible_mix(pos, visibility_mix, true);
            }
            else
            {
                setVisible_mix(pos, visibility_mix, false);
            }
        }

        /// <summary>
        /// With all set, the name, value, picker and both row heights follow visible, and the
        /// picker gets its full span. Otherwise only the value label changes. A visible mix value
        /// then shrinks the picker to one row, and a hidden one lets it span the sub-rows. Example:
        /// CP in a two-phase result (false, true, true) hides its value but keeps its name and
        /// picker spanning the liquid and vapour rows.
        /// </summary>
        void setVisible_mix(int pos, bool visible, bool all)
        {
            TextBox_value[pos].IsVisible = visible;
            if (all)
            {
                Grid.SetRowSpan(Picker_unit[pos], border_span[pos]);
                TextBox_label[pos].IsVisible = visible;
                Picker_unit[pos].IsVisible = visible;
                if (visible)
                {
                    lignes[pos].Height = GridLength.Auto;
                    lignes_trait[pos].Height = 1;
                }
                else
                {
                    lignes[pos].Height = 0;
                    lignes_trait[pos].Height = 0;
                }
            }
            else
            {
                if (visible)
                    Grid.SetRowSpan(Picker_unit[pos],1);
                else
                    Grid.SetRowSpan(Picker_unit[pos], border_span[pos]);
            }
        }
        /// <summary>
        /// Types without a liquid sub-row have null entries and are skipped. A hidden sub-row also
        /// gets height 0 so it takes no space.
        /// </summary>
        void setVisible_liq(int pos, bool visible)
        {
            if (TextBox_liq[pos] == null)
                return;
            TextBox_liq[pos].IsVisible = visible;
            TextBox_liq_label[pos].IsVisible = visible;
            if (visible)
            {
                lignes_liq[pos].Height = GridLength.Auto;
            }
            else
            {
                lignes_liq[pos].Height = 0;
            }
        }
        /// <summary>
        /// Same as setVisible_liq, for the vapour sub-row.
        /// </summary>
        void setVisible_vap(int pos, bool visible)
        {
            if (TextBox_vap[pos] == null)
                return;
            TextBox_vap[pos].IsVisible = visible;
            TextBox_vap_label[pos].IsVisible = visible;
            if (visible)
            {
                lignes_vap[pos].Height = GridLength.Auto;
            }
            else
            {
                lignes_vap[pos].Height = 0;
            }
        }
        public void update_full()
        {
        }
    }
}
