/*
 * Adds a "Look for Subtitles" entry to the Windows shell context menu for video files, and when
 * one of its items is chosen, opens a web lookup keyed by a hash of the selected file. Main picks
 * one of three paths from the startup arguments. "run" hashes the first selected file and opens
 * the lookup for the language code passed with it, "preferences" may show the Preferences dialog
 * depending on a flag in dialog.ini, and any other start rebuilds the menu. The menu builder gives
 * each language item a command made of "run" plus a code, which is exactly what the "run" path
 * reads back later. The hash is the file length plus the 64-bit words of the first and last 64
 * KiB, printed as 16 lowercase hex digits.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

using WindowsShellMenu;
using System.Collections;
using System.IO;
using System.Diagnostics;



namespace Subtitles
{
    /// <summary>
    /// Keeps all program state in static fields. The menu items, flag paths and the Preferences
    /// instance therefore last for the whole process and are shared by Main and the menu builder.
    /// </summary>
    class Program
    {
        #region shell menu

            /// <summary>
            /// Filled when the type initializes. AddThisApplicationItemsToShellMenu then clears it,
            /// takes ShellMenu.AllMenuItems again and adds every item to it before SaveChanges.
            /// </summary>
            public static ShellMenuItems allMenuItems = ShellMenu.AllMenuItems;
            /// <summary>
            /// Parent of every language item: each sub-item passes it as the last argument to Add,
            /// so it must be assigned before the first sub-item is added. It stays null until
            /// AddThisApplicationItemsToShellMenu runs.
            /// </summary>
            public static ShellMenuItem menuLookForSubtitles = null;
            public static ShellMenuItem menuPreferences = null;

            /// <summary>
            /// Comma-separated extensions with no dots or spaces. Only the two top-level entries
            /// pass it as the fourth argument of Add; the language sub-items pass null there and
            /// sit under menuLookForSubtitles instead. Adding a format means appending ",ext" to
            /// this one string.
            /// </summary>
            public static string menuItemExtensions = "264,3g2,3gp,amv,asf,avi,avs,divx,flv,m2ts,m2v,mkv,mov,mp4,mpeg,mpg,rm,rmvb,vob,wmv,f4v,mpeg4,swf,xvid";

        #endregion

        /// <summary>
        /// Assigned only in the "preferences" branch of Main, just before the dialog is shown, so
        /// it stays null in the other two branches.
        /// </summary>
        public static Preferences config = null;
        
        // language codes and paths of their flags
        public static string alb = "alb"; public static string alb_path = Application.StartupPath + "\\flags\\albanian.gif";
        /// <summary>
        /// Each language has a code string and a flag image path, and both are public static so
        /// getReflection can read them by name. The paths are fixed from Application.StartupPath
        /// when the class initializes: a startup folder D gives D\flags\arabic.gif.
        /// </summary>
        public static string ara = "ara"; public static string ara_path = Application.StartupPath + "\\flags\\arabic.gif";
        public static string arm = "arm"; public static string arm_path = Application.StartupPath + "\\flags\\armenian.gif";        
        public static string asy = "asy"; public static string asy_path = Application.StartupPath + "\\flags\\assyrian.gif";
        public static string bos = "bos"; public static string bos_path = Application.StartupPath + "\\flags\\bosnian.gif";
        public static string bul = "bul"; public static string bul_path = Application.StartupPath + "\\flags\\bulgarian.gif";
        public static string cat = "cat"; public static string cat_path = Application.StartupPath + "\\flags\\catalan.gif";
        public static string chi = "chi"; public static string chi_path = Application.StartupPath + "\\flags\\chinese.gif";
        public static string hrv = "hrv"; public static string hrv_path = Application.StartupPath + "\\flags\\croatian.gif";
        public static string cze = "cze"; public static string cze_path = Application.StartupPath + "\\flags\\czech.gif";
        public static string dan = "dan"; public static string dan_path = Application.StartupPath + "\\flags\\danish.gif";
        public static string nld = "nld"; public static string nld_path = Application.StartupPath + "\\flags\\dutch.gif";
        /// <summary>
        /// To add a language, add a code and path pair here and a matching block in
        /// AddThisApplicationItemsToShellMenu. The flag file must exist in the flags folder,
        /// because the builder loads every path with Image.FromFile.
        /// </summary>
        public static string eng = "eng"; public static string eng_path = Application.StartupPath + "\\flags\\english.gif";
        public static string esp = "esp"; public static string esp_path = Application.StartupPath + "\\flags\\esperanto.gif";
        public static string est = "est"; public static string est_path = Application.StartupPath + "\\flags\\estonian.gif";
        public static string fsi = "fsi"; public static string fsi_path = Application.StartupPath + "\\flags\\farsi.gif";
        public static string fin = "fin"; public static string fin_path = Application.StartupPath + "\\flags\\finnish.gif";
        public static string fra = "fra"; public static string fra_path = Application.StartupPath + "\\flags\\french.gif";        
        public static string glg = "glg"; public static string glg_path = Application.StartupPath + "\\flags\\galician.gif";
        public static string geo = "geo"; public static string geo_path = Application.StartupPath + "\\flags\\georgian.gif";
        public static string deu = "deu"; public static string deu_path = Application.StartupPath + "\\flags\\deutsch.gif";
        public static string grc = "grc"; public static string grc_path = Application.StartupPath + "\\flags\\greek.gif";
        public static string isr = "isr"; public static string isr_path = Application.StartupPath + "\\flags\\hebrew.gif";
        public static string hin = "hin"; public static string hin_path = Application.StartupPath + "\\flags\\hindi.gif";
        public static string hun = "hun"; public static string hun_path = Application.StartupPath + "\\flags\\hungarian.gif";
        public static string isl = "isl"; public static string isl_path = Application.StartupPath + "\\flags\\icelandic.gif";
        public static string ind = "ind"; public static string ind_path = Application.StartupPath + "\\flags\\indonesian.gif";
        public static string ita = "ita"; public static string ita_path = Application.StartupPath + "\\flags\\italian.gif";
        public static string jpn = "jpn"; public static string jpn_path = Application.StartupPath + "\\flags\\japanese.gif";
        public static string kaz = "kaz"; public static string kaz_path = Application.StartupPath + "\\flags\\kazakh.gif";
        public static string kor = "kor"; public static string kor_path = Application.StartupPath + "\\flags\\korean.gif";
        public static string lva = "lva"; public static string lva_path = Application.StartupPath + "\\flags\\latvian.gif";
        public static string lit = "lit"; public static string lit_path = Application.StartupPath + "\\flags\\lithuanian.gif";
        public static string ltz = "ltz"; public static string ltz_path = Application.StartupPath + "\\flags\\luxembourgish.gif";
        public static string mkd = "mkd"; public static string mkd_path = Application.StartupPath + "\\flags\\macedonian.gif";
        public static string may = "may"; public static string may_path = Application.StartupPath + "\\flags\\malay.gif";
        public static string nor = "nor"; public static string nor_path = Application.StartupPath + "\\flags\\norwegian.gif";
        public static string occ = "occ"; public static string occ_path = Application.StartupPath + "\\flags\\occitan.gif";
        public static string pol = "pol"; public static string pol_path = Application.StartupPath + "\\flags\\polish.gif";
        public static string por = "por"; public static string por_path = Application.StartupPath + "\\flags\\portuguese.gif";
        public static string bra = "bra"; public static string bra_path = Application.StartupPath + "\\flags\\Portuguese-br.gif";
        public static string rum = "rum"; public static string rum_path = Application.StartupPath + "\\flags\\romanian.gif";
        public static string rus = "rus"; public static string rus_path = Application.StartupPath + "\\flags\\russian.gif";
        public static string zaf = "zaf"; public static string zaf_path = Application.StartupPath + "\\flags\\serbian.gif";
        public static string slk = "slk"; public static string slk_path = Application.StartupPath + "\\flags\\slovak.gif";
        public static string slv = "slv"; public static string slv_path = Application.StartupPath + "\\flags\\slovenian.gif";        
        public static string spa = "spa"; public static string spa_path = Application.StartupPath + "\\flags\\spanish.gif";
        public static string swe = "swe"; public static string swe_path = Application.StartupPath + "\\flags\\swedish.gif";
        public static string syr = "syr"; public static string syr_path = Application.StartupPath + "\\flags\\syriac.gif";
        public static string tha = "tha"; public static string tha_path = Application.StartupPath + "\\flags\\thai.gif";
        public static string tur = "tur"; public static string tur_path = Application.StartupPath + "\\flags\\turkish.gif";
        public static string ukr = "ukr"; public static string ukr_path = Application.StartupPath + "\\flags\\ukrainian.gif";
        public static string urd = "urd"; public static string urd_path = Application.StartupPath + "\\flags\\urdu.gif";
        public static string vtn = "vtn"; public static string vtn_path = Application.StartupPath + "\\flags\\vietnamese.gif";
        /// <summary>
        /// Used by the last language item, "Others", whose code is sent in the lookup in the same
        /// way as a real language code.
        /// </summary>
        public static string oth = "oth"; public static string oth_path = Application.StartupPath + "\\flags\\other.gif";


        /// <summary>
        /// Runs once per shell invocation and ends after the chosen branch. The branches are tested
        /// in order and exclude each other, so a command holding both "run" and "preferences" takes
        /// the run path.
        /// </summary>
        static void Main(string[] args)
        {

            // change to your own
            ShellMenu.LicenseOwner = "Jane Example";
            ShellMenu.LicenseKey = "YOUR-LICENSE-KEY";
            // These settings are made before StartupCommand is queried in any branch;
            // AddThisApplicationItemsToShellMenu assigns the same values again.
            ShellMenu.ApplicationName = "Subtitles";

            // Language items are registered with the two-entry command "run" plus a code, so in
            // this branch Arguments[1] is expected to hold that code, or "all" for the All
            // languages item. The Dutch item, for example, sends "nld", and the opened page name
            // ends in -nld- followed by the 16 hex digits and .htm.
            if (ShellMenu.StartupCommand.IsIncludingArgument("run"))
            {
                // generate file hash
                byte[] hash_movie = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));

                // run default browser to find subtitles based on movie hash
                Process.Start("http://hashlookup.example/hash-" + ShellMenu.StartupCommand.Arguments[1] + "-" + ToHexadecimal(hash_movie) + ".htm");

            }

            else if (ShellMenu.StartupCommand.IsIncludingArgument("preferences"))
            {
                // set session param
                string dialog = "";

                // verify if dialog is showed
                StreamReader dialog_config = new StreamReader(Application.StartupPath + "\\dialog.ini");
                // Reads the file exactly as stored, so "0" followed by a newline does not match
                // the test below. A missing dialog.ini makes the StreamReader constructor throw
                // FileNotFoundException, and the program ends without showing anything.
                dialog = dialog_config.ReadToEnd();
                // Closed before the same file is rewritten below; a StreamWriter on the still-open
                // file would fail with an IOException.
                dialog_config.Close();

                // Only the exact text "0" opens the dialog; "1", an empty file or any other
                // content leaves the file as it is and exits. The flag becomes "1" before the
                // dialog appears, so a later "preferences" run shows nothing while the file still
                // holds "1".
                if (dialog == "0")
                {
                    // turn on showing ini
                    dialog = "1";
                    // Overwrites dialog.ini with the single character "1" and no newline, creating
                    // the file if it is absent.
                    StreamWriter newdialog_config = new StreamWriter(Application.StartupPath + "\\dialog.ini");
                    newdialog_config.Write(dialog);
                    newdialog_config.Close();

                    // show dialog result
                    config = new Preferences();
                    // ShowDialog blocks until the form closes, and Main ends right after, so the
                    // process lasts exactly as long as the dialog.
                    config.ShowDialog();                

                }
                
            }

            // install menu
            else
            {
                // Called before AddThisApplicationItemsToShellMenu, whose own Clear and
                // SaveChanges then write the full item set again. This branch also runs when the
                // program starts with neither "run" nor "preferences".
                ShellMenu.Uninstall();
                AddThisApplicationItemsToShellMenu();                
            }

        }

        /// <summary>
        /// Returns the current value of a public static field of Program, found by name, as text:
        /// getReflection("eng_path") gives the English flag path and getReflection("eng") gives
        /// "eng". Names are case-sensitive. An unknown or non-public name makes GetField return
        /// null, so the GetValue call throws NullReferenceException; a field holding null throws
        /// the same way at ToString.
        /// </summary>
        public static string getReflection(string field)
        {
            Type program = typeof(Program);
            // GetField with only a name searches public fields, static or instance.
            FieldInfo campo = program.GetField(field);
            // The target is null because every field read here is static.
            return campo.GetValue(null).ToString();
        }


        /// <summary>
        /// Builds the whole context menu in one pass. The order is a separator, the top-level "Look
        /// for Subtitles" entry, an "All languages" sub-item, one sub-item per language field with
        /// "Others" last, a "Language preferences" entry and a closing separator. The method then
        /// saves and starts shellmenu.exe. A missing flag image throws before SaveChanges, so that
        /// call saves nothing.
        /// </summary>
        public static void AddThisApplicationItemsToShellMenu()
        {
    
            // Recreate your license info
            ShellMenu.LicenseOwner = "Jane Example";
            ShellMenu.LicenseKey = "YOUR-LICENSE-KEY";
            // Same values Main sets, so the ShellMenu settings are in place even when this method
            // is called on its own.
            ShellMenu.ApplicationName = "Subtitles";


            #region Look for subtitles menu items

                // Clear the items
                allMenuItems.Clear();

                // Get an initial Shell Menu item set (of unspecified ShellMenuItemType since we do not specify it)
                allMenuItems = ShellMenu.AllMenuItems;

                // Determines the start of this context menu items, below Paste (if there is one)                
                allMenuItems.AddSeparator();

                // Shows subtitles main item
                menuLookForSubtitles = allMenuItems.Add("Look for Subtitles", null, ShellMenuItemIcon.CubeRainbow, menuItemExtensions);

                    // all
                    List<string> command_all = new List<string>();
                    // The list always holds two entries: "run", which Main tests for, and a
                    // selector that each block below replaces. It starts as run/all for the All
                    // languages item.
                    command_all.Add("run");
                    command_all.Add("all");
                    // The All languages item gets a built-in icon, while every language item below
                    // loads its flag from disk.
                    allMenuItems.Add("All languages", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.MarkQuestionGray, null, menuLookForSubtitles);

                    // alb
                    command_all.RemoveAt(1); command_all.Add(alb);
                    // Every block follows the same pattern: RemoveAt(1) drops the previous
                    // selector and Add appends the new code, keeping the code at index 1, where
                    // Main reads it. After this block the list is run/alb. Image.FromFile throws
                    // FileNotFoundException if alb_path is missing, which stops the whole build.
                    allMenuItems.Add("Albanian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(alb_path)), null, menuLookForSubtitles);

                    // ara
                    command_all.RemoveAt(1); command_all.Add(ara);
                    allMenuItems.Add("Arabic", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(ara_path)), null, menuLookForSubtitles);

                    // asy
                    command_all.RemoveAt(1); command_all.Add(asy);
                    allMenuItems.Add("Assyrian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(asy_path)), null, menuLookForSubtitles);

                    // bos
                    command_all.RemoveAt(1); command_all.Add(bos);
                    allMenuItems.Add("Bosnian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(bos_path)), null, menuLookForSubtitles);

                    // bul
                    command_all.RemoveAt(1); command_all.Add(bul);
                    allMenuItems.Add("Bulgarian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(bul_path)), null, menuLookForSubtitles);

                    // cat
                    command_all.RemoveAt(1); command_all.Add(cat);
                    allMenuItems.Add("Catalan", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(cat_path)), null, menuLookForSubtitles);

                    // chi
                    command_all.RemoveAt(1); command_all.Add(chi);
                    allMenuItems.Add("Chinese", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(chi_path)), null, menuLookForSubtitles);

                    // hrv
                    command_all.RemoveAt(1); command_all.Add(hrv);
                    allMenuItems.Add("Croatian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(hrv_path)), null, menuLookForSubtitles);

                    // cze
                    command_all.RemoveAt(1); command_all.Add(cze);
                    allMenuItems.Add("Czech", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(cze_path)), null, menuLookForSubtitles);

                    // dan
                    command_all.RemoveAt(1); command_all.Add(dan);
                    allMenuItems.Add("Danish", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(dan_path)), null, menuLookForSubtitles);

                    // nld
                    command_all.RemoveAt(1); command_all.Add(nld);
                    allMenuItems.Add("Dutch", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(nld_path)), null, menuLookForSubtitles);

                    // eng
                    command_all.RemoveAt(1); command_all.Add(eng);
                    allMenuItems.Add("English", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(eng_path)), null, menuLookForSubtitles);

                    // esp
                    command_all.RemoveAt(1); command_all.Add(esp);
                    allMenuItems.Add("Esperanto", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(esp_path)), null, menuLookForSubtitles);

                    // est
                    command_all.RemoveAt(1); command_all.Add(est);
                    allMenuItems.Add("Estonian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(est_path)), null, menuLookForSubtitles);

                    // fsi
                    command_all.RemoveAt(1); command_all.Add(fsi);
                    allMenuItems.Add("Farsi", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(fsi_path)), null, menuLookForSubtitles);

                    // fin
                    command_all.RemoveAt(1); command_all.Add(fin);
                    allMenuItems.Add("Finnish", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(fin_path)), null, menuLookForSubtitles);

                    // fra
                    command_all.RemoveAt(1); command_all.Add(fra);
                    allMenuItems.Add("French", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(fra_path)), null, menuLookForSubtitles);

                    // glg
                    command_all.RemoveAt(1); command_all.Add(glg);
                    allMenuItems.Add("Galician", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(glg_path)), null, menuLookForSubtitles);

                    // geo
                    command_all.RemoveAt(1); command_all.Add(geo);
                    allMenuItems.Add("Georgian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(geo_path)), null, menuLookForSubtitles);

                    // deu
                    command_all.RemoveAt(1); command_all.Add(deu);
                    allMenuItems.Add("German", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(deu_path)), null, menuLookForSubtitles);

                    // grc
                    command_all.RemoveAt(1); command_all.Add(grc);
                    allMenuItems.Add("Greek", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(grc_path)), null, menuLookForSubtitles);

                    // isr
                    command_all.RemoveAt(1); command_all.Add(isr);
                    allMenuItems.Add("Hebrew", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(isr_path)), null, menuLookForSubtitles);

                    // hin
                    command_all.RemoveAt(1); command_all.Add(hin);
                    allMenuItems.Add("Hindi", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(hin_path)), null, menuLookForSubtitles);

                    // hun
                    command_all.RemoveAt(1); command_all.Add(hun);
                    allMenuItems.Add("Hungarian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(hun_path)), null, menuLookForSubtitles);

                    // isl
                    command_all.RemoveAt(1); command_all.Add(isl);
                    allMenuItems.Add("Icelandic", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(isl_path)), null, menuLookForSubtitles);

                    // ind
                    command_all.RemoveAt(1); command_all.Add(ind);
                    allMenuItems.Add("Indonesian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(ind_path)), null, menuLookForSubtitles);

                    // ita
                    command_all.RemoveAt(1); command_all.Add(ita);
                    allMenuItems.Add("Italian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(ita_path)), null, menuLookForSubtitles);

                    // jpn
                    command_all.RemoveAt(1); command_all.Add(jpn);
                    allMenuItems.Add("Japanese", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(jpn_path)), null, menuLookForSubtitles);

                    // kaz
                    command_all.RemoveAt(1); command_all.Add(kaz);
                    allMenuItems.Add("Kazakh", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(kaz_path)), null, menuLookForSubtitles);

                    // kor
                    command_all.RemoveAt(1); command_all.Add(kor);
                    allMenuItems.Add("Korean", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(kor_path)), null, menuLookForSubtitles);

                    // lva
                    command_all.RemoveAt(1); command_all.Add(lva);
                    allMenuItems.Add("Latvian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(lva_path)), null, menuLookForSubtitles);

                    // lit
                    command_all.RemoveAt(1); command_all.Add(lit);
                    allMenuItems.Add("Lithuanian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(lit_path)), null, menuLookForSubtitles);

                    // ltz
                    command_all.RemoveAt(1); command_all.Add(ltz);
                    allMenuItems.Add("Luxembourgish", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(ltz_path)), null, menuLookForSubtitles);

                    // mkd
                    command_all.RemoveAt(1); command_all.Add(mkd);
                    allMenuItems.Add("Macedonian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(mkd_path)), null, menuLookForSubtitles);

                    // may
                    command_all.RemoveAt(1); command_all.Add(may);
                    allMenuItems.Add("Malay", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(may_path)), null, menuLookForSubtitles);

                    // nor
                    command_all.RemoveAt(1); command_all.Add(nor);
                    allMenuItems.Add("Norwegian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(nor_path)), null, menuLookForSubtitles);

                    // occ
                    command_all.RemoveAt(1); command_all.Add(occ);
                    allMenuItems.Add("Occitan", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(occ_path)), null, menuLookForSubtitles);

                    // pol
                    command_all.RemoveAt(1); command_all.Add(pol);
                    allMenuItems.Add("Polish", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(pol_path)), null, menuLookForSubtitles);

                    // por
                    command_all.RemoveAt(1); command_all.Add(por);
                    allMenuItems.Add("Portuguese", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(por_path)), null, menuLookForSubtitles);

                    // bra
                    command_all.RemoveAt(1); command_all.Add(bra);
                    // Portuguese and Portuguese-br are separate items with the codes por and bra,
                    // so each sends its own code in the lookup.
                    allMenuItems.Add("Portuguese-br", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(bra_path)), null, menuLookForSubtitles);

                    // rum
                    command_all.RemoveAt(1); command_all.Add(rum);
                    allMenuItems.Add("Romanian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(rum_path)), null, menuLookForSubtitles);

                    // rus
                    command_all.RemoveAt(1); command_all.Add(rus);
                    allMenuItems.Add("Russian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(rus_path)), null, menuLookForSubtitles);

                    // zaf
                    command_all.RemoveAt(1); command_all.Add(zaf);
                    allMenuItems.Add("Serbian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(zaf_path)), null, menuLookForSubtitles);

                    // slk
                    command_all.RemoveAt(1); command_all.Add(slk);
                    allMenuItems.Add("Slovak", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(slk_path)), null, menuLookForSubtitles);

                    // slv
                    command_all.RemoveAt(1); command_all.Add(slv);
                    allMenuItems.Add("Slovenian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(slv_path)), null, menuLookForSubtitles);

                    // spa
                    command_all.RemoveAt(1); command_all.Add(spa);
                    allMenuItems.Add("Spanish", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(spa_path)), null, menuLookForSubtitles);

                    // swe
                    command_all.RemoveAt(1); command_all.Add(swe);
                    allMenuItems.Add("Swedish", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(swe_path)), null, menuLookForSubtitles);

                    // syr
                    command_all.RemoveAt(1); command_all.Add(syr);
                    allMenuItems.Add("Syriac", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(syr_path)), null, menuLookForSubtitles);

                    // tha
                    command_all.RemoveAt(1); command_all.Add(tha);
                    allMenuItems.Add("Thai", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(tha_path)), null, menuLookForSubtitles);

                    // tur
                    command_all.RemoveAt(1); command_all.Add(tur);
                    allMenuItems.Add("Turkish", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(tur_path)), null, menuLookForSubtitles);

                    // ukr
                    command_all.RemoveAt(1); command_all.Add(ukr);
                    allMenuItems.Add("Ukrainian", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(ukr_path)), null, menuLookForSubtitles);

                    // urd
                    command_all.RemoveAt(1); command_all.Add(urd);
                    allMenuItems.Add("Urdu", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(urd_path)), null, menuLookForSubtitles);

                    // vtn
                    command_all.RemoveAt(1); command_all.Add(vtn);
                    allMenuItems.Add("Vietnamese", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(vtn_path)), null, menuLookForSubtitles);

                    // oth
                    command_all.RemoveAt(1); command_all.Add(oth);
                    // Last language block: after it the list holds run/oth and is not used again.
                    allMenuItems.Add("Others", ShellMenuItemCommand.ToRunThisProgram(command_all), ShellMenuItemIcon.FromImage(Image.FromFile(oth_path)), null, menuLookForSubtitles);
                    
            #endregion


                // Preferences item and the end of this context menu items, below all items                
                menuPreferences = allMenuItems.Add("Language preferences", ShellMenuItemCommand.ToRunThisProgram("preferences"), ShellMenuItemIcon.CubeBlueBorder, menuItemExtensions);
                // Paired with the AddSeparator placed before the subtitles entry. The preferences
                // entry above uses the single argument "preferences" instead of a list, which
                // sends it to Main's second branch rather than the run branch.
                allMenuItems.AddSeparator();



            // Save the changes we have made -- (the current StartupCommand is used)
            allMenuItems.SaveChanges();
            
            // run shell menu editor
            Process.Start(Application.StartupPath + "\\shellmenu.exe");            
            
        }

        /// <summary>
        /// Gives the ToString text of the first element only. The result is opened as a single
        /// path, so the first selected file is looked up when several are passed. An empty input
        /// gives an empty string, and File.OpenRead rejects that.
        /// </summary>
        private static string ArrayToString(IEnumerable _arrayToConvert) 
		{ 
            StringBuilder builder = new StringBuilder(); 
            foreach (object _object in _arrayToConvert) 
            {
                // A null first element throws NullReferenceException here. The caller passes
                // StartupCommand.FilesDirectoriesDrivesAddresses unchanged.
                builder.Append(_object.ToString());
                // Several paths joined would name no file
                break;
            }
            
            return builder.ToString();
        }

        /// <summary>
        /// Opens the file read-only and hands the stream to the Stream overload; the using block
        /// disposes the stream even when hashing throws. A missing file makes File.OpenRead throw
        /// before any hashing starts.
        /// </summary>
        private static byte[] ComputeMovieHash(string filename)
        {
            byte[] result;

            using (Stream input = File.OpenRead(filename))
            {
                // Receives the 8-byte hash with its most significant byte first, ready for
                // ToHexadecimal.
                result = ComputeMovieHash(input);
            }

            return result;
        }

        /// <summary>
        /// Computes a 64-bit sum of the stream length plus the 8-byte words of the first 64 KiB and
        /// of the last 64 KiB. The additions wrap on overflow, because C# integer arithmetic is
        /// unchecked by default, so any file size gives a result. The stream must support Length,
        /// Read and setting Position, and it is closed before returning.
        /// </summary>
        private static byte[] ComputeMovieHash(Stream input)
        {
            long streamsize;
            long hash;
            long i;
            byte[] array;
                        
            // The length seeds the sum, so two files with the same head and tail bytes but
            // different sizes still get different hashes.
            streamsize = input.Length;
            hash = streamsize;

            // One buffer reused for every 8-byte word in both passes; a new byte array starts as
            // zeros.
            array = new byte[8];

            // 65536 / 8 = 8192 reads of 8 bytes cover at most 64 KiB. && tests the counter first,
            // so no extra Read is consumed after the 8192nd word, and the loop also ends when Read
            // returns 0 at end of stream. For a 100-byte file this pass makes 12 full reads plus
            // one 4-byte read, 13 additions in all.
            for (i = 0; i < 65536 / 8 && input.Read(array, 0, 8) > 0; i++)
            {
                // A short read refills only the front of the array, so the summed word keeps the
                // previous word's bytes in its tail. ToInt64 uses the machine's byte order, which
                // on x86 Windows makes the first byte the least significant.
                hash += BitConverter.ToInt64(array, 0);
            }

            // Seeks to the start of the last 64 KiB: for a 1,048,576-byte file that is 983,040.
            // Files under 64 KiB start again at 0, so for a 100-byte file both passes read the
            // same 100 bytes and each word is counted twice.
            input.Position = Math.Max(0, streamsize - 65536);
            // Same bounds as the first pass, but the reads now start from the position set above.
            for (i = 0; i < 65536 / 8 && input.Read(array, 0, 8) > 0; i++)
            {
                hash += BitConverter.ToInt64(array, 0);
            }
            // Closes the stream that was passed in, so a caller cannot read from it after hashing.
            input.Close();

            // GetBytes also uses the machine's byte order, and Reverse then puts the most
            // significant byte first. A sum of 0x100 becomes 00 00 00 00 00 00 01 00 and prints as
            // 0000000000000100.
            byte[] result = BitConverter.GetBytes(hash);
            Array.Reverse(result);
            return result;
        }

        /// <summary>
        /// Turns each byte into two lowercase hex digits, so the 8-byte hash always gives 16
        /// characters; an empty array gives "".
        /// </summary>
        private static string ToHexadecimal(byte[] bytes)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // "x2" pads to two digits, so 10 prints as "0a" and 255 as "ff". Plain "x" would
                // print 10 as "a" and shift every later digit in the page name.
                builder.Append(bytes[i].ToString("x2"));
            }
            return builder.ToString();
        }

    }
}
