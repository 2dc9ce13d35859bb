/*
 * Builds a context-menu group for video files through the ShellMenu library, and when this same
 * program is launched from one of those menu items, it looks up subtitles for the clicked file.
 * One method does both jobs. It rebuilds the whole menu, and after adding each item it checks
 * whether the current launch carries that item's argument. On a match it hashes the first selected
 * file, opens a web page named after the language code and the hash, and returns without saving.
 * Only a launch with no matching argument reaches the end, where the menu is saved and the
 * ShellMenu application is started. The hash adds the file length to sums of 64-bit words read
 * from the first and last 64 KiB of the file.
 */
namespace Subtitles
{
    using System;
    using System.Collections;

    // Remember to add ShellMenu.dll as reference to your project.
    using WindowsShellMenu;
    using System.IO;
    using System.Windows.Forms;

    // Common program example
    class Program
    {
        // Main entry
        static void Main(string[] args)
        {
            // If a distribution license key/owner is used. 
            // No needs to set LicenseOwner/LicenseKey for example AddThisApplicationItemsToShellMenu
            ShellMenu.LicenseOwner = "Sample Licensee";
            // License owner and key go on the static ShellMenu class before the menu collection is
            // used. The argument that picks a language is read later through
            // ShellMenu.StartupCommand, not from args.
            ShellMenu.LicenseKey = "YOUR-LICENSE-KEY";

            // ApplicationName is set before AllMenuItems is touched. The method called next sets
            // the same name again, so calling that method directly gives the same state.
            ShellMenu.ApplicationName = "Subtitles";
        

            // A plain launch and a launch from a menu item both go through this one call. Which
            // branch runs is decided inside it, from the startup arguments alone.
            AddThisApplicationItemsToShellMenu();
        }

        /// <summary>
        /// Rebuilds the menu and dispatches a menu-item launch in one pass. Items are added in a
        /// fixed order, and each language check sits right after its own item. A launch with
        /// argument "spa" therefore adds every item up to Spanish and loads the flag images of all
        /// of them, then opens the page and returns. Because each branch returns, only the first
        /// argument that matches in this order is acted on. A return skips SaveChanges, so only a
        /// launch with none of these arguments writes the menu.
        /// </summary>
        public static void AddThisApplicationItemsToShellMenu()
        {
            // Repeats the settings Main makes, so this method works when it is called on its own.
            // The values must be in place before AllMenuItems is cleared below or saved at the
            // end.
            ShellMenu.LicenseOwner = "Sample Licensee";
            ShellMenu.LicenseKey = "YOUR-LICENSE-KEY";

            ShellMenu.ApplicationName = "Subtitles";
            // Will add items to ShellMenu and when users hit OK button in UI they will be added to the UI

            // Clear all items.
            // We will start fresh adding items
            ShellMenu.AllMenuItems.Clear();

            // Comma-separated extensions, without dots. Every Add call below passes this exact
            // string as its filter argument, so the parent and all of its children carry one
            // identical set of extensions. To change the set for the whole group, edit only this
            // string.
            string extensoes = "3g2,3gp,3gp2,3gpp,3gpp2,3mm,3p2,60d,aep,ajp,amv,amx,arf,asf,asx,avb,avd,avi,avs,avs,axm,bdm,bik,bin,bix,bmk,box,bs4,bsf,byu,camrec,clpi,cpi,cvc,d2v,d3v,dat,dav,dce,dck,ddat,dif,dir,divx,dlx,dmb,dmsm,dmss,dnc,dpg,dream,dsy,dv,dvdmedia,dvr-ms,dvx,dxr,evo,eye,f4v,fbr,fbz,fcp,flc,flh,fli,flv,flx,gl,grasp,gts,gvi,gvp,hdmov,hkm,ifo,imoviep,iva,ivf,ivr,ivs,izz,izzy,jts,lsf,lsx,m15,m1pg,m1v,m21,m2a,m2p,m2t,m2ts,m2v,m4e,m4u,m4v,m75,meta,mgv,mj2,mjp,mjpg,mkv,mmv,mnv,mod,modd,moff,moi,moov,mov,movie,mp21,mp21,mp2v,mp4,mp4v,mpe,mpeg,mpeg4,mpf,mpg,mpg2,mpl,mpls,mpv,mpv2,mqv,msdvd,msh,mswmm,mts,mtv,mvb,mvc,mvd,mve,mvp,mxf,mys,ncor,nsv,nvc,ogm,ogv,ogx,par,pds,pgi,piv,playlis,pmf,prel,pro,prproj,psh,pva,pvr,pxv,qt,qtch,qtl,qtm,qtz,rcproje,rdb,rec,rm,rms,rmvb,roq,rp,rts,rts,rum,rv,sbk,sbt,scm,scn,sfvidcage,smi,smil,smk,sml,smv,spl,srt,ssm,str,stx,svi,swf,swi,swt,tda3mt,tivo,tix,tod,tp,tp0,tpd,tpr,trp,ts,tvs,vc1,vcr,vcv,vdo,vdr,veg,vem,vf,vfw,vfz,vgz,vid,viewl,viv,vivo,vlab,vob,vp3,vp6,vp7,vro,vsp,w32,wcp,wm,wmd,wmmp,wmv,wmx,wp3,wpl,wtv,wvx,xfl,xvid,yuv,zm1,zm2,zm3,zmv";
            // The parent item gets a null command. Every later Add call names it as its last
            // argument, which places the language items under it. Its icon is a built-in value, so
            // creating it reads no file from disk.
            ShellMenuItem submenu0 = ShellMenu.AllMenuItems.Add("Look for Subtitles", null, ShellMenuItemIcon.CubeBlueBorder, extensoes);
            // Only the parent is made bold. The children keep whatever default the library gives
            // them.
            submenu0.IsBold = true;

            // The "ALL" child has a null icon, so unlike the language items it loads no image and
            // is added even when the flags folder is absent. The argument "all" given to
            // ToRunThisProgram here is the string tested right below; the two must stay equal for
            // this item's launch to be recognised.
            ShellMenu.AllMenuItems.Add("ALL", ShellMenuItemCommand.ToRunThisProgram("all"), null, extensoes, submenu0);

            // This check runs before any flag image is loaded, so an "all" launch never touches
            // the flags folder. On a match, the rest of the menu is not built in this run and
            // nothing is saved.
            if(ShellMenu.StartupCommand.IsIncludingArgument("all")){
                // Only the first selected path is hashed; when several files are selected, the
                // others are ignored. An empty selection gives an empty path, and File.OpenRead
                // then throws ArgumentException, so no page is opened. The result is always 8
                // bytes.
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                // The page name joins the language code, a hyphen and the 16 lowercase hex digits
                // of the hash. For a hash whose value is 1, the name part reads
                // all-0000000000000001.
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-all-" + ToHexadecimal(fileHash)+  ".htm");
                // Returning here ends the run without calling SaveChanges and without starting
                // shellmenu.exe.
                return;
            }

            // Every language item follows this pattern: a display name, a short argument for the
            // relaunch, a flag image read from the flags folder next to the executable, the shared
            // extension list, and the parent. Application.StartupPath has no trailing backslash,
            // so the literal adds one. Image.FromFile throws FileNotFoundException for a missing
            // image, which ends the method before any later item, check or save.
            ShellMenu.AllMenuItems.Add("Albanian", ShellMenuItemCommand.ToRunThisProgram("alb"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\albanian.gif")), extensoes, submenu0);
            // The string tested here must equal the one given to ToRunThisProgram just above. If
            // they differ, clicking the item relaunches the program without any branch matching,
            // and the run then rebuilds and saves the menu and starts shellmenu.exe instead of
            // opening a page.
            if (ShellMenu.StartupCommand.IsIncludingArgument("alb")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-alb-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            // Each code must differ from every other code in this method, because the checks run
            // top to bottom and the first match returns. A code reused further down would never
            // reach its own branch.
            ShellMenu.AllMenuItems.Add("Arabic", ShellMenuItemCommand.ToRunThisProgram("ara"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\arabic.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("ara")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-ara-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Assyrian", ShellMenuItemCommand.ToRunThisProgram("asy"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\assyrian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("asy")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-asy-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Bosnian", ShellMenuItemCommand.ToRunThisProgram("bos"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\bosnian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("bos")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-bos-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Bulgarian", ShellMenuItemCommand.ToRunThisProgram("bul"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\bulgarian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("bul")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-bul-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Catalan", ShellMenuItemCommand.ToRunThisProgram("cat"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\catalan.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("cat")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-cat-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            // The branches differ only in three places: the display name, the argument code (used
            // in both the command and the check) and the image file name. Adding a language means
            // copying one pair and changing those three.
            ShellMenu.AllMenuItems.Add("Chinese", ShellMenuItemCommand.ToRunThisProgram("chi"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\chinese.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("chi")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-chi-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            // The argument code is not derived from the display name. Each code is a literal
            // chosen per item, and the same literal must appear in the command, the check and the
            // page name.
            ShellMenu.AllMenuItems.Add("Croatian", ShellMenuItemCommand.ToRunThisProgram("hrv"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\croatian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("hrv")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-hrv-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
           
            ShellMenu.AllMenuItems.Add("Czech", ShellMenuItemCommand.ToRunThisProgram("cze"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\czech.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("cze")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-cze-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Danish", ShellMenuItemCommand.ToRunThisProgram("dan"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\danish.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("dan")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-dan-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Dutch", ShellMenuItemCommand.ToRunThisProgram("nld"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\dutch.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("nld")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-nld-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            // The work done on a match is the same for every language. Only the code written into
            // the page name changes, so the hash of a given file is identical whichever item was
            // chosen.
            ShellMenu.AllMenuItems.Add("English", ShellMenuItemCommand.ToRunThisProgram("eng"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\english.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("eng")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-eng-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Esperanto", ShellMenuItemCommand.ToRunThisProgram("esp"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\esperanto.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("esp")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-esp-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Estonian", ShellMenuItemCommand.ToRunThisProgram("est"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\estonian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("est")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-est-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Farsi", ShellMenuItemCommand.ToRunThisProgram("fsi"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\farsi.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("fsi")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-fsi-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Finnish", ShellMenuItemCommand.ToRunThisProgram("fin"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\finnish.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("fin")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-fin-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("French", ShellMenuItemCommand.ToRunThisProgram("fra"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\french.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("fra")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-fra-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Galician", ShellMenuItemCommand.ToRunThisProgram("glc"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\galician.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("glc")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-glc-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Georgian", ShellMenuItemCommand.ToRunThisProgram("geo"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\georgian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("geo")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-geo-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            // The image file for this item is deutsch.gif, which is not named after the display
            // name. Each image path is used exactly as written, so renaming a flag file means
            // changing the literal here too.
            ShellMenu.AllMenuItems.Add("German", ShellMenuItemCommand.ToRunThisProgram("deu"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\deutsch.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("deu")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-deu-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Greek", ShellMenuItemCommand.ToRunThisProgram("grc"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\greek.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("grc")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-grc-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            // Hebrew uses the code "isr", and that same code appears in both its check and its
            // page name.
            ShellMenu.AllMenuItems.Add("Hebrew", ShellMenuItemCommand.ToRunThisProgram("isr"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\hebrew.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("isr")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-isr-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Hindi", ShellMenuItemCommand.ToRunThisProgram("hin"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\hindi.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("hin")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-hin-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Hungarian", ShellMenuItemCommand.ToRunThisProgram("hun"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\hungarian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("hun")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-hun-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Icelandic", ShellMenuItemCommand.ToRunThisProgram("isl"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\icelandic.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("isl")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-isl-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Indonesian", ShellMenuItemCommand.ToRunThisProgram("ind"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\indonesian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("ind")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-ind-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Italian", ShellMenuItemCommand.ToRunThisProgram("ita"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\italian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("ita")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-ita-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Japanese", ShellMenuItemCommand.ToRunThisProgram("jpn"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\japanese.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("jpn")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-jpn-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }

            // Every flag image is loaded while the menu is built, even in runs that end early. A
            // launch for a late item such as this one still reads every earlier image first.
            ShellMenu.AllMenuItems.Add("Kazakh", ShellMenuItemCommand.ToRunThisProgram("kaz"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\kazakh.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("kaz")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-kaz-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Korean", ShellMenuItemCommand.ToRunThisProgram("kor"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\korean.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("kor")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-kor-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Latvian", ShellMenuItemCommand.ToRunThisProgram("lva"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\latvian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("lva")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-lva-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Lithuanian", ShellMenuItemCommand.ToRunThisProgram("lit"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\lithuanian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("lit")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-lit-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Luxembourgish", ShellMenuItemCommand.ToRunThisProgram("ltz"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\luxembourgish.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("ltz")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-ltz-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Macedonian", ShellMenuItemCommand.ToRunThisProgram("mkd"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\macedonian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("mkd")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-mkd-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Malay", ShellMenuItemCommand.ToRunThisProgram("may"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\malay.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("may")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-may-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Norwegian", ShellMenuItemCommand.ToRunThisProgram("nor"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\norwegian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("nor")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-nor-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Occitan", ShellMenuItemCommand.ToRunThisProgram("occ"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\occitan.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("occ")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-occ-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Polish", ShellMenuItemCommand.ToRunThisProgram("pol"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\polish.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("pol")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-pol-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Portuguese", ShellMenuItemCommand.ToRunThisProgram("por"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\portuguese.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("por")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-por-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            // This image path begins with a capital letter, unlike the others; each path is passed
            // to Image.FromFile as written. The code "bra" keeps this item apart from the plain
            // Portuguese item above, which uses "por".
            ShellMenu.AllMenuItems.Add("Portuguese-br", ShellMenuItemCommand.ToRunThisProgram("bra"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\Portuguese-br.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("bra")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-bra-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Romanian", ShellMenuItemCommand.ToRunThisProgram("rum"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\romanian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("rum")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-rum-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Russian", ShellMenuItemCommand.ToRunThisProgram("rus"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\russian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("rus")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-rus-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            // Serbian is launched with the code "zaf", and that same code appears in its page
            // name.
            ShellMenu.AllMenuItems.Add("Serbian", ShellMenuItemCommand.ToRunThisProgram("zaf"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\serbian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("zaf")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-zaf-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Slovak", ShellMenuItemCommand.ToRunThisProgram("slk"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\slovak.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("slk")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-slk-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Slovenian", ShellMenuItemCommand.ToRunThisProgram("slv"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\slovenian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("slv")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-slv-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Spanish", ShellMenuItemCommand.ToRunThisProgram("spa"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\spanish.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("spa")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-spa-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Swedish", ShellMenuItemCommand.ToRunThisProgram("swe"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\swedish.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("swe")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-swe-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }

            // Items appear under the parent in the order of these Add calls, since nothing here
            // sorts them.
            ShellMenu.AllMenuItems.Add("Syriac", ShellMenuItemCommand.ToRunThisProgram("syr"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\syriac.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("syr")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-syr-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Thai", ShellMenuItemCommand.ToRunThisProgram("tha"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\thai.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("tha")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-tha-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Turkish", ShellMenuItemCommand.ToRunThisProgram("tur"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\turkish.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("tur")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-tur-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Ukrainian", ShellMenuItemCommand.ToRunThisProgram("ukr"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\ukrainian.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("ukr")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-ukr-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Urdu", ShellMenuItemCommand.ToRunThisProgram("urd"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\urdu.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("urd")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-urd-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            ShellMenu.AllMenuItems.Add("Vietnamese", ShellMenuItemCommand.ToRunThisProgram("vtn"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\vietnamese.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("vtn")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-vtn-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
            
            // This is the last check. Any launch that gets past it carries none of the codes above
            // and falls through to the save.
            ShellMenu.AllMenuItems.Add("Others", ShellMenuItemCommand.ToRunThisProgram("oth"), ShellMenuItemIcon.FromImage(System.Drawing.Image.FromFile(Application.StartupPath + "\\flags\\other.gif")), extensoes, submenu0);
            if (ShellMenu.StartupCommand.IsIncludingArgument("oth")) {
                byte[] fileHash = ComputeMovieHash(ArrayToString(ShellMenu.StartupCommand.FilesDirectoriesDrivesAddresses));
                System.Diagnostics.Process.Start("http://movie-captions.example/hash-oth-" + ToHexadecimal(fileHash) + ".htm");
                return;
            }
                       
            //We will save our menu choices and add them to the UI in the ShellMenu application. If we do not call Save then no data will be saved.

            ShellMenu.AllMenuItems.SaveChanges();
            // Reached only when no argument matched. SaveChanges has just run, so the ShellMenu
            // application started here begins after the new items are written. The path assumes
            // shellmenu.exe sits next to this executable; if it does not, Process.Start throws
            // Win32Exception.
            System.Diagnostics.Process.Start(Application.StartupPath + "\\shellmenu.exe");
        }


        /// <summary>
        /// Gives the ToString() text of the first element only, the one path that is looked up.
        /// An empty sequence yields an empty string. A null first element throws
        /// NullReferenceException.
        /// </summary>
        private static string ArrayToString(IEnumerable _arrayToConvert)
        {
            // The builder stays empty when the sequence has no elements, which yields "".
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            // A null sequence makes foreach throw NullReferenceException before the loop body
            // runs.
            foreach (Object obj in _arrayToConvert)
            {
                // For a string element, ToString returns the same text, so the result is the first
                // path unchanged.
                strBuilder.Append(obj.ToString());
                // Only the first selected file is looked up: several paths joined name no file.
                break;
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Opens the file at the given path for reading and hashes it through the stream overload.
        /// Any open error, such as a missing file, an empty path or denied access, propagates to
        /// the caller, which then opens no page.
        /// </summary>
        private static byte[] ComputeMovieHash(string filename)
        {
            byte[] result;
            // The using block disposes the stream even when the stream overload throws.
            using (Stream input = File.OpenRead(filename))
            {
                result = ComputeMovieHash(input);
            }
            return result;
        }
       
        /// <summary>
        /// Seeds the hash with the stream length, then adds up to 8192 eight-byte words from the
        /// start of the stream and up to 8192 from the last 64 KiB. It returns the 8-byte sum. The
        /// stream must be seekable, because both Length and Position are used.
        /// </summary>
        private static byte[] ComputeMovieHash(Stream input)
        {
            long lhash, streamsize;
            // Length is read before any Read call, so the seed is the full size of the stream. It
            // does not depend on the current position.
            streamsize = input.Length;
            // Seeding with the length gives different hashes to two files with the same head and
            // tail bytes but different sizes. An empty stream reads nothing in either loop, so its
            // hash is 0, which gives the hex text "0000000000000000".
            lhash = streamsize;
    
            long i = 0;
            // One 8-byte buffer is reused by both loops, and each Read asks for exactly one 64-bit
            // word.
            byte[] buffer = new byte[8];
            // 8192 reads of 8 bytes cover 65536 bytes, which is 64 KiB. The counter test comes
            // first, so once 8192 words are summed no further Read is made. Read returning 0 at
            // the end of the stream ends the loop early for short files.
            while (i < 8192 && input.Read(buffer, 0, 8) > 0)
            {
                i++;
                // ToInt64 reads the 8 bytes in the machine's byte order, little-endian on x86 and
                // x64. The long addition wraps on overflow in C#'s default unchecked context.
                lhash += BitConverter.ToInt64(buffer, 0);
            }
    
            // Seeks to the start of the last 64 KiB. For a 100000-byte file the tail starts at
            // 34464, so bytes 34464 to 65535 are summed in both passes. For a 1000-byte file Max
            // gives 0, so the same 125 words are read again and their sum counts twice.
            input.Position = Math.Max(0, streamsize - 65536);
            // The counter is reset so that the tail pass gets its own limit of 8192 words.
            i = 0;
            while (i < 8192 && input.Read(buffer, 0, 8) > 0)
            {
                i++;
                lhash += BitConverter.ToInt64(buffer, 0);
            }
            input.Close();
            // GetBytes lays out the sum in the machine's byte order, the same order ToInt64 used
            // when reading.
            byte[] result = BitConverter.GetBytes(lhash);
            // On a little-endian machine the reversal puts the most significant byte first, so the
            // hex text reads like the number itself. For lhash = 1, GetBytes gives 01 00 00 00 00
            // 00 00 00, and after reversal it is 00 00 00 00 00 00 00 01.
            Array.Reverse(result);
            return result;
        }


        /// <summary>
        /// Writes each byte as two lowercase hex digits, in array order. An 8-byte hash gives 16
        /// characters, and an empty array gives "".
        /// </summary>
        private static string ToHexadecimal(byte[] bytes)
        {
            System.Text.StringBuilder hexBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // The "x2" format pads with a leading zero and uses lowercase letters, so 10
                // becomes "0a" and 255 becomes "ff".
                hexBuilder.Append(bytes[i].ToString("x2"));
            }
            return hexBuilder.ToString();
        }
    }
    
}
