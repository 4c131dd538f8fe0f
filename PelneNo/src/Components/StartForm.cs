/*
 * Main MDI window: the constructor resolves the storage folder, configures logging, loads
 * settings, runs a version upgrade or opens the globals database, sets the culture, restores the
 * window layout and starts a background thread that polls the device connection. Paths are written
 * with %AppStorageDir% or %AppDir% tokens and expanded by GetPath, so storagePath must be set
 * before any storage path is used. Most menu handlers forward to the active child through
 * IDataChildWindow, and ChangeMenuItemsEnabled keeps the items in step with whether a child is
 * open and what it has selected. The polling thread updates the status bar through runOnUi and
 * hands a first-download flag to timer1_Tick, which starts an automatic receive once per new link.
 * On closing, the saved open files and the window layout are written back to the settings file.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraEditors.Repository;
using PelneNo.Interfaces;
using PelneNo.Enums;
using PelneNo.Events;
using PelneNo;
using PelneNo.Dao;
using NHibernate;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using System.Threading;
using PelneNo.BussinessObjects;
using System.Globalization;
using System.Net;
using DevExpress.XtraReports.UI;
using LumenWorks.Framework.IO.Csv;
using log4net;
using log4net.Config;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace PelneNo.Components
{
  public class StartForm : DevExpress.XtraEditors.XtraForm
  {
    #region Constants
    /// <summary>
    /// These path templates are expanded by GetPath before use; the part after the token is
    /// appended as written, so "%AppStorageDir%\\Logs" becomes the storage folder plus "\\Logs".
    /// </summary>
    public const string LogDir = "%AppStorageDir%\\Logs";
    public const string BackupDir = "%AppStorageDir%\\Backups";
    public const string PrintDir = "%AppStorageDir%\\Print";
    public const string ResourcesDir = "%AppStorageDir%\\Resources";
    public const string UpdateDir = "AppDir%\\Resources\\Updates";
    public const string ConfigFile = "%AppDir%\\config.ini";
    /// <summary>
    /// Template database copied over GlobalsFile by LoadDefaults on a first run or when the globals
    /// file is missing.
    /// </summary>
    public const string EmptyFile = "%AppDir%\\Resources\\empty.sdf";
    public const string HelpFile = "%AppDir%\\Resources\\help.pdf";
    /// <summary>
    /// Globals database that LoadDefaults opens through NHibernate; the repository falls back to it
    /// whenever no child window is active.
    /// </summary>
    public const string GlobalsFile = "%AppStorageDir%\\Resources\\global.sdf";
    /// <summary>
    /// Read by LoadSettings and written by SaveSettings; it holds the version, layout, last opened
    /// files and connection options.
    /// </summary>
    public const string SettingsFile = "%AppStorageDir%\\Resources\\settings.xml";
    public const string DesignerLayoutFile = "%AppStorageDir%\\Resources\\designer.xml";
    /// <summary>
    /// Read by IsDemoModeEnabled on each call and written by Register after a successful
    /// activation.
    /// </summary>
    public const string LicenceFile = "%AppStorageDir%\\Resources\\licence.dat";
    #endregion

    #region Local Variables
    /// <summary>
    /// Suffix of the upgrade method name; it is set only when the stored version is older than the
    /// running one.
    /// </summary>
    String updateStr = "";
    /// <summary>
    /// Window caption, including any " DEMO" suffix, captured once in the constructor;
    /// SelectedPageChanged builds the title bar text from it.
    /// </summary>
    String formTitle = "";
    /// <summary>
    /// Session factory for the globals database, set by LoadDefaults; OnChildClosed makes it
    /// current again once the last child is gone.
    /// </summary>
    private NHibernate.ISessionFactory configFactory;
    /// <summary>
    /// Per-user temporary folder ending in a backslash, set in StartForm_Load; it is null before
    /// the form has loaded.
    /// </summary>
    private String tempPath;
    /// <summary>
    /// Background thread running ConectThread, started at the end of the constructor.
    /// </summary>
    private Thread conThread;
    /// <summary>
    /// Only ExitThreadEvent is used here: ConectThread checks it on every loop and
    /// CloseConnectionRun sets it.
    /// </summary>
    ComunicationEventsArgs sEv = new ComunicationEventsArgs();
    /// <summary>
    /// Static, so other code reads the same settings object through the Settings property; it stays
    /// null until LoadSettings runs.
    /// </summary>
    static RevizeSettings settings;
    /// <summary>
    /// Storage folder read from config.ini by initStorageDirectory; GetPath uses it for
    /// %AppStorageDir%.
    /// </summary>
    static string storagePath;
    /// <summary>
    /// Set to true by the polling thread when a new link is made, and read and cleared by
    /// timer1_Tick on the UI thread.
    /// </summary>
    private bool doFirstDownload;
    /// <summary>
    /// Read by the polling thread while linked; only when it is true are the info, receive and send
    /// items enabled and USB checked.
    /// </summary>
    public bool transferFinished = true;
    #endregion

    #region Designer Variables
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.Bar bar2;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarSubItem barFile;
    private DevExpress.XtraBars.BarButtonItem barFileNew;
    private DevExpress.XtraBars.BarButtonItem barFileOpen;
    private DevExpress.XtraBars.BarButtonItem barFileSave;
    private DevExpress.XtraBars.BarButtonItem barFileExit;
    private DevExpress.XtraBars.BarSubItem barWindow;
    private DevExpress.XtraBars.BarMdiChildrenListItem barMdiChildrenListItem1;
    private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabMdiManager;
    private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
    private DevExpress.XtraBars.BarSubItem barEdit;
    private DevExpress.XtraBars.BarSubItem barDisplay;
    private DevExpress.XtraBars.BarSubItem barCommunication;
    private DevExpress.XtraBars.BarSubItem barHelp;
    private DevExpress.XtraBars.BarButtonItem barFileSaveAs;
    private DevExpress.XtraBars.BarButtonItem barFileBackup;
    private DevExpress.XtraBars.BarButtonItem barFileRestore;
    private DevExpress.XtraBars.BarSubItem barFileExport;
    private DevExpress.XtraBars.BarSubItem barFileImport;
    private DevExpress.XtraBars.BarButtonItem barFileExportCsv;
    private DevExpress.XtraBars.BarButtonItem barFileExportPdf;
    private DevExpress.XtraBars.BarButtonItem barFileImportCsv;
    private DevExpress.XtraBars.BarButtonItem barFileImportDb;
    private DevExpress.XtraBars.BarSubItem barEditNew;
    private DevExpress.XtraBars.BarButtonItem barEditSaveAsTemplate;
    private DevExpress.XtraBars.BarButtonItem barEditCut;
    private DevExpress.XtraBars.BarButtonItem barEditCopy;
    private DevExpress.XtraBars.BarButtonItem barEditPaste;
    private DevExpress.XtraBars.BarButtonItem barEditSelectAll;
    private DevExpress.XtraBars.BarButtonItem barEditDelete;
    private DevExpress.XtraBars.BarButtonItem barNewCustomer;
    private DevExpress.XtraBars.BarButtonItem barNewPlace;
    private DevExpress.XtraBars.BarButtonItem barNewEquipment;
    private DevExpress.XtraBars.BarButtonItem barNewMeasurement;
    private DevExpress.XtraBars.BarButtonItem barFileClose;
    private DevExpress.XtraBars.BarButtonItem btFileOpen;
    private DevExpress.XtraBars.BarButtonItem btnFileNew;
    private DevExpress.XtraBars.BarButtonItem btnFileSave;
    private DevExpress.XtraBars.BarButtonItem btnEditCut;
    private DevExpress.XtraBars.BarButtonItem btnEditCopy;
    private DevExpress.XtraBars.BarButtonItem btnEditPaste;
    private System.Windows.Forms.ImageList toolbarIcons;
    private DevExpress.XtraBars.BarButtonItem btnDelete;
    private DevExpress.XtraBars.BarButtonItem barWindowTabs;
    private DevExpress.XtraBars.BarButtonItem barWindowCascade;
    private DevExpress.XtraBars.BarButtonItem barWindowTileVertical;
    private DevExpress.XtraBars.BarButtonItem barWindowTileHorizontal;
    private DevExpress.XtraBars.BarButtonItem barFilePrintPreview;
    private DevExpress.XtraBars.BarButtonItem barCommReceiveData;
    private DevExpress.XtraBars.BarButtonItem barEditExpiredRevisions;
    private DevExpress.XtraBars.BarButtonItem barEditTemplates;
    private DevExpress.XtraBars.BarButtonItem barEditForms;
    private DevExpress.XtraBars.BarButtonItem barEditSettings;
    private DevExpress.XtraBars.BarButtonItem barShowRevisionsTerms;
    private DevExpress.XtraBars.BarButtonItem barShowTree;
    private DevExpress.XtraBars.BarButtonItem barShowTable;
    private DevExpress.XtraBars.BarButtonItem barCommSendData;
    private DevExpress.XtraBars.BarButtonItem barCommUpdate;
    private DevExpress.XtraBars.BarButtonItem barHelpShow;
    private DevExpress.XtraBars.BarButtonItem barHelpAbout;
    private DevExpress.XtraBars.Bar bar3;
    private DevExpress.XtraBars.BarEditItem barProgress;
    private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
    private DevExpress.XtraBars.BarStaticItem barVersion;
    private DevExpress.XtraBars.BarButtonItem barEditSaveLayout;
    private DevExpress.XtraBars.BarStaticItem barRevexItemText;
    private DevExpress.XtraBars.BarButtonItem barRevexInfo;
    private DevExpress.XtraBars.BarButtonItem barFileSaveBinary;
    private DevExpress.XtraBars.BarButtonItem barCommAbort;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraBars.BarButtonItem btnFilePrint;
    private DevExpress.XtraBars.BarButtonItem btnPrint;
    private DevExpress.XtraBars.BarButtonItem barEditUpdateFromTemplate;
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraBars.BarButtonItem barFilePrintToPrinter;
    private DevExpress.XtraBars.BarButtonItem barFilePrintSelect;
    private DevExpress.XtraBars.BarButtonItem barEditMoveToArchive;
    private DevExpress.XtraBars.BarButtonItem barEditTableEdit;
    private DevExpress.XtraBars.BarButtonItem barWindowSkin;
    public System.Windows.Forms.Timer timer1;
    private DevExpress.XtraBars.BarButtonItem barEditObjects;
    private DevExpress.XtraBars.BarButtonItem barHelpRegister;
    private DevExpress.XtraBars.BarButtonItem barFilePrintAttachments;
    private DevExpress.XtraBars.BarButtonItem barButtonItem2;
    #endregion

    #region Constructor Destructor
    public StartForm()
    {
      // Resources are set up first, because the storage error message below is read from them.
      RevizeResources.Init();
      InitializeComponent();

      // The progress bar stays visible through the whole startup and is hidden by EndProgress at
      // the end of StartForm_Load.
      StartProgress("Loading settings ...");
      bool create = false;
      try
      {
        // Must run before configureLoggers and LoadSettings, because both resolve %AppStorageDir%
        // through storagePath.
        create = initStorageDirectory();
      }
      catch (Exception ex)
      {
        // Logging is not configured yet at this point, so this message box is the only report of
        // the failure.
        XtraMessageBox.Show(String.Format("{0}\n{1}", RevizeResources.GetString("ErrorInitStorageFail"), ex.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
        // The steps below need storagePath, so the constructor stops here.
        Dispose();
        return;
      }

      // Sets the log folder property before log4net is configured, so the first log line below
      // already goes to the storage folder.
      configureLoggers();
      LogManager.GetLogger("PelneNo").InfoFormat("Starting program (version={0})", GetVersion());
      // When create is true (config.ini was just written), fresh settings replace any settings
      // file found on disk.
      LoadSettings(create);

      LogManager.GetLogger("PelneNo").Info("Processing updates from older versions");
      // ParseVersion returns null when a version string does not match. The indexing below then
      // throws, so Settings.Version must keep the "major.minor." form.
      int[] oldVersion = ParseVersion(StartForm.Settings.Version);
      // Example: a file version of "2.5.3120.1500" parses to {2, 5}.
      int[] actVersion = ParseVersion(GetVersion());
      // Versions are compared as major*10+minor, so 2.4 gives 24 and 2.5 gives 25. A minor number
      // of 10 or more collides with the next major: 1.12 gives 22, which sorts above 2.0 at 20.
      if (oldVersion[0] * 10 + oldVersion[1] < actVersion[0] * 10 + actVersion[1])
      {
        // Builds the suffix of an upgrade method from the old and new major.minor. Going from 2.4
        // to 2.5 gives "24_25", and the method looked up is UpdateVersion_24_25.
        updateStr = string.Format("{0}{1}_{2}{3}", oldVersion[0], oldVersion[1], actVersion[0], actVersion[1]);
        // GetMethod without binding flags finds only public instance methods. An upgrade routine
        // must therefore be public, or it is never found and the code falls back to LoadDefaults.
        System.Reflection.MethodInfo method = this.GetType().GetMethod("UpdateVersion_" + updateStr);
        if (method == null)
        {
          // Fallback wildcard for any minor of the old major. Going from 2.3 to 2.5 gives "2x_25",
          // which matches UpdateVersion_2x_25.
          updateStr = string.Format("{0}x_{1}{2}", oldVersion[0], actVersion[0], actVersion[1]);
          method = this.GetType().GetMethod("UpdateVersion_" + updateStr);
        }
        // The upgrade methods take no arguments, so an empty argument array is passed; their bool
        // result is not read.
        if (method != null) // provedla se aktualizace
        {
          // The upgrade method replaces the LoadDefaults call, so it must open the globals
          // database itself. Without that, configFactory stays unset.
          method.Invoke(this, new object[] { });
        }
        else
        {
          // No upgrade routine exists for this step, so the globals database is opened as on a
          // normal start.
          LoadDefaults(create);
        }
        // The version is written only after the upgrade has run. The upgrade is therefore tried
        // once per version step. If it throws, the version is not saved, and the upgrade runs
        // again on the next start.
        Settings.Version = GetVersion();
        // Writes the whole settings object, including the new version string.
        SaveSettings();
      }
      else
      {
        // Also taken when the stored version is newer than the program, so starting an older build
        // runs no upgrade.
        LoadDefaults(create);
      }

      // The culture is set only after LoadDefaults, because DefaultReader reads it from the
      // globals database that LoadDefaults configures.
      Thread.CurrentThread.CurrentCulture = new CultureInfo(DefaultReader.Instance.GetCultureInfo());
      // Formatting and resource lookups on the UI thread both follow the culture stored in the
      // globals database.
      Thread.CurrentThread.CurrentUICulture = new CultureInfo(DefaultReader.Instance.GetCultureInfo());

      // IsDemoModeEnabled loads and validates the licence file each time it is called.
      if (IsDemoModeEnabled())
      {
        this.Text = this.Text + " DEMO";
      }
      formTitle = this.Text;
      // The status bar shows the full file version string, for example "Build 2.5.3120.1500".
      this.barVersion.Caption = string.Format("Build {0}", GetVersion());
      // Placeholder caption until the polling thread finds a USB device.
      this.barRevexItemText.Caption = " - - - ";
      this.barRevexInfo.Enabled = false;
      // Receiving stays disabled until the polling thread sees a link and enables it.
      this.barCommReceiveData.Enabled = false;
      // The layout needs settings, so it must come after LoadSettings.
      loadLayout();

      // The status polling runs on its own thread for the life of the form. It stops only when
      // CloseConnectionRun signals ExitThreadEvent.
      conThread = new Thread(new ThreadStart(ConectThread));
      // The thread is started last, after settings, globals database, culture and layout are
      // ready, because its first steps read the globals database and touch status bar items.
      conThread.Start();
    }

    /// <summary>
    /// Upgrade from any 2.x to 2.5: the globals database is rebuilt from the empty template. Public
    /// because the constructor finds it by reflection.
    /// </summary>
    public bool UpdateVersion_2x_25()
    {
      // Passing true copies the empty template over the globals file and loads the default data
      // again, so the old globals content is replaced.
      LoadDefaults(true);
      return true;
    }

    public string GetTempPath()
    {
      // Returns null if called before StartForm_Load has created the folder.
      return tempPath;
    }

    public static string StoragePath
    {
      // Null before initStorageDirectory has run, and also after a failed storage setup.
      get { return storagePath; }
    }

    /// <summary>
    /// MDI Childs management
    /// </summary>
    public void SelectedPageChanged()
    {
      // Called from the tab manager's SelectedPageChanged event; it keeps the tab text, title bar
      // and repository in step with the active child.
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // tab popisek
        if (tabMdiManager.SelectedPage != null)
        {
          // The tab shows the file name, while the title bar below shows the full path.
          tabMdiManager.SelectedPage.Text = child.FileName;
        }

        // titlebar popisek
        Text = string.Format("{0} - {1}", formTitle, child.FilePath);
      }
      else
      {
        // With no active child the title goes back to the plain caption, and OnChildClosed
        // switches the repository back to the globals database.
        Text = formTitle;
        OnChildClosed();
      }
    }

    public static RevizeSettings Settings
    {
      // Shared by every form in the process; replacing it does not save it, SaveSettings must be
      // called.
      get { return settings; }
      set { settings = value; }
    }

    /// <summary>
    /// Expands only the first %Name% token. Only AppStorageDir and AppDir are known; any other
    /// token, or a path with none, is returned unchanged. For example, "%AppStorageDir%\\Logs"
    /// becomes storagePath + "\\Logs".
    /// </summary>
    public static string GetPath(string path)
    {
      // Only the first match is used, so in a path with two tokens the second one stays as
      // written.
      Match match = Regex.Match(path, @"(%\w+%)");
      // Regex.Match returns an empty Value when nothing matches, so a path without a token falls
      // through to the final return.
      if (match.Value != "")
      {
        // StorageDir
        if (match.Value.Trim('%') == "AppStorageDir")
        {
          // Before initStorageDirectory has run, StoragePath is null. Replace with null then
          // removes the token instead of expanding it.
          return path.Replace(match.Value, StartForm.StoragePath);
        }
        // AppDir
        if (match.Value.Trim('%') == "AppDir")
        {
          // Example: "%AppDir%\\config.ini" becomes the program folder plus "\\config.ini".
          return path.Replace(match.Value, Application.StartupPath);
        }

        // An unknown token such as "%Other%" leaves the path exactly as given.
        return path;
      }
      return path;
    }

    /// <summary>
    /// Load Globals and reset testTime.
    /// </summary>
    public void LoadDefaults(bool create)
    {
      // LoadDefaults opens the globals database and, for a new copy, fills it with default data;
      // it also resets the NHibernate and repository helpers to this database.
      LogManager.GetLogger("PelneNo").InfoFormat("Loading defaults (create={0})", create);
      // create global database if does not exists
      if ((create || !File.Exists(GetPath(GlobalsFile))))
      {
        // Writes the source and target paths to the console before the copy, for tracing.
        Console.WriteLine("{0} {1}", GetPath(EmptyFile), GetPath(GlobalsFile));
        // The true argument lets the copy overwrite an existing globals file when create is set.
        File.Copy(GetPath(EmptyFile), GetPath(GlobalsFile), true);
        // A missing file counts as a fresh create, so the new copy also gets the default data
        // below.
        create = true;
      }

      // create NHibernate session factory for database
      configFactory = NHibernateHelper.BuildConfigFactory(Application.StartupPath, GetPath(GlobalsFile), create);
      // Both helpers are pointed at the same factory, so sessions and repository lookups use the
      // globals database until a child window switches them.
      NHibernateHelper.ConfigureFactory(configFactory);
      RepositoryHelper.ConfigureRepository(configFactory);

      // load default data from database
      if (create)
      {
        // Default data is written only into a fresh copy; an existing globals database keeps its
        // content.
        DefaultReader.Instance.SaveToRepository(RepositoryHelper.Repository, GetPath(ResourcesDir));
      }
    }

    /// <summary>
    /// Load Settings from XML file.
    /// </summary>
    public void LoadSettings(bool create)
    {
      // LoadSettings must run before anything reads Settings, including loadLayout and the version
      // check in the constructor.
      LogManager.GetLogger("PelneNo").InfoFormat("Loading settings (create={0})", create);
      string settingsPath = GetPath(SettingsFile);
      // A missing settings file is treated like a first run, even when the storage folder already
      // existed.
      if (create || !File.Exists(settingsPath))
      {
        settings = RevizeSettings.Create();
        // New settings get the running version, so the constructor finds no version step and skips
        // the upgrade.
        settings.Version = GetVersion();
        // The new settings are written at once, so the file exists for later SaveSettings calls.
        RevizeSettingsSerializer.WriteFile(settingsPath, settings);
      }
      else
      {
        // Settings read from disk keep their stored version, which the constructor compares with
        // the running build.
        settings = RevizeSettingsSerializer.ReadFile(settingsPath);
      }
      // The column lists are comma-separated strings in the settings. An empty string yields one
      // empty entry.
      TreeViewColumns.LoadCustomerColumns(settings.Layout.ChildForm.TreeView.CustColumns.Split(','));
      // Both column lists must be loaded before a child window builds its tree view.
      TreeViewColumns.LoadEquipmentColumns(settings.Layout.ChildForm.TreeView.EquipColumns.Split(','));
    }

    /// <summary>
    /// Change Look and feel of program
    /// </summary>
    public void ChangeLookAndFeel(bool useSkin)
    {
      // The default look and feel is global, so the change applies to every DevExpress control in
      // the program.
      UserLookAndFeel lookAndFell = UserLookAndFeel.Default;
      if(useSkin)
      {
        lookAndFell.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
        // Skin mode uses the fixed "Black" skin; the choice is not read from settings.
        lookAndFell.SkinName = "Black";
        DevExpress.Skins.SkinManager.EnableFormSkinsIfNotVista();
      }
      else
      {
        // Without a skin the flat 3D style is used.
        lookAndFell.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
      }
      // Forces open controls to repaint in the new style; barWindowSkin_ItemClick still asks for a
      // restart for a full change.
      LookAndFeelHelper.ForceDefaultLookAndFeelChanged();      
    }

    /// <summary>
    /// Save Settings into XML file.
    /// </summary>
    public void SaveSettings()
    {
      LogManager.GetLogger("PelneNo").Info("Saving settings");
      string settingsPath = GetPath(SettingsFile);
      // The settings file is overwritten each time; a failing write throws to the caller.
      RevizeSettingsSerializer.WriteFile(settingsPath, settings);
    }


    /// <summary>
    /// Show a Progress Bar in the Menu
    /// </summary>
    /// <param name="text"></param>
    public void StartProgress(string text)
    {
      // The caption tells what is running; the bar itself is a marquee and shows no percentage.
      barProgress.Caption = text;
      barProgress.Visibility = BarItemVisibility.Always;
    }

    /// <summary>
    /// Hide Progress Bar
    /// </summary>
    public void EndProgress()
    {
      // Only hides the bar; the caption stays set until the next StartProgress.
      barProgress.Visibility = BarItemVisibility.Never;
    }

    public static string GetVersion()
    {
      // Reads the file version of the running executable, for example "2.5.3120.1500".
      FileVersionInfo version = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
      return version.FileVersion;
    }

    public static int[] ParseVersion(string fileVersion)
    {
      // Only major and minor are captured. The dots are unescaped, so any character is accepted as
      // a separator. Returns null when there is no match.
      Match m = Regex.Match(fileVersion, @"^(?<major>\d+).(?<minor>\d+).");
      if (m.Success)
      {
        return new int[] { Convert.ToInt32(m.Groups["major"].Value), Convert.ToInt32(m.Groups["minor"].Value) };
      }

      return null;
    }

    /// <summary>
    /// Reads a date from the file version. The build part counts days from 1 Jan 2000, and the
    /// revision part counts two-second steps. For example, build 100 with revision 1800 gives 10
    /// Apr 2000 at 01:00.
    /// </summary>
    public string GetVersionAndDate()
    {
      // The version is read from the executable file each call.
      FileVersionInfo version = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
      System.DateTime startDate = new DateTime(2000, 1, 1);
      startDate = startDate.AddDays(version.FileBuildPart).AddSeconds(version.FilePrivatePart * 2);
      // The date is printed with the "g" format, so it follows the current culture's short date
      // and time.
      return String.Format("{0} ({1:g})", version.FileVersion, startDate);
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes the designer components, which include the bar manager, tab manager and timer1.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// With no active child left, the global database is made current again, because the repository
    /// otherwise still points at the closed file.
    /// </summary>
    public void OnChildClosed()
    {
      // pokud child == null, pak se zaviral posledni otevreny child
      IDataChildWindow child = getActiveChild();
      // A null child means the last open child has just closed.
      if (child == null)
      {
        // Reconfiguring and reloading point the repository back at the globals database, so later
        // edits without a file open go there.
        NHibernateHelper.ConfigureFactory(configFactory);
        RepositoryHelper.ConfigureRepository(configFactory);
        RepositoryHelper.ReloadRepository();
        ChangeMenuItemsEnabled();
      }
      else
      {
        // A child that is already marked IsClosed is skipped, so menu state is refreshed only for
        // a child that is still open.
        if (!child.IsClosed) // pokud uzavira okno na uzivatelsky pozadavek
        {
          ChangeMenuItemsEnabled();
        }
      }
    }
    #endregion
 
    #region Private Methods

    // Initialize
    private void configureLoggers()
    {
      // The expanded log folder is put into a global property before Configure, so a log4net
      // configuration that refers to LogDir writes into the storage folder.
      GlobalContext.Properties["LogDir"] = GetPath(LogDir);
      // Configure without arguments reads the log4net section of the application configuration
      // file.
      XmlConfigurator.Configure();
    }

    /// <summary>
    /// Makes sure every subdirectory under the storage path exists. Returns true only when
    /// config.ini was just created, which signals a first run to LoadSettings and LoadDefaults.
    /// </summary>
    private bool initStorageDirectory()
    {
      bool newdir = false;
      // getStoragePath reports through newdir whether config.ini had to be written, which marks a
      // first run.
      storagePath = getStoragePath(out newdir);
      // Directory.CreateDirectory also makes missing parents, so the Resources folder is created
      // with its Reports subfolder.
      string[] subdirs = new string[] { @"\Backups", @"\Logs", @"\Print", @"\Resources\Reports", @"\Resources\Attachments" };
      foreach (string subdir in subdirs)
      {
        // On a first run every subfolder is created; otherwise only missing ones are. Creating an
        // existing folder does nothing.
        if (newdir || !Directory.Exists(storagePath + subdir))
        {
          Directory.CreateDirectory(storagePath + subdir);
        }
      }

      return newdir;
    }

    /// <summary>
    /// config.ini holds the storage path in a single line, either literal or using one %Name%
    /// token. %MyDocuments% maps to the user's documents folder, and any other token maps to the
    /// program folder. On a first run a missing folder is created; otherwise a missing folder
    /// throws.
    /// </summary>
    private string getStoragePath(out bool dirNotExists)
    {
      // Stays false unless config.ini is written below.
      dirNotExists = false;

      // vytvoreni vychoziho config.ini souboru, pokud nexistuje
      if (!File.Exists(GetPath(ConfigFile)))
      {
        StreamWriter s = File.CreateText(GetPath(ConfigFile));
        // Default content puts the storage folder under the user's documents folder.
        s.Write(@"%MyDocuments%\BrabeTro 2");
        s.Close();
        dirNotExists = true;
      }

      StreamReader sr = File.OpenText(GetPath(ConfigFile));
      // The whole file is read and trimmed, so surrounding spaces and line breaks are dropped from
      // the path.
      string path = sr.ReadToEnd().Trim();
      sr.Close();

      // je AppStorageDir zadany pres speci. promenne?
      Match match = Regex.Match(path, @"(%\w+%)");
      if (match != null && match.Value != "")
      {
        string relpath = "";
        // MyDocuments
        if (match.Value.Trim('%') == "MyDocuments")
        {
          // Personal is the current user's documents folder.
          relpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        else
        {
          // Any other token maps to the program folder: "%Other%\\Data" becomes the program folder
          // plus "\\Data".
          relpath = Application.StartupPath;
        }
        // Only the first token is replaced; any later token stays in the path.
        path = path.Replace(match.Value, relpath);

        if (!Directory.Exists(path))
        {
          // A missing folder is created only on a first run; on later runs it is an error, so a
          // moved or deleted folder is reported instead of silently recreated.
          if (dirNotExists)
          {
            Directory.CreateDirectory(path);
          }
          else
          {
            throw new ArgumentException(RevizeResources.GetString("ExceptionDirNotExist") + ": " + path);
          }
        }
      }

      // A literal path without a token is never created here, so it must already exist.
      if (Directory.Exists(path))
      {
        return path;
      }
      else
      {
        throw new ArgumentException(RevizeResources.GetString("ExceptionDirNotExist") + ": " + path);
      }
    }

    private void loadLayout()
    {
      LogManager.GetLogger("PelneNo").Info("Loading layout...");
      // Works on the settings object itself, so the position corrections below are also saved on
      // the next SaveSettings.
      MainFormSettings set = settings.Layout.MainForm;

      // Starts as an inverted rectangle, so the first Union takes the first screen's bounds.
      Rectangle bounds = new Rectangle(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);
      foreach (Screen screen in Screen.AllScreens)
      {
        bounds = Rectangle.Union(bounds, screen.Bounds);
      }
      // Only the right and bottom edges are checked, against the union's width and height. A
      // stored position left of or above the screens resets to 0.
      if (set.Left < 0 || set.Left > bounds.Width) set.Left = 0;
      if (set.Top < 0 || set.Top > bounds.Height) set.Top = 0;

      // Position is set before size and window state, so a maximized window restores to this
      // position.
      this.Left = set.Left;
      this.Top = set.Top;
      if (!set.Maximized)
      {
        // Stored size is applied only to a normal window; a maximized window keeps its designer
        // size for restoring.
        this.Width = set.Width;
        this.Height = set.Height;
      }
      this.WindowState = (set.Maximized ? FormWindowState.Maximized : FormWindowState.Normal);
      // The check buttons are set from settings first, because saveLayout reads them back on
      // closing.
      barWindowTabs.Down = set.UseTabs;
      barWindowSkin.Down = set.UseSkin;
      // Turns the tab manager on or off and sets the cascade and tile items to match.
      setTabbedMdi(set.UseTabs);
      // Applies the stored skin choice; barWindowSkin is hidden in the menu, so it keeps its
      // stored value.
      ChangeLookAndFeel(set.UseSkin);
    }

    private void saveLayout()
    {
      LogManager.GetLogger("PelneNo").Info("Saving layout...");
      // Only fills the settings object; the caller must call SaveSettings to write the file.
      MainFormSettings set = settings.Layout.MainForm;

      set.Left = this.Left;
      set.Top = this.Top;
      set.Maximized = (this.WindowState == FormWindowState.Maximized);
      // When maximized, the previous normal width and height stay in settings.
      if (!set.Maximized)
      {
        set.Width = this.Width;
        set.Height = this.Height;
      }
      // The tab and skin choices are saved from the check buttons, not from the tab manager.
      set.UseTabs = barWindowTabs.Down;
      set.UseSkin = barWindowSkin.Down;
    }

    /// <summary>
    /// Called after any change of active child or selection; every item depending on an open file
    /// follows isChild.
    /// </summary>
    public void ChangeMenuItemsEnabled()
    {
      IDataChildWindow child = getActiveChild();
      bool isChild = (child != null);

      barFileBackup.Enabled = isChild;
      barFileSave.Enabled = isChild;
      barFileSaveAs.Enabled = isChild;
      barFileSaveBinary.Enabled = isChild;
      barFileClose.Enabled = isChild;
      barFileExport.Enabled = isChild;
      barFilePrintPreview.Enabled = isChild;
      barEditNew.Enabled = isChild;
      barEditMoveToArchive.Enabled = isChild;
      barEditSaveAsTemplate.Enabled = isChild;
      barEditUpdateFromTemplate.Enabled = isChild;
      barEditCopy.Enabled = isChild;
      barEditCut.Enabled = isChild;
      barEditPaste.Enabled = isChild;
      barEditSelectAll.Enabled = isChild;
      barEditExpiredRevisions.Enabled = isChild;
      barEditSaveLayout.Enabled = isChild;
      barEditDelete.Enabled = isChild;
      barShowRevisionsTerms.Enabled = isChild;
      barShowTable.Enabled = isChild;
      barShowTree.Enabled = isChild;

      // Sending needs both an open file and a linked device. Link1Ok and Link2Ok are the two
      // linked states.
      bool isRevImported = (Comunication.Instance.GetRevexInitStatus() == Comunication.ComStatus.Link1Ok) || (Comunication.Instance.GetRevexInitStatus() == Comunication.ComStatus.Link2Ok);
      barCommSendData.Enabled = isChild && isRevImported;
      // Updating needs a source and at least one other window, so two or more children must be
      // open.
      barCommUpdate.Enabled = MdiChildren.Length > 1;

      // The Window menu, including tabs, skin and the child list, is usable only with a child
      // open.
      barWindow.Enabled = isChild;

      // The New submenu entries follow the tree hierarchy: place under customer or place,
      // equipment under place, measurement under equipment. This overrides the template settings
      // set above.
      if (child != null)
      {
        object obj = child.GetSelectedObject();
        bool allowAddPlace = (obj is Customer) || (obj is Place);
        barNewPlace.Enabled = allowAddPlace;
        barNewEquipment.Enabled = obj is Place;
        barNewMeasurement.Enabled = obj is Equipment;
        barEditUpdateFromTemplate.Enabled = obj is Equipment;
        barEditSaveAsTemplate.Enabled = obj is Equipment ;
      }

      // Registration is offered only while no valid licence is found.
      barHelpRegister.Enabled = IsDemoModeEnabled();

      // Table editing is allowed only while the active child shows its table view.
      if (child != null && child.IsTableShown())
      {
        barEditTableEdit.Enabled = true;
      }
      else
      {
        barEditTableEdit.Enabled = false;
      }
    }

    /// <summary>
    /// Errors on single entries are ignored, so a file locked by another running instance does not
    /// stop startup.
    /// </summary>
    private void clearTemporaryData()
    {
      // Only the contents of tempPath are removed; the folder itself is kept.
      log4net.ILog log = LogManager.GetLogger("PelneNo");
      log.Info("Clearing temporary data...");
      // remove directories
      foreach (string path in Directory.GetDirectories(tempPath))
      {
        try
        {
          log.Info("Delete dir " + path + " (StartForm)");
          Directory.Delete(path, true);
        }
        catch { }
      }

      // remove files
      foreach (string path in Directory.GetFiles(tempPath))
      {
        try
        {
          log.Info("Delete file " + path + " (StartForm)");
          File.Delete(path);
        }
        catch { }
      }
    }

    /// <summary>
    /// Every MDI child is expected to implement IDataChildWindow. Any other child makes this cast
    /// throw.
    /// </summary>
    private IDataChildWindow getActiveChild()
    {
      // With no active child ActiveMdiChild is null, and the cast returns null.
      return (IDataChildWindow)ActiveMdiChild;
    }

    private void getLoadedAssemblies()
    {
      // Writes the base directory and then every loaded assembly with its global cache flag to the
      // log.
      log4net.ILog log = LogManager.GetLogger("PelneNo");
      AppDomain currentDomain = AppDomain.CurrentDomain;
      System.Collections.ArrayList a = new System.Collections.ArrayList();
      log.Info(currentDomain.BaseDirectory);
      foreach (System.Reflection.Assembly assembly in currentDomain.GetAssemblies())
      {
        a.Add(assembly.FullName + " global=" + assembly.GlobalAssemblyCache.ToString());
      }
      // Entries are sorted by full name, so the log lists assemblies alphabetically.
      a.Sort();
      foreach (string name in a)
      {
        log.Info(name);
      }
    }
 
    private void checkStartupParameters()
    {
      LogManager.GetLogger("PelneNo").Info("Checking startup parameters...");
      // The first element is the executable path, so a length of 2 means exactly one argument.
      string[] cmds= Environment.GetCommandLineArgs();
      LogManager.GetLogger("PelneNo").InfoFormat("Startup parameters = '{0}'", String.Join(" ", cmds));
      
      // A single argument is taken as a file to open. It replaces the files remembered from the
      // last session.
      if (cmds.Length == 2)
      {
        // Clearing first leaves the argument as the only file opened by loadLastOpenedFiles.
        settings.LastOpenedFiles.Clear();
        settings.LastOpenedFiles.Add(new RevizeFileItem(cmds[1]));
      }
    }    
    
    public bool IsFileOpened(string fileToOpen)
    {
      // Every MDI child is cast to IDataChildWindow, as elsewhere in this form.
      foreach (Form f in MdiChildren)
      {
        IDataChildWindow iDataChildWindow = (IDataChildWindow)f;
        // Unsaved new files have no path to compare, so only saved ones count. The comparison
        // ignores case, as Windows paths do.
        if (iDataChildWindow.IsSaved && Path.GetFullPath(iDataChildWindow.FilePath).ToLower() == Path.GetFullPath(fileToOpen).ToLower())
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Tests is demo mode Enabled. 
    /// We load a Licence.dat file and then validate the licence.
    /// </summary>
    /// <returns></returns>
    public static bool IsDemoModeEnabled()
    {
      // Demo mode is the default, used when the licence file is missing or cannot be loaded.
      bool result = true;

      RevizeSecurity security = RevizeSecurity.GetInstance();
      if (security.LoadLicenceFromFile(GetPath(StartForm.LicenceFile)))
      {
        // A loaded licence ends demo mode only when it also validates.
        result = !security.Validate();
      }

      return result;
    }

    public void Register()
    {      
      RegisterForm regForm = new RegisterForm();
      // Nothing happens when the dialog is cancelled.
      if (regForm.ShowDialog(this) == DialogResult.OK)
      {
        RevizeSecurity revSecurity = RevizeSecurity.GetInstance();
        // The password is checked against company, company number and serial number before any
        // licence is written.
        if (revSecurity.CheckPassword(regForm.Firm, regForm.ICO, regForm.SerialNumber, regForm.Password))
        {
          revSecurity.CreateLicence(regForm.Firm, regForm.SerialNumber, regForm.ICO);
          // Once saved, IsDemoModeEnabled returns false on its next call, which also enables the
          // update check on later starts.
          revSecurity.SaveLicenceToFile(GetPath(StartForm.LicenceFile));

          XtraMessageBox.Show(RevizeResources.GetString("MessageActivationSuccesful"), "BrabeTro");          
        }
        else
        {
          XtraMessageBox.Show(RevizeResources.GetString("MessageActivationFail"), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
    }

    /// <summary>
    /// Tests for update on web
    /// </summary>

    private void checkForUpdate()
    {
      LogManager.GetLogger("PelneNo").Info("Checking for update");
      // The check runs only when enabled in settings, at most once per calendar day, and only for
      // the expected host in the configured Url.
      NewVersionCheckSettings def = Settings.NewVersionCheck;

      if (def.Enabled)
      {
        DateTime lastCheck = def.LastCheck;
        // Donlod and check version only 1x per day
        if (lastCheck.Date < DateTime.Now.Date && def.Url.IndexOf("www.fentedor.example") >= 0)
        {
          try
          {
            WebClient client = new WebClient();
            // Downloads the whole file in one blocking call on the UI thread.
            Byte[] b = client.DownloadData(def.Url);

            // maximum is 50 bytes
            if (b.Length > 50)
            {
              throw new Exception("Bad file format");
            }

            // convert to string
            string version = System.Text.Encoding.ASCII.GetString(b);
            // A reply that is not a valid version makes the constructor throw, and the general
            // catch below shows the message.
            Version newVersion = new Version(version);
            Version thisVersion = new Version(GetVersion());
            
            // compare
            if (newVersion != null && newVersion > thisVersion)
            {
              UpdateProgramForm updateDialog = new UpdateProgramForm(version, "www.fentedor.example");
              // The dialog is modal, so startup waits until the user closes it.
              updateDialog.ShowDialog(this);

              // The last check date is stored only when a newer version was offered. When the
              // versions match, the download repeats on every start that day.
              Settings.NewVersionCheck.LastCheck = DateTime.Now;
            }
          }
          catch (WebException) { }
          catch (Exception ex)
          {
            MessageBox.Show(@"New version check error - " + ex.Message, "BrabeTro");
          }
        }
      }
    }
    #endregion

    #region Menu & Design Stuff

    private void StartForm_Load(object sender, System.EventArgs e)
    {

      // create temporary directory
      tempPath = System.IO.Path.GetTempPath() + "BrabeTro" + "\\";
      // A missing folder means no earlier data is left, so it is only created.
      if (!Directory.Exists(tempPath)) // RvpMainWindow first instance
      {
        Directory.CreateDirectory(tempPath);
      }
      else // RvpMainWindow second instance
      {
        // An existing folder is emptied; entries locked by another instance are skipped.
        clearTemporaryData();
      }

      // Must come before loadLastOpenedFiles, so a file given on the command line replaces the
      // remembered list.
      checkStartupParameters();
      // loadLastOpenedFiles clears the list once it has loaded the files. closeOpenedFiles fills
      // it again on exit.
      loadLastOpenedFiles();
      // Menu state is set after the files are loaded, so it follows the child that ended up
      // active.
      ChangeMenuItemsEnabled();
      EndProgress();

      // **** DEMO **** DEMO **** DEMO **** DEMO **** DEMO **** DEMO **** DEMO ****
      if (IsDemoModeEnabled())
      {
        Register();
      }
      else
      {
        checkForUpdate();
      }
      // **** DEMO **** DEMO **** DEMO **** DEMO **** DEMO **** DEMO **** DEMO ****
    }

    private void StartForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // Files are recorded before the layout is saved. closeOpenedFiles already saves the
      // settings, and SaveSettings writes them again together with the layout.
      closeOpenedFiles();
      // Reads the window state before the form is torn down.
      saveLayout();
      SaveSettings();
    }

    private void barFileNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // A new child window is created for every new or opened file.
      IDataChildWindow child = new ChildForm(this);
      child.FileNew();
      ChangeMenuItemsEnabled();
    }

    private void barOpenFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // ChangeMenuItemsEnabled runs after FileOpen, so it reflects the new child's selection.
      IDataChildWindow child = new ChildForm(this);
      child.FileOpen();
      ChangeMenuItemsEnabled();
    }

    private void barSaveFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.FileSave();
      }
    }

    private void barFileSaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.FileSaveAs();
      }
    }

    private void barFileImportDb_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // The progress bar is hidden afterwards, since the import may leave it shown.
      IDataChildWindow child = new ChildForm(this);
      child.FileImportFromBrabeTro();
      EndProgress();
      ChangeMenuItemsEnabled();
    }

    private void barEditCut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // Cut is a copy with true, and plain copy below passes false.
        child.EditCopy(true);
      }
    }

    private void barEditCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.EditCopy(false);
      }
    }

    private void barEditPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.EditPaste();
      }
    }

    private void barEditSelectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.EditSelectAll();
      }
    }

    private void barFileClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // The child asks to save as it closes (FormClosing); asking here too asked a new file twice.
        child.FileClose();
        // OnChildClosed restores the globals database if this was the last child.
        OnChildClosed();
      }
    }

    private void barWindowTabs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // The check button has already toggled, so Down is the new state.
      setTabbedMdi(this.barWindowTabs.Down);
    }

    private void barWindowSkin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      ChangeLookAndFeel(this.barWindowSkin.Down);
      // A full change of look asks for a restart.
      XtraMessageBox.Show(RevizeResources.GetString("MessageCorrectViewRestart"), "BrabeTro");
    }

    private void setTabbedMdi(bool isTabbedMdi)
    {
      // Detaching the tab manager puts child windows back into normal MDI frames.
      tabMdiManager.MdiParent = (isTabbedMdi ? this : null);
      // Cascade and tile only apply to normal MDI frames, so they are enabled only when tabs are
      // off.
      barWindowCascade.Enabled = barWindowTileHorizontal.Enabled = barWindowTileVertical.Enabled = !isTabbedMdi;
    }

    private void barWindowCascade_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      LayoutMdi(MdiLayout.Cascade);
    }

    private void barWindowTileVertical_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      LayoutMdi(MdiLayout.TileVertical);
    }

    private void barWindowTileHorizontal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      LayoutMdi(MdiLayout.TileHorizontal);
    }

    private void barFilePrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // True goes with the print preview item and false with direct printing below.
        child.FilePrintAuto(true);
      }
    }

    private void barFilePrintToPrinter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.FilePrintAuto(false);
      }
    }

    private void barFilePrintSelect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.FilePrint();
      }      
    }

    private void barFileExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Close raises FormClosing, which saves files, layout and settings.
      Close();
    }

    private void barNewCustomer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.NewCustomer();
      }
    }

    private void barNewPlace_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.NewPlace();
      }
    }

    private void barNewEquipment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.NewEquipment();
      }
    }

    private void barNewMeasurement_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.NewMeasurement();
      }
    }

    private void barEditTemplates_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // With a file open, the child edits its templates; otherwise the global templates in the
        // resources folder are edited.
        child.EditTemplates();
      }
      else
      {
        TemplatesEditForm tef = new TemplatesEditForm(GetPath(ResourcesDir), true);
        tef.ShowDialog(this);
      }
    }

    private void barEditForms_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // Same split as templates: the child's reports, or the global ones in the resources
        // folder.
        child.EditReports();
      }
      else
      {
        ReportsEditForm ref_ = new ReportsEditForm(GetPath(ResourcesDir), true);
        ref_.ShowDialog(this);
      }
    }

    private void barEditObjects_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.EditObjects();
      }
      else
      {
        ObjectsManagerForm objf = new ObjectsManagerForm(true);
        if (objf.ShowDialog(this) == DialogResult.OK)
        {
          // Changes made on the globals database are flushed only when the dialog returns OK.
          NHibernateHelper.Session.Flush();
        }
      }
    }

    private void barEditSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      SettingsForm settf = new SettingsForm();
      // The dialog starts from the current shared settings.
      settf.LoadFromSettings(Settings);
      if (settf.ShowDialog(this) == DialogResult.OK)
      {
        // Flushes pending database changes made while the dialog was open.
        NHibernateHelper.Session.Flush();
      }
      // The dialog has only Close, and its result tells only whether anything needs rechecking,
      // so UpdateSettings runs whatever it returns.
      settf.UpdateSettings(Settings);
    }

    private void barCommReceiveData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // DoEvents lets the progress caption paint before the receive starts.
      StartProgress(RevizeResources.GetString("ProgressInitializeTransfer"));
      Application.DoEvents();
      IDataChildWindow child = new ChildForm(this);
      if (child != null)
      {
        // Received data goes into a new child window.
        child.ReceiveData();
      }
      // The progress bar is hidden once ReceiveData returns.
      EndProgress();
    }

    private void closeOpenedFiles()
    {
      LogManager.GetLogger("PelneNo").Info("Closing opened files");
      // Collects only children with a saved file, with their main flag and selected node, so the
      // next start can reopen them in the same state.
      IList fileList = new ArrayList();
      if (MdiChildren.Length > 0)
      {
        foreach (Form f in MdiChildren)
        {
          IDataChildWindow il = (IDataChildWindow)f;
          // New files with no path cannot be reopened, so they are left out.
          if (il.IsSaved)
          {
            RevizeFileItem rfi = new RevizeFileItem(il.FilePath);
            rfi.IsMain = il.IsMain;
            rfi.SelectedNode = il.SelectedNode;
            fileList.Add(rfi);
          }
        }
      }
      // The new list replaces the remembered files and is written at once.
      saveLastOpenedFiles(fileList);
    }

    private void saveLastOpenedFiles(IList fileList)
    {
      LogManager.GetLogger("PelneNo").Info("Saving last opened files");
      // The list is cleared first, so it holds exactly the files passed in.
      settings.LastOpenedFiles.Clear();
      foreach (RevizeFileItem f in fileList)
      {
        settings.LastOpenedFiles.Add(f);
      }
      
      // Writes the settings file right away, apart from the SaveSettings in FormClosing.
      SaveSettings();
    }

    private void loadLastOpenedFiles()
    {
      LogManager.GetLogger("PelneNo").Info("Loading last opened files");
      // Files that no longer exist are skipped silently.
      foreach (RevizeFileItem f in settings.LastOpenedFiles)
      {
        // Files that no longer exist are skipped.
        if (File.Exists(f.Path))
        {
          IDataChildWindow child = new ChildForm(this);
          // IsMain and SelectedNode are set before LoadFile, so the loaded file opens in its
          // remembered state.
          child.IsMain = f.IsMain;
          child.SelectedNode = f.SelectedNode;
          child.LoadFile(f.Path);
        }
      }
      // The cleared list is written again by closeOpenedFiles when the program closes.
      settings.LastOpenedFiles.Clear();
    }

    private void tabMdiManager_SelectedPageChanged(object sender, System.EventArgs e)
    {
      SelectedPageChanged();
    }

    private void barEditDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.EditDelete();
      }
    }

    private void barEditSaveAsTemplate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.EditSaveAsTemplate();
      }
    }

    private void barEditSaveLayout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // The active child writes its layout into the shared settings first.
        child.SaveLayout();
        IDataChildWindow cur;
        // Applies the layout just saved by the active child to all other open windows.
        foreach (Form f in MdiChildren)
        {
          cur = (IDataChildWindow)f;
          // Reference comparison, so only the source window skips reloading.
          if (child != cur)
          {
            cur.LoadLayout();
          }
        }
        // The shared layout is then written to the settings file.
        SaveSettings();
      }
    }

    /// <summary>
    /// Spusti Update z Aktualni databaze do vsech ostatnich otevrenych databazi.
    /// </summary>

    private void barCommUpdateDatabase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // The active child is the source; every other child is a possible target.
      IDataChildWindow source = getActiveChild();
      IList childList = new ArrayList();
      foreach (Form f in MdiChildren)
      {
        IDataChildWindow iDataChildWindow = (IDataChildWindow)f;
        if (iDataChildWindow != source)
        {
          childList.Add(iDataChildWindow);
        }
      }
      // Nothing happens unless a file is active and at least one other file is open.
      if (source != null && childList.Count > 0)
      {
        DatabaseUpdateForm dbUpdate = new DatabaseUpdateForm();
        dbUpdate.SetDatabaseList(childList);
        dbUpdate.SourceDatabase = source;
        // The dialog raises these events; the handlers show progress and call the target's update
        // methods.
        dbUpdate.StartTest += new EventHandler(databaseUpdate_StartTest);
        dbUpdate.StartMerge += new EventHandler(databaseUpdate_StartMerge);
        dbUpdate.FinishMerge += new EventHandler(databaseUpdate_FinishMerge);
        // The repository is reloaded and the target refreshed only when the dialog returns OK.
        if (dbUpdate.ShowDialog(this) == DialogResult.OK)
        {
          // zerusi se kvuli budoucim vstupum
          RepositoryHelper.ReloadRepository();

          // priznak ze ma aktualizovat stromovou strukturu stromu
          dbUpdate.TargetDatabase.ReloadData();
        }
        // The progress bar is hidden whatever the dialog result.
        EndProgress();
      }
    }

    private void databaseUpdate_StartTest(object sender, EventArgs e)
    {
      // The sender is expected to be the DatabaseUpdateForm that raised the event.
      DatabaseUpdateForm updf = sender as DatabaseUpdateForm;
      StartProgress(RevizeResources.GetString("TextUpdateDBTEST"));
      // The test run is given the dialog, so it can report through it.
      updf.TargetDatabase.EditUpdateDatabaseTest(updf);
    }

    private void databaseUpdate_StartMerge(object sender, EventArgs e)
    {
      DatabaseUpdateForm updf = sender as DatabaseUpdateForm;
      StartProgress(RevizeResources.GetString("TextUpdateDB"));
      // The real merge also gets the dialog; FinishMerge then hides the progress bar.
      updf.TargetDatabase.EditUpdateDatabase(updf);
    }


    private void databaseUpdate_FinishMerge(object sender, EventArgs e)
    {
      // Only hides the progress bar; reloading happens after the dialog closes.
      EndProgress();
    }
    #endregion Custom Operations

    #region Conect Thread
    /// <summary>
    /// ConectThread is a state machine over the device status: search for USB, link to the device,
    /// keep the link, or watch a transfer. Each pass reads the current status, acts on it and
    /// sleeps, until the exit event is set.
    /// </summary>
    private void ConectThread()
    {
      // The logging switch is read from the globals database, which must be ready before the
      // thread starts.
      if (DefaultReader.Instance.ComLogsEnabled())
      {
        // Communication logs go to the same folder as the program log.
        Comunication.Instance.EnableLogs(GetPath(StartForm.LogDir));
      }
      // This local shadows the field. It marks a new connection, and the field passes that mark on
      // to timer1_Tick on the UI thread.
      bool doFirstDownload = true;
      // Polls without blocking. The sleep in each state sets the polling rate: 1 s while searching
      // for USB, 2 s while linking or linked, 0.5 s during a transfer.
      while (!sEv.ExitThreadEvent.WaitOne(0, false))
      {
        Comunication.ComStatus status = Comunication.Instance.GetRevexInitStatus();
        switch (status)
        {
          case Comunication.ComStatus.None:
            try
            {
              if (Comunication.Instance.InitUsbRevex())
              {
                // The caption is built on this thread and captured, so the UI delegate gets the
                // text read here.
                string usbCaption = "USB: " + Comunication.Instance.GetUsbName();
                runOnUi(delegate { barRevexItemText.Caption = usbCaption; });
                // A new USB connection marks the next link as new.
                doFirstDownload = true;
              }
              else
              {
                // Without USB, every device item is disabled and the placeholder caption shown.
                runOnUi(delegate
                {
                  barRevexItemText.Caption = " - - - ";
                  barRevexInfo.Enabled = false;
                  barCommReceiveData.Enabled = false;
                  barCommSendData.Enabled = false;
                  barCommAbort.Enabled = false;
                });
              }
            }
            catch (Exception ex)
            {
              // The library's message is shown under a localized heading.
              XtraMessageBox.Show(String.Format("{0}\n{1}", RevizeResources.GetString("MessageDllError"), ex.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
              // A failure of the communication library ends the thread for good. The device is not
              // polled again until restart.
              return;
            }
            // USB is searched once per second.
            Thread.Sleep(1000);
            break;
          case Comunication.ComStatus.UsbOk:
            // A successful link shows the device name and version in the status bar.
            if (Comunication.Instance.InitLinkRevex())
            {
              string linkCaption = String.Concat(Comunication.Instance.GetRevexName(), " - ", Comunication.Instance.GetRevexVersion());
              runOnUi(delegate { barRevexItemText.Caption = linkCaption; });
            }
            Thread.Sleep(2000);
            // The abort item is disabled once no transfer runs.
            runOnUi(delegate { barCommAbort.Enabled = false; });
            // Each pass through UsbOk marks the next link as new, so a device that relinks gets
            // another automatic receive.
            doFirstDownload = true;
            break;
          case Comunication.ComStatus.Link1Ok:
          case Comunication.ComStatus.Link2Ok:
            // No transfer runs while linked, so abort stays disabled.
            runOnUi(delegate { barCommAbort.Enabled = false; });
            // Locking a boxed value type takes a new object on every call, so these locks do not
            // exclude each other. Each field write below is a single bool store.
            lock ((object)transferFinished)
            {
              if (transferFinished)
              {
                runOnUi(delegate
                {
                  barRevexInfo.Enabled = true;
                  barCommReceiveData.Enabled = true;
                  barCommSendData.Enabled = true;
                });
                // While no transfer runs, USB is checked on every pass.
                Comunication.Instance.CheckUsb();
              }
              if (doFirstDownload)
              {
                // The local flag is cleared first, so each link passes the flag on only once.
                doFirstDownload = false;
                // The flag is read by timer1_Tick. It is set once per new link, so an automatic
                // receive happens only once per connection.
                lock ((object)this.doFirstDownload)
                {
                  this.doFirstDownload = true;
                }
              }
            }
            // While linked, the device is polled every two seconds.
            Thread.Sleep(2000);
            break;
          case Comunication.ComStatus.TransferFrom:
          case Comunication.ComStatus.TransferTo:
            // Abort is enabled only while a transfer runs.
            runOnUi(delegate { barCommAbort.Enabled = true; });
            // The last operation is checked every half second during a transfer.
            Comunication.Instance.CheckLastOperation();
            Thread.Sleep(500);
            break;
        }
      }

    }

    /// <summary>
    /// Runs UI updates from the polling thread: directly when already on the UI thread, otherwise
    /// posted to it.
    /// </summary>
    private void runOnUi(MethodInvoker action)
    {
      if (!InvokeRequired)
      {
        // When no handle is found, InvokeRequired is false and the action runs on the calling
        // thread.
        action();
      }
      else if (IsHandleCreated)
      {
        // A closed form has no window to run it on, and nothing left to show it.
        BeginInvoke(action);
      }
    }

    public bool IsConectionRunning()
    {
      // Becomes false after CloseConnectionRun, or when the thread ended on a library error.
      return conThread.IsAlive;
    }

    public void CloseConnectionRun()
    {
      // Abort runs only when a transfer is in progress.
      if (Comunication.Instance.IsTransfer())
      {
        Comunication.Instance.AbortTransfer();
      }
      // Aborts any transfer in progress first, so the thread does not exit in the middle of a
      // transfer.
      sEv.ExitThreadEvent.Set();
    }

    /// <summary>
    /// Touches bar items directly, so it must be called on the UI thread.
    /// </summary>
    public void DisableConnButtons()
    {
      barRevexInfo.Enabled = false;
      barCommReceiveData.Enabled = false;
      barCommSendData.Enabled = false;
    }

    private void barRevexInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // When the link has dropped, the library is reset and USB is set up again. If only USB is
      // then available, the USB name is shown.
      if (Comunication.Instance.GetRevexInitStatus() == Comunication.ComStatus.Link1Ok || Comunication.Instance.GetRevexInitStatus() == Comunication.ComStatus.Link2Ok)
      {
        // CheckLink confirms the device still answers before its details are shown.
        if (Comunication.Instance.CheckLink())
        {
          // Shows name, serial and version read from the device.
          AboutDevice aboutForm = new AboutDevice(Comunication.Instance.GetRevexName(), Comunication.Instance.GetRevexSerial(), Comunication.Instance.GetRevexVersion());
          aboutForm.ShowDialog();
          return;
        }
      }

      if (Comunication.Instance.GetRevexInitStatus() == Comunication.ComStatus.Link1Ok || Comunication.Instance.GetRevexInitStatus() == Comunication.ComStatus.Link2Ok)
      {
        // The library is reset, then after a one-second pause USB is set up again.
        Comunication.Instance.ResetComLib();
        Thread.Sleep(1000);
        Comunication.Instance.InitUsbRevex();
      }

      // Also reached when the status was UsbOk from the start.
      if (Comunication.Instance.GetRevexInitStatus() == Comunication.ComStatus.UsbOk)
      {
        // With USB only, serial and version are shown as "---".
        AboutDevice aboutForm = new AboutDevice(Comunication.Instance.GetUsbName(), "---", "---");
        aboutForm.ShowDialog();
      }
    }

    private void StartForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      // Stops the polling thread once the window has closed.
      CloseConnectionRun();
    }

    private void barCommSendData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // DoEvents lets the menu close and repaint before the send starts.
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // Send is only enabled with an active child and a linked device, as set in
        // ChangeMenuItemsEnabled.
        child.SendData();
      }
    }

    /// <summary>
    /// Saves device revex as binary
    /// </summary>

    private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // Wired to the File menu's save binary item.
        child.SaveBinaryData();
      }
    }

    private void barFileExportCsv_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();      
      if (child != null)
      {
        // Export works on the active child only; with no file open nothing happens.
        child.ExportCSV();
      }
    }
   
    private void barFileImportCsv_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        child.ImportCSV();
      }
      else
      {
        // With no file open, a new file is created first so the import has a target.
        child = new ChildForm(this);
        // FileNew opens the new child before ChangeMenuItemsEnabled refreshes the menus.
        child.FileNew();
        ChangeMenuItemsEnabled();
        child.ImportCSV();
      }
    }

    #endregion

    private void barFileBackup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // The backup is made from the active child's file.
        child.FileMakeBackup();
      }
    }

    private void barFileRestore_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = new ChildForm(this);
      // A restored backup opens in a new child window.
      child.FileOpenBackup();
      ChangeMenuItemsEnabled();
    }

    /// <summary>
    /// Runs every second on the UI thread. The flag is cleared before the AutoReceive check, so
    /// turning AutoReceive off skips that connection's receive instead of delaying it.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      // The timer is enabled by the designer with a 1000 ms interval, so the flag is checked every
      // second.
      lock ((object)this.doFirstDownload)
      {
        if (this.doFirstDownload)
        {
          this.doFirstDownload = false;
          if (!settings.ConnectionTransferSettings.AutoReceive)
            return;
          // The link is checked again here, since it may have dropped since the polling thread set
          // the flag.
          if (Comunication.Instance.GetRevexInitStatus() == Comunication.ComStatus.Link1Ok || Comunication.Instance.GetRevexInitStatus() == Comunication.ComStatus.Link2Ok)
          {
            if (Comunication.Instance.CheckLink())
            {
              Application.DoEvents();
              // The automatic receive goes into a new child window, as a manual receive does.
              IDataChildWindow child = new ChildForm(this);
              child.ReceiveData();
            }
          }
        }
      }
    }

    private void barEditExpiredRevisions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // The info window is shown modeless while ExpiredRevisions runs.
        ExpiredRevisionInfoForm f = new ExpiredRevisionInfoForm();
        // The info window is always closed, even when ExpiredRevisions throws.
        try
        {
          f.Show(this);
          child.ExpiredRevisions();
        }
        finally
        {
          f.Close();
        }
      }
    }

    /// <summary>
    /// Export document to pdf.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    private void barFileExportPdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();      
      if (child != null)
      {
        // Export works on the active child only; with no file open nothing happens.
        child.ExportPDF();
      }
    }

    private void barShow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // The three display items share this handler and differ only in their Tag.
        BarItem item = e.Item;
        ChildFormView view = ChildFormView.Tree;
        try
        {
          // The view is taken from the item Tag: "Tree", "Planner" or "Table". A missing or
          // unknown tag falls back to Tree.
          view = (ChildFormView)Enum.Parse(typeof(ChildFormView), item.Tag.ToString());
        }
        catch
        {
          view = ChildFormView.Tree;
        }
        child.ChangeView(view);
      }
    }

    private void barCommAbort_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Aborts the transfer; the polling thread disables the abort item on its next pass.
      Comunication.Instance.AbortTransfer();
    }

    private void barEditUpdateFromTemplate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // Enabled only when an Equipment is selected, as set in ChangeMenuItemsEnabled.
        child.EditUpdateFromTemplate();
      }
    }


    private void barEditMoveToArchive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // Archiving works on the active child only.
        child.EditMoveToArchive();
      }
    }

    private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // Wired to barEditTableEdit, which is enabled only while the table view is shown.
        child.EditTableEdit();
      }
    }

    private void barManager_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Every menu click is logged through the bar manager's shared ItemClick event.
      LogManager.GetLogger("PelneNo").Info("Menu item '" + e.Item.Caption + "' clicked");
    }

    #region Registration

    private void barHelpRegister_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // The same registration dialog shown at startup in demo mode.
      Register();
    }

    private void barHelpAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      AboutForm about = new AboutForm();
      // Modal, so the main window waits until it closes.
      about.ShowDialog(this);
    }
    #endregion

    private void barFilePrintAttachments_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // Prints the active file's attachments only.
        child.FilePrintAttachments();
      }
    }

    #region Help
    private void barHelpShow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Opening the help file through the shell starts the default viewer for it.
      System.Diagnostics.ProcessStartInfo pf = new System.Diagnostics.ProcessStartInfo();
      pf.FileName = GetPath(HelpFile);
      pf.UseShellExecute = true;

      System.Diagnostics.Process p = new System.Diagnostics.Process();
      p.StartInfo = pf;
      // Start throws if the help file is missing or no viewer is registered.
      p.Start();
    } 
    #endregion

    private void barButtonItem2_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Application.DoEvents();
      IDataChildWindow child = getActiveChild();
      if (child != null)
      {
        // Wired to barButtonItem2 (Ctrl+F), which runs the active child's Find.
        child.Find();
      }

    }

    #region Designer
    /// <summary>
    /// Builds the toolbar, main menu and status bar, wires each item's ItemClick to the handlers
    /// above, and starts timer1 at one tick per second. Toolbar buttons reuse the menu handlers;
    /// barFileSaveBinary calls barButtonItem1_ItemClick, barEditTableEdit calls
    /// barButtonItem2_ItemClick and barButtonItem2 calls barButtonItem2_ItemClick_1. The three
    /// display items share barShow_ItemClick and are told apart by Tag. barWindowTabs and
    /// barWindowSkin start down, the skin item is hidden and disabled, and barProgress starts
    /// hidden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartForm));
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.bar1 = new DevExpress.XtraBars.Bar();
      this.btnFileNew = new DevExpress.XtraBars.BarButtonItem();
      this.btFileOpen = new DevExpress.XtraBars.BarButtonItem();
      this.btnFileSave = new DevExpress.XtraBars.BarButtonItem();
      this.btnPrint = new DevExpress.XtraBars.BarButtonItem();
      this.btnEditCut = new DevExpress.XtraBars.BarButtonItem();
      this.btnEditCopy = new DevExpress.XtraBars.BarButtonItem();
      this.btnEditPaste = new DevExpress.XtraBars.BarButtonItem();
      this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
      this.bar2 = new DevExpress.XtraBars.Bar();
      this.barFile = new DevExpress.XtraBars.BarSubItem();
      this.barFileNew = new DevExpress.XtraBars.BarButtonItem();
      this.barFileOpen = new DevExpress.XtraBars.BarButtonItem();
      this.barFileSave = new DevExpress.XtraBars.BarButtonItem();
      this.barFileSaveAs = new DevExpress.XtraBars.BarButtonItem();
      this.barFileSaveBinary = new DevExpress.XtraBars.BarButtonItem();
      this.barFileClose = new DevExpress.XtraBars.BarButtonItem();
      this.barFileBackup = new DevExpress.XtraBars.BarButtonItem();
      this.barFileRestore = new DevExpress.XtraBars.BarButtonItem();
      this.barFileExport = new DevExpress.XtraBars.BarSubItem();
      this.barFileExportCsv = new DevExpress.XtraBars.BarButtonItem();
      this.barFileExportPdf = new DevExpress.XtraBars.BarButtonItem();
      this.barFileImport = new DevExpress.XtraBars.BarSubItem();
      this.barFileImportCsv = new DevExpress.XtraBars.BarButtonItem();
      this.barFileImportDb = new DevExpress.XtraBars.BarButtonItem();
      this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
      this.barFilePrintSelect = new DevExpress.XtraBars.BarButtonItem();
      this.barFilePrintPreview = new DevExpress.XtraBars.BarButtonItem();
      this.barFilePrintToPrinter = new DevExpress.XtraBars.BarButtonItem();
      this.barFilePrintAttachments = new DevExpress.XtraBars.BarButtonItem();
      this.barFileExit = new DevExpress.XtraBars.BarButtonItem();
      this.barEdit = new DevExpress.XtraBars.BarSubItem();
      this.barEditNew = new DevExpress.XtraBars.BarSubItem();
      this.barNewCustomer = new DevExpress.XtraBars.BarButtonItem();
      this.barNewPlace = new DevExpress.XtraBars.BarButtonItem();
      this.barNewEquipment = new DevExpress.XtraBars.BarButtonItem();
      this.barNewMeasurement = new DevExpress.XtraBars.BarButtonItem();
      this.barEditMoveToArchive = new DevExpress.XtraBars.BarButtonItem();
      this.barEditSaveAsTemplate = new DevExpress.XtraBars.BarButtonItem();
      this.barEditUpdateFromTemplate = new DevExpress.XtraBars.BarButtonItem();
      this.barEditCut = new DevExpress.XtraBars.BarButtonItem();
      this.barEditCopy = new DevExpress.XtraBars.BarButtonItem();
      this.barEditPaste = new DevExpress.XtraBars.BarButtonItem();
      this.barEditSelectAll = new DevExpress.XtraBars.BarButtonItem();
      this.barEditDelete = new DevExpress.XtraBars.BarButtonItem();
      this.barEditTableEdit = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
      this.barCommUpdate = new DevExpress.XtraBars.BarButtonItem();
      this.barEditExpiredRevisions = new DevExpress.XtraBars.BarButtonItem();
      this.barEditTemplates = new DevExpress.XtraBars.BarButtonItem();
      this.barEditForms = new DevExpress.XtraBars.BarButtonItem();
      this.barEditObjects = new DevExpress.XtraBars.BarButtonItem();
      this.barEditSettings = new DevExpress.XtraBars.BarButtonItem();
      this.barEditSaveLayout = new DevExpress.XtraBars.BarButtonItem();
      this.barDisplay = new DevExpress.XtraBars.BarSubItem();
      this.barShowTree = new DevExpress.XtraBars.BarButtonItem();
      this.barShowRevisionsTerms = new DevExpress.XtraBars.BarButtonItem();
      this.barShowTable = new DevExpress.XtraBars.BarButtonItem();
      this.barCommunication = new DevExpress.XtraBars.BarSubItem();
      this.barCommReceiveData = new DevExpress.XtraBars.BarButtonItem();
      this.barCommSendData = new DevExpress.XtraBars.BarButtonItem();
      this.barCommAbort = new DevExpress.XtraBars.BarButtonItem();
      this.barRevexInfo = new DevExpress.XtraBars.BarButtonItem();
      this.barWindow = new DevExpress.XtraBars.BarSubItem();
      this.barWindowTabs = new DevExpress.XtraBars.BarButtonItem();
      this.barWindowSkin = new DevExpress.XtraBars.BarButtonItem();
      this.barWindowCascade = new DevExpress.XtraBars.BarButtonItem();
      this.barWindowTileVertical = new DevExpress.XtraBars.BarButtonItem();
      this.barWindowTileHorizontal = new DevExpress.XtraBars.BarButtonItem();
      this.barMdiChildrenListItem1 = new DevExpress.XtraBars.BarMdiChildrenListItem();
      this.barHelp = new DevExpress.XtraBars.BarSubItem();
      this.barHelpShow = new DevExpress.XtraBars.BarButtonItem();
      this.barHelpRegister = new DevExpress.XtraBars.BarButtonItem();
      this.barHelpAbout = new DevExpress.XtraBars.BarButtonItem();
      this.bar3 = new DevExpress.XtraBars.Bar();
      this.barRevexItemText = new DevExpress.XtraBars.BarStaticItem();
      this.barProgress = new DevExpress.XtraBars.BarEditItem();
      this.repositoryItemMarqueeProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
      this.barVersion = new DevExpress.XtraBars.BarStaticItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.toolbarIcons = new System.Windows.Forms.ImageList(this.components);
      this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
      this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
      this.tabMdiManager = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabMdiManager)).BeginInit();
      this.SuspendLayout();
      // 
      // barManager
      // 
      this.barManager.AllowCustomization = false;
      this.barManager.AllowQuickCustomization = false;
      this.barManager.AutoSaveInRegistry = true;
      this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3});
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.Images = this.toolbarIcons;
      this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barFile,
            this.barFileNew,
            this.barFileOpen,
            this.barFileSave,
            this.barFileExit,
            this.barWindow,
            this.barMdiChildrenListItem1,
            this.barEdit,
            this.barDisplay,
            this.barCommunication,
            this.barHelp,
            this.barFileSaveAs,
            this.barFileBackup,
            this.barFileRestore,
            this.barFileExport,
            this.barFileImport,
            this.barFileExportCsv,
            this.barFileExportPdf,
            this.barFileImportCsv,
            this.barFileImportDb,
            this.barEditNew,
            this.barEditSaveAsTemplate,
            this.barEditCut,
            this.barEditCopy,
            this.barEditPaste,
            this.barEditSelectAll,
            this.barEditDelete,
            this.barNewCustomer,
            this.barNewPlace,
            this.barNewEquipment,
            this.barNewMeasurement,
            this.barFileClose,
            this.btFileOpen,
            this.btnFileNew,
            this.btnFileSave,
            this.btnEditCut,
            this.btnEditCopy,
            this.btnEditPaste,
            this.btnDelete,
            this.barWindowTabs,
            this.barWindowCascade,
            this.barWindowTileVertical,
            this.barWindowTileHorizontal,
            this.barFilePrintPreview,
            this.barCommReceiveData,
            this.barEditExpiredRevisions,
            this.barEditTemplates,
            this.barEditForms,
            this.barEditSettings,
            this.barShowRevisionsTerms,
            this.barShowTree,
            this.barShowTable,
            this.barCommSendData,
            this.barCommUpdate,
            this.barHelpShow,
            this.barHelpAbout,
            this.barProgress,
            this.barVersion,
            this.barEditSaveLayout,
            this.barRevexItemText,
            this.barRevexInfo,
            this.barFileSaveBinary,
            this.barCommAbort,
            this.barButtonItem1,
            this.btnPrint,
            this.barEditUpdateFromTemplate,
            this.barSubItem1,
            this.barFilePrintToPrinter,
            this.barFilePrintSelect,
            this.barEditMoveToArchive,
            this.barEditTableEdit,
            this.barWindowSkin,
            this.barEditObjects,
            this.barHelpRegister,
            this.barFilePrintAttachments,
            this.barButtonItem2});
      this.barManager.MainMenu = this.bar2;
      this.barManager.MaxItemId = 97;
      this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemMarqueeProgressBar1});
      this.barManager.StatusBar = this.bar3;
      this.barManager.UseAltKeyForMenu = false;
      this.barManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barManager_ItemClick);
      // 
      // bar1
      // 
      this.bar1.BarName = "Tools";
      this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
      this.bar1.DockCol = 0;
      this.bar1.DockRow = 1;
      this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFileNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.btFileOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFileSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete)});
      this.bar1.OptionsBar.UseWholeRow = true;
      resources.ApplyResources(this.bar1, "bar1");
      // 
      // btnFileNew
      // 
      resources.ApplyResources(this.btnFileNew, "btnFileNew");
      this.btnFileNew.Id = 43;
      this.btnFileNew.ImageIndex = 0;
      this.btnFileNew.Name = "btnFileNew";
      this.btnFileNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileNew_ItemClick);
      // 
      // btFileOpen
      // 
      resources.ApplyResources(this.btFileOpen, "btFileOpen");
      this.btFileOpen.Id = 42;
      this.btFileOpen.ImageIndex = 1;
      this.btFileOpen.Name = "btFileOpen";
      this.btFileOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOpenFile_ItemClick);
      // 
      // btnFileSave
      // 
      resources.ApplyResources(this.btnFileSave, "btnFileSave");
      this.btnFileSave.Id = 44;
      this.btnFileSave.ImageIndex = 2;
      this.btnFileSave.Name = "btnFileSave";
      this.btnFileSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSaveFile_ItemClick);
      // 
      // btnPrint
      // 
      resources.ApplyResources(this.btnPrint, "btnPrint");
      this.btnPrint.Id = 83;
      this.btnPrint.ImageIndex = 7;
      this.btnPrint.Name = "btnPrint";
      this.btnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFilePrintSelect_ItemClick);
      // 
      // btnEditCut
      // 
      resources.ApplyResources(this.btnEditCut, "btnEditCut");
      this.btnEditCut.Id = 45;
      this.btnEditCut.ImageIndex = 3;
      this.btnEditCut.Name = "btnEditCut";
      this.btnEditCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditCut_ItemClick);
      // 
      // btnEditCopy
      // 
      resources.ApplyResources(this.btnEditCopy, "btnEditCopy");
      this.btnEditCopy.Id = 46;
      this.btnEditCopy.ImageIndex = 4;
      this.btnEditCopy.Name = "btnEditCopy";
      this.btnEditCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditCopy_ItemClick);
      // 
      // btnEditPaste
      // 
      resources.ApplyResources(this.btnEditPaste, "btnEditPaste");
      this.btnEditPaste.Id = 47;
      this.btnEditPaste.ImageIndex = 5;
      this.btnEditPaste.Name = "btnEditPaste";
      this.btnEditPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditPaste_ItemClick);
      // 
      // btnDelete
      // 
      resources.ApplyResources(this.btnDelete, "btnDelete");
      this.btnDelete.Id = 48;
      this.btnDelete.ImageIndex = 6;
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditDelete_ItemClick);
      // 
      // bar2
      // 
      this.bar2.BarName = "Main menu";
      this.bar2.DockCol = 0;
      this.bar2.DockRow = 0;
      this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barDisplay),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCommunication),
            new DevExpress.XtraBars.LinkPersistInfo(this.barWindow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelp)});
      this.bar2.OptionsBar.AllowQuickCustomization = false;
      this.bar2.OptionsBar.DisableClose = true;
      this.bar2.OptionsBar.DisableCustomization = true;
      this.bar2.OptionsBar.MultiLine = true;
      this.bar2.OptionsBar.UseWholeRow = true;
      resources.ApplyResources(this.bar2, "bar2");
      // 
      // barFile
      // 
      resources.ApplyResources(this.barFile, "barFile");
      this.barFile.Id = 0;
      this.barFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileSaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileSaveBinary),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileClose),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileBackup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileRestore),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileImport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileExit, true)});
      this.barFile.Name = "barFile";
      // 
      // barFileNew
      // 
      resources.ApplyResources(this.barFileNew, "barFileNew");
      this.barFileNew.Id = 7;
      this.barFileNew.ImageIndex = 0;
      this.barFileNew.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.N));
      this.barFileNew.Name = "barFileNew";
      this.barFileNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileNew_ItemClick);
      // 
      // barFileOpen
      // 
      resources.ApplyResources(this.barFileOpen, "barFileOpen");
      this.barFileOpen.Id = 8;
      this.barFileOpen.ImageIndex = 1;
      this.barFileOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
      this.barFileOpen.Name = "barFileOpen";
      this.barFileOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOpenFile_ItemClick);
      // 
      // barFileSave
      // 
      resources.ApplyResources(this.barFileSave, "barFileSave");
      this.barFileSave.Id = 9;
      this.barFileSave.ImageIndex = 2;
      this.barFileSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
      this.barFileSave.Name = "barFileSave";
      this.barFileSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSaveFile_ItemClick);
      // 
      // barFileSaveAs
      // 
      resources.ApplyResources(this.barFileSaveAs, "barFileSaveAs");
      this.barFileSaveAs.Id = 19;
      this.barFileSaveAs.Name = "barFileSaveAs";
      this.barFileSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileSaveAs_ItemClick);
      // 
      // barFileSaveBinary
      // 
      resources.ApplyResources(this.barFileSaveBinary, "barFileSaveBinary");
      this.barFileSaveBinary.Id = 77;
      this.barFileSaveBinary.Name = "barFileSaveBinary";
      this.barFileSaveBinary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
      // 
      // barFileClose
      // 
      resources.ApplyResources(this.barFileClose, "barFileClose");
      this.barFileClose.Id = 41;
      this.barFileClose.Name = "barFileClose";
      this.barFileClose.ShortcutKeyDisplayString = "Ctrl+F4";
      this.barFileClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileClose_ItemClick);
      // 
      // barFileBackup
      // 
      resources.ApplyResources(this.barFileBackup, "barFileBackup");
      this.barFileBackup.Id = 20;
      this.barFileBackup.Name = "barFileBackup";
      this.barFileBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileBackup_ItemClick);
      // 
      // barFileRestore
      // 
      resources.ApplyResources(this.barFileRestore, "barFileRestore");
      this.barFileRestore.Id = 21;
      this.barFileRestore.Name = "barFileRestore";
      this.barFileRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileRestore_ItemClick_1);
      // 
      // barFileExport
      // 
      resources.ApplyResources(this.barFileExport, "barFileExport");
      this.barFileExport.Id = 23;
      this.barFileExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileExportCsv),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileExportPdf)});
      this.barFileExport.Name = "barFileExport";
      // 
      // barFileExportCsv
      // 
      resources.ApplyResources(this.barFileExportCsv, "barFileExportCsv");
      this.barFileExportCsv.Id = 25;
      this.barFileExportCsv.Name = "barFileExportCsv";
      this.barFileExportCsv.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileExportCsv_ItemClick);
      // 
      // barFileExportPdf
      // 
      resources.ApplyResources(this.barFileExportPdf, "barFileExportPdf");
      this.barFileExportPdf.Id = 26;
      this.barFileExportPdf.Name = "barFileExportPdf";
      this.barFileExportPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileExportPdf_ItemClick);
      // 
      // barFileImport
      // 
      resources.ApplyResources(this.barFileImport, "barFileImport");
      this.barFileImport.Id = 24;
      this.barFileImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileImportCsv),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileImportDb)});
      this.barFileImport.Name = "barFileImport";
      // 
      // barFileImportCsv
      // 
      resources.ApplyResources(this.barFileImportCsv, "barFileImportCsv");
      this.barFileImportCsv.Id = 27;
      this.barFileImportCsv.Name = "barFileImportCsv";
      this.barFileImportCsv.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileImportCsv_ItemClick);
      // 
      // barFileImportDb
      // 
      resources.ApplyResources(this.barFileImportDb, "barFileImportDb");
      this.barFileImportDb.Id = 28;
      this.barFileImportDb.Name = "barFileImportDb";
      this.barFileImportDb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileImportDb_ItemClick);
      // 
      // barSubItem1
      // 
      resources.ApplyResources(this.barSubItem1, "barSubItem1");
      this.barSubItem1.Id = 86;
      this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barFilePrintSelect),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFilePrintPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFilePrintToPrinter),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFilePrintAttachments)});
      this.barSubItem1.Name = "barSubItem1";
      // 
      // barFilePrintSelect
      // 
      resources.ApplyResources(this.barFilePrintSelect, "barFilePrintSelect");
      this.barFilePrintSelect.Id = 88;
      this.barFilePrintSelect.ImageIndex = 7;
      this.barFilePrintSelect.Name = "barFilePrintSelect";
      this.barFilePrintSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFilePrintSelect_ItemClick);
      // 
      // barFilePrintPreview
      // 
      resources.ApplyResources(this.barFilePrintPreview, "barFilePrintPreview");
      this.barFilePrintPreview.Id = 55;
      this.barFilePrintPreview.Name = "barFilePrintPreview";
      this.barFilePrintPreview.ShortcutKeyDisplayString = "Ctrl+P";
      this.barFilePrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFilePrint_ItemClick);
      // 
      // barFilePrintToPrinter
      // 
      resources.ApplyResources(this.barFilePrintToPrinter, "barFilePrintToPrinter");
      this.barFilePrintToPrinter.Id = 87;
      this.barFilePrintToPrinter.Name = "barFilePrintToPrinter";
      this.barFilePrintToPrinter.ShortcutKeyDisplayString = "Ctrl+Shift+P";
      this.barFilePrintToPrinter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFilePrintToPrinter_ItemClick);
      // 
      // barFilePrintAttachments
      // 
      this.barFilePrintAttachments.Id = 95;
      this.barFilePrintAttachments.Name = "barFilePrintAttachments";
      this.barFilePrintAttachments.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFilePrintAttachments_ItemClick);
      // 
      // barFileExit
      // 
      resources.ApplyResources(this.barFileExit, "barFileExit");
      this.barFileExit.Id = 10;
      this.barFileExit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4));
      this.barFileExit.Name = "barFileExit";
      this.barFileExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFileExit_ItemClick);
      // 
      // barEdit
      // 
      resources.ApplyResources(this.barEdit, "barEdit");
      this.barEdit.Id = 15;
      this.barEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditMoveToArchive),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditSaveAsTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditUpdateFromTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditPaste),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.barEditSelectAll, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditTableEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCommUpdate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditExpiredRevisions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditTemplates, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditForms),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditObjects),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditSaveLayout, true)});
      this.barEdit.Name = "barEdit";
      // 
      // barEditNew
      // 
      resources.ApplyResources(this.barEditNew, "barEditNew");
      this.barEditNew.Id = 29;
      this.barEditNew.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barNewCustomer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barNewPlace),
            new DevExpress.XtraBars.LinkPersistInfo(this.barNewEquipment),
            new DevExpress.XtraBars.LinkPersistInfo(this.barNewMeasurement)});
      this.barEditNew.Name = "barEditNew";
      // 
      // barNewCustomer
      // 
      resources.ApplyResources(this.barNewCustomer, "barNewCustomer");
      this.barNewCustomer.Id = 37;
      this.barNewCustomer.Name = "barNewCustomer";
      this.barNewCustomer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barNewCustomer_ItemClick);
      // 
      // barNewPlace
      // 
      resources.ApplyResources(this.barNewPlace, "barNewPlace");
      this.barNewPlace.Id = 38;
      this.barNewPlace.Name = "barNewPlace";
      this.barNewPlace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barNewPlace_ItemClick);
      // 
      // barNewEquipment
      // 
      resources.ApplyResources(this.barNewEquipment, "barNewEquipment");
      this.barNewEquipment.Id = 39;
      this.barNewEquipment.Name = "barNewEquipment";
      this.barNewEquipment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barNewEquipment_ItemClick);
      // 
      // barNewMeasurement
      // 
      resources.ApplyResources(this.barNewMeasurement, "barNewMeasurement");
      this.barNewMeasurement.Id = 40;
      this.barNewMeasurement.Name = "barNewMeasurement";
      this.barNewMeasurement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barNewMeasurement_ItemClick);
      // 
      // barEditMoveToArchive
      // 
      resources.ApplyResources(this.barEditMoveToArchive, "barEditMoveToArchive");
      this.barEditMoveToArchive.Id = 89;
      this.barEditMoveToArchive.Name = "barEditMoveToArchive";
      this.barEditMoveToArchive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditMoveToArchive_ItemClick);
      // 
      // barEditSaveAsTemplate
      // 
      resources.ApplyResources(this.barEditSaveAsTemplate, "barEditSaveAsTemplate");
      this.barEditSaveAsTemplate.Id = 30;
      this.barEditSaveAsTemplate.Name = "barEditSaveAsTemplate";
      this.barEditSaveAsTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditSaveAsTemplate_ItemClick);
      // 
      // barEditUpdateFromTemplate
      // 
      resources.ApplyResources(this.barEditUpdateFromTemplate, "barEditUpdateFromTemplate");
      this.barEditUpdateFromTemplate.Id = 84;
      this.barEditUpdateFromTemplate.Name = "barEditUpdateFromTemplate";
      this.barEditUpdateFromTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditUpdateFromTemplate_ItemClick);
      // 
      // barEditCut
      // 
      resources.ApplyResources(this.barEditCut, "barEditCut");
      this.barEditCut.Id = 32;
      this.barEditCut.ImageIndex = 3;
      this.barEditCut.Name = "barEditCut";
      this.barEditCut.ShortcutKeyDisplayString = "Ctrl+X";
      this.barEditCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditCut_ItemClick);
      // 
      // barEditCopy
      // 
      resources.ApplyResources(this.barEditCopy, "barEditCopy");
      this.barEditCopy.Id = 33;
      this.barEditCopy.ImageIndex = 4;
      this.barEditCopy.Name = "barEditCopy";
      this.barEditCopy.ShortcutKeyDisplayString = "Ctrl+C";
      this.barEditCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditCopy_ItemClick);
      // 
      // barEditPaste
      // 
      resources.ApplyResources(this.barEditPaste, "barEditPaste");
      this.barEditPaste.Id = 34;
      this.barEditPaste.ImageIndex = 5;
      this.barEditPaste.Name = "barEditPaste";
      this.barEditPaste.ShortcutKeyDisplayString = "Ctrl+V";
      this.barEditPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditPaste_ItemClick);
      // 
      // barEditSelectAll
      // 
      resources.ApplyResources(this.barEditSelectAll, "barEditSelectAll");
      this.barEditSelectAll.Id = 35;
      this.barEditSelectAll.Name = "barEditSelectAll";
      this.barEditSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
      this.barEditSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditSelectAll_ItemClick);
      // 
      // barEditDelete
      // 
      resources.ApplyResources(this.barEditDelete, "barEditDelete");
      this.barEditDelete.Id = 36;
      this.barEditDelete.ImageIndex = 6;
      this.barEditDelete.Name = "barEditDelete";
      this.barEditDelete.ShortcutKeyDisplayString = "Del";
      this.barEditDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditDelete_ItemClick);
      // 
      // barEditTableEdit
      // 
      resources.ApplyResources(this.barEditTableEdit, "barEditTableEdit");
      this.barEditTableEdit.Id = 90;
      this.barEditTableEdit.Name = "barEditTableEdit";
      this.barEditTableEdit.ShortcutKeyDisplayString = "Ctrl+E";
      this.barEditTableEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
      // 
      // barButtonItem2
      // 
      resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
      this.barButtonItem2.Id = 96;
      this.barButtonItem2.Name = "barButtonItem2";
      this.barButtonItem2.ShortcutKeyDisplayString = "Ctrl+F";
      this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick_1);
      // 
      // barCommUpdate
      // 
      resources.ApplyResources(this.barCommUpdate, "barCommUpdate");
      this.barCommUpdate.Id = 67;
      this.barCommUpdate.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
      this.barCommUpdate.Name = "barCommUpdate";
      this.barCommUpdate.ShortcutKeyDisplayString = "F5";
      this.barCommUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCommUpdateDatabase_ItemClick);
      // 
      // barEditExpiredRevisions
      // 
      resources.ApplyResources(this.barEditExpiredRevisions, "barEditExpiredRevisions");
      this.barEditExpiredRevisions.Id = 58;
      this.barEditExpiredRevisions.Name = "barEditExpiredRevisions";
      this.barEditExpiredRevisions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditExpiredRevisions_ItemClick);
      // 
      // barEditTemplates
      // 
      resources.ApplyResources(this.barEditTemplates, "barEditTemplates");
      this.barEditTemplates.Id = 59;
      this.barEditTemplates.Name = "barEditTemplates";
      this.barEditTemplates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditTemplates_ItemClick);
      // 
      // barEditForms
      // 
      resources.ApplyResources(this.barEditForms, "barEditForms");
      this.barEditForms.Id = 60;
      this.barEditForms.Name = "barEditForms";
      this.barEditForms.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditForms_ItemClick);
      // 
      // barEditObjects
      // 
      resources.ApplyResources(this.barEditObjects, "barEditObjects");
      this.barEditObjects.Id = 92;
      this.barEditObjects.Name = "barEditObjects";
      this.barEditObjects.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditObjects_ItemClick);
      // 
      // barEditSettings
      // 
      resources.ApplyResources(this.barEditSettings, "barEditSettings");
      this.barEditSettings.Id = 61;
      this.barEditSettings.Name = "barEditSettings";
      this.barEditSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditSettings_ItemClick);
      // 
      // barEditSaveLayout
      // 
      resources.ApplyResources(this.barEditSaveLayout, "barEditSaveLayout");
      this.barEditSaveLayout.Id = 73;
      this.barEditSaveLayout.Name = "barEditSaveLayout";
      this.barEditSaveLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditSaveLayout_ItemClick);
      // 
      // barDisplay
      // 
      resources.ApplyResources(this.barDisplay, "barDisplay");
      this.barDisplay.Id = 16;
      this.barDisplay.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barShowTree),
            new DevExpress.XtraBars.LinkPersistInfo(this.barShowRevisionsTerms),
            new DevExpress.XtraBars.LinkPersistInfo(this.barShowTable)});
      this.barDisplay.Name = "barDisplay";
      // 
      // barShowTree
      // 
      resources.ApplyResources(this.barShowTree, "barShowTree");
      this.barShowTree.GroupIndex = 1;
      this.barShowTree.Id = 63;
      this.barShowTree.Name = "barShowTree";
      this.barShowTree.Tag = "Tree";
      this.barShowTree.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barShow_ItemClick);
      // 
      // barShowRevisionsTerms
      // 
      resources.ApplyResources(this.barShowRevisionsTerms, "barShowRevisionsTerms");
      this.barShowRevisionsTerms.GroupIndex = 1;
      this.barShowRevisionsTerms.Id = 62;
      this.barShowRevisionsTerms.Name = "barShowRevisionsTerms";
      this.barShowRevisionsTerms.Tag = "Planner";
      this.barShowRevisionsTerms.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barShow_ItemClick);
      // 
      // barShowTable
      // 
      resources.ApplyResources(this.barShowTable, "barShowTable");
      this.barShowTable.GroupIndex = 1;
      this.barShowTable.Id = 64;
      this.barShowTable.Name = "barShowTable";
      this.barShowTable.Tag = "Table";
      this.barShowTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barShow_ItemClick);
      // 
      // barCommunication
      // 
      resources.ApplyResources(this.barCommunication, "barCommunication");
      this.barCommunication.Id = 17;
      this.barCommunication.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCommReceiveData),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCommSendData),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCommAbort),
            new DevExpress.XtraBars.LinkPersistInfo(this.barRevexInfo, true)});
      this.barCommunication.Name = "barCommunication";
      // 
      // barCommReceiveData
      // 
      resources.ApplyResources(this.barCommReceiveData, "barCommReceiveData");
      this.barCommReceiveData.Id = 56;
      this.barCommReceiveData.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F7);
      this.barCommReceiveData.Name = "barCommReceiveData";
      this.barCommReceiveData.ShortcutKeyDisplayString = "F7";
      this.barCommReceiveData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCommReceiveData_ItemClick);
      // 
      // barCommSendData
      // 
      resources.ApplyResources(this.barCommSendData, "barCommSendData");
      this.barCommSendData.Id = 66;
      this.barCommSendData.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F6);
      this.barCommSendData.Name = "barCommSendData";
      this.barCommSendData.ShortcutKeyDisplayString = "F6";
      this.barCommSendData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCommSendData_ItemClick);
      // 
      // barCommAbort
      // 
      resources.ApplyResources(this.barCommAbort, "barCommAbort");
      this.barCommAbort.Enabled = false;
      this.barCommAbort.Id = 79;
      this.barCommAbort.Name = "barCommAbort";
      this.barCommAbort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCommAbort_ItemClick_1);
      // 
      // barRevexInfo
      // 
      resources.ApplyResources(this.barRevexInfo, "barRevexInfo");
      this.barRevexInfo.Id = 76;
      this.barRevexInfo.Name = "barRevexInfo";
      this.barRevexInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barRevexInfo_ItemClick);
      // 
      // barWindow
      // 
      resources.ApplyResources(this.barWindow, "barWindow");
      this.barWindow.Id = 11;
      this.barWindow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barWindowTabs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barWindowSkin),
            new DevExpress.XtraBars.LinkPersistInfo(this.barWindowCascade),
            new DevExpress.XtraBars.LinkPersistInfo(this.barWindowTileVertical),
            new DevExpress.XtraBars.LinkPersistInfo(this.barWindowTileHorizontal),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMdiChildrenListItem1, true)});
      this.barWindow.Name = "barWindow";
      // 
      // barWindowTabs
      // 
      this.barWindowTabs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this.barWindowTabs, "barWindowTabs");
      this.barWindowTabs.Down = true;
      this.barWindowTabs.Id = 51;
      this.barWindowTabs.Name = "barWindowTabs";
      this.barWindowTabs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barWindowTabs_ItemClick);
      // 
      // barWindowSkin
      // 
      this.barWindowSkin.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this.barWindowSkin, "barWindowSkin");
      this.barWindowSkin.Down = true;
      this.barWindowSkin.Enabled = false;
      this.barWindowSkin.Id = 91;
      this.barWindowSkin.Name = "barWindowSkin";
      this.barWindowSkin.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      this.barWindowSkin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barWindowSkin_ItemClick);
      // 
      // barWindowCascade
      // 
      resources.ApplyResources(this.barWindowCascade, "barWindowCascade");
      this.barWindowCascade.Enabled = false;
      this.barWindowCascade.Id = 52;
      this.barWindowCascade.Name = "barWindowCascade";
      this.barWindowCascade.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barWindowCascade_ItemClick);
      // 
      // barWindowTileVertical
      // 
      resources.ApplyResources(this.barWindowTileVertical, "barWindowTileVertical");
      this.barWindowTileVertical.Enabled = false;
      this.barWindowTileVertical.Id = 53;
      this.barWindowTileVertical.Name = "barWindowTileVertical";
      this.barWindowTileVertical.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barWindowTileVertical_ItemClick);
      // 
      // barWindowTileHorizontal
      // 
      resources.ApplyResources(this.barWindowTileHorizontal, "barWindowTileHorizontal");
      this.barWindowTileHorizontal.Enabled = false;
      this.barWindowTileHorizontal.Id = 54;
      this.barWindowTileHorizontal.Name = "barWindowTileHorizontal";
      this.barWindowTileHorizontal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barWindowTileHorizontal_ItemClick);
      // 
      // barMdiChildrenListItem1
      // 
      resources.ApplyResources(this.barMdiChildrenListItem1, "barMdiChildrenListItem1");
      this.barMdiChildrenListItem1.Id = 13;
      this.barMdiChildrenListItem1.Name = "barMdiChildrenListItem1";
      // 
      // barHelp
      // 
      resources.ApplyResources(this.barHelp, "barHelp");
      this.barHelp.Id = 18;
      this.barHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpShow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpRegister, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpAbout)});
      this.barHelp.Name = "barHelp";
      // 
      // barHelpShow
      // 
      resources.ApplyResources(this.barHelpShow, "barHelpShow");
      this.barHelpShow.Id = 68;
      this.barHelpShow.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
      this.barHelpShow.Name = "barHelpShow";
      this.barHelpShow.ShortcutKeyDisplayString = "F1";
      this.barHelpShow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barHelpShow_ItemClick);
      // 
      // barHelpRegister
      // 
      resources.ApplyResources(this.barHelpRegister, "barHelpRegister");
      this.barHelpRegister.Id = 94;
      this.barHelpRegister.Name = "barHelpRegister";
      this.barHelpRegister.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barHelpRegister_ItemClick);
      // 
      // barHelpAbout
      // 
      resources.ApplyResources(this.barHelpAbout, "barHelpAbout");
      this.barHelpAbout.Id = 69;
      this.barHelpAbout.Name = "barHelpAbout";
      this.barHelpAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barHelpAbout_ItemClick);
      // 
      // bar3
      // 
      this.bar3.BarName = "Custom 4";
      this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
      this.bar3.DockCol = 0;
      this.bar3.DockRow = 0;
      this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
      this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barRevexItemText, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barProgress),
            new DevExpress.XtraBars.LinkPersistInfo(this.barVersion, true)});
      this.bar3.OptionsBar.AllowQuickCustomization = false;
      this.bar3.OptionsBar.DisableClose = true;
      this.bar3.OptionsBar.DisableCustomization = true;
      this.bar3.OptionsBar.DrawDragBorder = false;
      this.bar3.OptionsBar.UseWholeRow = true;
      resources.ApplyResources(this.bar3, "bar3");
      // 
      // barRevexItemText
      // 
      this.barRevexItemText.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
      resources.ApplyResources(this.barRevexItemText, "barRevexItemText");
      this.barRevexItemText.Id = 75;
      this.barRevexItemText.Name = "barRevexItemText";
      this.barRevexItemText.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // barProgress
      // 
      this.barProgress.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      resources.ApplyResources(this.barProgress, "barProgress");
      this.barProgress.Edit = this.repositoryItemMarqueeProgressBar1;
      this.barProgress.Enabled = false;
      this.barProgress.Id = 70;
      this.barProgress.Name = "barProgress";
      this.barProgress.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
      this.barProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // repositoryItemMarqueeProgressBar1
      // 
      this.repositoryItemMarqueeProgressBar1.MarqueeAnimationSpeed = 50;
      this.repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
      this.repositoryItemMarqueeProgressBar1.ProgressAnimationMode = DevExpress.Utils.Drawing.ProgressAnimationMode.Cycle;
      // 
      // barVersion
      // 
      this.barVersion.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      resources.ApplyResources(this.barVersion, "barVersion");
      this.barVersion.Id = 71;
      this.barVersion.Name = "barVersion";
      this.barVersion.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // toolbarIcons
      // 
      this.toolbarIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolbarIcons.ImageStream")));
      this.toolbarIcons.TransparentColor = System.Drawing.Color.Transparent;
      this.toolbarIcons.Images.SetKeyName(0, "");
      this.toolbarIcons.Images.SetKeyName(1, "");
      this.toolbarIcons.Images.SetKeyName(2, "");
      this.toolbarIcons.Images.SetKeyName(3, "");
      this.toolbarIcons.Images.SetKeyName(4, "");
      this.toolbarIcons.Images.SetKeyName(5, "");
      this.toolbarIcons.Images.SetKeyName(6, "");
      this.toolbarIcons.Images.SetKeyName(7, "printer.png");
      // 
      // barButtonItem1
      // 
      resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
      this.barButtonItem1.Id = 81;
      this.barButtonItem1.ImageIndex = 7;
      this.barButtonItem1.Name = "barButtonItem1";
      // 
      // repositoryItemPopupContainerEdit1
      // 
      resources.ApplyResources(this.repositoryItemPopupContainerEdit1, "repositoryItemPopupContainerEdit1");
      this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemPopupContainerEdit1.Buttons"))))});
      this.repositoryItemPopupContainerEdit1.Mask.EditMask = null;
      this.repositoryItemPopupContainerEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemPopupContainerEdit1.Mask.IgnoreMaskBlank")));
      this.repositoryItemPopupContainerEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemPopupContainerEdit1.Mask.SaveLiteral")));
      this.repositoryItemPopupContainerEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemPopupContainerEdit1.Mask.ShowPlaceHolders")));
      this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
      // 
      // tabMdiManager
      // 
      this.tabMdiManager.Appearance.Options.UseTextOptions = true;
      this.tabMdiManager.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
      this.tabMdiManager.AppearancePage.Header.Options.UseTextOptions = true;
      this.tabMdiManager.AppearancePage.Header.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
      this.tabMdiManager.MdiParent = this;
      this.tabMdiManager.SetNextMdiChildMode = DevExpress.XtraTabbedMdi.SetNextMdiChildMode.TabControl;
      this.tabMdiManager.SelectedPageChanged += new System.EventHandler(this.tabMdiManager_SelectedPageChanged);
      // 
      // timer1
      // 
      this.timer1.Enabled = true;
      this.timer1.Interval = 1000;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // StartForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.DoubleBuffered = true;
      this.IsMdiContainer = true;
      this.Name = "StartForm";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.StartForm_Load);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StartForm_FormClosed);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartForm_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabMdiManager)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
