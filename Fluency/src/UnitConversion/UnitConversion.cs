/*
 * Turns free text such as "1 1/2 cups" or "10 lbs" into a display string converted between US
 * customary and metric units, with some metric units passed through unchanged. GetUnit picks the
 * unit word out of the text and folds spellings into a lowercase key, most of which AutoConvert's
 * switch has as cases. GetValue reads the leading number, including fractions and mixed numbers.
 * AutoConvert multiplies that number by a factor and labels the result. The class keeps no fields,
 * so the three methods share only the strings and decimals passed between them, and they can be
 * called in any order. GetValue and AutoConvert catch every exception inside them, falling back to
 * 0 and to an empty string respectively.
 */
using System;
using System.Linq;

namespace UnitConversion {
    /// <summary>
    /// Holds no state; each method works only from its arguments, so one instance can serve any
    /// number of conversions.
    /// </summary>
    public class UnitConversion {
        /// <summary>
        /// Finds the unit word in text and maps it, case-insensitively, to a lowercase key. Several
        /// spellings share one key: "inch" and "inches" both give "inches", while "meters" and
        /// "meter" both give "meter". Returns an empty string when the extracted word matches no
        /// case.
        /// </summary>
        public string GetUnit(string text) {
            // The pattern takes the first run of characters other than digits, commas, periods and
            // slashes that ends in a character from the A-z range, a range that also covers [ \ ]
            // ^ _ and the backtick. Traced: "5 lbs" gives " lbs", "12.5kg" gives "kg", and "about
            // 5 kg" gives "about" because the first run wins. "5 kg of flour" gives " kg of
            // flour", since the run stops only at a digit or one of the excluded punctuation
            // marks.
            System.Text.RegularExpressions.Regex x = new System.Text.RegularExpressions.Regex(@"[^0-9\,\./]*[A-z]");
            text = x.Match(text).Value;
            // Strips the space between number and unit, so " lbs" becomes "lbs" and can match a
            // label. Inner spaces stay, which is what lets multi-word units like "short ton" or
            // "fl oz" match.
            text = text.Trim();
            // Stays empty when no case below matches, and that empty string is the method's only
            // signal of an unknown unit.
            string ret = "";
            // Every case label is lowercase, so lowercasing here makes "KG", "Kg" and "kg" all
            // return "kg". The caller's casing is never returned.
            switch (text.ToLower()) {
                case "lb":
                    ret = "lb";

                    break;
                case "lbs":
                    ret = "lbs";

                    break;
                case "kg":
                    ret = "kg";

                    break;
                // Singular folds into plural here, so "pound" and "pounds" both return "pounds".
                // Not every unit folds this way: "ounce" and "ounces" below keep separate keys.
                case "pound":
                    ret = "pounds";

                    break;
                case "pounds":
                    ret = "pounds";

                    break;
                case "oz":
                    ret = "oz";

                    break;
                case "ounce":
                    ret = "ounce";

                    break;
                case "ounces":
                    ret = "ounces";

                    break;
                // Multi-word names match only with exactly one space between the words, because
                // inner spaces are not collapsed; "short  ton" with two spaces returns an empty
                // string.
                case "short ton":
                    ret = "short ton";

                    break;
                case "long ton":
                    ret = "long ton";

                    break;
                case "ton":
                    ret = "ton";

                    break;
                case "tonne":
                    ret = "tonne";

                    break;
                case "lt":
                    ret = "lt";

                    break;
                case "metric ton":
                    ret = "metric ton";

                    break;
                case "mt":
                    ret = "mt";

                    break;
                case "t":
                    ret = "t";

                    break;
                case "g":
                    ret = "g";

                    break;
                case "gr":
                    ret = "gr";

                    break;
                case "gram":
                    ret = "gram";

                    break;
                // The micro sign is outside the excluded digit and punctuation set, so "5 µg"
                // extracts " µg" and reaches this case.
                case "µg":
                    ret = "µg";

                    break;
                case "mcg":
                    ret = "mcg";

                    break;
                case "microgram":
                    ret = "microgram";

                    break;
                case "mg":
                    ret = "mg";

                    break;
                case "milligram":
                    ret = "milligram";

                    break;
                // Single letters such as "c", "f", "m", "l", "g" and "t" match only when the whole
                // extracted word is that letter. "5 C" lowercases to "c", while "5 cal" extracts
                // "cal" and matches nothing.
                case "c":
                    ret = "c";

                    break;
                case "celsius":
                    ret = "celsius";

                    break;
                case "centigrade":
                    ret = "centigrade";

                    break;
                case "f":
                    ret = "f";

                    break;
                case "fahrenheit":
                    ret = "fahrenheit";

                    break;
                case "in":
                    ret = "in";

                    break;
                case "inch":
                case "inches":
                    ret = "inches";

                    break;
                case "ft":
                    ret = "ft";

                    break;
                case "foot":
                case "feet":
                    ret = "feet";

                    break;
                case "yd":
                    ret = "yd";

                    break;
                case "yard":
                    ret = "yard";

                    break;
                case "mi":
                    ret = "mi";

                    break;
                case "mile":
                case "miles":
                    ret = "miles";

                    break;
                case "mm":
                    ret = "mm";

                    break;
                case "nm":
                    ret = "nm";

                    break;
                case "µm":
                    ret = "µm";

                    break;
                case "milimeter":
                    ret = "milimeter";

                    break;
                case "micrometer":
                    ret = "micrometer";

                    break;
                case "nanometer":
                    ret = "nanometer";

                    break;
                case "m":
                    ret = "m";

                    break;
                // Plural folds into singular for meters, the reverse of pounds above; AutoConvert
                // has cases for both spellings.
                case "meters":
                case "meter":
                    ret = "meter";

                    break;
                case "centimeter":
                case "centimeters":
                    ret = "centimeter";

                    break;
                case "cm":
                    ret = "cm";

                    break;
                case "kilometer":
                case "kilometers":
                    ret = "kilometer";

                    break;
                case "km":
                    ret = "km";

                    break;
                case "mph":
                    ret = "mph";

                    break;
                case "kph":
                    ret = "kph";

                    break;
                case "miles per hour":
                    ret = "miles per hour";

                    break;
                case "kilometers per hour":
                    ret = "kilometers per hour";

                    break;
                case "kl":
                    ret = "kl";

                    break;
                case "ml":
                    ret = "ml";

                    break;
                case "mililiter":
                case "mililiters":
                    ret = "mililiters";

                    break;
                case "l":
                    ret = "l";

                    break;
                case "kiloliter":
                case "kiloliters":
                    ret = "kiloliters";

                    break;
                case "liter":
                case "liters":
                    ret = "liters";

                    break;
                case "cc":
                    ret = "cc";

                    break;
                case "cm3":
                    ret = "cm3";

                    break;
                case "cubic centimeter":
                case "cubic centimeters":
                    ret = "cubic centimeters";

                    break;
                case "gal":
                    ret = "gal";

                    break;
                case "gallon":
                    ret = "gallon";

                    break;
                case "fl oz":
                    ret = "fl oz";

                    break;
                case "cu":
                    ret = "cu";

                    break;
                // Eleven spellings of cubic inches collapse to "cu in", one of the labels
                // AutoConvert has for this unit.
                case "cubic in":
                case "cu inch":
                case "cu in":
                case "in^3":
                case "inch^3":
                case "cui":
                case "in3":
                case "inch3":
                case "cid":
                case "cubic inches":
                case "ci":
                    ret = "cu in";

                    break;
                case "pints":
                case "pint":
                    ret = "pint";

                    break;
                case "pt":
                    ret = "pt";

                    break;
                case "quarts":
                case "quart":
                    ret = "quart";

                    break;
                case "qt":
                    ret = "qt";

                    break;
                case "tbsp":
                    ret = "tbsp";

                    break;
                case "tsp":
                    ret = "tsp";

                    break;
                case "tablespoons":
                case "tablespoon":
                    ret = "tablespoons";

                    break;
                case "teaspoons":
                case "teaspoon":
                    ret = "teaspoons";

                    break;
                // The cubic-yard spellings collapse to "yd3", which AutoConvert lists among its
                // cubic-yard cases even though it is not a spelling accepted here.
                case "cubic yards":
                case "cubic yard":
                case "cubic yds":
                case "cubic yd":
                case "cu yards":
                case "cu yard":
                case "cu yds":
                case "cu yd":
                case "cys":
                case "yards/-3":
                case "yard/-3":
                case "yds/-3":
                case "yd/-3":
                case "yards^3":
                case "yard^3":
                case "yds^3":
                case "yd^3":
                case "yards³":
                case "yard³":
                case "yds³":
                case "yd³":
                    ret = "yd3";

                    break;
                case "cups":
                case "cup":
                    ret = "cups";

                    break;
            }
            // Traced end to end: "10 LBS" extracts " LBS", which is trimmed and lowercased to
            // "lbs". "3 Pound" returns "pounds", and "2 furlongs" returns an empty string.
            return ret;
        }

        /// <summary>
        /// Reads the number at the start of text as a decimal, accepting plain numbers, fractions
        /// like "3/4" and mixed numbers like "1 1/2". Any text that fails to parse yields 0, which
        /// the caller cannot tell apart from a real zero.
        /// </summary>
        public decimal GetValue(string text) {
            // The class allows digits, commas, spaces, slashes and periods, and the pattern may
            // match zero characters, so Match always succeeds at the first position. "1 1/2 cups"
            // gives "1 1/2 " and "12.5kg" gives "12.5". "kg 5" gives an empty match, which
            // Convert.ToDecimal rejects and the catch turns into 0.
            System.Text.RegularExpressions.Regex x = new System.Text.RegularExpressions.Regex(@"([0-9, /\.]*)");
            text = x.Match(text).Value;
            // Removes the trailing space left before the unit word. Without it, "3/4 " would take
            // the mixed-number branch, fail on the empty second part and end in 0.
            text = text.Trim();
            decimal ret = .0M;
            try {
                // A slash means a fraction; the branch then depends on whether a space separates a
                // whole part from it.
                if (text.Contains("/")) {
                    string[] ss;
                    if (text.Contains(" ")) {
                        // Mixed number: "1 1/2" splits into "1" and "1/2", and the second part
                        // splits again into 1 and 2, giving 0.5. The whole part 1 is then added
                        // for 1.5. Only the first two space-separated parts are read.
                        ss = text.Split(' ');
                        if (ss.Length > 1) {
                            string[] s2 = ss[1].Split('/');
                            ret = (Convert.ToDecimal(s2[0]) / Convert.ToDecimal(s2[1]));
                            ret = ret + (Convert.ToDecimal(ss[0]));
                        }
                    } else {
                        // Plain fraction: "3/4" gives 3 / 4 = 0.75. A zero denominator, as in
                        // "1/0", throws DivideByZeroException and the catch leaves 0.
                        ss = text.Split('/');
                        ret = (Convert.ToDecimal(ss[0]) / Convert.ToDecimal(ss[1]));
                    }
                } else {
                    // When both separators occur and the period comes first, the marks are swapped
                    // through a "#" placeholder, so "1.234,5" becomes "1,234.5". The placeholder
                    // is needed because replacing one mark directly with the other would make both
                    // the same before the second replacement.
                    if (text.IndexOf(".") < text.IndexOf(",") && text.IndexOf(".") > -1 && text.IndexOf(",") > -1) {
                        text = text.Replace(".", "#");
                        text = text.Replace(",", ".");
                        text = text.Replace("#", ",");
                    }
                    // Parses with the current culture's separators, so "1,234.5" reads as 1234.5
                    // under a culture whose decimal mark is a period.
                    ret = Convert.ToDecimal(text);
                }
            } catch {

            }

            return ret;
        }

        /// <summary>
        /// Converts unitValue from the unit key to its counterpart and returns text such as "4,54
        /// kg". Most keys set a factor and a target label that the shared step after the switch
        /// applies, while the temperature keys build the whole string themselves.
        /// </summary>
        public string AutoConvert(string unit, decimal unitValue) {
            // Empty until a temperature case or the final formatting fills it. The check after the
            // switch uses that emptiness to decide whether the shared formatting still has to run,
            // and it is what the method returns if anything throws first.
            string retVal = "";
            string addText = "";
            // Stays 0 when the unit matches no case, so an unrecognized unit returns "0,00 " under
            // a culture with a period decimal mark, not an empty string.
            decimal multi = 0;
            bool en2me = false;
            try {
                // A null unit throws here, and the catch returns the still-empty retVal.
                switch (unit.ToLower()) {
                    // Traced for 10 lb: 10 × 0.45359237 = 4.5359237, formatted as "4.54" and then
                    // swapped to "4,54 kg".
                    case "lb":
                        addText = "kg";
                        multi = .45359237M;
                        en2me = true;
                        break;
                    case "lbs":
                        addText = "kg";
                        multi = .45359237M;
                        en2me = true;
                        break;
                    case "kg":
                        addText = "lb";
                        multi = 2.204622M;
                        break;
                    case "pounds":
                    case "pound":
                        addText = "Kilograms";
                        multi = .45359237M;

                        en2me = true;
                        break;
                    case "oz":
                        addText = "g";
                        multi = 28.3495231M;

                        en2me = true;
                        break;
                    case "ounces":
                    case "ounce":
                        addText = "grams";
                        multi = 28.3495231M;
                        en2me = true;
                        break;
                    // Plain "ton" is treated as a short ton: 2 ton × 0.90718474 = 1.81436948,
                    // shown as "1,81 Metric Tons".
                    case "ton":
                    case "short ton":
                        addText = "Metric Tons";
                        multi = 0.90718474M;
                        en2me = true;
                        break;
                    case "long ton":
                        addText = "Metric Tons";
                        multi = 1.01604691M;
                        en2me = true;
                        break;
                    case "tonne":
                        addText = "Short Tons";
                        multi = 1.10231131M;
                        break;
                    // The short keys run in opposite directions. "lt" converts with the long-ton
                    // factor and "t" with the short-ton factor, both labelled "MT", while "mt"
                    // goes the other way, to short tons.
                    case "lt":
                        addText = "MT";
                        multi = 1.01604691M;
                        break;
                    case "metric ton":
                        addText = "Short Tons";
                        multi = 1.10231131M;
                        break;
                    case "mt":
                        addText = "Short Tons";
                        multi = 1.10231131M;
                        break;
                    case "t":
                        addText = "MT";
                        multi = 0.90718474M;
                        break;
                    case "g":
                        addText = "oz";
                        multi = .0352739619M;
                        break;
                    case "gr":
                        addText = "oz";
                        multi = .0352739619M;
                        break;
                    case "gram":
                        addText = "ounces";
                        multi = .0352739619M;
                        break;
                    // These metric mass keys use a factor of 1 with their own unit as the label,
                    // so the value is only reformatted: 5 mg gives "5,00 mg".
                    case "µg":
                        addText = "µg";
                        multi = 1M;
                        break;
                    case "mcg":
                        addText = "mcg";
                        multi = 1M;
                        break;
                    case "microgram":
                        addText = "micrograms";
                        multi = 1M;
                        break;
                    case "mg":
                        addText = "mg";
                        multi = 1M;
                        break;
                    case "milligram":
                        addText = "milligrams";
                        multi = 1M;
                        break;
                    // Temperatures need an offset as well as a factor, so these cases write retVal
                    // directly and the shared formatting after the switch is skipped. The result
                    // keeps one decimal, no space before the label and the culture's own decimal
                    // mark: 100 c gives 900 / 5 + 32 = 212, shown as "212.0F".
                    case "c":
                        retVal = string.Format("{0:0.0}", ((unitValue * 9M / 5M) + 32M)) + "F";
                        break;
                    case "celsius":
                        // 37 celsius gives 37 × 9 / 5 + 32 = 98.6, shown as "98.6Fahrenheit".
                        retVal = string.Format("{0:0.0}", ((unitValue * 9M / 5M) + 32M)) + "Fahrenheit";
                        break;
                    case "centigrade":
                        retVal = string.Format("{0:0.0}", ((unitValue * 9M / 5M) + 32M)) + "Fahrenheit";
                        break;
                    // Inverse formula: 212 f gives (212 − 32) × 5 / 9 = 100, shown as "100.0C",
                    // and 50 f gives "10.0C".
                    case "f":
                        retVal = string.Format("{0:0.0}", ((unitValue - 32M) * 5M / 9M)) + "C";
                        break;
                    case "fahrenheit":
                        retVal = string.Format("{0:0.0}", ((unitValue - 32M) * 5M / 9M)) + "Celsius";
                        break;
                    case "in":
                        addText = "cm";
                        multi = 2.54M;
                        en2me = true;
                        break;
                    case "inch":
                    case "inches":
                        addText = "centimeters";
                        multi = 2.54M;
                        en2me = true;
                        break;
                    case "ft":
                        addText = "m";
                        multi = .3048M;
                        en2me = true;
                        break;
                    case "foot":
                    case "feet":
                        addText = "Meters";
                        multi = .3048M;
                        en2me = true;
                        break;
                    case "yd":
                        addText = "m";
                        multi = .9144M;
                        en2me = true;
                        break;
                    case "yard":
                        addText = "Meters";
                        multi = .9144M;
                        en2me = true;
                        break;
                    case "mi":
                        addText = "km";
                        multi = 1.609344M;
                        en2me = true;
                        break;
                    case "mile":
                    case "miles":
                        addText = "Kilometers";
                        multi = 1.609344M;
                        en2me = true;
                        break;
                    // Metric lengths convert to US units by the reciprocal factor: 100 m ×
                    // 1.0936133 = 109.36133, shown as "109,36 yd".
                    case "m":
                        addText = "yd";
                        multi = 1.0936133M;
                        break;
                    case "meters":
                    case "meter":
                        addText = "yard";
                        multi = 1.0936133M;
                        break;
                    case "centimeter":
                    case "centimeters":
                        addText = "inches";
                        multi = .393700787M;
                        break;
                    case "cm":
                        addText = "in";
                        multi = 0.393700787M;
                        break;
                    case "kilometer":
                    case "kilometers":
                        addText = "miles";
                        multi = .621371192M;
                        break;
                    case "km":
                        addText = "mi";
                        multi = .621371192M;
                        break;
                    case "mph":
                        addText = "kph";
                        multi = 1.609344M;
                        en2me = true;
                        break;
                    case "kph":
                        addText = "mph";
                        multi = .621371192M;
                        break;
                    case "miles per hour":
                        addText = "kilometers per hour";
                        multi = 1.609344M;
                        en2me = true;
                        break;
                    case "kilometers per hour":
                        addText = "miles per hour";
                        multi = .621371192M;
                        break;
                    // Small metric lengths are echoed with factor 1, like the metric masses above.
                    case "mm":
                        addText = "mm";
                        multi = 1M;
                        break;
                    case "nm":
                        addText = "nm";
                        multi = 1M;
                        break;
                    case "µm":
                        addText = "µm";
                        multi = 1M;
                        break;
                    case "milimeter":
                        addText = "milimeters";
                        multi = 1M;
                        break;
                    case "micrometer":
                        addText = "micrometers";
                        multi = 1M;
                        break;
                    case "nanometer":
                        addText = "nanometers";
                        multi = 1M;
                        break;
                    // The kiloliter factor is the liter factor times 1000: 2 kl gives 528.344104,
                    // shown as "528,34 gal".
                    case "kl":
                        addText = "gal";
                        multi = 264.172052M;
                        break;
                    case "l":
                        addText = "gal";
                        multi = .264172052M;
                        break;
                    case "kiloliter":
                    case "kiloliters":
                        addText = "Gallons";
                        multi = 264.172052M;
                        break;
                    case "liter":
                    case "liters":
                        addText = "Gallons";
                        multi = .264172052M;
                        break;
                    case "cc":
                        addText = "cu in";
                        multi = .0610237441M;
                        break;
                    case "cm3":
                        addText = "cu in";
                        multi = .0610237441M;
                        break;
                    case "cubic centimeter":
                    case "cubic centimeters":
                        addText = "cubic inches";
                        multi = .0610237441M;
                        break;
                    // US gallons to liters: 5 gal × 3.78541178 = 18.9270589, shown as "18,93 l".
                    case "gal":
                        addText = "l";
                        multi = 3.78541178M;
                        en2me = true;
                        break;
                    case "gallon":
                        addText = "Liters";
                        multi = 3.78541178M;
                        en2me = true;
                        break;
                    case "fl oz":
                        addText = "ml";
                        multi = 29.5735296M;
                        en2me = true;
                        break;
                    // Every spelling that GetUnit folds to "cu in" lands here: 100 cu in ×
                    // 16.387064 = 1638.7064, shown as "1638,71 cc".
                    case "cubic in":
                    case "cu inch":
                    case "cu in":
                    case "in^3":
                    case "inch^3":
                    case "cui":
                    case "in3":
                    case "inch3":
                    case "cid":
                    case "cubic inches":
                    case "ci":
                        addText = "cc";
                        multi = 16.387064M;
                        en2me = true;
                        break;
                    // Pints use a three-digit factor, so 2 pints give 0.946, shown as "0,95
                    // liters".
                    case "pints":
                    case "pint":
                        addText = "liters";
                        multi = .473M;
                        en2me = true;
                        break;
                    case "pt":
                        addText = "l";
                        multi = .473M;
                        en2me = true;
                        break;
                    case "quarts":
                    case "quart":
                        addText = "liters";
                        multi = .946352946M;
                        en2me = true;
                        break;
                    case "qt":
                        addText = "l";
                        multi = .946352946M;
                        en2me = true;
                        break;
                    case "tbsp":
                        addText = "ml";
                        multi = 14.7867648M;
                        en2me = true;
                        break;
                    case "tsp":
                        addText = "ml";
                        multi = 4.92892M;
                        en2me = true;
                        break;
                    case "tablespoons":
                    case "tablespoon":
                        addText = "Mililiters";
                        multi = 14.7867648M;
                        en2me = true;
                        break;
                    case "teaspoons":
                    case "teaspoon":
                        addText = "Mililiters";
                        multi = 4.92892M;
                        en2me = true;
                        break;
                    // Handles GetUnit's "yd3" key: 2 yd3 × 0.7645548 = 1.5291096, shown as "1,53
                    // kl".
                    case "yd3":
                    case "cubic yards":
                    case "cubic yard":
                    case "cubic yds":
                    case "cubic yd":
                    case "cu yards":
                    case "cu yard":
                    case "cu yds":
                    case "cu yd":
                    case "CYs":
                    case "yards/-3":
                    case "yard/-3":
                    case "yds/-3":
                    case "yd/-3":
                    case "yards^3":
                    case "yard^3":
                    case "yds^3":
                    case "yd^3":
                    case "yards³":
                    case "yard³":
                    case "yds³":
                    case "yd³":
                        addText = "kl";
                        multi = .7645548M;
                        en2me = true;
                        break;
                    case "cups":
                    case "cup":
                        addText = "liters";
                        multi = .236588236M;
                        en2me = true;
                        break;
                    // Milliliter keys are echoed with factor 1 and their own label.
                    case "ml":
                        addText = "ml";
                        multi = 1M;
                        en2me = true;
                        break;
                    case "mililiters":
                        addText = "mililiters";
                        multi = 1M;
                        en2me = true;
                        break;
                }
                // Runs for every case, temperatures included, where multi is still 0. A product
                // too large for decimal throws OverflowException, and the catch returns an empty
                // string.
                decimal result = multi * unitValue;
                // Skipped once a temperature case has filled retVal, so that text is neither
                // reformatted nor swapped.
                if (retVal == "") {
                    // Rounds to two decimals and appends the label after a space, so 4.5359237
                    // becomes "4.54 kg" under a culture with a period decimal mark.
                    retVal = string.Format("{0:0.00}", result) + " " + addText;
                    // Swaps period and comma through a "#" placeholder, so "1234.50 kg" becomes
                    // "1234,50 kg"; a direct swap would leave both marks the same. None of the
                    // labels contain any of the three characters, so only the number changes.
                    retVal = retVal.Replace(".", "#");
                    retVal = retVal.Replace(",", ".");
                    retVal = retVal.Replace("#", ",");
                }
            } catch {

            }

            return retVal;
        }
    }
}
