/*
 * Estimates how much must be borrowed for a new house after selling the current one, in a WPF
 * window. Each amount box has a LostFocus handler that parses it, rewrites it in N2 form and keeps
 * the derived boxes current: the sale price refreshes the commission amount, and the buying price,
 * state and purchase type refresh the stamp duty box. LoanCal_Click then re-reads every box and
 * chains gross profit, selling costs, capital gains tax, loan costs and carried-over capital into
 * the new loan figure, writing each stage to its label. The double fields are shared scratch
 * state, overwritten by whichever handler runs last. A text file in the public documents folder is
 * created when the window loads and counts calculations; after three, the button is disabled until
 * image2_MouseEnter appends a line.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO;

namespace loamic
{
    public partial class MainWindow : Window
    {

        double oldhouseprice = 0, saleprice=0, mortgageamt=0, buyingprice=0, agentcst=0, lendercst=0, loanbreak=0;
        double convyfee=0, mydeposit=0,landfee=0, grossprofit=0, grosscg=0, stampduty =0;
        /// <summary>
        /// commpert holds the commission as a percentage from 0 to 100, and commamt holds the
        /// dollar amount derived from it; newloan is the final figure shown in LoanAmount.
        /// </summary>
        double costsell=0, loancst=0, capitalinloan=0, newloan=0, commpert=0, commamt=0;
        /// <summary>
        /// Holds the first character of the system folder path, used as the drive letter when
        /// fileName is built.
        /// </summary>
        string dl;
        /// <summary>
        /// Path of the usage-count file. It stays null until Window_Loaded_1 sets it, and
        /// File.Exists(null) returns false, so until then the file checks take their missing-file
        /// branch.
        /// </summary>
        string fileName;
        public MainWindow()
        {
            // The boxes are parsed in the invariant culture they are rewritten in, so "N2" text
            // such as 650,000.00 reads back under any regional settings.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("");

            InitializeComponent();
            
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void LoanCal_Click(object sender, RoutedEventArgs e)
        {
            
            // Clears the derived totals first, so a failed run does not leave the previous
            // calculation's figures in these fields.
            grossprofit = 0;costsell=0;grosscg=0;loancst=0;capitalinloan=0;newloan=0;

            try
            {
                oldhouseprice = Convert.ToDouble(OldHouse.Text);
                saleprice = Convert.ToDouble(SalePrice.Text);
                mortgageamt = Convert.ToDouble(OldMortgage.Text);
                // Gross profit is the cash left from the sale after the old mortgage is repaid;
                // e.g. a sale of 650,000 and a mortgage of 400,000 give 250,000.
                grossprofit = saleprice - mortgageamt;
                GrossProfit.Content = string.Format(new CultureInfo(""), "{0:N2}", grossprofit);
                // The capital gain is measured against the old purchase price, independent of the
                // mortgage.
                grosscg = saleprice - oldhouseprice;
                GrossCG.Content = string.Format(new CultureInfo(""), "{0:N2}", grosscg);

                //prepare cost to sell
                commamt = Convert.ToDouble(CommAmt.Text);
                // Land fees are read here but counted under loan costs below, not selling costs.
                // The commission comes from the CommAmt box, which CommPer_LostFocus fills.
                landfee = Convert.ToDouble(LandFees.Text);
                agentcst = Convert.ToDouble(AgentCost.Text);
                convyfee = Convert.ToDouble(ConvyFee.Text);
                costsell = commamt + agentcst + convyfee;
                CostSelling.Content = string.Format(new CultureInfo(""), "{0:N2}", costsell);

                //CGT calculations
                grosscg -= costsell;
                // IsChecked is a nullable bool, so comparing it with true treats an indeterminate
                // state the same as unchecked.
                if (radioCGTDiscount1.IsChecked == true)
                {
                    grosscg = grosscg / 2;
                }
                // The tax is computed on the discounted gain; CGTaxCal returns 0 for a gain of
                // zero or less.
                CGTax.Content = string.Format(new CultureInfo(""), "{0:N2}", CGTaxCal(grosscg));

                //lender esitmates
                lendercst = Convert.ToDouble(LenderCost.Text);
                loanbreak = Convert.ToDouble(LoanBreak.Text);
                // Stamp duty is read from its box, so whatever SelState_DropDownClosed last wrote
                // there, or whatever was typed over it, is what counts here.
                stampduty = Convert.ToDouble(StampDuty.Text);
                loancst = lendercst + loanbreak + landfee + stampduty;
                LoanCost.Content= string.Format(new CultureInfo(""),"{0:N2}",loancst);

              



                //capital in loan moving to new home
                if (costsell > 0 || loancst>0)
                {
                    // The carried capital is the gross profit less loan costs, capital gains tax
                    // and selling costs. E.g. 250,000 of profit minus 30,000 of loan costs, 20,000
                    // of tax and 20,000 of selling costs leaves 180,000. The tax is recomputed
                    // here from the same discounted gain.
                    capitalinloan = grossprofit - (loancst + CGTaxCal(grosscg) + costsell);
                }

                else
                {
                    // With no costs, the profit less tax is carried to the new house.
                    capitalinloan = grossprofit - CGTaxCal(grosscg);
                }
                CapitalNH.Content= string.Format(new CultureInfo(""),"{0:N2}",capitalinloan);



                //Grand total
                buyingprice = Convert.ToDouble(BuyPrice.Text);
                mydeposit = Convert.ToDouble(Deposit.Text);
                                

                // The new loan covers whatever part of the buying price the carried capital and
                // the deposit leave unpaid; e.g. 800,000 less 180,000 and 50,000 gives 570,000. A
                // negative result means those funds exceed the price.
                newloan = buyingprice - (capitalinloan + mydeposit);

                LoanAmount.Content =string.Format(new CultureInfo(""),"{0:N2}",newloan);
                // Resets a red foreground left by an earlier failed run to the style's value, so a
                // valid result shows normally again.
                LoanAmount.ClearValue(Label.ForegroundProperty);




            #region three tries dailog

                // The usage-count section runs only after every amount has parsed. It sits inside
                // the same try, so an exception while reading or writing the file also ends in the
                // catch below and replaces the result label.
                if (!File.Exists(fileName))
                {
                    MessageBox.Show("Looks like your Windows doesn't like this, compatible with Vista and above. Consider donating to improve this application");
                }

                else
                {

                    // Counts the lines in the file; each calculation that passes the check below
                    // appends one more line.
                    int count = 0;
                    using (StreamReader sr = File.OpenText(fileName))
                    {
                        string zx;
                        while ((zx = sr.ReadLine()) != null)
                        {

                            count++;
                        }

                    }

                    // Starting from the empty file created at load, the first three clicks see 0,
                    // 1 and 2 lines and append, and the fourth sees 3 and locks the button. A
                    // count above 3, reached after image2_MouseEnter appends its line, never
                    // equals 3 again, so the button then stays enabled.
                    if (count != 3)
                    {


                        using (FileStream fs = new FileStream(fileName, FileMode.Append, FileAccess.Write))
                        using (StreamWriter writer = new StreamWriter(fs))
                        {
                            // Writes the label object itself, so the line holds its ToString text;
                            // only the number of lines matters to the count above.
                            writer.WriteLine(LoanAmount);
                        }
                    }

                    else
                    {
                        // Disabling LoanCal stops further calculations until image2_MouseEnter
                        // enables the button again.
                        textBlock1.Text = "To continue using this application please donate $1.99 below";
                        textBlock1.Foreground= System.Windows.Media.Brushes.Red;
                        LoanCal.IsEnabled = false;
                    }
                }
                #endregion
            }

            catch
            {
                // Reached when any amount fails to parse, or on any other exception inside the
                // try, such as one from the file section.
                LoanAmount.Content = "Invalid amounts above";
                LoanAmount.Foreground= System.Windows.Media.Brushes.Red;
            }

        }

        //CGT calculation
        private double CGTaxCal(double grosscgx)
        {
            // Applies a progressive rate table to the taxable gain: each band adds its rate on the
            // part above the band's floor to a fixed amount for the bands below. For 50,000, the
            // 37,000 to 80,000 band gives 3,572 + 13,000 × 0.325 = 7,797. A gain of zero or less
            // matches no band and returns 0.
            double CgTax=0;
            // Each fixed amount equals the full tax of the lower bands, e.g. 3,572 = (37,000 −
            // 18,200) × 0.19, so the result rises without a jump at each boundary.
            if (grosscgx > 0 && grosscgx <= 18200)
            {
                CgTax = 0;
            }
            else if (grosscgx > 18200 && grosscgx <= 37000)
            {
                CgTax =  (grosscgx - 18200) * 0.19;
            }
            else if (grosscgx > 37000 && grosscgx <= 80000)
            {
                CgTax = 3572 + (grosscgx - 37000) * 0.325;
            }
            else if (grosscgx > 80000 && grosscgx <= 180000)
            {
                CgTax = 17547 + (grosscgx - 80000) * 0.37;
            }
            else if (grosscgx > 180000)
            {
                CgTax = 54547 + (grosscgx - 180000) * 0.45;
            }

            return CgTax;
        }

        /// <summary>
        /// Validates and reformats the old purchase price when the box loses focus. On failure, the
        /// text stays as typed and oldhouseprice keeps its previous value.
        /// </summary>
        private void OldHouse_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                oldhouseprice = Convert.ToDouble(OldHouse.Text);
                OldHouse.Text= string.Format(new CultureInfo(""),"{0:N2}",oldhouseprice);
                error2.Text = string.Empty;
            }
            catch
            {
                error2.Text = "Please enter valid amount";
            }
        }

        /// <summary>
        /// Fills the StampDuty box from the buying price, the state in SelState and the purchase
        /// type in InvestType. Other handlers call it directly, so the duty follows any change to
        /// these inputs. A negative price or an unlisted state matches no branch and leaves the box
        /// unchanged, and any exception is swallowed without a message.
        /// </summary>
        private void SelState_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                buyingprice = Convert.ToDouble(BuyPrice.Text);
                // The type is read before the switch, but only the VIC and QLD cases use it.
                string invType=InvestType.SelectionBoxItem.ToString();
                

                // SelectionBoxItem is the item shown in the closed combo box; its ToString text is
                // compared with the case labels.
                switch (SelState.SelectionBoxItem.ToString())
                {
                    case "NSW":
                        // Each state uses marginal bands: a base amount for the bands below plus
                        // the band's rate on the excess. For 650,000 in NSW, the 300,000 to
                        // 1,000,000 band gives 8,990 + 350,000 × 0.045 = 24,740.
                        if (buyingprice >= 0 && buyingprice <= 14000)
                        {
                            stampduty = buyingprice * 0.0125;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);

                        }
                        else if (buyingprice > 14000 && buyingprice <= 30000)
                        {
                            stampduty = 175 + (buyingprice - 14000) * 0.015;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 30000 && buyingprice <= 80000)
                        {
                            stampduty = 415 + (buyingprice - 30000) * 0.0175;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 80000 && buyingprice <= 300000)
                        {
                            stampduty = 1290 + (buyingprice - 80000) * 0.035;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 300000 && buyingprice <= 1000000)
                        {
                            stampduty = 8990 + (buyingprice - 300000) * 0.045;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 1000000 && buyingprice <= 3000000)
                        {
                            stampduty = 40490 + (buyingprice - 1000000) * 0.055;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 3000000)
                        {
                            stampduty = 150490 + (buyingprice - 3000000) * 0.07;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        
                        break;
                    case "VIC":
                        // Any type other than exactly "Investment house" uses this table; string
                        // inequality is case-sensitive and ordinal.
                        if (invType != "Investment house")
                        {
                            if (buyingprice >= 0 && buyingprice <= 25000)
                            {
                                stampduty = buyingprice * 0.014;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }

                            else if (buyingprice > 25000 && buyingprice <= 130000)
                            {
                                stampduty = 350 + (buyingprice - 25000) * 0.024;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }
                            else if (buyingprice > 130000 && buyingprice <= 440000)
                            {
                                stampduty = 2870 + (buyingprice - 130000) * 0.05;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }
                            else if (buyingprice > 440000 && buyingprice <= 550000)
                            {
                                stampduty = 18370 + (buyingprice - 440000) * 0.06;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }
                            else if (buyingprice > 550000 && buyingprice <= 960000)
                            {
                                // For 600,000 this gives 28,070 + 50,000 × 0.06 = 31,070.
                                stampduty = 28070 + (buyingprice - 550000) * 0.06;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }
                            else if (buyingprice > 960000 )
                            {
                                // Above 960,000 the rate applies to the whole price rather than
                                // the excess, e.g. 1,000,000 gives 55,000; the investment table
                                // below does the same.
                                stampduty = buyingprice *0.055;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }

                        }
                        else
                        {
                            // The investment table shares its first two bands with the table above
                            // but charges 6% on everything from 130,000 to 960,000; e.g. 500,000
                            // gives 2,870 + 370,000 × 0.06 = 25,070.
                            if (buyingprice >= 0 && buyingprice <= 25000)
                            {
                                stampduty = buyingprice * 0.014;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }

                            else if (buyingprice > 25000 && buyingprice <= 130000)
                            {
                                stampduty = 350 + (buyingprice - 25000) *0.024;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }


                            else if (buyingprice > 130000 && buyingprice <= 960000)
                            {
                                stampduty = 2870 + (buyingprice - 130000) * 0.06;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }

                            else if (buyingprice > 960000)
                            {
                                stampduty = buyingprice * 0.055;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }
                        }
                        break;
                   
                      

                    case "QLD":
                        // Here the test is inverted: every type other than exactly "Primary home"
                        // takes the general table, and the primary home table follows in the else.
                        if (invType != "Primary home")
                        {
                            if (buyingprice >= 0 && buyingprice <= 5000)
                            {
                                stampduty = buyingprice * 0.00;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }

                            else if (buyingprice > 5000 && buyingprice <= 75000)
                            {
                                stampduty = 0 + (buyingprice - 5000) * 0.015;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }
                            else if (buyingprice > 75000 && buyingprice <= 540000)
                            {
                                // For 400,000 the general table gives 1,050 + 325,000 × 0.035 =
                                // 12,425.
                                stampduty = 1050 + (buyingprice - 75000) * 0.035;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }
                            else if (buyingprice > 540000 && buyingprice <= 1000000)
                            {
                                stampduty = 17325 + (buyingprice - 540000) * 0.045;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }
                            
                            else if (buyingprice > 1000000 )
                            {
                                stampduty = 38025 + (buyingprice - 1000000) * 0.0575;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }

                        }
                        else
                        {
                            // The primary home table charges a flat 1% up to 350,000 and uses
                            // bands above that; for 400,000 it gives 3,500 + 50,000 × 0.035 =
                            // 5,250.
                            if (buyingprice >= 0 && buyingprice <= 350000)
                            {
                                stampduty = buyingprice * 0.01;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }

                            else if (buyingprice > 350000 && buyingprice <= 540000)
                            {
                                stampduty = 3500 + (buyingprice - 350000) * 0.035;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }
                            else if (buyingprice > 540000 && buyingprice <= 1000000)
                            {
                                stampduty = 10150 + (buyingprice - 540000) * 0.045;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }
                            else if (buyingprice > 1000000 )
                            {
                                stampduty = 30850 + (buyingprice - 1000000) * 0.0575;
                                StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                            }

                        }
                        break;

                    case "SA":
                        // For 400,000 in SA, the 300,000 to 500,000 band gives 11,330 + 100,000 ×
                        // 0.05 = 16,330.
                        if (buyingprice >= 0 && buyingprice <= 12000)
                        {
                            stampduty = buyingprice * 0.01;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }

                        else if (buyingprice > 12000 && buyingprice <= 30000)
                        {
                            stampduty = 120 + (buyingprice - 12000) * 0.02;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 30000 && buyingprice <= 50000)
                        {
                            stampduty = 480 + (buyingprice - 30000) * 0.03;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 50000 && buyingprice <= 100000)
                        {
                            stampduty = 1080 + (buyingprice - 50000) * 0.035;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 100000 && buyingprice <= 200000)
                        {
                            stampduty = 2830 + (buyingprice - 100000) * 0.04;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 200000 && buyingprice <= 250000)
                        {
                            stampduty = 6830 + (buyingprice - 200000) * 0.0425;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 250000 && buyingprice <= 300000)
                        {
                            stampduty = 8955 + (buyingprice - 250000) * 0.0475;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 300000 && buyingprice <= 500000)
                        {
                            stampduty = 11330 + (buyingprice - 300000) * 0.05;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 500000)
                        {
                            stampduty = 21330 + (buyingprice - 500000) * 0.055;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);

                        }

                        break;
                    case "WA":
                        // For 500,000 in WA, the 360,000 to 725,000 band gives 11,115 + 140,000 ×
                        // 0.0475 = 17,765.
                        if (buyingprice >= 0 && buyingprice <= 120000)
                        {
                            stampduty = buyingprice * 0.019;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }

                        else if (buyingprice > 120000 && buyingprice <= 150000)
                        {
                            stampduty = 2280 + (buyingprice - 120000) * 0.0285;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 150000 && buyingprice <= 360000)
                        {
                            stampduty = 3135 + (buyingprice - 150000) * 0.038;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 360000 && buyingprice <= 725000)
                        {
                            stampduty = 11115 + (buyingprice - 360000) * 0.0475;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        
                        else if (buyingprice > 725000 )
                        {
                            stampduty = 28453 + (buyingprice - 725000) * 0.0515;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        break;
                    case "TAS":
                        // Prices up to 1,300 pay a fixed 20 rather than a rate.
                        if (buyingprice >= 0 && buyingprice <= 1300)
                        {
                            stampduty = 20;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 1300 && buyingprice <= 10000)
                        {
                            stampduty = buyingprice * 0.015;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }

                        else if (buyingprice > 10000 && buyingprice <= 30000)
                        {
                            stampduty = 150 + (buyingprice - 10000) * 0.02;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 30000 && buyingprice <= 75000)
                        {
                            stampduty = 550 + (buyingprice - 30000) * 0.025;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 75000 && buyingprice <= 150000)
                        {
                            stampduty = 1675 + (buyingprice - 75000) * 0.03;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 150000 && buyingprice <= 225000)
                        {
                            stampduty = 3925 + (buyingprice - 150000) * 0.035;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 225000)
                        {
                            // For 300,000 this gives 6,550 + 75,000 × 0.04 = 9,550.
                            stampduty = 6550 + (buyingprice - 225000) * 0.04;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        break;
                    case "ACT":
                        // For 400,000 in ACT, the 300,000 to 500,000 band gives 9,500 + 100,000 ×
                        // 0.055 = 15,000.
                        if (buyingprice >= 0 && buyingprice <= 100000)
                        {
                            stampduty = buyingprice * 0.02;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }

                        else if (buyingprice > 100000 && buyingprice <= 200000)
                        {
                            stampduty = 2000 + (buyingprice - 100000) * 0.035;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 200000 && buyingprice <= 300000)
                        {
                            stampduty = 5500 + (buyingprice - 200000) * 0.04;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 300000 && buyingprice <= 500000)
                        {
                            stampduty = 9500 + (buyingprice - 300000) * 0.055;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 500000 && buyingprice <= 1000000)
                        {
                            stampduty = 20500 + (buyingprice - 500000) * 0.0575;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }

                        else if (buyingprice > 1000000)
                        {
                            stampduty = 49250 + (buyingprice - 1000000) * 0.0675;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        break;
                    case "NT":
                        if (buyingprice >= 0 && buyingprice <= 525000)
                        {
                            // Up to 525,000, the duty is a quadratic in the price in thousands
                            // rather than a band table. For 500,000, x is 500 and the result is
                            // 0.06571441 × 250,000 + 15 × 500 = 23,928.60.
                            double x = buyingprice / 1000;
                            stampduty = 0.06571441 * (x * x) + 15 * x;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 525000 && buyingprice <= 3000000)
                        {
                            // Above 525,000 a flat rate applies to the whole price, e.g. 600,000
                            // gives 29,700.
                            stampduty = buyingprice * 0.0495;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        else if (buyingprice > 3000000 )
                        {
                            stampduty = buyingprice * 0.0545;
                            StampDuty.Text = string.Format(new CultureInfo(""), "{0:N2}", stampduty);
                        }
                        break;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Uses the same parse, reformat and message pattern as OldHouse_LostFocus, for the
        /// mortgage balance, with error3 as its message block.
        /// </summary>
        private void OldMortgage_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                mortgageamt = Convert.ToDouble(OldMortgage.Text);
                OldMortgage.Text = string.Format(new CultureInfo(""), "{0:N2}", mortgageamt);
                error3.Text = string.Empty;
            }
            catch
            {
                error3.Text = "Please enter valid amount";
            }
            
        }

        /// <summary>
        /// After reformatting the sale price, it calls CommPer_LostFocus so that the commission
        /// amount is recomputed from the new price.
        /// </summary>
        private void SalePrice_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                saleprice = Convert.ToDouble(SalePrice.Text);
                SalePrice.Text = string.Format(new CultureInfo(""), "{0:N2}", saleprice);
                CommPer_LostFocus(this, e);
                error4.Text = string.Empty;
            }
            catch
            {
                error4.Text = "Please enter valid amount";
            }

        }

        /// <summary>
        /// After reformatting the buying price, it recomputes the stamp duty for the current state
        /// and type; SelState_DropDownClosed catches its own exceptions.
        /// </summary>
        private void BuyPrice_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                buyingprice = Convert.ToDouble(BuyPrice.Text);
                BuyPrice.Text = string.Format(new CultureInfo(""), "{0:N2}", buyingprice);
                error5.Text = string.Empty;
                SelState_DropDownClosed(this, e);
            }
            catch
            {
                error5.Text = "Please enter valid amount";
            }

        }

        /// <summary>
        /// Derives the commission amount from the percentage and the sale price and writes it to
        /// CommAmt, which LoanCal_Click reads. A percentage outside 0 to 100 shows the error and
        /// returns before CommAmt changes. When either box fails to parse, the catch shows the
        /// error but execution still reaches the calculation, which then uses field values from
        /// earlier parses.
        /// </summary>
        private void CommPer_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                commpert = Convert.ToDouble(CommPer.Text);
                saleprice = Convert.ToDouble(SalePrice.Text);
                // The percentage box is reformatted before the range check, so an out-of-range
                // value is also shown in N2 form.
                CommPer.Text= string.Format(new CultureInfo(""), "{0:N2}", commpert);
                if ((commpert<0) || (commpert>100))
                {
                    error7.Text = "Please enter valid amount";
                    return;
                }
                else
                {
                    error7.Text = string.Empty;
                }
            }
            catch
            {
                error7.Text = "Please enter valid amount";
            }

            // E.g. a 650,000 sale at 2.5 gives 16,250.
            commamt = saleprice * (commpert / 100);

            CommAmt.Text= string.Format(new CultureInfo(""), "{0:N2}", commamt);



        }

        /// <summary>
        /// Leaving the amount box recomputes it from the percentage through CommPer_LostFocus, so
        /// an amount typed directly is replaced by the percentage-based value.
        /// </summary>
        private void CommAmt_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                commpert= Convert.ToDouble(CommPer.Text);
                saleprice = Convert.ToDouble(SalePrice.Text);
                CommPer.Text = string.Format(new CultureInfo(""), "{0:N2}", commpert);
                CommPer_LostFocus(this, e);
                error7.Text = string.Empty;
            }
            catch
            {
                error7.Text = "Please enter valid amount";
            }
        }

        /// <summary>
        /// Leaving the stamp duty box recomputes the duty, so a hand-typed value is overwritten
        /// whenever the buying price parses and falls in a band of the selected state.
        /// </summary>
        private void StampDuty_LostFocus(object sender, RoutedEventArgs e)
        {
            SelState_DropDownClosed(this, e);
        }

        /// <summary>
        /// Parses and reformats the agent cost. Unlike the numbered error blocks, errorBlock2 also
        /// changes colour: red on failure and black when cleared.
        /// </summary>
        private void AgentCost_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                agentcst = Convert.ToDouble(AgentCost.Text);
                AgentCost.Text = string.Format(new CultureInfo(""), "{0:N2}", agentcst);
                errorBlock2.Text = string.Empty;
                errorBlock2.Foreground = Brushes.Black;
                
            }
            catch
            {
                errorBlock2.Text = "Please enter valid amount";
                errorBlock2.Foreground = Brushes.Red;
            }
        }

        /// <summary>
        /// Uses the same parse, reformat and coloured-message pattern as AgentCost_LostFocus, for
        /// the lender cost, with errorBlock3.
        /// </summary>
        private void LenderCost_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                lendercst= Convert.ToDouble(LenderCost.Text);
                LenderCost.Text= string.Format(new CultureInfo(""), "{0:N2}", lendercst);
                errorBlock3.Text = string.Empty;
                errorBlock3.Foreground = Brushes.Black;
            }
            catch
            {
                errorBlock3.Text = "Please enter valid amount";
                errorBlock3.Foreground = Brushes.Red;
            }
        }

        /// <summary>
        /// Parses and reformats the loan break cost, with error6 as its message block.
        /// </summary>
        private void LoanBreak_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                loanbreak = Convert.ToDouble(LoanBreak.Text);
                LoanBreak.Text = string.Format(new CultureInfo(""), "{0:N2}", loanbreak);
                error6.Text = string.Empty;
            }
            catch
            {
                error6.Text = "Please enter valid amount";
            }
            
        }

        /// <summary>
        /// Uses the same coloured-message pattern as AgentCost_LostFocus, for the conveyancing fee,
        /// with errorBlock4.
        /// </summary>
        private void ConvyFee_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                convyfee = Convert.ToDouble(ConvyFee.Text);
                ConvyFee.Text = string.Format(new CultureInfo(""), "{0:N2}", convyfee);
                errorBlock4.Text= string.Empty;
                errorBlock4.Foreground = Brushes.Black;
            }
            catch
            {
                errorBlock4.Text = "Please enter valid amount";
                errorBlock4.Foreground = Brushes.Red;
            }
        }

        /// <summary>
        /// Parses and reformats the deposit, with error9 as its message block; LoanCal_Click reads
        /// the box again itself.
        /// </summary>
        private void Deposit_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                mydeposit = Convert.ToDouble(Deposit.Text);
                Deposit.Text = string.Format(new CultureInfo(""), "{0:N2}", mydeposit);
                error9.Text = string.Empty;
            }
            catch
            {
                error9.Text = "Please enter valid amount";
            }
        }

        /// <summary>
        /// The purchase type selects between the VIC and QLD tables, so the duty is recomputed when
        /// the selection changes.
        /// </summary>
        private void InvestType_DropDownClosed(object sender, EventArgs e)
        {
            SelState_DropDownClosed(this, e);
        }

        private void image1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Runs on mouse hover. It starts the web address passed to Process.Start through the
        /// shell, then, if the count file exists, appends a line and re-enables LoanCal. Each hover
        /// appends another line, so the count only grows past 3 and the lock in LoanCal_Click does
        /// not trigger again.
        /// </summary>
        private void image2_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
            //add the text to the text file to unlock the app

            if (!File.Exists(fileName))
            {
                MessageBox.Show("Looks like your Windows doesn't like this, compatible with Vista and above. Consider donating to improve this application");
            }

            else
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Append, FileAccess.Write))
                using (StreamWriter writer = new StreamWriter(fs))
                {
                    writer.WriteLine("continue");
                    // The button and description are restored only when the file exists; otherwise
                    // LoanCal stays as it was.
                    LoanCal.IsEnabled = true;
                    textBlock1.Text = "Calculates your mortgage requirements when selling your current house and buying a  new house";
                    textBlock1.Foreground = Brushes.DimGray;
                }
            }
        }

        /// <summary>
        /// Creates the empty count file on load so LoanCal_Click can track calculations. An
        /// existing file is left as it is, which keeps its count across runs.
        /// </summary>
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Takes the first character of the system folder path, e.g. C from
            // C:\Windows\system32, as the drive letter.
            dl = Environment.GetFolderPath(Environment.SpecialFolder.System).Substring(0, 1);
            try
            {
                // fileName is assigned before any file access, so even when creation fails it
                // holds the path, and later code relies on File.Exists.
                fileName = dl + @":\Users\Public\Documents\zmy.txt";

                if (!File.Exists(fileName))
                {
                    // The empty using block only creates the file and closes it again.
                    using (StreamWriter sw = File.CreateText(fileName))
                    {
                    }
                }
            }
            catch (Exception)
            {
                // A failure to create the file is reported here. Calculations still run
                // afterwards, and each click shows the same message instead of counting.
                MessageBox.Show("Looks like your Windows doesn't like this, compatible with Vista and above. Consider donating to improve this application");
            }
            
            
        }

        /// <summary>
        /// Shows the disclaimer in a message box whenever the pointer enters label20.
        /// </summary>
        private void label20_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            string disMsg = "This software is distributed as an estimation calculator only, without warranty or liability. The author takes no liability or responsibility as to the accuracy of the figures or how they are used. The calculations are presented as estimates only, as the actual costs and fees will vary according to lender, state and other factors.\r\n" +
                "\r\nYou will need to check with your broker, lender and agent for your final loan figures." ;

            MessageBox.Show(disMsg, "Disclaimer");
        }

        /// <summary>
        /// Land fees are parsed and reformatted here but only added in LoanCal_Click, as part of
        /// the loan costs.
        /// </summary>
        private void LandFees_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                landfee = Convert.ToDouble(LandFees.Text);
                LandFees.Text = string.Format(new CultureInfo(""), "{0:N2}", landfee);
                error10.Text = string.Empty;
            }
            catch
            {
                error10.Text = "Please enter valid amount";
            }
        }
    }
}
