/*
 * A borderless, maximized host form holds a stack of DefaultForm screens and drives two soft keys
 * from the menu of whichever screen is on top. Every screen's CastOpen and CastClose go to
 * AddControl and CloseControl. These push or pop its CustomMenu on Shortcut.Control.Menus and copy
 * the Left and Right texts onto the two menu items, whose clicks are forwarded to the front
 * control. At startup the constructor shows a splash screen, and Step0 loads settings, keyboard
 * profiles, language, the database, rounding and the last auto and driver. On a freshly created
 * database, a language picker comes first and its closing leads to login; on any other run, login
 * opens directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TControl;
using Shortcut = AutoExpense.Helper.Shortcut;
using MenuItem = System.Windows.Forms.MenuItem;
using static AutoExpense.Helper.Shortcut;
using AutoExpense.Helper;
using TControl.Helper;
using ElveVio;
using AutoExpense.Detail;
using AutoExpense.Setting;

namespace AutoExpense
{
    public partial class MainTarget : Form
    {
        private System.ComponentModel.IContainer components;
#region Region Menu
        
        MainMenu mainMenu;
        MenuItem leftMenuItem, rightMenuItem;
#endregion
        /// <summary>
        /// Created in the constructor; it is closed either in Step0's first-run branch or when the
        /// form loads.
        /// </summary>
        SplashScreen splashScreen;
        /// <summary>
        /// Set only on a first run; InitiateLogin compares incoming sources with it to tell the
        /// picker's own close apart from others.
        /// </summary>
        MenuLanguage menuLanguage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.leftMenuItem = new System.Windows.Forms.MenuItem();
            this.rightMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.leftMenuItem);
            this.mainMenu.MenuItems.Add(this.rightMenuItem);
            // 
            // leftMenuItem
            // 
            this.leftMenuItem.Text = "";
            // 
            // rightMenuItem
            // 
            this.rightMenuItem.Text = "";
            // 
            // MainTarget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu;
            this.Name = "MainTarget";
            this.Text = "AutoExpense";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainTarget_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The splash screen is shown and pumped with DoEvents before the form is built, so it
        /// paints while Step0 runs its loading inside this constructor. The form is not disabled
        /// meanwhile: under Mono a form disabled here keeps its soft keys dead once enabled again.
        /// </summary>
        public MainTarget()
        {
            splashScreen = new SplashScreen();
            splashScreen.Show();
            Application.DoEvents();
            InitializeComponent();
            this.leftMenuItem.Click += new System.EventHandler(this.leftMenuItem_Click);
            this.rightMenuItem.Click += new System.EventHandler(this.rightMenuItem_Click);
            Step0();
        }
       
        private void leftMenuItem_Click(object sender, EventArgs e)
        {
            // BringToFront in AddControl puts the newest screen at index 0, so the soft keys
            // always act on the top screen.
            if (Controls.Count <= 0) return;
            ((InterfaceForm)Controls[0]).LeftMenu();
        }

        private void rightMenuItem_Click(object sender, EventArgs e)
        {
            ((InterfaceForm)Controls[0]).RightMenu();
        }

        private void AddControl(object source)
        {
            DefaultForm DController = (DefaultForm)source;

            // The pushed menu's Guid is used later to remove it, and the last entry in Menus
            // always describes the screen on top.
            Shortcut.Control.Menus.Add(DController.CustomMenu);
            this.Controls.Add(DController);
            DController.BringToFront();
            DController.Dock = System.Windows.Forms.DockStyle.Fill;

            this.Menu.MenuItems[0].Text = DController.CustomMenu.Left;
            this.Menu.MenuItems[1].Text = DController.CustomMenu.Right;

            // handle multi language
            if (DController.Name == "MenuLanguage")
            {
                MenuLanguage menulang = (MenuLanguage)DController;
                menulang.CastTranslation += new ElveVio.dvGeneralEvent(Retranslate);
            }
        }

        private void CloseControl(object source)
        {
            DefaultForm DController = (DefaultForm)source;
            this.Controls.Remove(DController);
            try
            {
                // Removal is by Guid rather than by position, so a screen can close even when it
                // is not the top menu entry.
                Shortcut.Control.RemoveMenu(DController.CustomMenu.Guid);
            }
            catch (Exception e){
                throw e;
            }

            // After the pop, the soft key texts return to those of the menu now last in the stack,
            // which is the screen below.
            if (Shortcut.Control.Menus.Count > 0)
            {
                CustomMenu cm = Shortcut.Control.Menus[Shortcut.Control.Menus.Count - 1];
                this.Menu.MenuItems[0].Text = cm.Left;
                this.Menu.MenuItems[1].Text = cm.Right;
            }

            // When context items were attached to the right key, the whole MainMenu is replaced by
            // two fresh items that keep only the current texts and click handlers, which drops
            // those submenu items.
            if (this.Menu.MenuItems[1].MenuItems.Count > 1)
            {
                try
                {
                    string left = this.Menu.MenuItems[0].Text;
                    string right = this.Menu.MenuItems[1].Text;

                    this.Menu.Dispose();
                    this.Menu = null;

                    MainMenu mainMenu = new MainMenu();
                    mainMenu.MenuItems.Add(new MenuItem());
                    mainMenu.MenuItems.Add(new MenuItem());
                    mainMenu.MenuItems[0].Text = left;
                    mainMenu.MenuItems[1].Text = right;
                    mainMenu.MenuItems[0].Click += new System.EventHandler(this.leftMenuItem_Click);
                    mainMenu.MenuItems[1].Click += new System.EventHandler(this.rightMenuItem_Click);
                    this.Menu = mainMenu;
                }
                catch(Exception e){
                    throw e;
                }
            }

            // handle multi language
            if (DController.Name == "MenuLanguage")
            {
                MenuLanguage menulang = (MenuLanguage)DController;
                menulang.CastTranslation -= new ElveVio.dvGeneralEvent(Retranslate);
            }

            // Each closed screen is disposed here, so a screen cannot be reopened after closing; a
            // new instance must be created.
            DController.Dispose();
            DController = null;
            GC.Collect();
        }
    
        private void Retranslate(object source)
        {
            Cursor.Current = Cursors.Default;
            
            // Every child control is cast to InterfaceForm, so each hosted screen must implement
            // it or this loop throws.
            foreach (InterfaceForm com in this.Controls)
                com.PerformTranslation();

            Cursor.Current = Cursors.Default;
        }

        private void CastedContextMenu(object source)
        {
            // The source is an object array holding a side string and the menu items; "left"
            // targets the left key, and any other value targets the right key.
            string side         = (string)(((object[])source)[0]);
            MenuItem[] menu     = (MenuItem[])(((object[])source)[1]);

            // Null texts are replaced with empty strings before submenu items are added.
            if (this.Menu.MenuItems[0].Text == null)
                this.Menu.MenuItems[0].Text = string.Empty;

            if (this.Menu.MenuItems[1].Text == null)
                this.Menu.MenuItems[1].Text = string.Empty;

            foreach(MenuItem item in menu)
            {
                if (side == "left")
                    this.Menu.MenuItems[0].MenuItems.Add(item);
                else
                    this.Menu.MenuItems[1].MenuItems.Add(item);
            }
        }

        /// <summary>
        /// Load all required data and connection to database
        /// </summary>
        private void Step0()
        {
            Data.IsRuntime = true;
            splashScreen.ShowTitle("Loading settings, please hold...");
            Data.Setting.Load();
            // The progress arguments before the first-run branch add up to 45.
            splashScreen.ShowProgress(10);

            splashScreen.ShowTitle("Loading keyboard profiles...");
            DrameNex.Helper.Session.LoadKeyboardProfiles();
            splashScreen.ShowProgress(10);

            splashScreen.ShowTitle("Loading desired language...");
            object value = Data.Setting.Read("Language");
            // Falls back to "en-US" when no language has been saved.
            Data.Language = value == null ? "en-US" : (string)value;
            splashScreen.ShowProgress(5);

            splashScreen.ShowTitle("Initialize database connection...");
            // The splash listens to database messages only while GetDefaultValue runs, so any
            // table creation it reports appears on screen.
            DalvoTra.Helper.Session.CastMessage += new DalvoTra.Helper.Session.dvGeneralEvent(DataModuleCastedMessageForSplashScreen);
            Data.Database.GetDefaultValue();
            DalvoTra.Helper.Session.CastMessage -= new DalvoTra.Helper.Session.dvGeneralEvent(DataModuleCastedMessageForSplashScreen);
            splashScreen.ShowProgress(5);

            splashScreen.ShowTitle(Data.Database.Tables.Translation.Translate("LoadingConversions"));
            value = Data.Setting.Read("RoundBy");
            // With no stored value, RoundBy is 0; a first run writes and uses 2 instead.
            Data.RoundBy = value == null ? 0 : Convert.ToInt32(value);
            splashScreen.ShowProgress(5);

            splashScreen.ShowTitle(Data.Database.Tables.Translation.Translate("LoadLastAuto"));
            value = Data.Setting.Read("LastAuto");
            if (value != null)
                Data.Auto = Data.Database.Tables.Auto.FindByID((long)value);
            splashScreen.ShowProgress(5);

            splashScreen.ShowTitle(Data.Database.Tables.Translation.Translate("LoadLastDriver"));
            value = Data.Setting.Read("LastDriver");
            if (value != null)
                Data.Driver = Data.Database.Tables.Driver.FindByID((long)value);
            splashScreen.ShowProgress(5);

            // The remaining steps in this branch run only once, right after the database file has
            // been created.
            if (DalvoTra.Helper.Session.bDatabaseJustCreated == true)
            {
                splashScreen.ShowTitle("First time initialization...");
                splashScreen.ShowTitle(Data.Database.Tables.Translation.Translate("EstablishDefaultValues"));
                splashScreen.ShowProgress(5);

                // set default licence
                Data.Licence = "Trial";
                Data.Protect.Write("ML", Data.Licence);
                Data.Protect.Save();
                
                // and another default value
                Data.Setting.Write("RoundBy", 2);
                Data.RoundBy = 2;

                splashScreen.ShowDescription("Initialize language module...");
                splashScreen.ShowProgress(10);
                // Repeated steps of 5 fill the bar: from 60 it takes eight calls to reach 100
                // before the splash closes.
                while (splashScreen.percentage < 100)
                    splashScreen.ShowProgress(5);
                this.Enabled = true;
                Visible = true;
                splashScreen.Close();

                // presenting user with Language choice
                menuLanguage = new MenuLanguage();
                // The handlers run in order: CloseControl first removes and disposes the picker,
                // and then InitiateLogin opens the login screen.
                menuLanguage.CastClose += new ElveVio.dvGeneralEvent(CloseControl);
                menuLanguage.CastClose += new ElveVio.dvGeneralEvent(InitiateLogin);
                menuLanguage.CastOpen += new ElveVio.dvGeneralEvent(AddControl);
                menuLanguage.CustomMenu.Left = "Exit";
                AddControl(menuLanguage);
                // This handler is added after AddControl attached Retranslate, so a language
                // choice retranslates the screens before the picker closes itself.
                menuLanguage.CastTranslation += new ElveVio.dvGeneralEvent(CloseLanguagePicker);
                // Returning here leaves the login screen to open once the picker closes.
                return;
            }

            // if subsequent run
            InitiateLogin(null);
        }

        private void InitiateLogin(object source)
        {
            // The picker's language combo closes its pick list through the same handler; only the
            // picker itself leads on to the login.
            if (source != null && source != menuLanguage)
                return;
            // Only the picker's close reaches this point, and the screens that remain are
            // retranslated into the chosen language.
            if(source != null)
                Retranslate(null);

            this.BackColor = Shortcut.Media.ColorListBack;
            
            DalvoTra.Database Just2Load = new DalvoTra.Database();

            Login login = new Login();
            login.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
            login.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Login");
            login.CastClose += new ElveVio.dvGeneralEvent(CloseControl);
            login.CastOpen += new ElveVio.dvGeneralEvent(AddControl);
            // Context menus raised by the login screen are attached to the soft keys through
            // CastedContextMenu.
            login.CastContextMenu += new dvGeneralEvent(CastedContextMenu);
            AddControl(login);
        }

        /// <summary>
        /// Choosing a language closes the picker as its Exit key does.
        /// </summary>
        private void CloseLanguagePicker(object source)
        {
            menuLanguage.LeftMenu();
        }

        private void DataModuleCastedMessageForSplashScreen(object source)
        {
            splashScreen.ShowTitle("Create database...");
            splashScreen.ShowProgress(5);
            splashScreen.ShowDescription(source.ToString());
        }
        #region MainTarget Events

        private void MainTarget_Load(object sender, EventArgs e)
        {
            this.Enabled = true;
            this.Visible = true;
            // On later runs, Step0 never closes the splash, so it stays visible until the form
            // loads.
            if (splashScreen != null)
                splashScreen.Close();
        }

        #endregion

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Every resize takes focus and forces the form back to maximized, so the host always
            // fills the screen.
            this.Focus();
            this.WindowState = FormWindowState.Maximized;
        }
    }
}
