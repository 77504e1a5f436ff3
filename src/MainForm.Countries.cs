/*
 * Finds a country name for a code string and stores it in countCtry at index xxx, counting the
 * codes it cannot place. The work happens in two chained if/else-if passes. The first picks a name
 * by trying, in order, one whole code, three-character prefixes, two-character prefixes, the first
 * character, and finally a rule that checks whether the code ends in a number. The second pass
 * compares the whole code against a list of specific keys and overwrites the first-pass result on
 * a hit. Only after both passes does the method check whether the slot is still an empty string;
 * if so, it increments countUnknownCountries and stores "Country NA", so the slot must hold "" on
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace FsQC
{
    public partial class MainForm : Form
    {



        /// <summary>
        /// Writes its answer into countCtry[xxx] rather than returning it, so xxx must already
        /// point at the entry being resolved. The argument needs at least three characters. "AB"
        /// makes Substring(0, 3) throw ArgumentOutOfRangeException before any write, and null
        /// throws NullReferenceException at the first Substring; in both cases neither the slot nor
        /// countUnknownCountries changes. All comparisons are ordinal and case-sensitive, so "egxx"
        /// matches no letter entry, has a non-numeric tail and ends as "Country NA".
        /// </summary>
        void findcountry(string icao)
        {
            // Receives the Int16 parsed by the numeric-tail rule near the end of the first pass.
            // That rule is decided by whether the parse throws; the parsed value is not read again
            // in this method.
            int test = 0;
            // Holds the code with its first two characters removed, which is the text the
            // numeric-tail rule tries to parse. The empty initial value is replaced before any
            // use.
            string temp = "";
            // First character, used by the single-character tier (C, K, U, Y, Z and the digits 0
            // to 9). That tier runs only after every two-character test has failed.
            String Char1 = icao.Substring(0, 1);
            // Drives the three-character tier (FML, FMC, FME, UAF, LGE). This call also sets the
            // minimum length: a two-character code throws here, and for a three-character code
            // FirstThree equals the whole code.
            String FirstThree = icao.Substring(0, 3);
            // Despite its name this is the whole, untrimmed code, so the exact-match tests compare
            // full strings. A five-character "HE10X" matches no four-character key, and the
            // three-character keys "C23", "N55", "X63", "X64" and "Z08" match only inputs of
            // exactly that length.
            String FirstFour = icao;
            // From here on icao holds only the two-character prefix, and every later icao
            // comparison in the first pass uses that prefix; FirstFour still holds the full code.
            // For "FMEE", icao becomes "FM", FirstThree is "FME" and Char1 is "F".
            icao = icao.Substring(0, 2);
            // The first pass is one else-if chain, so the first test that matches decides and the
            // rest are skipped; tests run from most to least specific. NGFU sits ahead of the
            // two-character block because "NG" maps to Kiribati, so "NGFU" would otherwise never
            // reach Tuvalu.
            if (FirstFour == ("NGFU"))
            {
                // The second pass has no NGFU key, so this value is the final result for that
                // code.
                countCtry[xxx] = "Tuvalu";
            }

            else if (FirstThree == "FML")
            {
                // The three-character tests must stay above the two-character block. "FMLX" has
                // the prefix "FM", which would otherwise give Madagascar; with this tier in place,
                // FirstThree "FML" matches first and the chain stops at Comoros.
                countCtry[xxx] = "Comoros";
            }
            else if (FirstThree == "FMC")
            {
                // Traced for "FMCZ": NGFU fails, FML fails and FMC matches, so the slot gets
                // Mayotte and the "FM" Madagascar test below is never evaluated.
                countCtry[xxx] = "Mayotte";
            }
            else if (FirstThree == "FME")
            {
                // Only these three FM subprefixes are split out. Any other FM code, such as
                // "FMMX", falls through to the two-character "FM" test and is stored as
                // Madagascar.
                countCtry[xxx] = "Reunion";
            }
            else if (FirstThree == "UAF")
            {
                // Separates UAF codes from the rest of UA. "UAFM" stops here as Kyrgyzstan,
                // whereas "UAAA" passes on to the "UA" test and becomes Kazakhstan; either way the
                // single-character "U" rule for Russia is not reached. The same name also comes
                // from the "UC" prefix and from the second-pass key "UA30".
                countCtry[xxx] = "Kyrgyzstan";
            }
            else if (FirstThree == "LGE")
            {
                // Takes precedence over the two-character "LG" entry, which yields Greece, so
                // "LGEA" gives Australia. The second pass's LG keys (LG0D, LG53, LG54, LG56) all
                // start with LG0 or LG5, so none of them can undo this result.
                countCtry[xxx] = "Australia";
            }

            else if (icao == ("UT"))
            {
                // The two-character tests below compare exact strings, so their order among
                // themselves does not change results; what matters is that they all come before
                // the single-character tier. "UT" is caught here as Uzbekistan before the "U" rule
                // for Russia, and the second pass later reassigns many specific UT keys, for
                // example "UT44" to Tajikistan.
                countCtry[xxx] = "Uzbekistan";
            }
            else if (icao == ("AG"))
            {
                // A-codes have no single-character fallback. An A-prefix not listed here, such as
                // "AB", continues to the numeric-tail rule: "AB12" becomes United States because
                // "12" parses, while "ABCD" stays empty and ends as "Country NA".
                countCtry[xxx] = "Solomon Islands";
            }
            else if (icao == ("BO"))
            {
                // These letter prefixes (BO, AK, DE, AR and others below) are one of several paths
                // to United States in the first pass. The others are the "K" rule, the digit rules
                // and the numeric-tail rule.
                countCtry[xxx] = "United States";
            }
            else if (icao == ("AK"))
            {
                // Neighbouring prefixes that share a first letter are independent: "AK" gives
                // United States, while "AG" gives Solomon Islands and "AN" gives Nauru. Nothing
                // groups codes by first letter until the single-character tier, and A has no entry
                // there.
                countCtry[xxx] = "United States";
            }
            else if (icao == ("DE"))
            {
                // Traced for "DEXX": no three-character test matches, so the chain reaches this
                // "DE" test and stops with United States. The Algeria entry for "DA" cannot
                // interfere, because each comparison is an exact two-character match, not a
                // starts-with test.
                countCtry[xxx] = "United States";
            }
            else if (icao == ("AR"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("AZ"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("IA"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("MO"))
            {
                // ME, MI and MO give United States, but every other listed M prefix (MB through MZ
                // below) gives a different name. A change to these three cannot affect the rest of
                // the M block, and the reverse also holds.
                countCtry[xxx] = "United States";
            }
            else if (icao == ("NK"))
            {
                // N prefixes are split. NK, NY, NA, ND, NE, NH, NJ, NM and NS give United States,
                // while NC, NF, NG, NI, NL, NT, NV, NW and NZ give other names, and "NGFU" was
                // handled before any of them.
                countCtry[xxx] = "United States";
            }
            else if (icao == ("NY"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("TE"))
            {
                // TE and TS give United States here, and TI and TJ do the same further down; the
                // other listed T prefixes give other names. T has no single-character rule, so a
                // code with an unlisted prefix such as "TM" falls through to the numeric-tail
                // rule.
                countCtry[xxx] = "United States";
            }
            else if (icao == ("TS"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("WN"))
            {
                // W prefixes are also mixed: WN and WV give United States, while WA, WB, WI, WM,
                // WP, WQ, WR and WS each give another name. W has no single-character rule.
                countCtry[xxx] = "United States";
            }
            else if (icao == ("XS"))
            {
                // XS and XA are the only X prefixes in the two-character block. "XX02" and the
                // three-character "X63" reach the numeric-tail rule instead, and the second pass
                // then rewrites them.
                countCtry[xxx] = "United States";
            }
            else if (icao == ("XA"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("AL"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("ID"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("IL"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("IN"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("IS"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("ME"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("MI"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("NA"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("ND"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("NE"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("NH"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("NJ"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("NM"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("WV"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("AN"))
            {
                // The chain stops at the first match, so an "AN" code never reaches the
                // numeric-tail rule, even one like "AN12" whose tail would parse.
                countCtry[xxx] = "Nauru";
            }
            else if (icao == ("AY"))
            {
                countCtry[xxx] = "Papua New Guinea";
            }
            else if (icao == ("BG"))
            {
                // BG, BI, BK and BO are the only B entries. Any other B code goes to the
                // numeric-tail rule: "BZ12" becomes United States and "BZAB" ends as "Country NA".
                countCtry[xxx] = "Greenland";
            }
            else if (icao == ("BI"))
            {
                // Codes starting with BI give Iceland here. The second pass then rewrites only the
                // exact key "BIKM" to United Kingdom, so a code such as "BIXX" keeps Iceland.
                countCtry[xxx] = "Iceland";
            }
            else if (icao == ("BK"))
            {
                countCtry[xxx] = "Kosovo";
            }
            else if (icao == ("DA"))
            {
                // The second pass lists DA10 to DA16 again with the same name, so for those codes
                // the first-pass value is simply written a second time. Changing the name here
                // alone would make DA10 to DA16 disagree with the other DA codes.
                countCtry[xxx] = "Algeria";
            }
            else if (icao == ("DB"))
            {
                countCtry[xxx] = "Benin";
            }
            else if (icao == ("DF"))
            {
                countCtry[xxx] = "Burkina Faso";
            }
            else if (icao == ("DG"))
            {
                countCtry[xxx] = "Ghana";
            }
            else if (icao == ("DI"))
            {
                countCtry[xxx] = "Cote d'Ivoire";
            }
            else if (icao == ("DN"))
            {
                // DN50 through DN57 appear again in the second pass. That later write happens
                // after this one, so the second-pass value is what those eight codes end with.
                countCtry[xxx] = "Nigeria";
            }
            else if (icao == ("DR"))
            {
                countCtry[xxx] = "Niger";
            }
            else if (icao == ("DT"))
            {
                countCtry[xxx] = "Tunisia";
            }
            else if (icao == ("DX"))
            {
                countCtry[xxx] = "Togolese Republic";
            }
            else if (icao == ("EB"))
            {
                countCtry[xxx] = "Belgium";
            }
            else if (icao == ("ED"))
            {
                // Germany comes from two prefixes, "ED" here and "ET" below. Several names are
                // shared this way (Spain from GC, GE and LE; Brazil from SB, SD, SI, SJ, SN, SS
                // and SW), so a stored name does not identify a single prefix.
                countCtry[xxx] = "Germany";
            }
            else if (icao == ("EE"))
            {
                countCtry[xxx] = "Estonia";
            }
            else if (icao == ("EF"))
            {
                countCtry[xxx] = "Finland";
            }
            else if (icao == ("EG"))
            {
                // Traced for "EGXX": the three-character tests fail on "EGX", so the chain reaches
                // "EG" and stores United Kingdom. The second pass leaves that alone unless the
                // whole code is one of its EG keys (EG0A, EG0E, EG73, EG74), and those store the
                // same name.
                countCtry[xxx] = "United Kingdom";
            }
            else if (icao == ("EH"))
            {
                countCtry[xxx] = "Netherlands";
            }
            else if (icao == ("EI"))
            {
                countCtry[xxx] = "Ireland";
            }
            else if (icao == ("EK"))
            {
                countCtry[xxx] = "Denmark";
            }
            else if (icao == ("EL"))
            {
                countCtry[xxx] = "Luxembourg";
            }
            else if (icao == ("EN"))
            {
                countCtry[xxx] = "Norway";
            }
            else if (icao == ("EP"))
            {
                countCtry[xxx] = "Poland";
            }
            else if (icao == ("ES"))
            {
                countCtry[xxx] = "Sweden";
            }
            else if (icao == ("ET"))
            {
                countCtry[xxx] = "Germany";
            }
            else if (icao == ("EV"))
            {
                countCtry[xxx] = "Latvia";
            }
            else if (icao == ("EY"))
            {
                countCtry[xxx] = "Lithuania";
            }
            else if (icao == ("FA"))
            {
                // Any FA code lands here. The second pass's FA0D, FA0E and FA0F keys give the same
                // South Africa value. The Z26W to Z27L keys also end at South Africa, but by
                // another route: the "Z" rule first stores China, and the second pass replaces it.
                countCtry[xxx] = "South Africa";
            }
            else if (icao == ("FB"))
            {
                countCtry[xxx] = "Botswana";
            }
            else if (icao == ("FC"))
            {
                // The F block covers only the prefixes listed. Codes such as "FF" or "FR" fall
                // through because F has no single-character rule.
                countCtry[xxx] = "Republic of the Congo";
            }
            else if (icao == ("FD"))
            {
                countCtry[xxx] = "Eswatini";
            }
            else if (icao == ("FE"))
            {
                countCtry[xxx] = "Central African Republic";
            }
            else if (icao == ("FG"))
            {
                countCtry[xxx] = "Equatorial Guinea";
            }
            else if (icao == ("FH"))
            {
                countCtry[xxx] = "Saint Helena";
            }
            else if (icao == ("FI"))
            {
                countCtry[xxx] = "Mauritius";
            }
            else if (icao == ("FJ"))
            {
                countCtry[xxx] = "British Indian Ocean Territory";
            }
            else if (icao == ("FK"))
            {
                countCtry[xxx] = "Cameroon";
            }
            else if (icao == ("FL"))
            {
                countCtry[xxx] = "Zambia";
            }
            else if (icao == ("FM"))
            {
                // Reached only by FM codes whose third character is not L, C or E, because the
                // three-character tier has already claimed those; for example, "FMMI" gives
                // Madagascar.
                countCtry[xxx] = "Madagascar";
            }
            else if (icao == ("FN"))
            {
                countCtry[xxx] = "Angola";
            }
            else if (icao == ("FO"))
            {
                countCtry[xxx] = "Gabon";
            }
            else if (icao == ("FP"))
            {
                countCtry[xxx] = "Sao Tome and Principe";
            }
            else if (icao == ("FQ"))
            {
                countCtry[xxx] = "Mozambique";
            }
            else if (icao == ("FS"))
            {
                countCtry[xxx] = "Seychelles";
            }
            else if (icao == ("FT"))
            {
                countCtry[xxx] = "Chad";
            }
            else if (icao == ("FV"))
            {
                countCtry[xxx] = "Zimbabwe";
            }
            else if (icao == ("FW"))
            {
                countCtry[xxx] = "Malawi";
            }
            else if (icao == ("FX"))
            {
                countCtry[xxx] = "Lesotho";
            }
            else if (icao == ("FY"))
            {
                countCtry[xxx] = "Namibia";
            }
            else if (icao == ("FZ"))
            {
                countCtry[xxx] = "Democratic Republic of the Congo";
            }
            else if (icao == ("GA"))
            {
                countCtry[xxx] = "Mali";
            }
            else if (icao == ("GB"))
            {
                countCtry[xxx] = "The Gambia";
            }
            else if (icao == ("GC"))
            {
                // GC and GE both give Spain, as does LE further down. These are three separate
                // tests, so renaming Spain means editing each one.
                countCtry[xxx] = "Spain";
            }
            else if (icao == ("GE"))
            {
                countCtry[xxx] = "Spain";
            }
            else if (icao == ("GF"))
            {
                countCtry[xxx] = "Sierra Leone";
            }
            else if (icao == ("GG"))
            {
                countCtry[xxx] = "Guinea-Bissau";
            }
            else if (icao == ("GL"))
            {
                countCtry[xxx] = "Liberia";
            }
            else if (icao == ("GM"))
            {
                countCtry[xxx] = "Morocco";
            }
            else if (icao == ("GO"))
            {
                countCtry[xxx] = "Senegal";
            }
            else if (icao == ("GQ"))
            {
                countCtry[xxx] = "Mauritania";
            }
            else if (icao == ("GS"))
            {
                countCtry[xxx] = "Western Sahara";
            }
            else if (icao == ("GU"))
            {
                countCtry[xxx] = "Guinea";
            }
            else if (icao == ("GV"))
            {
                countCtry[xxx] = "Cape Verde";
            }
            else if (icao == ("HA"))
            {
                countCtry[xxx] = "Ethiopia";
            }
            else if (icao == ("HB"))
            {
                countCtry[xxx] = "Burundi";
            }
            else if (icao == ("HC"))
            {
                countCtry[xxx] = "Somalia";
            }
            else if (icao == ("HD"))
            {
                countCtry[xxx] = "Djibouti";
            }
            else if (icao == ("HE"))
            {
                // HE codes resolve to Egypt here. The second pass lists a long run of HE keys
                // (HE0P, HE10 to HE43, HE45, HE46 and HE1F) with the same name. It also lists
                // "H000", which needs the second pass because "H0" is not a listed prefix.
                countCtry[xxx] = "Egypt";
            }
            else if (icao == ("HH"))
            {
                countCtry[xxx] = "Eritrea";
            }
            else if (icao == ("HK"))
            {
                // HK codes give Kenya. The second pass repeats that for several HK0 keys plus HK47
                // and HK48, and Z17N reaches Kenya by replacing China.
                countCtry[xxx] = "Kenya";
            }
            else if (icao == ("HL"))
            {
                // HL gives Libya, and the run of HL keys in the second pass repeats it; Z19X
                // reaches Libya by replacing China instead.
                countCtry[xxx] = "Libya";
            }
            else if (icao == ("HR"))
            {
                countCtry[xxx] = "Rwanda";
            }
            else if (icao == ("HS"))
            {
                // The stored value is a free-form name and need not be one country. This entry
                // stores a combined name, as do "NF" and "PT" below.
                countCtry[xxx] = "Sudan and South Sudan";
            }
            else if (icao == ("HT"))
            {
                countCtry[xxx] = "Tanzania";
            }
            else if (icao == ("HU"))
            {
                countCtry[xxx] = "Uganda";
            }
            else if (icao == ("LA"))
            {
                countCtry[xxx] = "Albania";
            }
            else if (icao == ("LB"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (icao == ("LC"))
            {
                countCtry[xxx] = "Cyprus";
            }
            else if (icao == ("LD"))
            {
                countCtry[xxx] = "Croatia";
            }
            else if (icao == ("LE"))
            {
                countCtry[xxx] = "Spain";
            }
            else if (icao == ("LF"))
            {
                countCtry[xxx] = "France";
            }
            else if (icao == ("LG"))
            {
                // Reached for LG codes only when the third character is not E, because "LGEx" was
                // already taken by the three-character tier as Australia.
                countCtry[xxx] = "Greece";
            }
            else if (icao == ("LH"))
            {
                countCtry[xxx] = "Hungary";
            }
            else if (icao == ("LI"))
            {
                countCtry[xxx] = "Italy";
            }
            else if (icao == ("LJ"))
            {
                countCtry[xxx] = "Slovenia";
            }
            else if (icao == ("LK"))
            {
                countCtry[xxx] = "Czech Republic";
            }
            else if (icao == ("LL"))
            {
                countCtry[xxx] = "Israel";
            }
            else if (icao == ("LM"))
            {
                countCtry[xxx] = "Malta";
            }
            else if (icao == ("LN"))
            {
                countCtry[xxx] = "Monaco";
            }
            else if (icao == ("LO"))
            {
                countCtry[xxx] = "Austria";
            }
            else if (icao == ("LP"))
            {
                countCtry[xxx] = "Portugal";
            }
            else if (icao == ("LQ"))
            {
                countCtry[xxx] = "Bosnia and Herzegovina";
            }
            else if (icao == ("LR"))
            {
                countCtry[xxx] = "Romania";
            }
            else if (icao == ("LS"))
            {
                countCtry[xxx] = "Switzerland";
            }
            else if (icao == ("LT"))
            {
                // Turkey comes from both "LT" and "MB". The second pass, however, rewrites MB01
                // and MB02 to Turks and Caicos Islands, so those two MB codes do not end as
                // Turkey.
                countCtry[xxx] = "Turkey";
            }
            else if (icao == ("LU"))
            {
                countCtry[xxx] = "Moldova";
            }
            else if (icao == ("LV"))
            {
                countCtry[xxx] = "Palestine";
            }
            else if (icao == ("LW"))
            {
                // The second pass rewrites LW66 to LW76 to a longer form of this name. LW codes
                // therefore end with one of two spellings depending on the full code: "LW65" keeps
                // North Macedonia, and "LW70" does not.
                countCtry[xxx] = "North Macedonia";
            }
            else if (icao == ("LX"))
            {
                countCtry[xxx] = "Gibraltar";
            }
            else if (icao == ("LY"))
            {
                countCtry[xxx] = "Serbia and Montenegro";
            }
            else if (icao == ("LZ"))
            {
                countCtry[xxx] = "Slovakia";
            }
            else if (icao == ("MB"))
            {
                countCtry[xxx] = "Turkey";
            }
            else if (icao == ("MD"))
            {
                countCtry[xxx] = "Dominican Republic";
            }
            else if (icao == ("MG"))
            {
                countCtry[xxx] = "Guatemala";
            }
            else if (icao == ("MH"))
            {
                countCtry[xxx] = "Honduras";
            }
            else if (icao == ("MK"))
            {
                countCtry[xxx] = "Jamaica";
            }
            else if (icao == ("MM"))
            {
                // Both "MM" and "MX" give Mexico. The second pass's many MM and MX keys store the
                // same name, so for Mexico those entries leave the first-pass result unchanged.
                countCtry[xxx] = "Mexico";
            }
            else if (icao == ("MX"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (icao == ("MN"))
            {
                countCtry[xxx] = "Nicaragua";
            }
            else if (icao == ("MP"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (icao == ("MR"))
            {
                countCtry[xxx] = "Costa Rica";
            }
            else if (icao == ("MS"))
            {
                countCtry[xxx] = "El Salvador";
            }
            else if (icao == ("MT"))
            {
                countCtry[xxx] = "Haiti";
            }
            else if (icao == ("MU"))
            {
                countCtry[xxx] = "Cuba";
            }
            else if (icao == ("MW"))
            {
                countCtry[xxx] = "Cayman Islands";
            }
            else if (icao == ("MY"))
            {
                // MY codes become Bahamas here. The second pass rewrites MYE2 to MYE5, MYX1, MYX4
                // to MYX9 and MYZ1 to MYZ3 to "Bahamas, The", so two spellings reach countCtry
                // from the same prefix.
                countCtry[xxx] = "Bahamas";
            }
            else if (icao == ("MZ"))
            {
                countCtry[xxx] = "Belize";
            }
            else if (icao == ("NC"))
            {
                countCtry[xxx] = "Cook Islands";
            }
            else if (icao == ("NF"))
            {
                // Stored as a single string holding two names separated by a comma.
                countCtry[xxx] = "Fiji, Tonga";
            }
            else if (icao == ("NG"))
            {
                // Kiribati is reached here only when the whole code is not "NGFU", which was
                // tested first. "PC" and "PL" give the same name.
                countCtry[xxx] = "Kiribati";
            }
            else if (icao == ("NI"))
            {
                countCtry[xxx] = "Niue";
            }
            else if (icao == ("NL"))
            {
                countCtry[xxx] = "Wallis and Futuna";
            }
            else if (icao == ("NS"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("NT"))
            {
                countCtry[xxx] = "France Polynesia";
            }
            else if (icao == ("NV"))
            {
                countCtry[xxx] = "Vanuatu";
            }
            else if (icao == ("NW"))
            {
                countCtry[xxx] = "France New Caledonia";
            }
            else if (icao == ("NZ"))
            {
                // The second pass rewrites only "NZ12" to Antarctica; other NZ codes keep New
                // Zealand.
                countCtry[xxx] = "New Zealand";
            }
            else if (icao == ("OA"))
            {
                countCtry[xxx] = "Afghanistan";
            }
            else if (icao == ("OB"))
            {
                countCtry[xxx] = "Bahrain";
            }
            else if (icao == ("OE"))
            {
                // OE codes stop here as Saudi Arabia, and the second pass's OE43 to OE56 keys
                // store the same name.
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (icao == ("OI"))
            {
                // OI gives Iran. The Z14D to Z14S keys in the second pass also give Iran, by
                // replacing the China value from the "Z" rule.
                countCtry[xxx] = "Iran";
            }
            else if (icao == ("OJ"))
            {
                countCtry[xxx] = "Jordan";
            }
            else if (icao == ("OK"))
            {
                countCtry[xxx] = "Kuwait";
            }
            else if (icao == ("OL"))
            {
                countCtry[xxx] = "Lebanon";
            }
            else if (icao == ("OM"))
            {
                countCtry[xxx] = "United Arab Emirates";
            }
            else if (icao == ("OO"))
            {
                countCtry[xxx] = "Oman";
            }
            else if (icao == ("OP"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (icao == ("OR"))
            {
                // Iraq comes from "OR". Second-pass keys such as OR0A and ORS2 restate it, and
                // Z15I to Z17C reach it by replacing China.
                countCtry[xxx] = "Iraq";
            }
            else if (icao == ("OS"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (icao == ("OT"))
            {
                countCtry[xxx] = "Qatar";
            }
            else if (icao == ("OY"))
            {
                countCtry[xxx] = "Yemen";
            }
            else if (icao == ("PA"))
            {
                // P prefixes are spread among United States, Kiribati, Marshall Islands and a
                // combined Micronesia and Palau name. "PR" and "PX" are not in this block; they
                // reach their names only through the numeric-tail rule and the second pass.
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PF"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PO"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PP"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PB"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PC"))
            {
                countCtry[xxx] = "Kiribati";
            }
            else if (icao == ("PF"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PG"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PH"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PJ"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PK"))
            {
                countCtry[xxx] = "Marshall Islands";
            }
            else if (icao == ("PL"))
            {
                countCtry[xxx] = "Kiribati";
            }
            else if (icao == ("PM"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PO"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PP"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("PT"))
            {
                countCtry[xxx] = "Federated States of Micronesia, Palau";
            }
            else if (icao == ("PW"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("RC"))
            {
                // R has no single-character rule, and the listed R prefixes are RC, RJ, RK, RO and
                // RP, so an "RZ" code goes to the numeric-tail rule.
                countCtry[xxx] = "Taiwan";
            }
            else if (icao == ("RJ"))
            {
                countCtry[xxx] = "Japan";
            }
            else if (icao == ("RK"))
            {
                // Stores "South Korea", while the second pass's RK0B to RK44 keys store "Korea".
                // Which spelling an RK code ends with depends on whether its full code is a
                // second-pass key: "RKSS" keeps South Korea, and "RK0B" becomes Korea.
                countCtry[xxx] = "South Korea";
            }
            else if (icao == ("RO"))
            {
                countCtry[xxx] = "Japan";
            }
            else if (icao == ("RP"))
            {
                countCtry[xxx] = "Philippines";
            }
            else if (icao == ("SA"))
            {
                // SA codes resolve to Argentina. The second pass restates most SA keys from SA10
                // to SA46 as Argentina but rewrites SA47 to Antarctica.
                countCtry[xxx] = "Argentina";
            }
            else if (icao == ("SB"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (icao == ("SC"))
            {
                countCtry[xxx] = "Chile";
            }
            else if (icao == ("SD"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (icao == ("SE"))
            {
                countCtry[xxx] = "Ecuador";
            }
            else if (icao == ("SF"))
            {
                countCtry[xxx] = "United Kingdom Falkland";
            }
            else if (icao == ("SG"))
            {
                countCtry[xxx] = "Paraguay";
            }
            else if (icao == ("SH"))
            {
                countCtry[xxx] = "Chile";
            }
            else if (icao == ("SI"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (icao == ("SJ"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (icao == ("SK"))
            {
                // Colombia comes from "SK". The SK keys and the Z09A and Z09B keys in the second
                // pass give the same name; the Z keys replace China to get there.
                countCtry[xxx] = "Colombia";
            }
            else if (icao == ("SL"))
            {
                countCtry[xxx] = "Bolivia";
            }
            else if (icao == ("SM"))
            {
                countCtry[xxx] = "Suriname";
            }
            else if (icao == ("SN"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (icao == ("SO"))
            {
                // SO gives France here; the second pass narrows only "SO63" to French Guiana.
                countCtry[xxx] = "France";
            }
            else if (icao == ("SP"))
            {
                countCtry[xxx] = "Peru";
            }
            else if (icao == ("SS"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (icao == ("SU"))
            {
                countCtry[xxx] = "Uruguay";
            }
            else if (icao == ("SV"))
            {
                countCtry[xxx] = "Venezuela";
            }
            else if (icao == ("SW"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (icao == ("SY"))
            {
                countCtry[xxx] = "Guyana";
            }
            else if (icao == ("TA"))
            {
                countCtry[xxx] = "Antigua and Barbuda";
            }
            else if (icao == ("TB"))
            {
                countCtry[xxx] = "Barbados";
            }
            else if (icao == ("TD"))
            {
                countCtry[xxx] = "Dominica";
            }
            else if (icao == ("TF"))
            {
                countCtry[xxx] = "France";
            }
            else if (icao == ("TG"))
            {
                countCtry[xxx] = "Grenada";
            }
            else if (icao == ("TI"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("TJ"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao == ("TK"))
            {
                countCtry[xxx] = "Saint Kitts and Nevis";
            }
            else if (icao == ("TL"))
            {
                countCtry[xxx] = "Saint Lucia";
            }
            else if (icao == ("TN"))
            {
                countCtry[xxx] = "Netherlands Caribbean";
            }
            else if (icao == ("TQ"))
            {
                // United Kingdom comes from EG, TQ, TR, TU and TX here, and from BIKM and selected
                // UK keys in the second pass. The Falkland entry under SF stores a different
                // string.
                countCtry[xxx] = "United Kingdom";
            }
            else if (icao == ("TR"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (icao == ("TT"))
            {
                // TT codes give Trinidad and Tobago, except TT01 and TT02, which the second pass
                // rewrites to Pacific names.
                countCtry[xxx] = "Trinidad and Tobago";
            }
            else if (icao == ("TU"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (icao == ("TV"))
            {
                countCtry[xxx] = "Saint Vincent and the Grenadines";
            }
            else if (icao == ("TX"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (icao == ("UA"))
            {
                // Reached for UA codes whose third character is not F; for example, "UAAA" gives
                // Kazakhstan. Second-pass keys then reassign some UA codes: UA30 to Kyrgyzstan and
                // UA66 to Uzbekistan, while UA32 to UA36 keep Kazakhstan.
                countCtry[xxx] = "Kazakhstan";
            }
            else if (icao == ("UB"))
            {
                countCtry[xxx] = "Azerbaijan";
            }
            else if (icao == ("UC"))
            {
                countCtry[xxx] = "Kyrgyzstan";
            }
            else if (icao == ("UD"))
            {
                countCtry[xxx] = "Armenia";
            }
            else if (icao == ("UG"))
            {
                // UG codes give Georgia, except that the second pass rewrites "UG11" to
                // Azerbaijan.
                countCtry[xxx] = "Georgia";
            }
            else if (icao == ("UK"))
            {
                // This "UK" is a two-character prefix, and it stores Ukraine. The second pass
                // rewrites UK01, UK03, UK07, UK09, UK10 and UK11 to United Kingdom, while UK59 to
                // UK62 keep Ukraine.
                countCtry[xxx] = "Ukraine";
            }
            else if (icao == ("UM"))
            {
                // UM is the last U prefix tested here. U codes not matched by UAF, UT, UA, UB, UC,
                // UD, UG, UK or UM continue to the "U" rule and become Russia.
                countCtry[xxx] = "Belarus";
            }
            else if (icao == ("VA"))
            {
                // India comes from VA, VE, VI and VO. Many second-pass V keys restate India, but
                // VI22 and VI32 are rewritten to Puerto Rico.
                countCtry[xxx] = "India";
            }
            else if (icao == ("VC"))
            {
                countCtry[xxx] = "Sri Lanka";
            }
            else if (icao == ("VD"))
            {
                countCtry[xxx] = "Cambodia";
            }
            else if (icao == ("VE"))
            {
                countCtry[xxx] = "India";
            }
            else if (icao == ("VG"))
            {
                countCtry[xxx] = "Bangladesh";
            }
            else if (icao == ("VH"))
            {
                // VH codes give Hong Kong, except "VH84", which the second pass rewrites to China.
                countCtry[xxx] = "Hong Kong";
            }
            else if (icao == ("VI"))
            {
                countCtry[xxx] = "India";
            }
            else if (icao == ("VL"))
            {
                countCtry[xxx] = "Laos";
            }
            else if (icao == ("VM"))
            {
                countCtry[xxx] = "Macau";
            }
            else if (icao == ("VN"))
            {
                countCtry[xxx] = "Nepal";
            }
            else if (icao == ("VO"))
            {
                countCtry[xxx] = "India";
            }
            else if (icao == ("VQ"))
            {
                countCtry[xxx] = "Bhutan";
            }
            else if (icao == ("VR"))
            {
                countCtry[xxx] = "Maldives";
            }
            else if (icao == ("VT"))
            {
                countCtry[xxx] = "Thailand";
            }
            else if (icao == ("VV"))
            {
                countCtry[xxx] = "Vietnam";
            }
            else if (icao == ("VY"))
            {
                countCtry[xxx] = "Myanmar";
            }
            else if (icao == ("WA"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (icao == ("WB"))
            {
                countCtry[xxx] = "Brunei";
            }
            else if (icao == ("WI"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (icao == ("WM"))
            {
                countCtry[xxx] = "Malaysia";
            }
            else if (icao == ("WP"))
            {
                countCtry[xxx] = "Timor-Leste";
            }
            else if (icao == ("WQ"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (icao == ("WR"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (icao == ("WS"))
            {
                countCtry[xxx] = "Singapore";
            }
            else if (icao == ("ZK"))
            {
                // ZK and ZM must stay above the single-character tier, because the "Z" rule would
                // otherwise turn them into China.
                countCtry[xxx] = "North Korea";
            }
            else if (icao == ("ZM"))
            {
                countCtry[xxx] = "Mongolia";
            }
            else if (Char1 == ("C"))
            {
                // Single-character tier, reached only when no two-character prefix matched. "CYXX"
                // has the prefix "CY", which is not listed, so it lands here as Canada; the second
                // pass may still rewrite specific C keys such as "CX00" and "C23".
                countCtry[xxx] = "Canada";
            }
            else if (Char1 == ("K"))
            {
                // Traced for "KXYZ": the prefix "KX" is not listed and Char1 is "K", so the slot
                // gets United States. No two-character entry and no second-pass key starts with K,
                // so every K code of at least three characters ends as United States.
                countCtry[xxx] = "United States";
            }
            else if (Char1 == ("U"))
            {
                // Catches U codes left over after the listed U prefixes; for example, "UUXX" gives
                // Russia. The second pass's Z25P to Z26B keys also yield Russia, after the "Z"
                // rule has first stored China.
                countCtry[xxx] = "Russia";
            }
            else if (Char1 == ("Y"))
            {
                // No two-character entry or second-pass key starts with Y, so every Y code
                // reaching this tier ends as Australia. The "LGE" three-character test is the only
                // other path to that name.
                countCtry[xxx] = "Australia";
            }
            else if (Char1 == ("Z"))
            {
                // Z codes other than ZK and ZM become China. The second pass then rewrites a long
                // list of specific Z keys (from Z00H onward) to other names, so China stands only
                // for Z codes that are not among them.
                countCtry[xxx] = "China";
            }
            else if (Char1 == ("0"))
            {
                // Codes starting with a digit from "0" to "9" all give United States, so these ten
                // tests act as one rule. "02PR" is the only second-pass key that starts with a
                // digit, and it is rewritten to Puerto Rico.
                countCtry[xxx] = "United States";
            }
            else if (Char1 == ("1"))
            {
                countCtry[xxx] = "United States";
            }
            else if (Char1 == ("2"))
            {
                countCtry[xxx] = "United States";
            }
            else if (Char1 == ("3"))
            {
                countCtry[xxx] = "United States";
            }
            else if (Char1 == ("4"))
            {
                countCtry[xxx] = "United States";
            }
            else if (Char1 == ("5"))
            {
                countCtry[xxx] = "United States";
            }
            else if (Char1 == ("6"))
            {
                countCtry[xxx] = "United States";
            }
            else if (Char1 == ("7"))
            {
                countCtry[xxx] = "United States";
            }
            else if (Char1 == ("8"))
            {
                countCtry[xxx] = "United States";
            }
            else if (Char1 == ("9"))
            {
                countCtry[xxx] = "United States";
            }
            else if (icao != "OE")
            {
                // Numeric-tail rule, reached only when no prefix or first-character test matched.
                // If the characters after the first two parse as a 16-bit integer, the code is
                // recorded as United States. Otherwise the empty catch swallows the
                // FormatException or OverflowException and leaves the slot unchanged for the
                // empty-slot check at the end.
                try
                {

                    // Removes the first two characters, so "QQ45" yields "45" and a
                    // three-character "N55" yields "5". The tail is always at least one character
                    // long, because the earlier Substring(0, 3) already required three.
                    temp = FirstFour.Remove(0, 2);
                    // Convert.ToInt16 accepts an optional sign and surrounding whitespace, within
                    // the range -32768 to 32767. "QQ-7" parses to -7 and is recorded as United
                    // States. "QQ40000" overflows and "QQ0I" is not a number, so both throw into
                    // the catch.
                    test = Convert.ToInt16(temp);


                    {
                        // Runs only when the parse returned without throwing. The assignment sits
                        // in a plain block, so the parsed value plays no part in the outcome.
                        countCtry[xxx] = "United States";
                    }

                }
                catch { }

            }


            // Second pass: a separate if/else-if chain that runs after the first regardless of
            // what the first wrote, comparing the whole code against specific keys. A hit
            // overwrites the slot, so these entries take precedence over every first-pass tier,
            // and a miss leaves the first-pass result as it was. Only the first matching key in
            // this chain is applied.
            if (FirstFour == ("UT1A"))
            {
                // Traced for "UT1A": the first pass stores Uzbekistan through the "UT" test, then
                // this first second-pass test matches and replaces it with Kaliningrad.
                countCtry[xxx] = "Kaliningrad";
            }
            else if (FirstFour == ("02PR"))
            {
                // Traced: Char1 "0" gives United States in the first pass, then this key rewrites
                // it to Puerto Rico.
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("C23"))
            {
                // A three-character key, so it matches only when the whole input is exactly "C23".
                // The first pass gave Canada through the "C" rule, and this rewrites it to Palau;
                // "C23X" would stay Canada.
                countCtry[xxx] = "Palau";
            }
            else if (FirstFour == ("CX00"))
            {
                // CX00 goes through the "C" rule to Canada first and is then rewritten to Cyprus;
                // other CX codes stay Canada.
                countCtry[xxx] = "Cyprus";
            }
            else if (FirstFour == ("DA10"))
            {
                // Keys like this one store the name the first pass already gave (the DA prefix,
                // Algeria). They change the result only if the first-pass entry for that prefix is
                // edited.
                countCtry[xxx] = "Algeria";
            }
            else if (FirstFour == ("DA11"))
            {
                countCtry[xxx] = "Algeria";
            }
            else if (FirstFour == ("DA12"))
            {
                countCtry[xxx] = "Algeria";
            }
            else if (FirstFour == ("DA13"))
            {
                countCtry[xxx] = "Algeria";
            }
            else if (FirstFour == ("DA14"))
            {
                countCtry[xxx] = "Algeria";
            }
            else if (FirstFour == ("DA15"))
            {
                countCtry[xxx] = "Algeria";
            }
            else if (FirstFour == ("DA16"))
            {
                countCtry[xxx] = "Algeria";
            }
            else if (FirstFour == ("DN50"))
            {
                countCtry[xxx] = "Nigeria";
            }
            else if (FirstFour == ("DN51"))
            {
                countCtry[xxx] = "Nigeria";
            }
            else if (FirstFour == ("DN52"))
            {
                countCtry[xxx] = "Nigeria";
            }
            else if (FirstFour == ("DN53"))
            {
                countCtry[xxx] = "Nigeria";
            }
            else if (FirstFour == ("DN54"))
            {
                countCtry[xxx] = "Nigeria";
            }
            else if (FirstFour == ("DN55"))
            {
                countCtry[xxx] = "Nigeria";
            }
            else if (FirstFour == ("DN56"))
            {
                countCtry[xxx] = "Nigeria";
            }
            else if (FirstFour == ("DN57"))
            {
                countCtry[xxx] = "Nigeria";
            }
            else if (FirstFour == ("DT70"))
            {
                countCtry[xxx] = "Tunisia";
            }
            else if (FirstFour == ("EG0A"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("EG0E"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("EG73"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("EG74"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("BIKM"))
            {
                // First pass: "BI" gives Iceland. This key then rewrites only the exact code
                // "BIKM" to United Kingdom.
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("EK20"))
            {
                countCtry[xxx] = "Denmark";
            }
            else if (FirstFour == ("EN67"))
            {
                countCtry[xxx] = "Norway";
            }
            else if (FirstFour == ("EP59"))
            {
                countCtry[xxx] = "Poland";
            }
            else if (FirstFour == ("EP62"))
            {
                countCtry[xxx] = "Poland";
            }
            else if (FirstFour == ("ES0G"))
            {
                countCtry[xxx] = "Sweden";
            }
            else if (FirstFour == ("FA0D"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("FA0E"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("FA0F"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("FB0A"))
            {
                countCtry[xxx] = "Botswana";
            }
            else if (FirstFour == ("FN17"))
            {
                countCtry[xxx] = "Angola";
            }
            else if (FirstFour == ("FN18"))
            {
                countCtry[xxx] = "Angola";
            }
            else if (FirstFour == ("FN19"))
            {
                countCtry[xxx] = "Angola";
            }
            else if (FirstFour == ("FO22"))
            {
                countCtry[xxx] = "Gabon";
            }
            else if (FirstFour == ("FO23"))
            {
                countCtry[xxx] = "Gabon";
            }
            else if (FirstFour == ("FQ49"))
            {
                countCtry[xxx] = "Mozambique";
            }
            else if (FirstFour == ("FV76"))
            {
                countCtry[xxx] = "Zimbabwe";
            }
            else if (FirstFour == ("FV77"))
            {
                countCtry[xxx] = "Zimbabwe";
            }
            else if (FirstFour == ("GA1A"))
            {
                countCtry[xxx] = "Mali";
            }
            else if (FirstFour == ("GA46"))
            {
                countCtry[xxx] = "Mali";
            }
            else if (FirstFour == ("GG64"))
            {
                countCtry[xxx] = "Guinea-Bissau";
            }
            else if (FirstFour == ("GM47"))
            {
                countCtry[xxx] = "Morocco";
            }
            else if (FirstFour == ("GO66"))
            {
                countCtry[xxx] = "Senegal";
            }
            else if (FirstFour == ("GX01"))
            {
                // GX01 has no first-pass prefix entry, and G has no single-character rule. The
                // numeric-tail rule therefore parses "01" and stores United States, and this key
                // replaces that with Greece; GX04 takes the same route.
                countCtry[xxx] = "Greece";
            }
            else if (FirstFour == ("GX04"))
            {
                countCtry[xxx] = "Greece";
            }
            else if (FirstFour == ("H000"))
            {
                // Traced: the prefix "H0" is not listed and H has no single-character rule, so the
                // tail "00" parses to 0 and gives United States; this key then rewrites it to
                // Egypt.
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HC0A"))
            {
                countCtry[xxx] = "Somalia";
            }
            else if (FirstFour == ("HE0P"))
            {
                // The first pass already stored Egypt through "HE", and the HE keys in this run
                // repeat that value. An HE code missing from the list, such as "HE44", still ends
                // as Egypt through the first pass.
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE10"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE11"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE12"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE13"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE14"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE15"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE16"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE17"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE18"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE19"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE1F"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE20"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE21"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE22"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE23"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE24"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE25"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE26"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE27"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE28"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE29"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE30"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE31"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE32"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE33"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE34"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE35"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE36"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE37"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE38"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE39"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE40"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE41"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE42"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE43"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE45"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HE46"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("HI36"))
            {
                // HI is not a listed prefix, so the numeric-tail rule first gives United States
                // for the tail "36"; this key rewrites it to American Samoa. Any other HI code
                // with a numeric tail, such as "HI37", stays United States.
                countCtry[xxx] = "American Samoa";
            }
            else if (FirstFour == ("HK0A"))
            {
                countCtry[xxx] = "Kenya";
            }
            else if (FirstFour == ("HK0B"))
            {
                countCtry[xxx] = "Kenya";
            }
            else if (FirstFour == ("HK0C"))
            {
                countCtry[xxx] = "Kenya";
            }
            else if (FirstFour == ("HK0E"))
            {
                countCtry[xxx] = "Kenya";
            }
            else if (FirstFour == ("HK0G"))
            {
                countCtry[xxx] = "Kenya";
            }
            else if (FirstFour == ("HK0H"))
            {
                countCtry[xxx] = "Kenya";
            }
            else if (FirstFour == ("HK47"))
            {
                countCtry[xxx] = "Kenya";
            }
            else if (FirstFour == ("HK48"))
            {
                countCtry[xxx] = "Kenya";
            }
            else if (FirstFour == ("HL0N"))
            {
                // The tail "0N" would not parse, but that does not matter here: the "HL" prefix
                // already gave Libya in the first pass, and this key restates it.
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL49"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL51"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL52"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL53"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL54"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL56"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL57"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL58"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL59"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL60"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL64"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL65"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL66"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL67"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL68"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL69"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL70"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL71"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL72"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL73"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL74"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL76"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL77"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL79"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL80"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HL83"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("HU0A"))
            {
                countCtry[xxx] = "Uganda";
            }
            else if (FirstFour == ("HX02"))
            {
                // Same route as GX01: the tail "02" gives United States, then this key gives
                // Honduras. Honduras also comes from the "MH" prefix and from the MH0A and MH14
                // keys.
                countCtry[xxx] = "Honduras";
            }
            else if (FirstFour == ("LA10"))
            {
                countCtry[xxx] = "Albania";
            }
            else if (FirstFour == ("LB0G"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB11"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB12"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB13"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB14"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB15"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB16"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB17"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB18"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB19"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB1J"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB20"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB21"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB22"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB23"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB24"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB25"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB26"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB27"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB28"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB29"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB30"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB31"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB32"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB33"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB34"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB35"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB36"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB37"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB38"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB39"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB40"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB41"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB42"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB43"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB44"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LB45"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("LC0A"))
            {
                countCtry[xxx] = "Cyprus";
            }
            else if (FirstFour == ("LD57"))
            {
                countCtry[xxx] = "Croatia";
            }
            else if (FirstFour == ("LE83"))
            {
                countCtry[xxx] = "Spain";
            }
            else if (FirstFour == ("LE84"))
            {
                countCtry[xxx] = "Spain";
            }
            else if (FirstFour == ("LE85"))
            {
                countCtry[xxx] = "Spain";
            }
            else if (FirstFour == ("LF50"))
            {
                countCtry[xxx] = "France";
            }
            else if (FirstFour == ("LF51"))
            {
                countCtry[xxx] = "France";
            }
            else if (FirstFour == ("LF52"))
            {
                countCtry[xxx] = "France";
            }
            else if (FirstFour == ("LG0D"))
            {
                countCtry[xxx] = "Greece";
            }
            else if (FirstFour == ("LG53"))
            {
                countCtry[xxx] = "Greece";
            }
            else if (FirstFour == ("LG54"))
            {
                countCtry[xxx] = "Greece";
            }
            else if (FirstFour == ("LG56"))
            {
                countCtry[xxx] = "Greece";
            }
            else if (FirstFour == ("LH0A"))
            {
                countCtry[xxx] = "Hungary";
            }
            else if (FirstFour == ("LH58"))
            {
                countCtry[xxx] = "Hungary";
            }
            else if (FirstFour == ("LL1A"))
            {
                countCtry[xxx] = "Israel";
            }
            else if (FirstFour == ("LL1B"))
            {
                countCtry[xxx] = "Israel";
            }
            else if (FirstFour == ("LL59"))
            {
                countCtry[xxx] = "Israel";
            }
            else if (FirstFour == ("LL60"))
            {
                countCtry[xxx] = "Israel";
            }
            else if (FirstFour == ("LL62"))
            {
                countCtry[xxx] = "Israel";
            }
            else if (FirstFour == ("LL63"))
            {
                countCtry[xxx] = "Israel";
            }
            else if (FirstFour == ("LP77"))
            {
                countCtry[xxx] = "Portugal";
            }
            else if (FirstFour == ("LP78"))
            {
                countCtry[xxx] = "Portugal";
            }
            else if (FirstFour == ("LR79"))
            {
                countCtry[xxx] = "Romania";
            }
            else if (FirstFour == ("LR80"))
            {
                countCtry[xxx] = "Romania";
            }
            else if (FirstFour == ("LR81"))
            {
                countCtry[xxx] = "Romania";
            }
            else if (FirstFour == ("LR82"))
            {
                countCtry[xxx] = "Romania";
            }
            else if (FirstFour == ("LT86"))
            {
                countCtry[xxx] = "Turkey";
            }
            else if (FirstFour == ("LU65"))
            {
                countCtry[xxx] = "Moldova";
            }
            else if (FirstFour == ("LW66"))
            {
                // The stored string contains a comma and differs from the first-pass "North
                // Macedonia". All eleven keys from LW66 to LW76 store it.
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LW67"))
            {
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LW68"))
            {
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LW69"))
            {
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LW70"))
            {
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LW71"))
            {
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LW72"))
            {
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LW73"))
            {
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LW74"))
            {
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LW75"))
            {
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LW76"))
            {
                countCtry[xxx] = "Macedonia, Former Yugoslav Republic of";
            }
            else if (FirstFour == ("LY87"))
            {
                countCtry[xxx] = "Serbia and Montenegro";
            }
            else if (FirstFour == ("LY88"))
            {
                countCtry[xxx] = "Serbia and Montenegro";
            }
            else if (FirstFour == ("LY89"))
            {
                countCtry[xxx] = "Serbia and Montenegro";
            }
            else if (FirstFour == ("MB01"))
            {
                // The first pass stores Turkey for any MB code. MB01 and MB02 are rewritten here
                // to Turks and Caicos Islands, and every other MB code keeps Turkey.
                countCtry[xxx] = "Turks and Caicos Islands";
            }
            else if (FirstFour == ("MB02"))
            {
                countCtry[xxx] = "Turks and Caicos Islands";
            }
            else if (FirstFour == ("MG13"))
            {
                countCtry[xxx] = "Guatemala";
            }
            else if (FirstFour == ("MH0A"))
            {
                countCtry[xxx] = "Honduras";
            }
            else if (FirstFour == ("MH14"))
            {
                countCtry[xxx] = "Honduras";
            }
            else if (FirstFour == ("MM01"))
            {
                // The MM keys restate Mexico from the "MM" prefix. Codes in the gaps of this run,
                // such as MM47 or MM49, are still Mexico through the first pass.
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM02"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM0G"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM0M"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM10"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM11"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM12"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM13"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM14"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM15"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM16"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM17"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM18"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM19"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM1P"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM20"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM21"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM22"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM23"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM24"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM25"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM26"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM27"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM28"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM29"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM30"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM31"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM32"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM33"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM34"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM35"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM36"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM37"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM38"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM39"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM40"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM41"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM42"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM43"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM44"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM45"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM46"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM48"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM50"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM51"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM52"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM53"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM54"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM55"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM56"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM57"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM58"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM60"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM61"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM62"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM63"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM64"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM65"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM66"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM67"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM68"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM69"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM70"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM71"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM73"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM75"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM76"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM77"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM78"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM79"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM80"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM81"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM82"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MM84"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MN0A"))
            {
                countCtry[xxx] = "Nicaragua";
            }
            else if (FirstFour == ("MP00"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP01"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP02"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP03"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP17"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP18"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP20"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP22"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP23"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP24"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP25"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MP26"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("MS1A"))
            {
                countCtry[xxx] = "El Salvador";
            }
            else if (FirstFour == ("MS1B"))
            {
                countCtry[xxx] = "El Salvador";
            }
            else if (FirstFour == ("MX11"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MX58"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MX85"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MX86"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MXA3"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MXA4"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MXA9"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("MYE2"))
            {
                // Traced for "MYE2": "MY" gives Bahamas in the first pass, then this key stores
                // "Bahamas, The". "MYE1" is not a key and keeps "Bahamas".
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYE3"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYE4"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYE5"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYX1"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYX4"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYX5"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYX6"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYX7"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYX8"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYX9"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYZ1"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYZ2"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MYZ3"))
            {
                countCtry[xxx] = "Bahamas, The";
            }
            else if (FirstFour == ("MZ10"))
            {
                countCtry[xxx] = "Belize";
            }
            else if (FirstFour == ("N55"))
            {
                // A three-character key, matched only by exactly "N55". The first pass sends the
                // unlisted prefix "N5" to the numeric-tail rule, which parses "5" and stores
                // United States; this key rewrites it to Marshall Islands.
                countCtry[xxx] = "Marshall Islands";
            }
            else if (FirstFour == ("NZ12"))
            {
                // Antarctica is produced only in the second pass, by this key and by SA47.
                countCtry[xxx] = "Antarctica";
            }
            else if (FirstFour == ("OA1A"))
            {
                countCtry[xxx] = "Afghanistan";
            }
            else if (FirstFour == ("OE43"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE44"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE45"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE46"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE47"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE48"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE49"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE50"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE51"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE52"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE53"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE54"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE55"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OE56"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("OI02"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI03"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI05"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI0G"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI0O"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI13"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI14"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI16"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI17"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI19"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI1A"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI1C"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI20"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI21"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI23"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OI24"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("OJ38"))
            {
                countCtry[xxx] = "Jordan";
            }
            else if (FirstFour == ("OJ39"))
            {
                countCtry[xxx] = "Jordan";
            }
            else if (FirstFour == ("OJ40"))
            {
                countCtry[xxx] = "Jordan";
            }
            else if (FirstFour == ("OM0A"))
            {
                countCtry[xxx] = "United Arab Emirates";
            }
            else if (FirstFour == ("OM10"))
            {
                countCtry[xxx] = "United Arab Emirates";
            }
            else if (FirstFour == ("OM11"))
            {
                countCtry[xxx] = "United Arab Emirates";
            }
            else if (FirstFour == ("OO42"))
            {
                countCtry[xxx] = "Oman";
            }
            else if (FirstFour == ("OP0G"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP0K"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP0O"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP0T"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP10"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP11"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP12"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP13"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP14"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP15"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP16"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP17"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP18"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP19"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP1A"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP1F"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP1Y"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP20"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP21"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP22"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP23"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP24"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP25"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP26"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP27"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP28"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP29"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP31"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP32"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP33"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP34"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP35"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP36"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OP37"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("OR0A"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0C"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0E"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0F"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0H"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0I"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0L"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0M"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0O"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0P"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0Q"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0S"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0T"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0U"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0V"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0W"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR0Y"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1A"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1B"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1C"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1D"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1E"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1F"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1I"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1J"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1K"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1L"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR1M"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR31"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OR33"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("ORS2"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("ORT4"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("OS57"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS58"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS59"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS60"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS61"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS62"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS63"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS64"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS65"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS66"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS67"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS68"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS69"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS70"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS71"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS72"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OS73"))
            {
                countCtry[xxx] = "Syria";
            }
            else if (FirstFour == ("OY74"))
            {
                countCtry[xxx] = "Yemen";
            }
            else if (FirstFour == ("OY75"))
            {
                countCtry[xxx] = "Yemen";
            }
            else if (FirstFour == ("PR03"))
            {
                // PR is not in the first-pass prefix list, so PR codes reach the numeric-tail
                // rule: "PR03" parses "03" and becomes United States, which this key rewrites to
                // Puerto Rico. A PR code missing from these keys, such as "PR04", ends as United
                // States, and one with a letter tail, such as "PRAB", ends as "Country NA".
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("PR05"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("PR07"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("PR10"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("PR18"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("PR20"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("PR24"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("PR25"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("PR27"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("PR34"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("PX02"))
            {
                // Follows the PR route: the tail "02" gives United States, then this key gives
                // Panama, the same name the "MP" prefix yields.
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("PX06"))
            {
                countCtry[xxx] = "Panama";
            }
            else if (FirstFour == ("RJ04"))
            {
                countCtry[xxx] = "Japan";
            }
            else if (FirstFour == ("RK0B"))
            {
                // The RK keys store "Korea", not the first-pass "South Korea". The Z18G and Z19B
                // keys further down store the same shorter name.
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0C"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0D"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0E"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0F"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0G"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0H"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0J"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0K"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0L"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0M"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0N"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0O"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0P"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0Q"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0R"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0S"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0T"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0U"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0V"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0W"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0X"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0Y"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK0Z"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK13"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1A"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1D"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1E"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1F"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1G"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1H"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1I"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1J"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1K"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1L"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK1M"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK21"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK43"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RK44"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("RP10"))
            {
                countCtry[xxx] = "Philippines";
            }
            else if (FirstFour == ("RP12"))
            {
                countCtry[xxx] = "Philippines";
            }
            else if (FirstFour == ("RP13"))
            {
                countCtry[xxx] = "Philippines";
            }
            else if (FirstFour == ("RP14"))
            {
                countCtry[xxx] = "Philippines";
            }
            else if (FirstFour == ("RP15"))
            {
                countCtry[xxx] = "Philippines";
            }
            else if (FirstFour == ("RP16"))
            {
                countCtry[xxx] = "Philippines";
            }
            else if (FirstFour == ("RP17"))
            {
                countCtry[xxx] = "Philippines";
            }
            else if (FirstFour == ("SA10"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA11"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA12"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA13"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA14"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA15"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA16"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA17"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA18"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA19"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA1J"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA20"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA21"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA22"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA23"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA24"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA25"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA26"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA27"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA28"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA29"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA30"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA31"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA32"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA33"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA34"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA35"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA36"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA37"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA38"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA39"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA40"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA41"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA42"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA43"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA44"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA46"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("SA47"))
            {
                // The only SA key that changes the first-pass name: Argentina from "SA" becomes
                // Antarctica.
                countCtry[xxx] = "Antarctica";
            }
            else if (FirstFour == ("SB02"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB04"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB05"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB26"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB29"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB2J"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB38"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB3E"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB3S"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB4P"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB6S"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB6X"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB7P"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SB8V"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("SC1A"))
            {
                countCtry[xxx] = "Chile";
            }
            else if (FirstFour == ("SC1B"))
            {
                countCtry[xxx] = "Chile";
            }
            else if (FirstFour == ("SC49"))
            {
                countCtry[xxx] = "Chile";
            }
            else if (FirstFour == ("SE01"))
            {
                countCtry[xxx] = "Ecuador";
            }
            else if (FirstFour == ("SE0B"))
            {
                countCtry[xxx] = "Ecuador";
            }
            else if (FirstFour == ("SE57"))
            {
                countCtry[xxx] = "Ecuador";
            }
            else if (FirstFour == ("SE59"))
            {
                countCtry[xxx] = "Ecuador";
            }
            else if (FirstFour == ("SE60"))
            {
                countCtry[xxx] = "Ecuador";
            }
            else if (FirstFour == ("SG65"))
            {
                countCtry[xxx] = "Paraguay";
            }
            else if (FirstFour == ("SG67"))
            {
                countCtry[xxx] = "Paraguay";
            }
            else if (FirstFour == ("SK01"))
            {
                countCtry[xxx] = "Colombia";
            }
            else if (FirstFour == ("SK53"))
            {
                countCtry[xxx] = "Colombia";
            }
            else if (FirstFour == ("SK54"))
            {
                countCtry[xxx] = "Colombia";
            }
            else if (FirstFour == ("SK55"))
            {
                countCtry[xxx] = "Colombia";
            }
            else if (FirstFour == ("SK56"))
            {
                countCtry[xxx] = "Colombia";
            }
            else if (FirstFour == ("SO63"))
            {
                countCtry[xxx] = "French Guiana";
            }
            else if (FirstFour == ("SP0A"))
            {
                countCtry[xxx] = "Peru";
            }
            else if (FirstFour == ("SP69"))
            {
                countCtry[xxx] = "Peru";
            }
            else if (FirstFour == ("SP70"))
            {
                countCtry[xxx] = "Peru";
            }
            else if (FirstFour == ("SV73"))
            {
                countCtry[xxx] = "Venezuela";
            }
            else if (FirstFour == ("SV74"))
            {
                countCtry[xxx] = "Venezuela";
            }
            else if (FirstFour == ("SV75"))
            {
                countCtry[xxx] = "Venezuela";
            }
            else if (FirstFour == ("SV76"))
            {
                countCtry[xxx] = "Venezuela";
            }
            else if (FirstFour == ("SV77"))
            {
                countCtry[xxx] = "Venezuela";
            }
            else if (FirstFour == ("SVX2"))
            {
                countCtry[xxx] = "Venezuela";
            }
            else if (FirstFour == ("TM0I"))
            {
                // TM is not a first-pass prefix, T has no single-character rule, and the tail "0I"
                // does not parse. Without this key, "TM0I" would reach the end with an empty slot
                // and be counted as unknown; here it becomes Turkmenistan.
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("TT01"))
            {
                // Rewrites the Trinidad and Tobago value from the "TT" prefix; only the exact
                // codes TT01 and TT02 are affected.
                countCtry[xxx] = "Northern Mariana Islands";
            }
            else if (FirstFour == ("TT02"))
            {
                countCtry[xxx] = "Micronesia";
            }
            else if (FirstFour == ("UA30"))
            {
                // Traced for "UA30": FirstThree "UA3" is not "UAF", so the first pass stores
                // Kazakhstan through "UA"; this key then replaces it with Kyrgyzstan.
                countCtry[xxx] = "Kyrgyzstan";
            }
            else if (FirstFour == ("UA32"))
            {
                countCtry[xxx] = "Kazakhstan";
            }
            else if (FirstFour == ("UA33"))
            {
                countCtry[xxx] = "Kazakhstan";
            }
            else if (FirstFour == ("UA34"))
            {
                countCtry[xxx] = "Kazakhstan";
            }
            else if (FirstFour == ("UA35"))
            {
                countCtry[xxx] = "Kazakhstan";
            }
            else if (FirstFour == ("UA36"))
            {
                countCtry[xxx] = "Kazakhstan";
            }
            else if (FirstFour == ("UA66"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UB10"))
            {
                countCtry[xxx] = "Azerbaijan";
            }
            else if (FirstFour == ("UB12"))
            {
                countCtry[xxx] = "Azerbaijan";
            }
            else if (FirstFour == ("UB13"))
            {
                countCtry[xxx] = "Azerbaijan";
            }
            else if (FirstFour == ("UB14"))
            {
                countCtry[xxx] = "Azerbaijan";
            }
            else if (FirstFour == ("UB16"))
            {
                countCtry[xxx] = "Azerbaijan";
            }
            else if (FirstFour == ("UB17"))
            {
                countCtry[xxx] = "Azerbaijan";
            }
            else if (FirstFour == ("UD21"))
            {
                countCtry[xxx] = "Armenia";
            }
            else if (FirstFour == ("UG11"))
            {
                countCtry[xxx] = "Azerbaijan";
            }
            else if (FirstFour == ("UG22"))
            {
                countCtry[xxx] = "Georgia";
            }
            else if (FirstFour == ("UG23"))
            {
                countCtry[xxx] = "Georgia";
            }
            else if (FirstFour == ("UG24"))
            {
                countCtry[xxx] = "Georgia";
            }
            else if (FirstFour == ("UG25"))
            {
                countCtry[xxx] = "Georgia";
            }
            else if (FirstFour == ("UG26"))
            {
                countCtry[xxx] = "Georgia";
            }
            else if (FirstFour == ("UG27"))
            {
                countCtry[xxx] = "Georgia";
            }
            else if (FirstFour == ("UG28"))
            {
                countCtry[xxx] = "Georgia";
            }
            else if (FirstFour == ("UK01"))
            {
                // Only the listed UK keys become United Kingdom. "UK02" is not among them and
                // keeps Ukraine from the first pass.
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("UK03"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("UK07"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("UK09"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("UK10"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("UK11"))
            {
                countCtry[xxx] = "United Kingdom";
            }
            else if (FirstFour == ("UK59"))
            {
                countCtry[xxx] = "Ukraine";
            }
            else if (FirstFour == ("UK60"))
            {
                countCtry[xxx] = "Ukraine";
            }
            else if (FirstFour == ("UK61"))
            {
                countCtry[xxx] = "Ukraine";
            }
            else if (FirstFour == ("UK62"))
            {
                countCtry[xxx] = "Ukraine";
            }
            else if (FirstFour == ("UT0J"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT0L"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT1A"))
            {
                countCtry[xxx] = "Tajikistan";
            }
            else if (FirstFour == ("UT1B"))
            {
                countCtry[xxx] = "Tajikistan";
            }
            else if (FirstFour == ("UT1C"))
            {
                countCtry[xxx] = "Tajikistan";
            }
            else if (FirstFour == ("UT1E"))
            {
                // From here down, the UT keys split UT codes among Tajikistan, Turkmenistan,
                // Kazakhstan and Uzbekistan. UT codes that are not listed keep Uzbekistan from the
                // first pass.
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT1F"))
            {
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT1G"))
            {
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT1H"))
            {
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT1J"))
            {
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT1K"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT1L"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT1M"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT1N"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT1O"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT1P"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT1Q"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT1R"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT1S"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT31"))
            {
                // The first pass gives Uzbekistan through "UT", and this key replaces it with
                // Kazakhstan.
                countCtry[xxx] = "Kazakhstan";
            }
            else if (FirstFour == ("UT44"))
            {
                countCtry[xxx] = "Tajikistan";
            }
            else if (FirstFour == ("UT45"))
            {
                countCtry[xxx] = "Tajikistan";
            }
            else if (FirstFour == ("UT46"))
            {
                countCtry[xxx] = "Tajikistan";
            }
            else if (FirstFour == ("UT50"))
            {
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT51"))
            {
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT52"))
            {
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT55"))
            {
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT56"))
            {
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT58"))
            {
                countCtry[xxx] = "Turkmenistan";
            }
            else if (FirstFour == ("UT63"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT64"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT71"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT72"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT73"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT76"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT77"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT78"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("UT81"))
            {
                countCtry[xxx] = "Uzbekistan";
            }
            else if (FirstFour == ("VA1B"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1C"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1D"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1E"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1F"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1G"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1H"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1J"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1K"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1L"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1M"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1N"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1O"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA1P"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA38"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA47"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA51"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA53"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VA74"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VC11"))
            {
                countCtry[xxx] = "Sri Lanka";
            }
            else if (FirstFour == ("VC12"))
            {
                countCtry[xxx] = "Sri Lanka";
            }
            else if (FirstFour == ("VC13"))
            {
                countCtry[xxx] = "Sri Lanka";
            }
            else if (FirstFour == ("VC15"))
            {
                countCtry[xxx] = "Sri Lanka";
            }
            else if (FirstFour == ("VE1J"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE1L"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE23"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE24"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE30"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE31"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE36"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE41"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE44"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE46"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE48"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE54"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE60"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE62"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VE67"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VH84"))
            {
                // Traced: "VH" stores Hong Kong, then this key stores China, the same name the "Z"
                // rule produces.
                countCtry[xxx] = "China";
            }
            else if (FirstFour == ("VI18"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI1B"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI1P"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI20"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI22"))
            {
                // Rewrites India from the "VI" prefix to Puerto Rico. VI32 below does the same,
                // while the other VI keys repeat India.
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("VI25"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI29"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI32"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("VI39"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI40"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI43"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI57"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI63"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI64"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI65"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI66"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI69"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI70"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI71"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI73"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI75"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI76"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VI82"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VO17"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VO26"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VO28"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VO32"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VO45"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VO52"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VO55"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VO80"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("VQ10"))
            {
                countCtry[xxx] = "Bhutan";
            }
            else if (FirstFour == ("VT85"))
            {
                countCtry[xxx] = "Thailand";
            }
            else if (FirstFour == ("WA0K"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (FirstFour == ("WA19"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (FirstFour == ("WA1A"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (FirstFour == ("WA1B"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (FirstFour == ("WA44"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (FirstFour == ("WA98"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (FirstFour == ("WI1A"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (FirstFour == ("WI1B"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (FirstFour == ("WI1C"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (FirstFour == ("X63"))
            {
                // A three-character key. The first pass sends "X63" through the numeric-tail rule
                // with the tail "3" and stores United States; this key changes it to Puerto Rico,
                // and X64 follows the same route.
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("X64"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("XX02"))
            {
                countCtry[xxx] = "Puerto Rico";
            }
            else if (FirstFour == ("Z00H"))
            {
                // The Z keys start here. None of them begins with ZK or ZM, so each one first got
                // China from the "Z" rule, and these tests are what move a code away from China;
                // Z08T is the one key that stores China again.
                countCtry[xxx] = "Albania";
            }
            else if (FirstFour == ("Z00N"))
            {
                countCtry[xxx] = "Angola";
            }
            else if (FirstFour == ("Z00S"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("Z00T"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("Z00U"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("Z01O"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("Z02C"))
            {
                countCtry[xxx] = "Argentina";
            }
            else if (FirstFour == ("Z06H"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("Z06L"))
            {
                countCtry[xxx] = "Brazil";
            }
            else if (FirstFour == ("Z08"))
            {
                // A three-character key, so only the exact code "Z08" is rewritten from China to
                // American Samoa. "Z08G" and "Z08T" are separate four-character keys compared by
                // full equality.
                countCtry[xxx] = "American Samoa";
            }
            else if (FirstFour == ("Z08G"))
            {
                countCtry[xxx] = "Bulgaria";
            }
            else if (FirstFour == ("Z08T"))
            {
                countCtry[xxx] = "China";
            }
            else if (FirstFour == ("Z09A"))
            {
                countCtry[xxx] = "Colombia";
            }
            else if (FirstFour == ("Z09B"))
            {
                countCtry[xxx] = "Colombia";
            }
            else if (FirstFour == ("Z09C"))
            {
                countCtry[xxx] = "Djibouti";
            }
            else if (FirstFour == ("Z10T"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("Z10W"))
            {
                countCtry[xxx] = "Egypt";
            }
            else if (FirstFour == ("Z10Y"))
            {
                countCtry[xxx] = "Eritrea";
            }
            else if (FirstFour == ("Z11D"))
            {
                countCtry[xxx] = "Finland";
            }
            else if (FirstFour == ("Z11E"))
            {
                countCtry[xxx] = "Finland";
            }
            else if (FirstFour == ("Z11F"))
            {
                countCtry[xxx] = "Finland";
            }
            else if (FirstFour == ("Z11G"))
            {
                countCtry[xxx] = "Finland";
            }
            else if (FirstFour == ("Z11K"))
            {
                countCtry[xxx] = "Germany";
            }
            else if (FirstFour == ("Z11L"))
            {
                countCtry[xxx] = "Germany";
            }
            else if (FirstFour == ("Z11N"))
            {
                countCtry[xxx] = "Germany";
            }
            else if (FirstFour == ("Z11O"))
            {
                countCtry[xxx] = "Germany";
            }
            else if (FirstFour == ("Z11R"))
            {
                countCtry[xxx] = "Germany";
            }
            else if (FirstFour == ("Z11W"))
            {
                countCtry[xxx] = "Greece";
            }
            else if (FirstFour == ("Z12D"))
            {
                countCtry[xxx] = "Hungary";
            }
            else if (FirstFour == ("Z12E"))
            {
                countCtry[xxx] = "Hungary";
            }
            else if (FirstFour == ("Z12M"))
            {
                countCtry[xxx] = "Indonesia";
            }
            else if (FirstFour == ("Z12Q"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("Z13E"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("Z13T"))
            {
                countCtry[xxx] = "India";
            }
            else if (FirstFour == ("Z14D"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("Z14H"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("Z14L"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("Z14N"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("Z14O"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("Z14P"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("Z14S"))
            {
                countCtry[xxx] = "Iran";
            }
            else if (FirstFour == ("Z14Z"))
            {
                countCtry[xxx] = "Israel";
            }
            else if (FirstFour == ("Z15C"))
            {
                countCtry[xxx] = "Israel";
            }
            else if (FirstFour == ("Z15E"))
            {
                countCtry[xxx] = "Israel";
            }
            else if (FirstFour == ("Z15I"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("Z15N"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("Z16B"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("Z16J"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("Z16L"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("Z16T"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("Z17A"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("Z17C"))
            {
                countCtry[xxx] = "Iraq";
            }
            else if (FirstFour == ("Z17E"))
            {
                countCtry[xxx] = "Jordan";
            }
            else if (FirstFour == ("Z17F"))
            {
                countCtry[xxx] = "Jordan";
            }
            else if (FirstFour == ("Z17G"))
            {
                countCtry[xxx] = "Jordan";
            }
            else if (FirstFour == ("Z17I"))
            {
                countCtry[xxx] = "Jordan";
            }
            else if (FirstFour == ("Z17K"))
            {
                countCtry[xxx] = "Jordan";
            }
            else if (FirstFour == ("Z17N"))
            {
                countCtry[xxx] = "Kenya";
            }
            else if (FirstFour == ("Z18G"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("Z19B"))
            {
                countCtry[xxx] = "Korea";
            }
            else if (FirstFour == ("Z19M"))
            {
                countCtry[xxx] = "Kuwait";
            }
            else if (FirstFour == ("Z19N"))
            {
                countCtry[xxx] = "Laos";
            }
            else if (FirstFour == ("Z19O"))
            {
                countCtry[xxx] = "Lebanon";
            }
            else if (FirstFour == ("Z19X"))
            {
                countCtry[xxx] = "Libya";
            }
            else if (FirstFour == ("Z21Z"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("Z22T"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("Z22W"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("Z23F"))
            {
                countCtry[xxx] = "Mexico";
            }
            else if (FirstFour == ("Z23L"))
            {
                countCtry[xxx] = "Niger";
            }
            else if (FirstFour == ("Z23R"))
            {
                countCtry[xxx] = "Nigeria";
            }
            else if (FirstFour == ("Z23Z"))
            {
                countCtry[xxx] = "Paraguay";
            }
            else if (FirstFour == ("Z24F"))
            {
                countCtry[xxx] = "Pakistan";
            }
            else if (FirstFour == ("Z24N"))
            {
                countCtry[xxx] = "Poland";
            }
            else if (FirstFour == ("Z25M"))
            {
                countCtry[xxx] = "Philippines";
            }
            else if (FirstFour == ("Z25P"))
            {
                // Russia again, reached here by an exact key rather than by the "U" rule; the
                // first pass gave these Z codes China.
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z25Q"))
            {
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z25S"))
            {
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z25T"))
            {
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z25U"))
            {
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z25W"))
            {
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z25X"))
            {
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z25Y"))
            {
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z25Z"))
            {
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z26A"))
            {
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z26B"))
            {
                countCtry[xxx] = "Russia";
            }
            else if (FirstFour == ("Z26D"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("Z26G"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("Z26K"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("Z26T"))
            {
                countCtry[xxx] = "Saudi Arabia";
            }
            else if (FirstFour == ("Z26W"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z26X"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z26Z"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z27B"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z27C"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z27D"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z27E"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z27G"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z27I"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z27K"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z27L"))
            {
                countCtry[xxx] = "South Africa";
            }
            else if (FirstFour == ("Z27P"))
            {
                countCtry[xxx] = "Somalia";
            }
            else if (FirstFour == ("Z27U"))
            {
                countCtry[xxx] = "Serbia and Montenegro";
            }
            else if (FirstFour == ("Z27V"))
            {
                countCtry[xxx] = "Serbia and Montenegro";
            }
            else if (FirstFour == ("Z28P"))
            {
                countCtry[xxx] = "Thailand";
            }
            else if (FirstFour == ("Z28Q"))
            {
                countCtry[xxx] = "Thailand";
            }
            else if (FirstFour == ("Z28S"))
            {
                countCtry[xxx] = "Tunisia";
            }
            else if (FirstFour == ("Z28T"))
            {
                countCtry[xxx] = "Taiwan";
            }
            else if (FirstFour == ("Z28U"))
            {
                countCtry[xxx] = "Taiwan";
            }
            else if (FirstFour == ("Z28W"))
            {
                countCtry[xxx] = "Taiwan";
            }
            else if (FirstFour == ("Z28X"))
            {
                countCtry[xxx] = "Taiwan";
            }
            else if (FirstFour == ("Z28Y"))
            {
                countCtry[xxx] = "Tanzania";
            }


            // Runs after both passes. The slot is still "" only if nothing matched: the
            // two-character prefix is unlisted, the first character is outside C, K, U, Y, Z and
            // the digits, Convert.ToInt16 rejects the tail, and no second-pass key fits, as with
            // "QQAB". A slot that held null or an earlier name on entry fails this test and is
            // left as it was.
            if (countCtry[xxx] == "")
            {
                // Counts each call that ends unresolved. A later call for the same xxx finds
                // "Country NA" already stored, so the test above fails and the counter is not
                // incremented a second time.
                countUnknownCountries++;
                // Stored as a literal name so the slot is no longer empty; anything that later
                // reads countCtry sees "Country NA" rather than a blank.
                countCtry[xxx] = "Country NA";
            }
        }
    }
}
