using FluencyFlow.Core;
using FluencyFlow.DAL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FluencyFlow.BLL
{
    public static class Calculations
    {
        /// <summary>
        /// Calculates the total of a project
        /// </summary>
        public static double PriceCalculation_CalculateProjectTotal(ELTENIAProject project)
        {
            List<ELTENIAFiles> files = project.Files;
            double projectTotal = 0;

            // A TmRateID of zero or below falls back to a default TMRate, so fuzzy-rated items
            // then use whatever TMRate's constructor sets. A positive ID takes the first row
            // returned; an empty result throws here, unlike CalculateFileMargin, which swallows
            // the error.
            TMRate rate = (project.TmRateID > 0) ? DALOps.TMRateGetForID(project.TmRateID)[0] : new Core.TMRate();

            foreach (ELTENIAFiles file in files)
            {
                // projectTotal is passed by ref so each file adds its unrounded total; rounding
                // happens once at the end, not per file.
                PriceCalculation_CalculateFileTotal(file, ref projectTotal, rate);
            }

            // The project total is rounded to whole units through decimal, e.g. 1234.5678 becomes
            // 1235, while file totals keep two decimals.
            return (double)Math.Round((decimal)projectTotal, 0);
        }

        /// <summary>
        /// Calculates the total of a file and adds to the the total
        /// </summary>
        public static double PriceCalculation_CalculateFileTotal(ELTENIAFiles file, ref double projectTotal, TMRate rate)
        {
            List<ELTENIAFileItem> fileItems = file.FileItems;
            double fileTotal = 0;
            double unitCount;

            foreach (ELTENIAFileItem elteniaFileItem in fileItems)
            {
                unitCount = PriceCalculation_GetUnitCount(elteniaFileItem, file);

                if (elteniaFileItem.TmModifier == false)
                {
                    // The Unit enum value itself is a multiplier here, so the result depends on
                    // the numeric values behind Unit, not only on unitCount.
                    fileTotal += elteniaFileItem.BidPrice * (int)elteniaFileItem.Unit * unitCount;
                }
                else
                {
                    // no need to look up project TM rate as client interface can only change one project unit at a time
                    // the changed project unit will have a TM Rate that needs to be used for all other units in the selected project / file...
                    // the "TMRate" property switches from being "Fuzzy" to "TMRate" for every price unit set to not override the project rate

                    fileTotal += elteniaFileItem.BidPrice * (double)rate.TmRate100 * file.Tm100;
                    // Each band multiplies the price by its TM rate and the file's segment count
                    // in that band; Tm0 has no rate, so unmatched text is charged at the full
                    // price.
                    fileTotal += elteniaFileItem.BidPrice * (double)rate.TmRepetitions * file.Repetitions;
                    fileTotal += elteniaFileItem.BidPrice * (double)rate.TmRate95 * file.Tm95;
                    fileTotal += elteniaFileItem.BidPrice * (double)rate.TmRate85 * file.Tm85;
                    fileTotal += elteniaFileItem.BidPrice * (double)rate.TmRate75 * file.Tm75;
                    fileTotal += elteniaFileItem.BidPrice * (double)rate.TmRate50 * file.Tm50;
                    fileTotal += elteniaFileItem.BidPrice * file.Tm0;
                }
            }

            // The unrounded file total goes into the project sum, so rounding differences between
            // files do not build up.
            projectTotal += fileTotal;

            return (double)Math.Round((decimal)fileTotal, 2);
        }

        /// <summary>
        /// Calculates a single line total for the client interface
        /// </summary>
        public static double PriceCalculation_CalculateItemTotalForClient(ELTENIAFiles file, ELTENIAFileItem item, TMRate rate)
        {
            double total = 0;
            double unitCount;

            unitCount = PriceCalculation_GetUnitCount(item, file);

            if (item.TmModifier == false)
            {
                // Matches the line formula in PriceCalculation_CalculateFileTotal, so a client
                // line adds up to the file total before rounding.
                total += item.BidPrice * (int)item.Unit * unitCount;
            }
            else
            {
                // no need to look up project TM rate as client interface can only change one project unit at a time
                // the changed project unit will have a TM Rate that needs to be used for all other units in the selected project / file...
                // the "TMRate" property switches from being "Fuzzy" to "TMRate" for every price unit set to not override the project rate

                total += item.BidPrice * (double)rate.TmRate100 * file.Tm100;
                total += item.BidPrice * (double)rate.TmRepetitions * file.Repetitions;
                total += item.BidPrice * (double)rate.TmRate95 * file.Tm95;
                total += item.BidPrice * (double)rate.TmRate85 * file.Tm85;
                total += item.BidPrice * (double)rate.TmRate75 * file.Tm75;
                total += item.BidPrice * (double)rate.TmRate50 * file.Tm50;
                total += item.BidPrice * file.Tm0;
            }

            return (double)Math.Round((decimal)total, 2);
        }

        /// <summary>
        /// Calculates a single price unit total, and returns the value (used by non-client interface modules)
        /// </summary>
        public static double PriceCalculation_CalculateItemTotal(ELTENIAFiles file, ELTENIAFileItem item, TMRate rate)
        {
            double total = 0;
            double unitCount;

            unitCount = PriceCalculation_GetUnitCount(item, file);

            if (item.TmModifier == false)
            {
                // Uses Price rather than BidPrice, so this gives the cost side where the client
                // methods give the bid side.
                total += item.Price * (int)item.Unit * unitCount;
            }
            else
            {
                // no need to look up project TM rate as client interface can only change one project unit at a time
                // the changed project unit will have a TM Rate that needs to be used for all other units in the selected project / file...
                // the "TMRate" property switches from being "Fuzzy" to "TMRate" for every price unit set to not override the project rate

                total += item.Price * (double)rate.TmRate100 * file.Tm100;
                total += item.Price * (double)rate.TmRepetitions * file.Repetitions;
                total += item.Price * (double)rate.TmRate95 * file.Tm95;
                total += item.Price * (double)rate.TmRate85 * file.Tm85;
                total += item.Price * (double)rate.TmRate75 * file.Tm75;
                total += item.Price * (double)rate.TmRate50 * file.Tm50;
                total += item.Price * file.Tm0;
            }

            return (double)Math.Round((decimal)total, 2);
        }

        /// <summary>
        /// Calculates the margin of a file
        /// </summary>
        public static void PriceCalculation_CalculateFileTotalMarg(ELTENIAFiles file, ref List<double> fileTotal, TMRate rate)
        {
            List<ELTENIAFileItem> fileItems = file.FileItems;
            double total = 0;
            double unitCount;

            foreach (ELTENIAFileItem elteniaFileItem in fileItems)
            {
                unitCount = PriceCalculation_GetUnitCount(elteniaFileItem, file);

                if (elteniaFileItem.TmModifier == false)
                {
                    // The margin per unit is BidPrice minus Price, scaled exactly as the bid total
                    // is, so a negative value means the item is priced below cost.
                    total += (elteniaFileItem.BidPrice - elteniaFileItem.Price) * (int)elteniaFileItem.Unit * unitCount;
                }
                else
                {
                    total += (elteniaFileItem.BidPrice - elteniaFileItem.Price) * (double)rate.TmRate100 * file.Tm100;
                    total += (elteniaFileItem.BidPrice - elteniaFileItem.Price) * (double)rate.TmRepetitions * file.Repetitions;
                    total += (elteniaFileItem.BidPrice - elteniaFileItem.Price) * (double)rate.TmRate95 * file.Tm95;
                    total += (elteniaFileItem.BidPrice - elteniaFileItem.Price) * (double)rate.TmRate85 * file.Tm85;
                    total += (elteniaFileItem.BidPrice - elteniaFileItem.Price) * (double)rate.TmRate75 * file.Tm75;
                    total += (elteniaFileItem.BidPrice - elteniaFileItem.Price) * (double)rate.TmRate50 * file.Tm50;
                    total += (elteniaFileItem.BidPrice - elteniaFileItem.Price) * file.Tm0;
                }
            }

            // The rounded file margin is appended rather than returned, so the caller's list grows
            // by one entry for each file in call order.
            fileTotal.Add(Math.Round(total, 2));
        }


        /// <summary>
        /// Calculates the totals of a file and project
        /// </summary>
        public static void PriceCalculation_CalculateFileTotalRefText(ELTENIAFiles file, ELTENIAProject project, TMRate rate, out string fileTotal, ref double projectTotal)
        {
            List<ELTENIAFileItem> fileItems = file.FileItems;
            double total = 0;
            double unitCount;

            foreach (ELTENIAFileItem elteniaFileItem in fileItems)
            {
                unitCount = PriceCalculation_GetUnitCount(elteniaFileItem, file);

                if (elteniaFileItem.TmModifier == false)
                {
                    // Unlike PriceCalculation_CalculateFileTotal, this does not multiply by the
                    // Unit value, so the text total can differ from that method for the same file.
                    total += elteniaFileItem.BidPrice * unitCount;
                }
                else
                {
                    // no need to look up project TM rate as client interface can only change one project unit at a time
                    // the changed project unit will have a TM Rate that needs to be used for all other units in the selected project / file...
                    // the "TMRate" property switches from being "Fuzzy" to "TMRate" for every price unit set to not override the project rate

                    total += elteniaFileItem.BidPrice * (double)rate.TmRate100 * file.Tm100;
                    total += elteniaFileItem.BidPrice * (double)rate.TmRepetitions * file.Repetitions;
                    total += elteniaFileItem.BidPrice * (double)rate.TmRate95 * file.Tm95;
                    total += elteniaFileItem.BidPrice * (double)rate.TmRate85 * file.Tm85;
                    total += elteniaFileItem.BidPrice * (double)rate.TmRate75 * file.Tm75;
                    total += elteniaFileItem.BidPrice * (double)rate.TmRate50 * file.Tm50;
                    total += elteniaFileItem.BidPrice * file.Tm0;
                }
            }

            // projectTotal gets the unrounded total; only the display string is rounded.
            projectTotal += total;

            // The string is the currency symbol followed by the number in the current culture's
            // default format, e.g. "$" and 12.5 give "$12.5", with no padding to two decimals.
            fileTotal = DALOps.CurrencyGetForCode(project.Currency).Symbol
                        + (double)Math.Round((decimal)total, 2);
        }

        public static double PriceCalculation_GetUnitCount(ELTENIAFileItem item, ELTENIAFiles file)
        {
            // A nonzero manual UnitCount always wins over counts taken from the file, even for
            // character, line or page units.
            double unitCount = 0;
            //check for manual unit count
            if (item.UnitCount != 0)
            {
                return item.UnitCount;
            }

            //Unit is hour, do not calc count just use the default unit count.
            if (item.Unit == Unit.HOUR)
            {
                // This is reached only when UnitCount is zero, so an hour-based item always counts
                // as zero units unless a manual count is set.
                unitCount = (int)item.UnitCount;
            }
            else
            {
                // The settings are loaded on every call, which happens once per item inside the
                // file loops.
                List<CharPriceSettings> charSettings = DAL.DALOps.CharPriceSettingsGetAll();

                switch (item.Unit)
                {
                    case Unit.CHARACTER:
                        unitCount = file.CharacterCount;
                        break;
                    case Unit.LINE:
                        foreach (CharPriceSettings setting in charSettings)
                        {
                            if (setting.Type == "Line")
                            {
                                // When several "Line" settings exist, the last match wins. With no
                                // match the count stays 0, and a NumChars of zero gives a division
                                // error or infinity, depending on the numeric types.
                                unitCount = file.CharacterCount / setting.NumChars;
                            }
                        }
                        break;
                    case Unit.PAGE:
                        foreach (CharPriceSettings setting in charSettings)
                        {
                            if (setting.Type == "Page")
                            {
                                unitCount = file.CharacterCount / setting.NumChars;
                            }
                        }
                        break;
                    case Unit.WORD:
                        unitCount = file.WordCount;
                        break;
                    // Any unit not listed above falls back to the word count.
                    default:
                        unitCount = file.WordCount;
                        break;
                }
            }
            return unitCount;
        }

        public static decimal CalculateProjectMargin(ELTENIAProject project)
        {
            decimal projectTotalMargin = 0;
            for (int j = 0; j < project.Files.Count; j++)
            {
                // Each call to CalculateFileMargin loads the TM rate again for the same project.
                projectTotalMargin += CalculateFileMargin(project.Files[j], project);
            }
            return projectTotalMargin;
        }

        public static decimal CalculateFileMargin(ELTENIAFiles file, ELTENIAProject project)
        {
            double priceTotal = 0;
            double bidTotal = 0;
            TMRate rate = new TMRate();
            // Any failure to load the rate is swallowed, leaving the default TMRate, so the margin
            // is still computed instead of throwing.
            try
            {
                rate = (project.TmRateID > 0) ? DALOps.TMRateGetForID(project.TmRateID)[0] : new Core.TMRate();
            }
            catch { }

            List<ELTENIAFileItem> fileItems = file.FileItems;
            decimal margin = 0;

            double unitCount=0;

            foreach (ELTENIAFileItem item in fileItems)
            {
                unitCount = Calculations.PriceCalculation_GetUnitCount(item, file);

                //dont allow negative pricing if it is default 0
                if (item.BidPrice > 0)
                {
                    if (item.TmModifier == false)
                    {
                        // Here, too, the Unit value is not used as a multiplier, which matches the
                        // RefText method rather than PriceCalculation_CalculateFileTotal.
                        bidTotal += item.BidPrice * unitCount;
                        priceTotal += item.Price * unitCount;
                    }
                    else
                    {
                        bidTotal += item.BidPrice * (double)rate.TmRate100 * file.Tm100;
                        bidTotal += item.BidPrice * (double)rate.TmRepetitions * file.Repetitions;
                        bidTotal += item.BidPrice * (double)rate.TmRate95 * file.Tm95;
                        bidTotal += item.BidPrice * (double)rate.TmRate85 * file.Tm85;
                        bidTotal += item.BidPrice * (double)rate.TmRate75 * file.Tm75;
                        bidTotal += item.BidPrice * (double)rate.TmRate50 * file.Tm50;
                        bidTotal += item.BidPrice * file.Tm0;

                        priceTotal += item.Price * (double)rate.TmRate100 * file.Tm100;
                        priceTotal += item.Price * (double)rate.TmRepetitions * file.Repetitions;
                        priceTotal += item.Price * (double)rate.TmRate95 * file.Tm95;
                        priceTotal += item.Price * (double)rate.TmRate85 * file.Tm85;
                        priceTotal += item.Price * (double)rate.TmRate75 * file.Tm75;
                        priceTotal += item.Price * (double)rate.TmRate50 * file.Tm50;
                        priceTotal += item.Price * file.Tm0;
                    }
                }
            }

            // The margin is left unrounded; the double-to-decimal cast throws if the difference is
            // NaN or out of decimal's range.
            margin = (decimal)(bidTotal - priceTotal);

            return margin;
        }
    }
}
