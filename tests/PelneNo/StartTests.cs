using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelneNo.Components;
using PelneNo.Dao;
using Xunit;

namespace PelneNo.Tests.PelneNo
{
    public class StartTests
    {
        [Fact]
        public void FirstRunCreatesTheStorageAndShowsTheMainWindowInDemoMode()
        {
            PelneNoApp.ForgetStorage();
            using (var app = new PelneNoApp().Start())
            {
                Assert.EndsWith(" DEMO", app.Form.Text);
                Assert.True(File.Exists(Path.Combine(PelneNoApp.Storage, "Resources", "global.sdf")));
                Assert.True(File.Exists(Path.Combine(PelneNoApp.Storage, "Resources", "settings.xml")));
                Assert.True(Directory.Exists(Path.Combine(PelneNoApp.Storage, "Logs")));
                Assert.Contains(app.Dialogs, d => d.StartsWith("RegisterForm"));
            }
        }

        [Fact]
        public void FirstRunSeedsTheDataTheImportsTemplatesAndReportsRead()
        {
            PelneNoApp.ForgetStorage();
            using (new PelneNoApp().Start())
            {
                BrabeTroRepository repository = RepositoryHelper.Repository;
                foreach (string key in new[] { "PR", "ZK", "Rpe200mA", "Rpe10A", "U10A", "Riso500V", "Riso250V", "Riso100V", "Isub", "Ipe",
                    "IpeInv", "IpeExt", "Idif", "IdifInv", "IdifExt", "Id", "IdDif", "IExt", "P", "S", "SExt", "cosPhi" })
                    Assert.True(repository.MeasuredValues.GetValueTypeByKey(key).MeasuredVariable.Code >= 0x81, key);
                Assert.Equal(0xB0, repository.MeasuredValues.GetValueTypeByKey("PR").MeasuredVariable.Code);
                Assert.Equal(0xB1, repository.MeasuredValues.GetValueTypeByKey("ZK").MeasuredVariable.Code);
                // Limits arrive from the device as lower, then upper: the insulation minimum stays the lower limit.
                MeasuredValue riso = MeasurementDao.CreateValue("Riso500V", 25f);
                riso.LowerLimit = 2f;
                riso.UpperLimit = null;
                Assert.Equal(2f, riso.LowerLimit);
                Assert.NotNull(repository.Templates.GetByShortCut(1));
                foreach (string key in new[] { "DefaultDetail", "DefaultList", "BadList", "PlannerList" })
                    Assert.NotNull(repository.Reports.GetDefault(key));
                foreach (RevizeProperty property in new[] { RevizeProperty.Category, RevizeProperty.EquipmentClass, RevizeProperty.ProtectionClass, RevizeProperty.Group, RevizeProperty.ConnectionMethod })
                    Assert.NotEmpty(BrabeTroRepository.GetProperties(property));
                Assert.NotNull(repository.Sequences.GetNextString(RevizeSequenceType.Customer, null));
                Assert.NotNull(repository.Sequences.GetNextString(RevizeSequenceType.Equipment, null));
            }
        }

        [Fact]
        public void SecondStartReusesTheStorageAndReopensTheFilesOfTheLastSession()
        {
            PelneNoApp.ForgetStorage();
            string file = Path.Combine(PelneNoApp.Storage, "revize.rvz");
            string reports = Path.Combine(PelneNoApp.Storage, "Resources", "Reports");
            string[] layouts;
            using (var app = new PelneNoApp().Start())
            {
                app.Click("barFileNew");
                app.ActiveChild.Save(file, false);
                layouts = Directory.GetFiles(reports);
            }
            using (var app = new PelneNoApp().Start())
            {
                Assert.Equal(file, app.ActiveChild.FilePath);
                Assert.Equal(layouts, Directory.GetFiles(reports));
                Assert.Contains(app.Dialogs, d => d.StartsWith("RegisterForm"));
            }
        }

        [Fact]
        public void RegistrationWithAWrongPasswordIsRefusedAndDemoModeStays()
        {
            var app = new PelneNoApp();
            app.Answer = f =>
            {
                var register = f as RegisterForm;
                if (register == null)
                    return DialogResult.OK;
                register.Firm = "Elektro s.r.o.";
                register.ICO = "12345678";
                register.SerialNumber = "RP-0001";
                ((TextEdit)PelneNoApp.Field(register, "textEditPassword")).Text = "0123456789";
                ((SimpleButton)PelneNoApp.Field(register, "btnOk")).PerformClick();
                return register.DialogResult;
            };
            using (app.Start())
            {
                Assert.Contains(app.Dialogs, d => d.EndsWith(": Aktivace se nezdařila. Zkontrolujte zadané údaje a heslo."));
                Assert.False(File.Exists(Path.Combine(PelneNoApp.Storage, "Resources", "licence.dat")));
                Assert.True(StartForm.IsDemoModeEnabled());
                Assert.EndsWith(" DEMO", app.Form.Text);
            }
        }

        [Fact]
        public void HelpAboutShowsTheVersionAndDemoMode()
        {
            using (var app = new PelneNoApp().Start())
            {
                string text = null;
                app.Answer = f => { text = f.Controls.OfType<LabelControl>().Single().Text; return DialogResult.OK; };
                app.Click("barHelpAbout");
                Assert.Contains(app.Dialogs, d => d.StartsWith("AboutForm"));
                Assert.Contains(StartForm.GetVersion(), text);
                Assert.Contains("DEMOVERZE", text);
            }
        }

        [Fact]
        public void ExitSavesTheSettingsAndTheLayout()
        {
            PelneNoApp.ForgetStorage();
            string settings = Path.Combine(PelneNoApp.Storage, "Resources", "settings.xml");
            using (var app = new PelneNoApp().Start())
            {
                app.Form.WindowState = FormWindowState.Normal;
                app.Form.Bounds = new System.Drawing.Rectangle(30, 20, 700, 500);
                app.Click("barWindowTabs");
                Assert.Null(((DevExpress.XtraTabbedMdi.XtraTabbedMdiManager)PelneNoApp.Field(app.Form, "tabMdiManager")).MdiParent);
                Assert.True(((DevExpress.XtraBars.BarItem)PelneNoApp.Field(app.Form, "barWindowCascade")).Enabled);
                // A cancelled Otevřít (its dialog open for a while, as a user reads it) leaves a file window that was never shown.
                int ticks = 0;
                app.Answer = f => ++ticks < 5 ? DialogResult.None : DialogResult.Cancel;
                app.Click("barFileOpen");
                app.Click("barFileExit");
                Assert.True(app.Form.IsDisposed);
            }
            MainFormSettings set = RevizeSettingsSerializer.ReadFile(settings).Layout.MainForm;
            Assert.False(set.UseTabs);
            Assert.Equal(new[] { 30, 20, 700, 500 }, new[] { set.Left, set.Top, set.Width, set.Height });
            PelneNoApp.ForgetStorage();
        }
    }
}
