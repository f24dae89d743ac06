/*
 * A calculator page that builds one grid block per property type from Types.GetParam_list(false):
 * a grey separator, a row with name, value and unit picker, and optional grey rows for liquid and
 * vapour values. The user picks two input properties, with a saturated toggle that swaps the
 * choice lists, and types two values. calculate passes them through Global.In, calls
 * Global.calculate and fills result_mix, result_liq and result_vap. It then hides the rows that do
 * not apply, formats every label in its row's unit and saves the inputs to Preferences.
 * update_typesChoix must refresh choix_types and choix_unit before anything reads them, and
 * DoNotUpdate mutes entry-box rewrites while pickers reset in cascade.
 */
using SteamPropertyGALMEVO3.Resources.Strings;
using Microsoft.Maui.Graphics.Platform;

namespace SteamPropertyGALMEVO3;

public partial class Properties : ContentPage
{
	/// <summary>
	/// Decimal count passed to every MiseEnForme_val and Convert_out_toString call on this page.
	/// </summary>
	private int nb_decimal = 2;
	/// <summary>
	/// Property types of the two inputs, slot 0 for the first line and slot 1 for the second.
	/// update_typesChoix rewrites both slots, and in saturated mode with temperature or pressure
	/// first, both slots hold the same type.
	/// </summary>
	private Types.Enum_Types[] choix_types = new Types.Enum_Types[2];
	/// <summary>
	/// Types actually laid out in the grid; the display and visibility loops walk this list rather
	/// than the whole enum.
	/// </summary>
	Types.Enum_Types[] List_Types;

	/// <summary>
	/// All per-type arrays below are indexed by the enum's integer value, not by list position, so
	/// entries for types that got no block stay null.
	/// </summary>
	Microsoft.Maui.Controls.RowDefinition[] lignes;
	Picker[] Picker_unit;
	Microsoft.Maui.Controls.Label[] TextBox_value;

	/// <summary>
	/// One-pixel separator rows and their grey bars, one above each block. border_span counts the
	/// rows a block's unit picker spans: 1 plus one for each liquid or vapour row.
	/// </summary>
	Microsoft.Maui.Controls.RowDefinition[] lignes_trait;
	BoxView[] trait;
	int[] border_span;

	Microsoft.Maui.Controls.Label[] TextBox_label;

    /// <summary>
    /// Filled only for types in Types.List_Liq_Types, and the vapour arrays only for
    /// Types.List_Vap_Types; setVisible_liq and setVisible_vap test for null before use.
    /// </summary>
    Microsoft.Maui.Controls.RowDefinition[] lignes_liq;
    Microsoft.Maui.Controls.Label[] TextBox_liq;
    Microsoft.Maui.Controls.Label[] TextBox_liq_label;

    Microsoft.Maui.Controls.RowDefinition[] lignes_vap;
    Microsoft.Maui.Controls.Label[] TextBox_vap;
    Microsoft.Maui.Controls.Label[] TextBox_vap_label;

    /// <summary>
    /// Stored values by enum index for the main column and the liquid and vapour columns, always in
    /// the page's stored form; labels get them only through Global.Convert_out_toString.
    /// </summary>
    double[] result_mix;
    double[] result_liq;
    double[] result_vap;

    /// <summary>
    /// Separate copy of result_mix taken after each successful calculation; update_values reads it
    /// when an input type changes.
    /// </summary>
    double[] result_mix_saved;

    /// <summary>
    /// Number of enum members, the length of every per-type array, so every enum value cast to int
    /// must stay below it.
    /// </summary>
    int nbParam;

	/// <summary>
	/// Unit strings currently chosen for the two inputs, drawn from types_unit1 and types_unit2,
	/// the unit lists of the two chosen types.
	/// </summary>
	string[] choix_unit = new string[2];
	string[] types_unit1;
	string[] types_unit2;

    /// <summary>
    /// Raised while dependent pickers are reset so update_values, modifUnit1 and modifUnit2 leave
    /// the entry boxes alone until the cascade ends.
    /// </summary>
    bool DoNotUpdate = false;

    public Properties()
    {        
        InitializeComponent();
        BindingContext = this;

        Button_calc.Text = AppResources.Calculate;

        // Counts enum members, not GetParam_list entries, so the arrays have room for every type
        // even when fewer get a row.
        nbParam = Enum.GetValues(typeof(Types.Enum_Types)).Length;
        result_mix = new double[nbParam];
        result_mix_saved = new double[nbParam];
        result_liq = new double[nbParam];
        result_vap = new double[nbParam];

        // Index of the last row declared in XAML; each block pre-increments it, so with 5 declared
        // rows the first separator lands in row 5.
        int nbElement = MainLayout.RowDefinitions.Count - 1;

        List<Types.Enum_Types> ltype = Types.GetParam_list(false);
        List_Types = ltype.ToArray();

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

        // Each pass appends rows in a fixed order: separator, main row, then an optional liquid
        // row and an optional vapour row. nbElement rises in step with each RowDefinitions.Add, so
        // Grid.SetRow always points at the row just added.
        for (int k = 0; k < ltype.Count; k++)
        {
            // pos is the enum value, used to index the arrays; k is only the position in ltype.
            int pos = (int)ltype[k];

            nbElement++;
            lignes_trait[pos] = new RowDefinition
            {
                Height = 1
            };
            MainLayout.RowDefinitions.Add(lignes_trait[pos]);

            trait[pos] = Trait();
            Grid.SetColumn(trait[pos], 0);
            Grid.SetRow(trait[pos], nbElement);
            Grid.SetColumnSpan(trait[pos], 3);
            MainLayout.Children.Add(trait[pos]);

            nbElement++;

            // Starts at one row and grows below for each liquid or vapour row that is added.
            border_span[pos] = 1;
            lignes[pos] = new RowDefinition
            {
                Height = GridLength.Auto
            };
            MainLayout.RowDefinitions.Add(lignes[pos]);

            TextBox_label[pos] = new Label();
            TextBox_label[pos].Text = Types.GetName(ltype[k]);
            TextBox_label[pos].HorizontalOptions = LayoutOptions.Center;
            TextBox_label[pos].VerticalOptions = LayoutOptions.Center;

            Grid.SetColumn(TextBox_label[pos], 0);
            Grid.SetRow(TextBox_label[pos], nbElement);

            MainLayout.Children.Add(TextBox_label[pos]);

            TextBox_value[pos] = new Label();
            TextBox_value[pos].HorizontalOptions = LayoutOptions.Center;
            TextBox_value[pos].VerticalOptions = LayoutOptions.Center;

            Grid.SetColumn(TextBox_value[pos], 1);
            Grid.SetRow(TextBox_value[pos], nbElement);

            MainLayout.Children.Add(TextBox_value[pos]);

            Picker_unit[pos] = new Picker();
            Picker_unit[pos].ItemsSource = Types_units.GetString(ltype[k]);
            // The first unit is selected before the handler is attached, so building the page
            // fires no unit_changed.
            Picker_unit[pos].SelectedIndex = 0;
            Picker_unit[pos].SelectedIndexChanged += unit_changed;
            Picker_unit[pos].HorizontalOptions = LayoutOptions.Fill;
            Picker_unit[pos].VerticalOptions = LayoutOptions.Center;
            Picker_unit[pos].Margin = new Thickness(0, 6);

            // Name and value labels copy the picker's font size so the three columns of a row
            // match.
            TextBox_label[pos].FontSize = Picker_unit[pos].FontSize;
            TextBox_value[pos].FontSize = Picker_unit[pos].FontSize;

            Grid.SetColumn(Picker_unit[pos], 2);
            Grid.SetRow(Picker_unit[pos], nbElement);

            MainLayout.Children.Add(Picker_unit[pos]);

            if (Types.Find(Types.List_Liq_Types, ltype[k]))
            {
                nbElement++;

                lignes_liq[pos] = new RowDefinition
                {
                    Height = GridLength.Auto
                };
                MainLayout.RowDefinitions.Add(lignes_liq[pos]);

                // Liquid and vapour rows use grey text one point smaller than the main row.
                TextBox_liq_label[pos] = create_Label(AppResources.StateR1, TextBox_label[pos].FontSize - 1, Colors.Gray);
                MainLayout.Children.Add(TextBox_liq_label[pos]);
                Grid.SetColumn(TextBox_liq_label[pos], 0);
                Grid.SetRow(TextBox_liq_label[pos], nbElement);

                TextBox_liq[pos] = create_Label("", TextBox_label[pos].FontSize - 1, Colors.Gray);
                MainLayout.Children.Add(TextBox_liq[pos]);
                Grid.SetColumn(TextBox_liq[pos], 1);
                Grid.SetRow(TextBox_liq[pos], nbElement);

                border_span[pos] += 1;
            }

            if (Types.Find(Types.List_Vap_Types, ltype[k]))
            {
                nbElement++;

                lignes_vap[pos] = new RowDefinition
                {
                    Height = GridLength.Auto
                };
                MainLayout.RowDefinitions.Add(lignes_vap[pos]);

                TextBox_vap_label[pos] = create_Label(AppResources.StateR2, TextBox_label[pos].FontSize - 1, Colors.Gray);
                MainLayout.Children.Add(TextBox_vap_label[pos]);
                Grid.SetColumn(TextBox_vap_label[pos], 0);
                Grid.SetRow(TextBox_vap_label[pos], nbElement);

                TextBox_vap[pos] = create_Label("", TextBox_label[pos].FontSize - 1, Colors.Gray);
                MainLayout.Children.Add(TextBox_vap[pos]);
                Grid.SetColumn(TextBox_vap[pos], 1);
                Grid.SetRow(TextBox_vap[pos], nbElement);

                border_span[pos] += 1;
            }
            // The picker spans the main row plus any liquid and vapour rows, keeping it centred
            // beside the whole block.
            Grid.SetRowSpan(Picker_unit[pos], border_span[pos]);
        }

        // Runs last because it ends in calculate, which writes into the labels built above.
        loadState();
    }

    /// <summary>
    /// Makes a centred label with the given text, size and colour for the liquid and vapour rows.
    /// </summary>
    private Label create_Label(string label, double size, Microsoft.Maui.Graphics.Color color)
    {
        Label l = new Label
        {
            Text = label
        };
        l.HorizontalOptions = LayoutOptions.Center;
        l.VerticalOptions = LayoutOptions.Center;
        l.FontSize = size;
        l.TextColor = color;
        return l;
    }

    /// <summary>
    /// Turns picker indices back into property types, using the same Types arrays that fill the
    /// pickers. An index of −1 (nothing chosen) reads as 0. The choice list for the second slot
    /// depends on the type chosen first.
    /// </summary>
    private void update_typesChoix()
    {
        int pos_c1;
        int pos_c2;

        if (choix_entree1.SelectedIndex == -1)
            pos_c1 = 0;
        else
            pos_c1 = choix_entree1.SelectedIndex;

        if (choix_entree2.SelectedIndex == -1)
            pos_c2 = 0;
        else
            pos_c2 = choix_entree2.SelectedIndex;

        // In saturated mode, temperature or pressure alone fixes the state, so both slots get that
        // type and the hidden second line is ignored.
        if (saturated.IsChecked)
        {
            choix_types[0] = Types.choix_entree1_Sat[pos_c1];
            if (choix_types[0] == Types.Enum_Types.TEMPERATURE || choix_types[0] == Types.Enum_Types.PRESSURE)
                choix_types[1] = choix_types[0];
            else
                choix_types[1] = Types.choix_entree2_Sat[pos_c2];
        }
        else
        {
            // Outside saturated mode, the second type comes from the list for the first type: the
            // P list for pressure and also for any type other than temperature or entropy.
            choix_types[0] = Types.choix_entree1[pos_c1];
            if (choix_types[0] == Types.Enum_Types.PRESSURE)
                choix_types[1] = Types.choix_entree2P[pos_c2];
            else if (choix_types[0] == Types.Enum_Types.TEMPERATURE)
                choix_types[1] = Types.choix_entree2T[pos_c2];
            else if (choix_types[0] == Types.Enum_Types.ENTROPY)
                choix_types[1] = Types.choix_entree2S[pos_c2];
            else
                choix_types[1] = Types.choix_entree2P[pos_c2];
        }

        // choix_unit follows the unit pickers; one with nothing chosen (−1) reads as the first unit.
        types_unit1 = Types_units.GetString(choix_types[0]);
        choix_unit[0] = types_unit1[Math.Max(unite_entree1.SelectedIndex, 0)];

        types_unit2 = Types_units.GetString(choix_types[1]);
        choix_unit[1] = types_unit2[Math.Max(unite_entree2.SelectedIndex, 0)];

    }

    /// <summary>
    /// Any edit to an entry box clears the warning icons, since they belong to the last
    /// calculation.
    /// </summary>
    private void textChange(object sender, TextChangedEventArgs e)
    {        
        changed();
    }

    private void changed()
    {
        imageEnter1.Source = null;
        imageEnter2.Source = null;
    }

    /// <summary>
    /// Toggling the box raises saturated_CheckedChanged, which does the actual work.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        saturated.IsChecked = !saturated.IsChecked;
    }

    /// <summary>
    /// Order matters: the first list is swapped, then the second list and both unit pickers are
    /// refilled, and only then are indices read back into choix_types. update_values rewrites the
    /// boxes last, from the saved result.
    /// </summary>
    private void saturated_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        changed();

        change_saturated();
        change_choix_entree1();
        change_choix2();

        update_typesChoix();

        update_values();
    }

    /// <summary>
    /// Fills the first input list for the current mode and resets it to the first entry.
    /// </summary>
    private void change_saturated()
    {
        if (saturated.IsChecked)
        {
            choix_entree1.ItemsSource = Types.GetList(Types.choix_entree1_Sat);
        }
        else
        {
            choix_entree1.ItemsSource = Types.GetList(Types.choix_entree1, Types.choix_entree1_star);
        }
        choix_entree1.SelectedIndex = 0;
    }

    /// <summary>
    /// DoNotUpdate stays raised while the dependent pickers reset, so handlers those resets fire do
    /// not rewrite the boxes; a single update_values follows at the end.
    /// </summary>
    private void choix_entree1_changed(object sender, EventArgs e)
    {
        DoNotUpdate = true;
        changed();

        change_choix_entree1();
        // choix_entree2 raises no change when its index stays 0, so its unit list is refilled here.
        change_choix2();

        DoNotUpdate = false;

        update_typesChoix();

        update_values();
    }

    /// <summary>
    /// Writes both entry boxes from result_mix_saved in the chosen units, so choosing another input
    /// type shows that property's value from the last result rather than the old number.
    /// </summary>
    private void update_values()
    {
        if (DoNotUpdate == false)
        {
            valeurEnter1.Text = Fct.MiseEnForme_val(Global.Out(choix_types[0], result_mix_saved[(int)choix_types[0]], choix_unit[0]), nb_decimal).ToString();
            valeurEnter2.Text = Fct.MiseEnForme_val(Global.Out(choix_types[1], result_mix_saved[(int)choix_types[1]], choix_unit[1]), nb_decimal).ToString();
        }
    }

    /// <summary>
    /// Refills the first unit picker for the chosen type and resets it to the first unit, then
    /// refills the second type list and resets it to index 0.
    /// </summary>
    private void change_choix_entree1()
    {
        int pos;
        
        if(choix_entree1.SelectedIndex == -1)
            pos = 0;
        else
            pos = choix_entree1.SelectedIndex;

        if (saturated.IsChecked)
        {
            types_unit1 = Types_units.GetString(Types.choix_entree1_Sat[pos]);
            unite_entree1.ItemsSource = Types_units.GetList(types_unit1);
            unite_entree1.SelectedIndex = 0;

            choix_entree2.ItemsSource = Types.GetList(Types.choix_entree2_Sat);

            // Temperature or pressure alone is enough in saturated mode, so the whole second input
            // line is hidden.
            if(Types.choix_entree1_Sat[pos] == Types.Enum_Types.TEMPERATURE || Types.choix_entree1_Sat[pos] == Types.Enum_Types.PRESSURE)
            {
                setVisible_line2(false);
            }
            else
            {
                setVisible_line2(true);
            }
        }
        else
        {
            setVisible_line2(true);

            types_unit1 = Types_units.GetString(Types.choix_entree1[pos]);
            unite_entree1.ItemsSource = Types_units.GetList(types_unit1);
            unite_entree1.SelectedIndex = 0;

            // The second list is chosen by the first picker's position: 0 gives the P list, 1 the
            // T list, 2 the S list, and any other position the P list.
            if (pos == 0)
            {
                choix_entree2.ItemsSource = Types.GetList(Types.choix_entree2P, Types.choix_entree2P_star);
            }
            else if (pos == 1)
            {
                choix_entree2.ItemsSource = Types.GetList(Types.choix_entree2T, Types.choix_entree2T_star);
            }
            else if (pos == 2)
            {
                choix_entree2.ItemsSource = Types.GetList(Types.choix_entree2S, Types.choix_entree2S_star);
            }
            else
            {
                choix_entree2.ItemsSource = Types.GetList(Types.choix_entree2P, Types.choix_entree2P_star);
            }
        }
        choix_entree2.SelectedIndex = 0;
    }

    private void choix_entree2_changed(object sender, EventArgs e)
    {
        changed();
        change_choix2();

        update_typesChoix();

        update_values();
    }

    /// <summary>
    /// Picks the unit list for the second input with the same branching as change_choix_entree1,
    /// then refills the second unit picker and resets it to the first unit.
    /// </summary>
    private void change_choix2()
    {
        int pos_c1;
        int pos_c2;

        if (choix_entree1.SelectedIndex == -1)
            pos_c1 = 0;
        else
            pos_c1 = choix_entree1.SelectedIndex;

        if (choix_entree2.SelectedIndex == -1)
            pos_c2 = 0;
        else
            pos_c2 = choix_entree2.SelectedIndex;

        if (saturated.IsChecked)
        {
            types_unit2 = Types_units.GetString(Types.choix_entree2_Sat[pos_c2]);
        }
        else
        {
            if (pos_c1 == 0)
            {
                types_unit2 = Types_units.GetString(Types.choix_entree2P[pos_c2]);
            }
            else if (pos_c1 == 1)
            {
                types_unit2 = Types_units.GetString(Types.choix_entree2T[pos_c2]);
            }
            else if (pos_c1 == 2)
            {
                types_unit2 = Types_units.GetString(Types.choix_entree2S[pos_c2]);
            }
            else
            {
                types_unit2 = Types_units.GetString(Types.choix_entree2P[pos_c2]);
            }
        }

        unite_entree2.ItemsSource = Types_units.GetList(types_unit2);
        unite_entree2.SelectedIndex = 0;
    }

    private void Calculate(object sender, EventArgs e)
    {
        calculate();        
    }

    /// <summary>
    /// async void: the alerts and the purchase are awaited here, but nothing awaits calculate
    /// itself, so callers go on at once.
    /// </summary>
    private async void calculate()
    {
        // Refreshes choix_types and choix_unit first, since everything below reads them.
        update_typesChoix();

        imageEnter1.Source = null;
        imageEnter2.Source = null;

        // When Global.full is set but Global.full_current is not, only an alert is shown and
        // nothing is computed.
        if (Global.full && !Global.full_current)
        {
            await DisplayAlert(AppResources.Alert, AppResources.Restart, "OK");
            return;
        }

        // A second choice whose text starts with "*" needs Global.full_current. Otherwise a
        // purchase dialog is offered, and the method returns whether or not the purchase is made.
        if (choix_entree2.SelectedItem.ToString().StartsWith("*") && !Global.full_current)
        {
            if (await DisplayAlert(AppResources.Full_needed, AppResources.Buy2 + "\n" + AppResources.Cost + " " + Global.price, AppResources.Buy, AppResources.Cancel))
            {
                await addon.PurchaseItem("full2");
            }

            return;
        }

        // Labels are blanked before parsing, so a failed parse or a rejected input leaves the
        // columns empty, not showing the previous result.
        foreach (Types.Enum_Types k in Types.List_Mix_Types)
        {
            TextBox_value[(int)k].Text = "";
        }
        foreach (Types.Enum_Types k in Types.List_Liq_Types)
        {
            TextBox_liq[(int)k].Text = "";
        }
        foreach (Types.Enum_Types k in Types.List_Vap_Types)
        {
            TextBox_vap[(int)k].Text = "";
        }

        // double.Parse follows the current culture's number format. A failure marks the first box
        // with code −1 or the second with −10 and stops.
        double v;
        double v2;
        try
        {
            v = double.Parse(valeurEnter1.Text);
        }
        catch
        {
            verif_f(-1);
            return;
        }

        try
        {
            v2 = double.Parse(valeurEnter2.Text);
        }
        catch
        {
            verif_f(-10);
            return;
        }

        // Both entries go through Global.In with their chosen unit before the solver sees them;
        // saveState stores the same form.
        double value1 = Global.In(choix_types[0], v, choix_unit[0]);
        double value2 = Global.In(choix_types[1], v2, choix_unit[1]);


        Global.Result result = Global.calculate(value1, choix_types[0], value2, choix_types[1], choix_unit);

        // verif_f sets the icons and error texts. A non-zero error returns before result_mix is
        // touched, so the arrays keep the previous result while the labels stay blank.
        verif_f(result.verif);
        if (result.verif.error != 0)
        {
            return;
        }

        // result.result carries eleven values in a fixed order, copied into their enum slots here.
        result_mix[(int)Types.Enum_Types.PRESSURE] = result.result[0];
        result_mix[(int)Types.Enum_Types.TEMPERATURE] = result.result[1];
        result_mix[(int)Types.Enum_Types.ENTHALPY] = result.result[2];
        result_mix[(int)Types.Enum_Types.ENTROPY] = result.result[3];
        result_mix[(int)Types.Enum_Types.VOLUME] = result.result[4];
        result_mix[(int)Types.Enum_Types.QUALITY] = result.result[5];
        result_mix[(int)Types.Enum_Types.CP] = result.result[6];
        result_mix[(int)Types.Enum_Types.CV] = result.result[7];
        result_mix[(int)Types.Enum_Types.GAMMA] = result.result[8];
        result_mix[(int)Types.Enum_Types.VISCO] = result.result[9];
        result_mix[(int)Types.Enum_Types.COMPRES] = result.result[10];

        // Turns the phase code in the QUALITY slot into the state code in the STATE slot that
        // picks the State text below: −1 gives 3, 0 gives 1, 1 gives 2, −2 stays −2, and anything
        // else gives 4.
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



        // QUALITY codes 0, 1 and −1 show each row's main value and hide its liquid and vapour rows
        // (setVisible takes main, vapour, liquid in that order). ENTHALPVAP is always hidden here,
        // COMPRES is hidden for 0 and −1, and the QUALITY row for −1. result_liq and result_vap
        // are not recomputed in this branch.
        if (result_mix[(int)Types.Enum_Types.QUALITY] == 0 || result_mix[(int)Types.Enum_Types.QUALITY] == 1 || result_mix[(int)Types.Enum_Types.QUALITY] == -1)
        {
            foreach (Types.Enum_Types k in List_Types)
            {
                setVisible((int)k, true, false, false);
            }
            if (result_mix[(int)Types.Enum_Types.QUALITY] == 0)
            {
                setVisible((int)Types.Enum_Types.COMPRES, false, false, false);
            }
            setVisible((int)Types.Enum_Types.ENTHALPVAP, false, false, false);
            if (result_mix[(int)Types.Enum_Types.QUALITY] == -1)
            {
                setVisible((int)Types.Enum_Types.COMPRES, false, false, false);
                setVisible((int)Types.Enum_Types.QUALITY, false, false, false);
            }
        }
        else
        {
            // Any other code shows the liquid and vapour rows. The main value is hidden for CP,
            // CV, VISCO, GAMMA and COMPRES, and for −2 also for ENTHALPY, ENTROPY, VOLUME and
            // INTENERGY, with the QUALITY row hidden entirely.
            foreach (Types.Enum_Types k in List_Types)
            {
                setVisible((int)k, true, true, true);
            }
            setVisible((int)Types.Enum_Types.CP, false, true, true);
            setVisible((int)Types.Enum_Types.CV, false, true, true);
            setVisible((int)Types.Enum_Types.VISCO, false, true, true);
            setVisible((int)Types.Enum_Types.GAMMA, false, true, true);
            setVisible((int)Types.Enum_Types.COMPRES, false, true, true);

            if (result_mix[(int)Types.Enum_Types.QUALITY] == -2)
            {
                setVisible((int)Types.Enum_Types.ENTHALPY, false, true, true);
                setVisible((int)Types.Enum_Types.ENTROPY, false, true, true);
                setVisible((int)Types.Enum_Types.VOLUME, false, true, true);
                setVisible((int)Types.Enum_Types.INTENERGY, false, true, true);
                setVisible((int)Types.Enum_Types.QUALITY, false, false, false);
            }


            // Second argument 0 fills the liquid column and 1 fills the vapour column, both at the
            // computed pressure. The returned array keeps the result.result slot order, so l[2]
            // lands in the ENTHALPY slot and l[4] in the VOLUME slot, as above.
            double[] l = Fct.StmPQall(result_mix[(int)Types.Enum_Types.PRESSURE], 0);
            result_liq[(int)Types.Enum_Types.ENTHALPY] = l[2];
            result_liq[(int)Types.Enum_Types.ENTROPY] = l[3];
            result_liq[(int)Types.Enum_Types.VOLUME] = l[4];
            result_liq[(int)Types.Enum_Types.CP] = l[6];
            result_liq[(int)Types.Enum_Types.CV] = l[7];
            result_liq[(int)Types.Enum_Types.GAMMA] = l[8];
            result_liq[(int)Types.Enum_Types.VISCO] = l[9];

            l = Fct.StmPQall(result_mix[(int)Types.Enum_Types.PRESSURE], 1);
            result_vap[(int)Types.Enum_Types.ENTHALPY] = l[2];
            result_vap[(int)Types.Enum_Types.ENTROPY] = l[3];
            result_vap[(int)Types.Enum_Types.VOLUME] = l[4];
            result_vap[(int)Types.Enum_Types.CP] = l[6];
            result_vap[(int)Types.Enum_Types.CV] = l[7];
            result_vap[(int)Types.Enum_Types.GAMMA] = l[8];
            result_vap[(int)Types.Enum_Types.VISCO] = l[9];
            result_vap[(int)Types.Enum_Types.COMPRES] = l[10];

            // ENTHALPVAP is vapour enthalpy minus liquid enthalpy; for example 2675 − 419 = 2256.
            result_mix[(int)Types.Enum_Types.ENTHALPVAP] = result_vap[(int)Types.Enum_Types.ENTHALPY]-result_liq[(int)Types.Enum_Types.ENTHALPY];
        }


        // A value equal to Fct.Marker is the marker update_TextBox prints as "error", and
        // INTENERGY inherits it instead of being computed from it. Otherwise INTENERGY =
        // h − p·v·1000; for example h = 2800, p = 1, v = 0.2 gives 2800 − 200 = 2600.
        if(result_mix[(int)Types.Enum_Types.ENTHALPY] == Fct.Marker || result_mix[(int)Types.Enum_Types.PRESSURE] == Fct.Marker || result_mix[(int)Types.Enum_Types.VOLUME] == Fct.Marker)
            result_mix[(int)Types.Enum_Types.INTENERGY] = Fct.Marker;
        else
            result_mix[(int)Types.Enum_Types.INTENERGY] = result_mix[(int)Types.Enum_Types.ENTHALPY] - result_mix[(int)Types.Enum_Types.PRESSURE] * result_mix[(int)Types.Enum_Types.VOLUME] * 1000;

        // Same rule for the vapour column, using the mixture pressure.
        if (result_vap[(int)Types.Enum_Types.ENTHALPY] == Fct.Marker || result_mix[(int)Types.Enum_Types.PRESSURE] == Fct.Marker || result_vap[(int)Types.Enum_Types.VOLUME] == Fct.Marker)
            result_vap[(int)Types.Enum_Types.INTENERGY] = Fct.Marker;
        else
            result_vap[(int)Types.Enum_Types.INTENERGY] = result_vap[(int)Types.Enum_Types.ENTHALPY] - result_mix[(int)Types.Enum_Types.PRESSURE] * result_vap[(int)Types.Enum_Types.VOLUME] * 1000;

        // Same rule for the liquid column, again with the mixture pressure.
        if (result_liq[(int)Types.Enum_Types.ENTHALPY] == Fct.Marker || result_mix[(int)Types.Enum_Types.PRESSURE] == Fct.Marker || result_liq[(int)Types.Enum_Types.VOLUME] == Fct.Marker)
            result_liq[(int)Types.Enum_Types.INTENERGY] = Fct.Marker;
        else
            result_liq[(int)Types.Enum_Types.INTENERGY] = result_liq[(int)Types.Enum_Types.ENTHALPY] - result_mix[(int)Types.Enum_Types.PRESSURE] * result_liq[(int)Types.Enum_Types.VOLUME] * 1000;

        // Formats all three columns in each row's picked unit; the marker shows as "error".
        update_TextBox();

        // The mapping above only yields 1, 2, 3, 4 or −2, so one case always matches.
        switch (result_mix[(int)Types.Enum_Types.STATE])
        {
            case 1:
                State.Text = AppResources.StateR1;
                break;
            case 2:
                State.Text = AppResources.StateR2;
                break;
            case 3:
                State.Text = AppResources.StateR3;
                break;
            case 4:
                State.Text = AppResources.StateR4;
                break;
            case -2:
                State.Text = AppResources.StateR_2;
                break;
        }
        
        // Phase 0 shows StmPT2(p) − T and phase 1 shows T − StmPT2(p); for example 373.15 and
        // 353.15 give 20. The result is formatted as a temperature difference in the unit picked
        // on the temperature row.
        if(result_mix[(int)Types.Enum_Types.QUALITY] == 0 || result_mix[(int)Types.Enum_Types.QUALITY] == 1)
        {
            string temp = "   (";
            if (result_mix[(int)Types.Enum_Types.QUALITY] == 0)
            {
                temp += AppResources.StateSub + " = ";
                temp += Global.Convert_out_toString(Fct.StmPT2(result_mix[(int)Types.Enum_Types.PRESSURE]) - result_mix[(int)Types.Enum_Types.TEMPERATURE], Picker_unit[(int)Types.Enum_Types.TEMPERATURE].SelectedItem.ToString(), Types.Enum_Types.DIFF_TEMP, nb_decimal);
            }
                
            else
            {
                temp += AppResources.StateSuper + " = ";
                temp += Global.Convert_out_toString(result_mix[(int)Types.Enum_Types.TEMPERATURE] - Fct.StmPT2(result_mix[(int)Types.Enum_Types.PRESSURE]), Picker_unit[(int)Types.Enum_Types.TEMPERATURE].SelectedItem.ToString(), Types.Enum_Types.DIFF_TEMP, nb_decimal);
            }
            temp += Picker_unit[(int)Types.Enum_Types.TEMPERATURE].SelectedItem.ToString() + ")";
            State2.Text = temp;
        }
        else
            State2.Text ="";

        // Cloned because result_mix is reused by the next run; the copy stays as it is for
        // update_values.
        result_mix_saved = (double[])result_mix.Clone();

        

        // Publishes the raw solver array in the shared static Global.Result.results slot 0.
        Global.Result.results[0] = result.result;

        // Saved only after a successful run; both parses in saveState have already succeeded
        // above.
        saveState();
    }


    /// <summary>
    /// Blanks every non-null label; null entries are types that got no liquid or vapour row.
    /// </summary>
    private void clear(Label[] text)
    {
        foreach (Label l in text)
        {
            if (!(l is null))
                l.Text = "";
        }
    }

    /// <summary>
    /// Codes: −11 marks both boxes red, −1 the first, −10 the second, and −100 marks both yellow.
    /// Any other code leaves the icons as they are.
    /// </summary>
    private void verif_f(int verif)
    {
        if (verif == -11)
        {
            imageEnter1.Source = "triangle_rouge.png";
            imageEnter2.Source = "triangle_rouge.png";
        } else if (verif == -1)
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

    private string error1 = "";
    private string error2 = "";
    /// <summary>
    /// Uses the same codes as the integer version and also keeps the error text for
    /// imageEnter_Tapped. Both texts are reset first, so error 0 leaves nothing to show.
    /// </summary>
    private void verif_f(Verif verif)
    {
        error1 = "";
        error2 = "";
        
        if (verif.error == 0)
        {
            return;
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
    /// A unit change on a result row only reformats the stored arrays; nothing is recalculated.
    /// </summary>
    private void unit_changed(object sender, object e)
    {
        setModifUnitS();
    }

    private void setModifUnitS()
    {
        update_TextBox();
    }



    /// <summary>
    /// Each row's liquid and vapour values use that row's own picker, so all three columns of a row
    /// share one unit. SelectedItem is set because the constructor selects index 0.
    /// </summary>
    private void update_TextBox()
    {
        foreach (Types.Enum_Types k in List_Types)
        {
            if (result_mix[(int)k] == Fct.Marker)
            {
                TextBox_value[(int)k].Text = "error";
                continue;
            }
            else
            {
                TextBox_value[(int)k].Text = Global.Convert_out_toString(result_mix[(int)k], Picker_unit[(int)k].SelectedItem.ToString(), k, nb_decimal);
            }

        }

        foreach (Types.Enum_Types k in Types.List_Liq_Types)
        {
            if (result_liq[(int)k] == Fct.Marker)
            {
                TextBox_liq[(int)k].Text = "error";
                continue;
            }
            else
            {
                TextBox_liq[(int)k].Text = Global.Convert_out_toString(result_liq[(int)k], Picker_unit[(int)k].SelectedItem.ToString(), k, nb_decimal);
            }
        }

        foreach (Types.Enum_Types k in Types.List_Vap_Types)
        {
            if (result_vap[(int)k] == Fct.Marker)
            {
                TextBox_vap[(int)k].Text = "error";
                continue;
            }
            else
            {
                TextBox_vap[(int)k].Text = Global.Convert_out_toString(result_vap[(int)k], Picker_unit[(int)k].SelectedItem.ToString(), k, nb_decimal);
            }
        }

    }

    


    /// <summary>
    /// Rewrites the first box from the last computed result in the new unit, not from the typed
    /// text, so a value typed but not yet calculated is replaced.
    /// </summary>
    private void modifUnit1(object sender, Object e)
    {
        if (DoNotUpdate)
            return;

        try
        {
            update_typesChoix();

            // The parse only serves as a guard: when the box holds no number, the catch leaves
            // the text alone.
            double.Parse(valeurEnter1.Text);
            // When the converted value equals Fct.Marker, the box is left unchanged.
            double out_value = Global.Out(choix_types[0], result_mix[(int)choix_types[0]], choix_unit[0]);
            if (out_value != Fct.Marker)
            {
                valeurEnter1.Text = Fct.MiseEnForme_val(out_value, nb_decimal).ToString();
            }
        }
        catch
        {
            return;
        }
    }


    /// <summary>
    /// Same as modifUnit1 for the second box, except the marker test is made on the stored value
    /// before conversion.
    /// </summary>
    private void modifUnit2(object sender, Object e)
    {
        if (DoNotUpdate)
            return;

        try
        {
            update_typesChoix();

            double.Parse(valeurEnter2.Text);
            if (result_mix[(int)choix_types[1]] != Fct.Marker)
                valeurEnter2.Text = Fct.MiseEnForme_val(Global.Out(choix_types[1], result_mix[(int)choix_types[1]], choix_unit[1]), nb_decimal).ToString();
        }
        catch
        {
            return;
        }
        

    }


    /// <summary>
    /// Stores the mode, both type enum values, and both entries in the Global.In form, so loadState
    /// can show them in whatever unit is chosen at restore time.
    /// </summary>
    void saveState()
    {
        Preferences.Set("sat", saturated.IsChecked);
        Preferences.Set("pos1", (int)choix_types[0]);
        Preferences.Set("value1", Global.In(choix_types[0], double.Parse(valeurEnter1.Text), choix_unit[0]));
        Preferences.Set("pos2", (int)choix_types[1]);
        Preferences.Set("value2", Global.In(choix_types[1], double.Parse(valeurEnter2.Text), choix_unit[1]));
    }


    /// <summary>
    /// Without all five keys, the page starts in non-saturated mode with 0.1 and 353.15 as the
    /// stored-form values, put through Global.Out, and then calculates.
    /// </summary>
    void loadState()
    {
        if(
            Preferences.ContainsKey("sat") == false ||
            Preferences.ContainsKey("pos1") == false ||
            Preferences.ContainsKey("value1") == false ||
            Preferences.ContainsKey("pos2") == false ||
            Preferences.ContainsKey("value2") == false)
        {
            saturated.IsChecked = false;
            change_saturated();

            valeurEnter1.Text = Fct.MiseEnForme_val(Global.Out(choix_types[0], 0.1, choix_unit[0]), nb_decimal).ToString();
            valeurEnter2.Text = Fct.MiseEnForme_val(Global.Out(choix_types[1], 353.15, choix_unit[1]), nb_decimal).ToString();

            calculate();
            return;
        }

        try
        {
            // DoNotUpdate is raised while pickers are restored so their cascaded handlers do not
            // overwrite the boxes before the saved values go in.
            DoNotUpdate = true;
            saturated.IsChecked = Preferences.Get("sat", false);
            change_saturated();

            // Restores the choice by setting the item to the type's display name, which only
            // matches when the list holds that exact string.
            choix_entree1.SelectedItem = Types.GetName((Types.Enum_Types)Preferences.Get("pos1", 0));
            change_choix_entree1();

            choix_entree2.SelectedItem = Types.GetName((Types.Enum_Types)Preferences.Get("pos2", 0));
            change_choix2();

            update_typesChoix();
            valeurEnter1.Text = Fct.MiseEnForme_val(Global.Out(choix_types[0], Preferences.Get("value1", 0.0), choix_unit[0]), nb_decimal).ToString();
            valeurEnter2.Text = Fct.MiseEnForme_val(Global.Out(choix_types[1], Preferences.Get("value2", 0.0), choix_unit[1]), nb_decimal).ToString();
            DoNotUpdate = false;

            calculate();
        }
        catch
        {
            saturated.IsChecked = false;
            change_saturated();
            valeurEnter1.Text = Fct.MiseEnForme_val(Global.Out(choix_types[0], 0.1, choix_unit[0]), nb_decimal).ToString();
            valeurEnter2.Text = Fct.MiseEnForme_val(Global.Out(choix_types[1], 353.15, choix_unit[1]), nb_decimal).ToString();

            calculate();
        }
        
    }

    /// <summary>
    /// Grey bar used as a separator; its row height of 1 sets the line's thickness.
    /// </summary>
    BoxView Trait()
    {
        return new BoxView
        {
            BackgroundColor = Colors.Gray,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
    }

    /// <summary>
    /// Committing a value recalculates at once.
    /// </summary>
    private void Value_changed(object sender, EventArgs args)
    {
        calculate();
    }

    /// <summary>
    /// Shows the stored error text for the tapped icon. &amp;&amp; binds tighter than ||, so the
    /// check returns when the tapped icon's own text is empty.
    /// </summary>
    private async void imageEnter_Tapped(object sender, EventArgs e)
    {
        ImageButton image = (ImageButton)sender;
        if (image == imageEnter1 && error1 == "" || image == imageEnter2 && error2 == "")
            return;

        if (image == imageEnter1)
        {
            await DisplayAlert(AppResources.Error, error1, "OK");
        } else
        {
            await DisplayAlert(AppResources.Error, error2, "OK");
        }
    }


    /// <summary>
    /// Argument order is main, vapour, liquid. When all three flags agree the whole block toggles;
    /// otherwise only the main value changes and the picker span adapts. For example setVisible(CP,
    /// false, true, true) shows both sub-rows, hides the value and keeps the full span.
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
    /// With all set, the label, the picker and the row heights follow visible; height 0 makes a
    /// hidden block take no space. Without it, only the value label changes: a shown value keeps
    /// the picker to one row, and a hidden value spans the sub-rows.
    /// </summary>
    void setVisible_mix(int pos, bool visible , bool all)
    {
        TextBox_value[pos].IsVisible = visible;
        if (all == true)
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
                Grid.SetRowSpan(Picker_unit[pos], 1);
            else
                Grid.SetRowSpan(Picker_unit[pos], border_span[pos]);
        }
            
    }

    /// <summary>
    /// Returns at once for types that got no liquid row; the height change keeps a hidden row from
    /// taking space.
    /// </summary>
    void setVisible_liq(int pos, bool visible)
    {
        if (TextBox_liq[pos] is null)
            return;

        TextBox_liq[pos].IsVisible = visible;
        TextBox_liq_label[pos].IsVisible = visible;
        if (visible)
            lignes_liq[pos].Height = GridLength.Auto;
        else
            lignes_liq[pos].Height = 0;

        
    }

    void setVisible_vap(int pos, bool visible)
    {
        if (TextBox_vap[pos] is null)
            return;

        TextBox_vap[pos].IsVisible = visible;
        TextBox_vap_label[pos].IsVisible = visible;
        if (visible)
            lignes_vap[pos].Height = GridLength.Auto;
        else
            lignes_vap[pos].Height = 0;
    }

    /// <summary>
    /// Hides or shows the whole second input line, with height 0 so the collapsed line takes no
    /// space.
    /// </summary>
    void setVisible_line2(bool visible)
    {
        choix_entree2.IsVisible = visible;
        stack2.IsVisible = visible;
        unite_entree2.IsVisible = visible;
        if (visible)
            Line_value2.Height = GridLength.Auto;
        else
            Line_value2.Height = 0;
    }

}
