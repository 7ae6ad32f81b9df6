/*
 * Shows the main menu of the vehicle expense app and opens a child form for whichever menu item is
 * clicked. At runtime the constructor sets the title from the current auto's description, gives
 * the menu items their images and translated captions, routes their mouse events to one handler,
 * and shows the licence state in a bottom label. MenuEvent matches the clicked item by Name,
 * builds the child form, sets its soft-key captions, hooks it to CastOpen and CastClose, and opens
 * it. LeftMenu saves settings and then asks for confirmation, and only a "Right" answer ends the
 * application.
 */
using System.Drawing;
using System.Windows.Forms;
using static AutoExpense.Helper.Shortcut;
using AutoExpense.List;
using TControl;
using Label = TControl.Label;
using MenuItem = TControl.MenuItem;

namespace AutoExpense
{
    public class Main : DefaultForm, InterfaceForm
    {
        /// <summary>
        /// This public field is neither read nor written anywhere in this class.
        /// </summary>
        public eOrientation Orientation;

        /// <summary>
        /// Dispose runs its cleanup branch only when this container is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuItem nomenclatorMenuItem;
        private MenuItem settingMenuItem;
        private MenuItem fuelMenuItem;
        private MenuItem serviceMenuItem;
        private MenuItem reportMenuItem;
        private MenuItem fineMenuItem;
        private MenuItem aboutUsMenuItem;
        private Label licenceLabel;

        /// <summary>
        /// Creaza meniul principal al aplicatiei.
        /// </summary>
        public Main()
        {
            // This must run first, because PerformDesign, PerformTranslation and LinkEvents
            // dereference the item fields it creates; before it they are null.
            InitializeComponent();

            // In the designer IsRuntime is false, so nothing reads Data and the designer defaults
            // stay, such as the label text "Trial".
            if (Data.IsRuntime)
            {
                Text = $"AutoExpense: {Data.Auto.Description}";
                PerformDesign();
                PerformTranslation();
                LinkEvents();

                // This is an exact, case-sensitive comparison. Any other value, including null,
                // takes the final-licence branch and keeps the dark green background and white
                // text set in InitializeComponent.
                if (Data.Licence == "Trial")
                {
                    licenceLabel.Text = Data.Database.Tables.Translation.Translate("LicenceTrial");
                    licenceLabel.BackColor = Color.Red;
                    licenceLabel.ForeColor = Color.White;
                }
                else
                    licenceLabel.Text = Data.Database.Tables.Translation.Translate("LicenceFinal");
            }
        }

        /// <summary>
        /// Efectueaza proiectarea aplicatiei.
        /// </summary>
        private void PerformDesign()
        {
            // Each image is looked up by its key string, so renaming a key here needs a matching
            // entry in Media.
            BackColor = Media.ColorListBack;
            settingMenuItem.MenuImage = Media.Image("Setting");
            nomenclatorMenuItem.MenuImage = Media.Image("Nomenclator");
            fuelMenuItem.MenuImage = Media.Image("Fuel");
            serviceMenuItem.MenuImage = Media.Image("Service");
            fineMenuItem.MenuImage = Media.Image("Fine");
            reportMenuItem.MenuImage = Media.Image("Report");
            // The about item takes the "TorralixSmall" image, not one named after the item.
            aboutUsMenuItem.MenuImage = Media.Image("TorralixSmall");
        }

        /// <summary>
        /// Efectueaza legarea evenimentelor din cadrul meniului principal.
        /// </summary>
        private void LinkEvents()
        {
            // All items share one handler, which tells them apart by Name. Calling LinkEvents a
            // second time would subscribe again, so one click would open two forms.
            settingMenuItem.CastMouseEvent += MenuEvent;
            nomenclatorMenuItem.CastMouseEvent += MenuEvent;
            fuelMenuItem.CastMouseEvent += MenuEvent;
            serviceMenuItem.CastMouseEvent += MenuEvent;
            fineMenuItem.CastMouseEvent += MenuEvent;
            reportMenuItem.CastMouseEvent += MenuEvent;
            aboutUsMenuItem.CastMouseEvent += MenuEvent;
        }

        /// <summary>
        /// Gestioneaza evenimentele declansate de apasarea elementelor meniului.
        /// </summary>
        /// <param name="source">Elementul meniului care a declansat evenimentul.</param>
        private void MenuEvent(object source)
        {
            // The wait cursor covers the child's construction and opening. It is reset after the
            // branch chain whichever branch ran, but an exception from a child constructor would
            // skip the reset.
            Cursor.Current = Cursors.WaitCursor;

            // The cast throws InvalidCastException if the source is not a TControl MenuItem.
            // Matching relies on the designer names being distinct, and a name that matches no
            // field opens nothing.
            var menuItem = (MenuItem) source;

            if (menuItem.Name == nomenclatorMenuItem.Name)
            {
                var nomenclator = new Nomenclator();
                nomenclator.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                // Routing the child's open and close requests to this form's handlers lets the
                // child open further forms and close itself through the same chain.
                nomenclator.CastOpen += CastOpen;
                nomenclator.CastClose += CastClose;
                CastOpen(nomenclator);
            }
            else if (menuItem.Name == fuelMenuItem.Name)
            {
                var fuelMenu = new AutoExpense.Fuel.Menu();
                fuelMenu.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                fuelMenu.CastOpen += CastOpen;
                fuelMenu.CastClose += CastClose;
                CastOpen(fuelMenu);
            }
            else if (menuItem.Name == serviceMenuItem.Name)
            {
                var serviceMenu = new AutoExpense.Service.Menu();
                serviceMenu.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                serviceMenu.CastOpen += CastOpen;
                serviceMenu.CastClose += CastClose;
                CastOpen(serviceMenu);
            }
            else if (menuItem.Name == fineMenuItem.Name)
            {
                var fine = new Fine();
                fine.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                // Only the fines form gets a translated right caption. Report, setting and about
                // clear theirs, and nomenclator, fuel and service leave it unset.
                fine.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Menu");
                fine.CastOpen += CastOpen;
                fine.CastClose += CastClose;
                CastOpen(fine);
            }
            else if (menuItem.Name == reportMenuItem.Name)
            {
                var report = new AutoExpense.Report.Main();
                report.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                report.CustomMenu.Right = string.Empty;
                report.CastOpen += CastOpen;
                report.CastClose += CastClose;
                // Only the report form also forwards its context-menu requests to this form.
                report.CastContextMenu += CastContextMenu;
                CastOpen(report);
            }
            else if (menuItem.Name == settingMenuItem.Name)
            {
                var settingMenu = new AutoExpense.Setting.Menu();
                settingMenu.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                settingMenu.CustomMenu.Right = string.Empty;
                settingMenu.CastOpen += CastOpen;
                settingMenu.CastClose += CastClose;
                CastOpen(settingMenu);
            }
            else if (menuItem.Name == aboutUsMenuItem.Name)
            {
                var aboutMe = new AboutMe();
                aboutMe.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                aboutMe.CustomMenu.Right = string.Empty;
                aboutMe.CastOpen += CastOpen;
                aboutMe.CastClose += CastClose;
                CastOpen(aboutMe);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Efectueaza metode din meniul principal la apasarea butonului LeftMenu.
        /// </summary>
        public void LeftMenu()
        {
            // The last auto, last driver and translations are written before the confirmation
            // appears, so they are saved even if the user cancels.
            Data.Setting.Write("LastAuto", Data.Auto.IDAuto);
            Data.Setting.Write("LastDriver", Data.Driver.IDDriver);
            Data.Setting.Save();
            Data.Database.Tables.Translation.Save();
            Cursor.Current = Cursors.WaitCursor;
            var message = new MessageInput(Data.Database.Tables.Translation.Translate("Confirmation"),
                Data.Database.Tables.Translation.Translate("ConfirmExit"));
            message.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
            message.CustomMenu.Right = Data.Database.Tables.Translation.Translate("OK");
            // The message raises CastRefresh with its answer, and ConfirmationExitResponded
            // decides from it. Its CastOpen is not hooked, unlike the child menus.
            message.CastClose += CastClose;
            message.CastRefresh += ConfirmationExitResponded;
            CastOpen(message);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Efectueaza metode din meniul principal la apasarea butonului RightMenu.
        /// </summary>
        public void RightMenu()
        {
        }

        /// <summary>
        /// Metoda de traducere a textelor din componente.
        /// </summary>
        public void PerformTranslation()
        {
            // This guard repeats the constructor's runtime check so that a direct call from
            // outside does nothing in the designer.
            if (!Data.IsRuntime) return;
            settingMenuItem.MenuText = Data.Database.Tables.Translation.Translate("Setting");
            nomenclatorMenuItem.MenuText = Data.Database.Tables.Translation.Translate("Nomenclator");
            fuelMenuItem.MenuText = Data.Database.Tables.Translation.Translate("Fuel");
            serviceMenuItem.MenuText = Data.Database.Tables.Translation.Translate("Service");
            fineMenuItem.MenuText = Data.Database.Tables.Translation.Translate("Fine");
            reportMenuItem.MenuText = Data.Database.Tables.Translation.Translate("Report");
            aboutUsMenuItem.MenuText = Data.Database.Tables.Translation.Translate("AboutMe");
        }

        /// <summary>
        /// Confirma inchiderea aplicatiei.
        /// </summary>
        /// <param name="source">Confirmarea primita.</param>
        private void ConfirmationExitResponded(object source)
        {
            // Only the "Right" answer, the key captioned OK, proceeds. Any other value returns and
            // leaves the application running.
            if (source.ToString() != "Right") return;
            // The current operator's account and password are stored under "RAccount" and "RPwd"
            // only after the exit is confirmed, then saved before Application.Exit ends the
            // process. The row holds the password encoded; Login fills in and checks it as typed.
            Data.Protect.Write("RAccount", Data.CurrentOperatorRow.Account);
            Data.Protect.Write("RPwd", DalvoTra.Helper.Code.Decode(Data.CurrentOperatorRow.Password));
            Data.Protect.Save();
            Application.Exit();
        }

        /// <summary>
        /// Logica de eliminare a form-ului curent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaches MenuEvent from the menu items named below before disposing the container.
            // base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                settingMenuItem.CastMouseEvent -= MenuEvent;
                nomenclatorMenuItem.CastMouseEvent -= MenuEvent;
                fuelMenuItem.CastMouseEvent -= MenuEvent;
                serviceMenuItem.CastMouseEvent -= MenuEvent;
                reportMenuItem.CastMouseEvent -= MenuEvent;
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two 117-pixel columns at x=3 and x=121, in rows at y=65, 101 and 137. The about
        /// item spans 235 pixels at y=173 and the label sits at y=209. Each SetChildIndex(..., 0)
        /// moves its control to the front, so the last one, licenceLabel, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            nomenclatorMenuItem = new MenuItem();
            settingMenuItem = new MenuItem();
            fuelMenuItem = new MenuItem();
            serviceMenuItem = new MenuItem();
            reportMenuItem = new MenuItem();
            fineMenuItem = new MenuItem();
            aboutUsMenuItem = new MenuItem();
            licenceLabel = new Label();
            SuspendLayout();
            // 
            // nomenclatorMenuItem
            // 
            nomenclatorMenuItem.Anchor = AnchorStyles.None;
            nomenclatorMenuItem.Location = new Point(121, 65);
            nomenclatorMenuItem.MenuImage = null;
            nomenclatorMenuItem.MenuText = "Nomenclator";
            nomenclatorMenuItem.Name = "nomenclatorMenuItem";
            nomenclatorMenuItem.Size = new Size(117, 30);
            // 
            // settingMenuItem
            // 
            settingMenuItem.Anchor = AnchorStyles.None;
            settingMenuItem.Location = new Point(3, 65);
            settingMenuItem.MenuImage = null;
            settingMenuItem.MenuText = "Setting";
            settingMenuItem.Name = "settingMenuItem";
            settingMenuItem.Size = new Size(117, 30);
            // 
            // fuelMenuItem
            // 
            fuelMenuItem.Anchor = AnchorStyles.None;
            fuelMenuItem.Location = new Point(3, 101);
            fuelMenuItem.MenuImage = null;
            fuelMenuItem.MenuText = "Fuel";
            fuelMenuItem.Name = "fuelMenuItem";
            fuelMenuItem.Size = new Size(117, 30);
            // 
            // serviceMenuItem
            // 
            serviceMenuItem.Anchor = AnchorStyles.None;
            serviceMenuItem.Location = new Point(121, 101);
            serviceMenuItem.MenuImage = null;
            serviceMenuItem.MenuText = "Service";
            serviceMenuItem.Name = "serviceMenuItem";
            serviceMenuItem.Size = new Size(117, 30);
            // 
            // reportMenuItem
            // 
            reportMenuItem.Anchor = AnchorStyles.None;
            reportMenuItem.Location = new Point(121, 137);
            reportMenuItem.MenuImage = null;
            reportMenuItem.MenuText = "Report";
            reportMenuItem.Name = "reportMenuItem";
            reportMenuItem.Size = new Size(117, 30);
            // 
            // fineMenuItem
            // 
            fineMenuItem.Anchor = AnchorStyles.None;
            fineMenuItem.Location = new Point(3, 137);
            fineMenuItem.MenuImage = null;
            fineMenuItem.MenuText = "Fines";
            fineMenuItem.Name = "fineMenuItem";
            fineMenuItem.Size = new Size(117, 30);
            // 
            // aboutUsMenuItem
            // 
            aboutUsMenuItem.Anchor = AnchorStyles.None;
            aboutUsMenuItem.Location = new Point(3, 173);
            aboutUsMenuItem.MenuImage = null;
            aboutUsMenuItem.MenuText = "AboutMe";
            aboutUsMenuItem.Name = "aboutUsMenuItem";
            aboutUsMenuItem.Size = new Size(235, 30);
            // 
            // licenceLabel
            // 
            licenceLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            licenceLabel.BackColor = Color.FromArgb(0, 64, 0);
            licenceLabel.ForeColor = Color.White;
            licenceLabel.Location = new Point(3, 209);
            licenceLabel.Name = "licenceLabel";
            licenceLabel.Size = new Size(235, 20);
            licenceLabel.Text = "Trial";
            licenceLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // Main
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(licenceLabel);
            Controls.Add(nomenclatorMenuItem);
            Controls.Add(reportMenuItem);
            Controls.Add(serviceMenuItem);
            Controls.Add(aboutUsMenuItem);
            Controls.Add(fuelMenuItem);
            Controls.Add(fineMenuItem);
            Controls.Add(settingMenuItem);
            Name = "Main";
            Controls.SetChildIndex(settingMenuItem, 0);
            Controls.SetChildIndex(fineMenuItem, 0);
            Controls.SetChildIndex(fuelMenuItem, 0);
            Controls.SetChildIndex(aboutUsMenuItem, 0);
            Controls.SetChildIndex(serviceMenuItem, 0);
            Controls.SetChildIndex(reportMenuItem, 0);
            Controls.SetChildIndex(nomenclatorMenuItem, 0);
            Controls.SetChildIndex(licenceLabel, 0);
            ResumeLayout(false);
        }
    }
}
